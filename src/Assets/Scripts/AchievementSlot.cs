/*
 * Fills one achievement row of the UI from a group's static data and the player's saved progress.
 * LoadAchievement is the entry point. It fetches the player's group, drops a duplicated tier, and
 * counts the completed tiers. It then shows either a finished state or the next tier's
 * description, progress and reward. Each completed tier gets an icon with a tooltip. All tooltip
 * text is written to GM.tooltipPopup.tooltips, keyed by the image's name, so GM and the UI fields
 * must be set first.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AchievementSlot : MonoBehaviour
{
    public GameManager GM;

    public AchievementGroup achievementGroup;
    public AchievementGroupData data;
    

    public TextMeshProUGUI titleText;
    public TextMeshProUGUI descText;
    public TextMeshProUGUI rewardText;
    public TextMeshProUGUI completionProgressText;
    public Slider completionSlider;
    public Image image;
    public Image rewardImage;
    public Image[] completionIcons;

    public int tiersComplete;
    public double currentValue;

    public Sprite DmImage;
    public Sprite unlockImage;

    /// <summary>
    /// Compares each entry's tier with the one before it. Only adjacent repeats are caught, and the
    /// loop stops at the first one, so at most one entry goes per call. For example, tiers 0,1,1,2
    /// lose the second 1. Removal waits until after the foreach because changing the list while
    /// enumerating it would throw.
    /// </summary>
    public void ConfirmCheevIntegrity()
    {
        Achievement cheevToRemove = null;
        int tempTier = -1;
        foreach (Achievement cheev in achievementGroup.achievements)
        {
            if (cheev.tier == tempTier)
            {
                cheevToRemove = cheev;
                break;
            }
            tempTier = cheev.tier;
        }
        if (cheevToRemove != null)
        {
            achievementGroup.achievements.Remove(cheevToRemove);
        }
    }

    public void LoadAchievement(AchievementGroupData data)
    {
        this.data = data;

        achievementGroup = GM.player.GetAchievement(data, GM);

        // Runs before GetTiersComplete because the count and the indexes below assume one entry
        // per tier.
        ConfirmCheevIntegrity();

        image.sprite = Resources.Load<Sprite>("Icons/UI/cheevs/" + data.groupId.ToString());

        titleText.text = data.groupName;

        GetTiersComplete();

        SetCompletionIcons();

        // The count of completed tiers doubles as the index of the next tier in both lists, which
        // lines up only if tiers are completed in list order.
        if (tiersComplete == achievementGroup.achievements.Count)
        {
            descText.text = "Complete!";

            completionProgressText.text = "100%";
            completionSlider.value = 1;

            rewardImage.gameObject.SetActive(false);
        }
        else
        {
            // Hidden groups keep their description masked until at least one tier is done.
            if (data.hidden && tiersComplete < 1)
            {
                descText.text = "??????????";
            }
            else
            {
                descText.text = data.achievementData[tiersComplete].description;
            }

            // The fraction is recomputed only when progress is positive; otherwise the stored
            // percentComplete is shown. For example, progress 250 of a required 1000 gives 0.25, a
            // slider at 0.25 and the text "25.0%".
            if (achievementGroup.achievements[tiersComplete].completionProgress > 0)
            {
                achievementGroup.achievements[tiersComplete].percentComplete = ((float)achievementGroup.achievements[tiersComplete].completionProgress / (float)data.achievementData[tiersComplete].valueRequired);
            }

            completionSlider.value = achievementGroup.achievements[tiersComplete].percentComplete;
            
            completionProgressText.text = (achievementGroup.achievements[tiersComplete].percentComplete * 100f).ToString("n1") + "%";

            rewardImage.gameObject.SetActive(true);

            // Dragon mullets take precedence. Without them, a bonus type of none means an unlock,
            // whose description becomes the tooltip. Any other bonus type shows its icon and
            // amount.
            if (data.achievementData[tiersComplete].dragonMulletsAwarded == 0)
            {
                if (data.achievementData[tiersComplete].typeOfBonusAwarded == GlobalModTypes.none)
                {
                    rewardImage.sprite = unlockImage;
                    rewardText.text = "";

                    GM.tooltipPopup.tooltips[rewardImage.name] = data.achievementData[tiersComplete].unlockDescription;
                }
                else
                {
                    rewardImage.sprite = CustomFunctions.GetGlobalModIcon(data.achievementData[tiersComplete].typeOfBonusAwarded);

                    switch(data.achievementData[tiersComplete].typeOfBonusAwarded)
                    {
                        case GlobalModTypes.materialSlot:
                            rewardText.text = "+" + data.achievementData[tiersComplete].bonusAmount.ToString("n0");

                            GM.tooltipPopup.tooltips[rewardImage.name] = "Material Inventory Slots";

                            break;
                        case GlobalModTypes.apothecaryIncreasedStock:
                            rewardText.text = data.achievementData[tiersComplete].bonusAmount.ToString("n0");
                            GM.tooltipPopup.tooltips[rewardImage.name] = "Increased apothecary store stock";
                            break;
                        default:
                            // Multiplier bonuses are formatted by DisplayConversions with 2 as its
                            // second argument.
                            rewardText.text = DisplayConversions.ConvertToXmultDisplay(data.achievementData[tiersComplete].bonusAmount, 2);
                            GM.tooltipPopup.tooltips[rewardImage.name] = CustomFunctions.GetGlobalModDescription(data.achievementData[tiersComplete].typeOfBonusAwarded);
                            break;
                    }
                    
                }
            }
            else
            {
                rewardImage.sprite = DmImage;
                rewardText.text = data.achievementData[tiersComplete].dragonMulletsAwarded.ToString("n0");

                // The tooltip is cleared so that text from an earlier load of this slot does not
                // linger.
                GM.tooltipPopup.tooltips[rewardImage.name] = "";
            }
        }
    }

    /// <summary>
    /// Counts entries whose completed value is nonzero; SetCompletionIcons reads that value as a
    /// Unix timestamp.
    /// </summary>
    public void GetTiersComplete()
    {
        tiersComplete = 0;
        foreach (Achievement cheev in achievementGroup.achievements)
        {
            if (cheev.completed > 0)
            {
                tiersComplete += 1;
            }
        }
    }

    public void SetCompletionIcons()
    {
        // Every branch below overwrites rewardString, so nothing carries over between tiers.
        string rewardString = "";

        for (int i = 0; i < tiersComplete; ++i)
        {
            completionIcons[i].gameObject.SetActive(true);

            string descString = data.achievementData[i].description;
            // The timestamp is converted and shown as month/day/year with a 12-hour clock.
            string completedString = "\nCompleted: " + CustomFunctions.UnixTimeStampToDateTime(achievementGroup.GetCheevTier(i).completed).ToString("MM/dd/yyyy h:mm tt");

            if (data.achievementData[i].dragonMulletsAwarded == 0)
            {
                switch(data.achievementData[i].typeOfBonusAwarded)
                {
                    case GlobalModTypes.none:
                        rewardString = "\nReward: " + data.achievementData[i].unlockDescription;
                        break;
                    case GlobalModTypes.materialSlot:
                    case GlobalModTypes.apothecaryIncreasedStock:
                        rewardString = "\nReward: +" + data.achievementData[i].bonusAmount.ToString() + " " + CustomFunctions.GetGlobalModDescription(data.achievementData[i].typeOfBonusAwarded);
                        break;
                    default:
                        rewardString = "\nReward: " + data.achievementData[i].bonusAmount.ToString("n2") + "x " + CustomFunctions.GetGlobalModDescription(data.achievementData[i].typeOfBonusAwarded);
                        break;
                }
                
            }
            else
            {
                rewardString = "\nReward: " + data.achievementData[i].dragonMulletsAwarded.ToString() + " Dragon Mullets";
            }
            GM.tooltipPopup.tooltips[completionIcons[i].name] = descString + completedString + rewardString;
        }

        // Hides the unused icons up to a fixed 12, so completionIcons must hold at least 12
        // images.
        for (int i = tiersComplete; i < 12; ++i)
        {
            completionIcons[i].gameObject.SetActive(false);
        }
    }
}

/*
 * Drives one talent button. SetUpTalentSlot fills the label, icon tint, lock icon and clickability
 * from a Talent and its TalentData, then picks a frame sprite. SetFrame reads the selected flag,
 * so whoever changes selected must call SetFrame again to refresh the frame. Clicks pass the
 * stored talent and data to TalentManager.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class TalentSlot : MonoBehaviour
{
    //Custom Classes
    public int slotID;
    public Talent talent;
    public TalentData talentData;
    public bool selected;

    //Editor Connections
    public Button talentButton;
    public Image talentImage;
    public Image talentLockImage;
    public Image talentFrame;
    public TextMeshProUGUI talentLevelText;
    public TextMeshProUGUI talentIDtext;
    public TalentManager talentManager;

    //Cached Images
    [Header("Cached Images")]
    public Sprite grayFrame;
    public Sprite greenFrame;
    public Sprite redFrame;
    public Sprite maxFrame;
    public Sprite selectedMaxFrame;
    public Sprite permFrame;
    public Sprite selectedPermFrame;
    public Sprite maxPermFrame;
    public Sprite selectedMaxPermFrame;

    /// <summary>
    /// Both arguments must be non-null, since their fields are read without checks.
    /// </summary>
    public void SetUpTalentSlot(Talent talent, TalentData data)
    {
        this.talent = talent;
        talentData = data;
        talentIDtext.text = "";
        if (talent.unlocked)
        {
            // An unlocked talent with a negative level is greyed and labelled locked; level 0
            // still shows "Lv 0".
            if(talent.level < 0)
            {
                talentImage.color = Color.gray;
                talentLevelText.text = "locked";
            }
            else
            {
                talentImage.color = Color.white;
                talentLevelText.text = "Lv " + talent.level.ToString();
            }
            // Permanent talents never show a level label, and an unlocked one hides its lock icon.
            if (talentData.permanent)
            {
                talentLockImage.gameObject.SetActive(false);
                talentLevelText.text = "";
            }
            talentButton.interactable = true;
        }
        else
        {
            // Only permanent talents turn the lock icon on; for a locked non-permanent talent the
            // icon keeps whatever active state it already had.
            if (data.permanent)
            {
                talentLockImage.gameObject.SetActive(true);
            }
            talentLevelText.text = "";
            // A clear tint makes the icon invisible while locked.
            talentImage.color = Color.clear;
            talentButton.interactable = false;
        }
        SetFrame();
    }

    public void ClickTalent()
    {
        //inform manger you've been selected
        talentManager.DisplaySelectedTalent(talent, talentData);
    }

    /// <summary>
    /// Locked talents choose red or gray by selection; unlocked ones branch on permanent, then on
    /// whether level has reached maxLevel, each with a selected variant.
    /// </summary>
    public void SetFrame()
    {
        if (!talent.unlocked)
        {
            if (selected)
            {
                talentFrame.sprite = redFrame;
            }
            else
            {
                talentFrame.sprite = grayFrame;
            }
        }
        else
        {
            if (talentData.permanent)
            {
                // Reaching or passing maxLevel counts as maxed, e.g. level 5 with maxLevel 5 gets
                // a max-permanent sprite.
                if (talent.level >= talentData.maxLevel)
                {
                    if (selected)
                    {
                        talentFrame.sprite = selectedMaxPermFrame;
                    }
                    else
                    {
                        talentFrame.sprite = maxPermFrame;
                    }
                }
                else
                {
                    if (selected)
                    {
                        talentFrame.sprite = selectedPermFrame;
                    }
                    else
                    {
                        talentFrame.sprite = permFrame;
                    }
                }
            }
            else
            {
                if (talent.level >= talentData.maxLevel)
                {
                    if (selected)
                    {
                        talentFrame.sprite = selectedMaxFrame;
                    }
                    else
                    {
                        talentFrame.sprite = maxFrame;
                    }
                }
                else
                {
                    // A selected, non-maxed regular talent reuses the red frame, the same sprite
                    // as a selected locked talent.
                    if (selected)
                    {
                        talentFrame.sprite = redFrame;
                    }
                    else
                    {
                        // Unselected: level 0 or below stays gray, while levels 1 up to maxLevel
                        // minus 1 turn green.
                        if (talent.level <= 0)
                        {
                            talentFrame.sprite = grayFrame;
                        }
                        else
                        {
                            talentFrame.sprite = greenFrame;
                        }
                    }

                }
            }
        }
    }
}

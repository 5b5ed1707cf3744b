/*
 * Displays one expedition team slot in two states. A running expedition shows progress and a claim
 * button; an idle team shows an undertake button. The slot also renders an offered expedition in a
 * selection list, with its affordability. Team methods read expedTeam.expedition, while
 * LoadAvailableExpedition and ShowExpeditionDetails use the separate expedition field. The private
 * clear flag makes ShowIdleSlot do its work once, until LoadNewExpedition resets it. Completing an
 * expedition awards feature XP and rebuilds the results tooltip from recent notes. It then clears
 * the team's expedition and shows the rewards.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ExpeditionSlot : MonoBehaviour
{
    //This is the main script for the expedition slots. It loads all the details, handles all the buttons, and processes all the calculations.
    public ExpeditionTeam expedTeam;
    public Expedition expedition;
    public Slider expedSlider;
    public Image exBGImage;
    public Image typeImage;
    public TextMeshProUGUI distanceLeft;
    public TextMeshProUGUI timeLeft;
    public TextMeshProUGUI levelText;
    public Transform workersImage;
    public TextMeshProUGUI workersText;
    public Image rarity;
    public GameObject claimRewardsButton;
    public GameObject undertakeExpedsButton;
    public GameObject manageTeamButton;
    public Transform cannotAffordIcon;
    public GameManager GM;
    private bool clear = false;

    public bool CheckForUnusedPoints()
    {
        // Locked teams report false and leave the button colour untouched. Otherwise the manage
        // button turns red while the team has unspent points.
        if (!expedTeam.unlocked) { return false; }
        if (expedTeam.DetermineAvailablePoints(GM) > 0)
        {
            manageTeamButton.GetComponent<Image>().color = Color.red;

            return true;
        }
        else
        {
            manageTeamButton.GetComponent<Image>().color = Color.white;

            return false;
        }
    }

    public void LoadExpeditionTeam(ExpeditionTeam loadedExpedTeam)
    {
        expedTeam = loadedExpedTeam;
        // A locked team returns here, so the manage button below is activated only for unlocked
        // teams.
        if (!expedTeam.unlocked) { return; }

        if(expedTeam.expedition != null)
        {
            // An expedition of type none is treated as no expedition and is removed from the team.
            if (expedTeam.expedition.expedType != ExpedType.none)
            {
                LoadNewExpedition();
            }
            else
            {
                expedTeam.expedition = null;
                ShowIdleSlot();
            }
        }
        else
        {
            ShowIdleSlot();
        }
        manageTeamButton.SetActive(true);
    }

    public void LoadAvailableExpedition(Expedition exToLoad, GameManager GM, ExpeditionTeam selectedTeam = null)
    {
        expedition = exToLoad;
        exBGImage.sprite = Resources.Load<Sprite>("Icons/Expedition/" + expedition.terrainType.ToString());
        typeImage.sprite = Resources.Load<Sprite>("Icons/Expedition/" + expedition.expedType.ToString());
        rarity.sprite = Resources.Load<Sprite>("Icons/Rarity/" + expedition.expedRarity.ToString());
        GM.tooltipPopup.tooltips[typeImage.name] = "<size=32>" + expedition.GetTypeDesc() + "</size>";
        GM.tooltipPopup.tooltips[rarity.name] = expedition.expedRarity.ToString();
        levelText.text = expedition.level.ToString();
        // Time left uses the manager's selected team speed even when no selectedTeam is passed.
        // Inside this method, the GM parameter shadows the field of the same name.
        timeLeft.text = DisplayConversions.FormatTimeLeft(expedition.CalcTimeRemaining(GM.expeditionManager.selectedTeam.currentSpeed));
        distanceLeft.text = expedition.distanceRemaining.ToString("n1");
        if(selectedTeam != null)
        {
            // Distance is shown in red when it exceeds the team's maximum reachable distance.
            if(expedition.distanceRemaining > selectedTeam.GetMaxDistance(GM))
            {
                distanceLeft.text = ("<color=red>" + distanceLeft.text + "</color>");
            }
        }

        bool canAfford = true;
        foreach (Resource res in expedition.costToUndertake)
        {
            // Each cost is copied before the team discount factor multiplies it, so the
            // expedition's own cost list keeps its values. For example, 1000 with a factor of 0.8
            // is tested as 800.
            Resource exCost = new Resource(res.type, res.amount);
            if (selectedTeam != null)
            {
                exCost.amount *= selectedTeam.GetCostDiscount(GM);
            }
            // A single unaffordable resource is enough to show the cannot-afford icon.
            if (!GM.player.CanAffordResource(exCost))
            {
                canAfford = false;
            }
        }
        if (!canAfford) { cannotAffordIcon.gameObject.SetActive(true); }
        else { cannotAffordIcon.gameObject.SetActive(false); }
    }

    public void LoadNewExpedition()
    {
        clear = false;
        undertakeExpedsButton.SetActive(false);
        CustomFunctions.ShowObject(expedSlider.gameObject, 0.75f);

        exBGImage.sprite = Resources.Load<Sprite>("Icons/Expedition/" + expedTeam.expedition.terrainType.ToString());
        typeImage.sprite = Resources.Load<Sprite>("Icons/Expedition/" + expedTeam.expedition.expedType.ToString());
        rarity.sprite = Resources.Load<Sprite>("Icons/Rarity/" + expedTeam.expedition.expedRarity.ToString());
        GM.tooltipPopup.tooltips[rarity.name] = expedTeam.expedition.expedRarity.ToString();
        levelText.text = expedTeam.expedition.level.ToString();
        // The claim button appears once no distance remains.
        if (expedTeam.expedition.distanceRemaining > 0)
        {
            claimRewardsButton.SetActive(false);
        }
        else
        {
            claimRewardsButton.SetActive(true);
        }
        GM.tooltipPopup.tooltips[typeImage.name] = "<size=32>" + expedTeam.expedition.GetTypeDesc() + "</size>";
    }

    public void ShowAvailableExpedition()
    {
        GM.expeditionManager.ShowAvailableExpeditions(expedTeam);
    }

    public void ShowExpeditionDetails()
    {
        GM.expeditionManager.ShowExpeditionDetails(expedition);
    }    
    
    public void ShowTeamDetails()
    {
        GM.expeditionManager.selectedSlot = this;
        GM.expeditionManager.ShowExpeditionTeamDetails(expedTeam);
    }

    public void UpdateExpedition()
    {
        if (expedTeam.assignedWorkers <= 0)
        {
            workersImage.gameObject.SetActive(false);
        }
        else
        {
            workersImage.gameObject.SetActive(true);
            workersText.text = expedTeam.assignedWorkers.ToString("n0");
        }

        if (expedTeam.expedition != null)
        {
            if (expedTeam.expedition.distanceRemaining <= 0)
            {
                claimRewardsButton.SetActive(true);
                timeLeft.text = "COMPLETE!";
            }
            else
            {
                timeLeft.text = expedTeam.expedition.distanceRemaining.ToString("n1") + " km - " +  DisplayConversions.FormatTimeLeft((float)expedTeam.expedition.CalcTimeRemaining(expedTeam.currentSpeed));
                // The slider shows the fraction travelled: a distance of 50 with 20 left gives 1 −
                // 0.4 = 0.6.
                float newSliderValue = (float)expedTeam.expedition.distanceRemaining / (float)expedTeam.expedition.distance;
                expedSlider.value = 1 - newSliderValue;
            }
            
        }
    }

    public void RemoveExpedition()
    {
        expedTeam.expedition = null;
        ShowIdleSlot();
    }    

    public void ShowIdleSlot()
    {
        // Repeat calls do nothing until LoadNewExpedition resets the flag.
        if (clear) { return; }
        CustomFunctions.HideObject(expedSlider.gameObject, 0);
        claimRewardsButton.SetActive(false);
        undertakeExpedsButton.SetActive(true);
        clear = true;
    }    

    public void CompleteExpedition()
    {      
        // The reference is kept because RemoveExpedition nulls the team's expedition before the
        // rewards are shown.
        Expedition newExped = expedTeam.expedition;
        int soulFrags = expedTeam.expedition.CompleteExpedition(GM, expedTeam);

        claimRewardsButton.SetActive(false);

        // XP is ten times the expedition distance, so 12 gives 120. This reads
        // expedTeam.expedition and must run before RemoveExpedition.
        GM.expeditionManager.expedFeature.GainXP(expedTeam.expedition.distance * 10, GM, GM.expeditionManager.expedParty);
        GM.expeditionManager.UpdateFeatureXP();

        // Drops only the oldest note, and only when the list holds more than six.
        if (GM.expeditionManager.completedExpeditionNotes.Count > 6)
        {
            GM.expeditionManager.completedExpeditionNotes.Remove(GM.expeditionManager.completedExpeditionNotes[0]);
        }
        // The tooltip is rebuilt from empty: each note is followed by a blank line, and a fixed
        // notice comes last.
        GM.tooltipPopup.tooltips[GM.expeditionManager.expedResultsImage.name] = "";
        foreach(string note in GM.expeditionManager.completedExpeditionNotes)
        {
            GM.tooltipPopup.tooltips[GM.expeditionManager.expedResultsImage.name] += note + "\n\n";
        }
        GM.tooltipPopup.tooltips[GM.expeditionManager.expedResultsImage.name] += "This list is not saved, it will reset each time you open the game.";
        RemoveExpedition();
        GM.expeditionManager.ShowExpeditionRewards(newExped, soulFrags);

    }

    public void ConfirmAbandon()
    {
        // Records this slot as the manager's selected slot so the confirmation panel acts on this
        // team.
        GM.expeditionManager.selectedSlot = this;
        CustomFunctions.ShowObject(GM.expeditionManager.confirmPanel, 0.5f);
    }
}

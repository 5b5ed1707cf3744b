/*
 * Runs the blessing feature: it times active blessings, the offering list and free resets,
 * computes the power, duration and cost multipliers, and drives the main, details, offering,
 * bonus-type and confirmation panels. Start only gathers slot components and hides panels;
 * SetUpOnStartUp must then run, because it assigns blessingFeature, the slot features and the
 * shrine upgrades that Update and the bonus math read. Update runs a one-second tick for
 * expirations, panel refresh and the two player countdowns, and a sixty-second slow tick for XP
 * and bonuses. Player actions go through a two-step confirmation: a Confirm... method stores
 * confirmationType and confirmationID and shows the panel, then ConfirmAction performs the stored
 * action and CancelAction clears it. State is shared through GM.player's activeBlessings,
 * availableBlessings, blessingResets, blessingResetTimer and blessingExpireTimer.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;

public class BlessingManager : MonoBehaviour
{
    /// <summary>
    /// Seconds gathered since the last regular tick, reset to 0 after each tick, so a long frame
    /// passes its whole elapsed time to the expiry and timer decrements rather than just one
    /// second.
    /// </summary>
    public float tickTime;
    /// <summary>
    /// Base seconds between free resets, scaled down by feature level in
    /// CalculateBlessingResetTimer.
    /// </summary>
    readonly float baseBlessingTimer = 21600; //6 hours
    /// <summary>
    /// Base lifetime of an offering; after each expiry the timer restarts at 0.98^(level-1) times
    /// this, e.g. level 11 gives about 0.817 * 43200, roughly 35,300 seconds.
    /// </summary>
    readonly float baseBlessingExpireTime = 43200; //12 hours
    readonly float tickPeriod = 1;
    readonly float slowTickPeriod = 60;
    /// <summary>
    /// Starting at 53 against a 60-second period makes the first slow tick fire after 7 seconds of
    /// unlocked play.
    /// </summary>
    public float slowTickTime = 53; //sets to 7 seconds away from update at start

    public GameFeature blessingFeature; 
    public Party blessingParty;
    /// <summary>
    /// Its level is how many blessings may be active at once; it decides empty versus locked slots
    /// and whether offering buttons are enabled.
    /// </summary>
    public GameFeature blessingCurrentSlots;
    /// <summary>
    /// Its level is how many of the six offering slots are unlocked, and the upper bound when an
    /// expiring offering is picked at random.
    /// </summary>
    public GameFeature blessingAvailableSlots;

    public Building shrineBuilding;
    /// <summary>
    /// Shrine upgrades 1 and 4; each is applied in UpdateBlessingBonuses only when its level is
    /// above 0.
    /// </summary>
    public BuildingUpgrade durationBuildingUpgrade;
    public BuildingUpgrade powerBuildingUpgrade;

    /// <summary>
    /// Active blessing shown in the details panel; while non-null the regular tick refreshes its
    /// times, and reject and auto-renew act on it.
    /// </summary>
    public Blessing selectedBlessing;

    /// <summary>
    /// After UpdateBlessingBonuses, heroBlessingBonus holds only the extra above 1 (the tooltip
    /// adds 1 back), while the other three are full multipliers that start at 1 so nothing is
    /// scaled before the first computation.
    /// </summary>
    public double heroBlessingBonus = 1d;
    public double blessingPowerBonus = 1d;
    public double blessingDurationBonus = 1d;
    public double blessingCostReduxBonus = 1d;

    public GameManager GM;

    [Header("Main Window UI Stuff")]
    public Slider expSlider;
    public TextMeshProUGUI blessingLevel;
    public Image bonusIcon;
    public TextMeshProUGUI workerText;
    public Transform blessingSlotBox;
    /// <summary>
    /// Filled in Start from blessingSlotBox's children in hierarchy order; index n shows the nth
    /// active blessing, and LoadActiveBlessings writes up to index 6.
    /// </summary>
    public BlessingSlot[] blessingSlots;
    public Image menuBlessingIcon;

    [Header("Blessing Details Panel")]
    public Transform blessingDetailsPanel;
    public Image detailsImage;
    public Image costImage;
    public TextMeshProUGUI detailsNameText;
    public TextMeshProUGUI detailsEffectDescText;
    public TextMeshProUGUI detailsTimeInEffectText;
    public TextMeshProUGUI detailsTimeRemainingText;
    public TextMeshProUGUI detailsCostText;
    public TextMeshProUGUI detailsDescriptionText;
    public TextMeshProUGUI detailsEffectText;
    public Button autoRenewButton;
    public TextMeshProUGUI detailsAutoRenewText;
    public Button rejectBlessingButton;

    [Header("Offering Panel")]
    bool offeringPanelOpen = false;
    public Transform offeringPanel;
    public TextMeshProUGUI resetsText;
    public TextMeshProUGUI nextResetsTimerText;
    public TextMeshProUGUI timerText;
    /// <summary>
    /// These per-offering arrays are parallel and indexed by offering slot 0 to 5 in
    /// UpdateOfferingPanel.
    /// </summary>
    public Transform[] entireSlotImage; //array size = number of blessings you can possibly have
    public TextMeshProUGUI[] nameText; //array size = number of blessings you can possibly have
    public Button[] resetOffering; //array size = number of blessings you can possibly have
    public InventorySlot[] offeringCostBoxes;
    public Image[] offeringEffectIcon;
    public TextMeshProUGUI[] offeringEffectText;
    public TextMeshProUGUI[] durationText;
    public Button[] offerButton; //array size = number of blessings you can possibly have
    public Image[] lockImage;

    [Header("Bonus Types Panel")]
    public Transform bonusTypesPanel;
    public TextMeshProUGUI typesHeaderText;
    public Transform typesContainer;
    /// <summary>
    /// Filled in Start from typesContainer and indexed by the same counter in
    /// ShowPossibleTypesWindow, so images and texts must line up in hierarchy order.
    /// </summary>
    public Image[] typesImage;
    public TextMeshProUGUI[] typesDesc;

    [Header("Confirmation Panel")]
    public Transform confirmationPanel;
    public Image confirmationImage;
    public TextMeshProUGUI confirmationText;
    /// <summary>
    /// Pending action: "offering", "resetOffering" or "rejectBlessing"; any other value, including
    /// the empty string CancelAction sets, makes ConfirmAction only close the panel.
    /// </summary>
    public string confirmationType;
    public int confirmationID;

    // Start is called before the first frame update
    void Start()
    {
        // LoadActiveBlessings indexes these up to 6, so the box needs at least seven BlessingSlot
        // children.
        blessingSlots = blessingSlotBox.GetComponentsInChildren<BlessingSlot>();

        CloseOfferingPanel();
        // Closing the details panel also clears selectedBlessing, so the tick does not refresh an
        // empty panel.
        CloseDetailsPanel();

        // GetComponentsInChildren also returns a matching component on typesContainer itself,
        // ahead of its children.
        typesImage = typesContainer.GetComponentsInChildren<Image>();
        typesDesc = typesContainer.GetComponentsInChildren<TextMeshProUGUI>();
    }    

    /// <summary>
    /// Called on load, from UnlockBlessingsFeature, and after each accepted offering, so it has to
    /// be repeatable: it refetches features and upgrades, redraws active slots, tops up offerings
    /// and refreshes bonuses, worker text and the menu icon.
    /// </summary>
    public void SetUpOnStartUp()
    {
        blessingFeature = GM.player.GetFeature(Feature.blessings);
        blessingAvailableSlots = GM.player.GetFeature(Feature.availableBlessingSlot);
        blessingCurrentSlots = GM.player.GetFeature(Feature.blessingSlot);
        shrineBuilding = GM.player.GetBuilding((int)BuildingList.shrine);
        durationBuildingUpgrade = shrineBuilding.GetBuildingUpgrade(1);
        powerBuildingUpgrade = shrineBuilding.GetBuildingUpgrade(4);

        LoadActiveBlessings();
        // A stored list longer than six offerings is dropped entirely; the loop below then
        // regenerates the missing ones.
        if (GM.player.availableBlessings.Count > 6)
            GM.player.availableBlessings.Clear();

        // Fills indexes 0 to 4 only; any other empty unlocked slot is filled when
        // UpdateOfferingPanel, called from GenerateNewAvailableBlessing, finds it empty.
        for (int i = 0; i < 5; i++) //number of blessing_panel.availableslots
        {
            if (GM.player.GetAvailableBlessing(i) == null)
                GenerateNewAvailableBlessing(i);
        }

        // Must be set before UpdateBlessingBonuses, which reads blessingParty.heroes and the party
        // effect.
        blessingParty = GM.heroManager.GetParty(Activities.blessing);
        UpdateBlessingXpBar();
        CancelAction();
        UpdateBlessingBonuses();
        // An amount of 0 changes no workers and only refreshes the worker text and header.
        AdjustWorkers(0);
        CheckVacantBlessingSlots();
    }

    // Update is called once per frame
    void Update()
    {
        // While locked, neither tick accumulates time, so nothing counts down.
        if (blessingFeature.unlocked)
        {
            tickTime += Time.deltaTime;
            slowTickTime += Time.deltaTime;

            if (slowTickTime >= slowTickPeriod)
            {
                CheckVacantBlessingSlots();
                UpdateBlessingBonuses();
                // XP is elapsed seconds divided by 16, so a normal 60-second slow tick grants 3.75
                // XP.
                blessingFeature.GainXP(slowTickTime / 16, GM, blessingParty); //needs 960 seconds AFK to maximize XP if already maxed out
                UpdateBlessingXpBar();
                // Reset to 0, so any time beyond 60 seconds is dropped rather than carried over.
                slowTickTime = 0;
            }            

            //regular tick
            if (tickTime >= tickPeriod)
            {
                // Only the last expired blessing found is removed per tick; any other expired one
                // keeps a non-positive durationRemaining and is caught on a following tick.
                Blessing expiredBlessing = null;
                foreach (Blessing blessing in GM.player.activeBlessings)
                {
                    blessing.ExpirationTimerTick(tickTime, (float)blessingDurationBonus);
                    if (blessing.durationRemaining <= 0) //clear expired blessings
                    {
                        bool renewed = false;
                        // A blessing with auto-renew on is removed only when AttemptAutoRenew
                        // returns false.
                        if (blessing.autoRenew)
                            renewed = blessing.AttemptAutoRenew(GM);
                        if (!renewed)
                            expiredBlessing = blessing;
                    }
                }
                if (expiredBlessing != null)
                {
                    // Removal waits until after the foreach because removing from a List while
                    // enumerating it throws InvalidOperationException.
                    GM.player.activeBlessings.Remove(expiredBlessing);
                    // Redrawing moves the remaining blessings down so the filled slots stay at the
                    // front.
                    LoadActiveBlessings();
                }
                // Stops at the first slot whose blessing is null or has a zero bonus, so only the
                // leading filled slots are refreshed.
                foreach (BlessingSlot blessing in blessingSlots)
                {
                    if (blessing.blessing == null) break; //break out of rest of loop
                    if (blessing.blessing.bonusAmount == 0) break;
                    blessing.UpdateBlessing();
                }

                if (selectedBlessing != null)
                {
                    UpdateBlessingDetailsPanel();
                }

                // The offering panel is refreshed only while it is open and the blessings tab is
                // current.
                if ((offeringPanelOpen) && (GM.currentTab == GM.blessingsGroup))
                {
                    UpdateOfferingPanel();
                }

                // The duration bonus speeds this countdown; with a bonus of 1.5, each real second
                // removes 1.5 seconds.
                GM.player.blessingResetTimer -= (tickTime * (float)blessingDurationBonus);
                if (GM.player.blessingResetTimer <= 0)
                {
                    GainBlessingReset();
                }
                GM.player.blessingExpireTimer -= (tickTime * (float)blessingDurationBonus);
                if (GM.player.blessingExpireTimer <= 0)
                {
                    // -1 makes GenerateNewAvailableBlessing replace a random unlocked offering.
                    GenerateNewAvailableBlessing(-1);
                    // Restarted from the level formula, so any overshoot below zero is discarded.
                    GM.player.blessingExpireTimer = Mathf.Pow(0.98f, blessingFeature.level - 1) * baseBlessingExpireTime;
                }
                // Shown divided by the duration bonus so it reads as real time, e.g. 3600 with
                // bonus 1.5 shows 2400 seconds.
                timerText.text = FormatBlessingTime(GM.player.blessingExpireTimer, true);



                tickTime = 0;
            } //end regular tick
        } // end if unlocked       
    }

    /// <summary>
    /// +1 adds a worker only when one is free, -1 removes one only if any are assigned, and other
    /// values change nothing; any nonzero amount recomputes bonuses, since the worker bonus feeds
    /// them.
    /// </summary>
    public void AdjustWorkers(int amount)
    {
        if (amount == 1)
        {
            if (GM.player.GetAvailableWorkers(GM) > 0)
            {
                blessingFeature.assignedWorkers += 1;
            }
        } else if ((amount == -1) && (blessingFeature.assignedWorkers > 0))
        {
            blessingFeature.assignedWorkers -= 1;
        }
        workerText.text = blessingFeature.assignedWorkers.ToString("n0");
        GM.UpdateWorkerHeaderText();
        if (amount != 0)
            UpdateBlessingBonuses();
    }

    /// <summary>
    /// Level 1 gives the full 21600 seconds; level 51 gives 0.98^50, about 0.364, so roughly 7,870
    /// seconds.
    /// </summary>
    public float CalculateBlessingResetTimer()
    {
        return Mathf.Pow(0.98f, blessingFeature.level - 1) * baseBlessingTimer;
    }

    /// <summary>
    /// ConfirmAction ends with this call, so every confirmed action leaves nothing pending.
    /// </summary>
    public void CancelAction()
    {
        CustomFunctions.HideObject(confirmationPanel.gameObject, 0.5f);
        confirmationID = 0;
        confirmationType = "";
    }

    /// <summary>
    /// The menu icon shows only when the blessings-button setting is on and at least one active
    /// slot is free.
    /// </summary>
    public void CheckVacantBlessingSlots()
    {
        if (!GM.player.settings[(int) SettingsSetting.blessingsButton])
        {
            menuBlessingIcon.gameObject.SetActive(false);
        } else
        {
            if (GM.player.activeBlessings.Count < blessingCurrentSlots.level)
            {
                menuBlessingIcon.gameObject.SetActive(true);
            }
            else
            {
                menuBlessingIcon.gameObject.SetActive(false);
            }
        }
    }

    public void CloseDetailsPanel()
    {
        selectedBlessing = null;
        CustomFunctions.HideObject(blessingDetailsPanel.gameObject, 0.5f);
    }

    public void CloseOfferingPanel()
    {
        CustomFunctions.HideObject(offeringPanel.gameObject, 0.5f);
        offeringPanelOpen = false;
    }

    /// <summary>
    /// Executes the action recorded by the last Confirm... call; confirmationID names the offering
    /// slot for the offering and reset cases.
    /// </summary>
    public void ConfirmAction()
    {
        if (confirmationType == "resetOffering")
        {
            GenerateNewAvailableBlessing(confirmationID);
            // The reset button is interactable only with at least one reset, per
            // UpdateOfferingPanel, so the count should not drop below zero this way.
            GM.player.blessingResets -= 1;
            UpdateOfferingPanel();
        }
        else if (confirmationType == "offering")
        {
            Blessing newBlessing = GM.player.GetAvailableBlessing(confirmationID);

            // The same object moves into the active list; GenerateNewAvailableBlessing below then
            // removes it from the offerings and puts a fresh one in that slot.
            newBlessing.ChargeForThisBlessing(GM, blessingCostReduxBonus);
            GM.player.activeBlessings.Add(newBlessing);
            GM.player.GainResource(ResourceType.particles, 1, GM);

            blessingFeature.metrics.UpdateMetric(MetricType.count, 1);

            GM.cheevManager.CheckCheevProgress(9050);

            GenerateNewAvailableBlessing(confirmationID);
            // Rerun to redraw active slots, recompute bonuses and update the menu icon with the
            // new active count.
            SetUpOnStartUp();
        }
        else if (confirmationType == "rejectBlessing")
        {
            // Left with one second instead of being removed here, so the regular tick's expiry
            // path removes it; auto-renew is turned off first so that path does not renew it.
            selectedBlessing.autoRenew = false;
            selectedBlessing.durationRemaining = 1;
            CloseDetailsPanel();
        }
        CancelAction();
    }

    public void ConfirmOferring(int slot)
    {
        CustomFunctions.ShowObject(confirmationPanel.gameObject, 0.5f);
        confirmationText.text = "Are you sure you want to pay the cost for " + GM.player.GetAvailableBlessing(slot).name + "? There are no refunds or exchanges!";
        confirmationID = slot;
        confirmationType = "offering";
    }

    public void ConfirmOferringReset(int slot)
    {
        CustomFunctions.ShowObject(confirmationPanel.gameObject, 0.5f);
        confirmationText.text = "Are you sure you want to reset " + GM.player.GetAvailableBlessing(slot).name + "? It will be gone FOREVAAA!";
        confirmationID = slot;
        confirmationType = "resetOffering";
    }

    /// <summary>
    /// Acts on selectedBlessing, so only the type is recorded and confirmationID is not used.
    /// </summary>
    public void ConfirmRejectBlessing()
    {
        CustomFunctions.ShowObject(confirmationPanel.gameObject, 0.5f);
        confirmationText.text = "Are you sure you want to reject " + selectedBlessing.name + "? You'll get nothing back and this will enrage the Omage Mullet!";
        confirmationType = "rejectBlessing";
    }

    /// <summary>
    /// true divides by the duration bonus, for countdowns the bonus speeds up; false multiplies,
    /// for durations it lengthens: 7200 with bonus 2 shows 3600 or 14400 seconds respectively.
    /// </summary>
    public string FormatBlessingTime(float timeToDisplay, bool bonusDecrease)
    {
        if (bonusDecrease)
            timeToDisplay = timeToDisplay / (float) blessingDurationBonus;
        else
            timeToDisplay = timeToDisplay * (float)blessingDurationBonus;
        return DisplayConversions.FormatTime_D_H_M_S(timeToDisplay, 2);
    }

    public void FreeReset()
    {
        // Unlike GainBlessingReset, this adds a reset without the cap of 20.
        GM.player.blessingResets += 1;
        UpdateOfferingPanel();
    }

    public void GainBlessingReset()
    {
        GM.player.blessingResets += 1;
        // Timed resets are capped at 20, and the timer restarts even when already at the cap.
        if (GM.player.blessingResets > 20)
            GM.player.blessingResets = 20;
        GM.player.blessingResetTimer = CalculateBlessingResetTimer();
    }

    public void GenerateNewAvailableBlessing(int slot)
    {
        if (slot == -1)
        {
            // Random.Range with ints excludes the upper bound, so this picks an unlocked index
            // from 0 to level - 1.
            slot = UnityEngine.Random.Range(0, blessingAvailableSlots.level); //get random blessing
        }
        
        // Whatever offering is stored for this slot is removed first so the slot holds only the
        // new one.
        Blessing blessingToGenerate = GM.player.GetAvailableBlessing(slot);
        if (blessingToGenerate != null)
            GM.player.availableBlessings.Remove(blessingToGenerate);
        
        Blessing newBlessing = new Blessing();
        newBlessing.GenerateRandomBlessingValues(blessingFeature.level, slot, blessingDurationBonus, GM);

        GM.player.availableBlessings.Add(newBlessing);

        // The redraw can itself generate offerings for other empty unlocked slots, which re-enters
        // this method.
        UpdateOfferingPanel();
    }

    /// <summary>
    /// Sums the amounts of active blessings of one bonus type on a base of 1 and scales only the
    /// excess by the power bonus: amounts 0.10 and 0.15 with power 1.2 give 1 + 0.25 * 1.2 = 1.30;
    /// with no match it returns exactly 1.
    /// </summary>
    public double GetSpecificBlessingValue(GlobalModTypes bonusType)
    {
        double totalBonus = 1;
        foreach (Blessing blessing in GM.player.activeBlessings)
        {
            if (blessing.bonusType == bonusType)
                totalBonus += blessing.bonusAmount;
        }
        if (totalBonus > 1)                         
            totalBonus = ((totalBonus - 1) * blessingPowerBonus) + 1; //power bonus only applies to actual bonus, not base value of 1
        return totalBonus;
    }

    public void HidePossibleTypesWindow()
    {
        CustomFunctions.HideObject(bonusTypesPanel.gameObject, 0.5f);
    }

    /// <summary>
    /// Places active blessings from slot 0 in list order, then marks indexes up to 6 as empty while
    /// below the current slot level and locked beyond it.
    /// </summary>
    public void LoadActiveBlessings()
    {
        int slot = 0;

        foreach (Blessing blessing in GM.player.activeBlessings)
        {
            blessingSlots[slot].LoadBlessing(blessing);
            slot++;
        }

        for (; slot < 7; slot++) //fill out the remaining slots with un-earned (for the time being, based on heraldry) or not have yet (expired)          
        {            
            if (slot < blessingCurrentSlots.level) //empty slots
            {
                blessingSlots[slot].ShowEmptySlot();
            }
            else //locked slots
            {
                blessingSlots[slot].ShowLockedSlot();
            }
        }
    }

    /// <summary>
    /// selectedBlessing must be set before this is called. A percent bonus of 0.05 with power 1.2
    /// shows "6.0%"; a flat bonus of 10 with power 1.5 shows "+15".
    /// </summary>
    public void LoadBlessingDetails()
    {
        CustomFunctions.ShowObject(blessingDetailsPanel.gameObject, 0.5f);
        detailsNameText.text = selectedBlessing.name;
        detailsEffectDescText.text = CustomFunctions.GetGlobalModDescription(selectedBlessing.bonusType);
        detailsDescriptionText.text = "Random description here!";
        detailsCostText.text = selectedBlessing.costAmount.ToString("n0");
        // The sprite path is built from the cost resource enum's name.
        costImage.sprite = Resources.Load<Sprite>("Icons/Resources/" + selectedBlessing.blessingCostResource.ToString());
        if (selectedBlessing.modType == ModType.percent)
        {
            string bonusStr;
            bonusStr = ((selectedBlessing.bonusAmount * 100) * blessingPowerBonus).ToString("n1") + "%";

            detailsEffectText.text = bonusStr;
        }
        else
        {
            string bonusStr;
            if (selectedBlessing.bonusAmount > 0)
            {
                bonusStr = "+" + (selectedBlessing.bonusAmount * blessingPowerBonus).ToString("n0");
            }
            else
            {
                bonusStr = (selectedBlessing.bonusAmount * blessingPowerBonus).ToString("n0");
            }

            detailsEffectText.text = bonusStr;
        }

        detailsImage.sprite = CustomFunctions.GetGlobalModIcon(selectedBlessing.bonusType);

        if (GM.player.GetFeature(Feature.autoBlessingRenew).unlocked)
            autoRenewButton.gameObject.SetActive(true);
        else
            autoRenewButton.gameObject.SetActive(false);
        SetAutoRenewButtonColorText();

        Hint newHint = GM.player.GetHint(33);
        // Each hint is shown once and then marked complete; hint 34 is offered only after
        // auto-renew is unlocked.
        if (!newHint.completed)
        {
            GM.GenerateHintBox(ArrowDirection.downLeft, 49, 19, "Note that you can reject a blessing before it expires, but it will make the OMEGA MULLET angry and you'll lose some blessing XP.", "Look\nHere", 0);
            newHint.CompleteHint();
        }
        if (GM.player.GetFeature(Feature.autoBlessingRenew).unlocked)
        {
            Hint bonusHint = GM.player.GetHint(34);
            if (!bonusHint.completed)
            {
                GM.GenerateHintBox(ArrowDirection.left, 76, -60, "Now you can auto renew blessings.  Be careful, though, the cost will go up 20% each time it renews - don't go broke!", "Look\nHere", 0);
                bonusHint.CompleteHint();
            }
        }
        
    }

    public void OpenOfferingPanel()
    {
        CustomFunctions.ShowObject(offeringPanel.gameObject, 0.5f);
        // The panel is filled before being flagged open, so the tick never refreshes it before its
        // first fill.
        UpdateOfferingPanel();
        offeringPanelOpen = true;

        Hint newHint = GM.player.GetHint(32);
        if (!newHint.completed)
        {
            GM.GenerateHintBox(ArrowDirection.down, 100, 128, "Offerings are show here.  If you give the resource/item shown to the OMEGA MULLET, it will bless you with the bonus shown for the duration listed", "Look\nHere", 201);
            newHint.CompleteHint();
        }
    }

    /// <summary>
    /// Equipment costs one item carrying the rarity and costAmount; other items need costAmount
    /// divided by the cost bonus, rounded by Convert.ToInt32 and raised to at least 1, e.g. 30 with
    /// bonus 1.5 needs 20.
    /// </summary>
    public Item ReturnBlessingCostItem(Blessing blessing)
    {
        if (blessing.costType == BlessingCostType.equipment)
            return new Item(blessing.blessingCostID, 1, blessing.costRarity, Convert.ToInt32(blessing.costAmount));
        else
        {
            Item newItem = new Item(blessing.blessingCostID, Convert.ToInt32(blessing.costAmount / blessingCostReduxBonus));
            if (newItem.quantity < 1)
                newItem.quantity = 1;
            return newItem;
        }            
    }

    /// <summary>
    /// Only the four resource cost types give a Resource, its amount divided by the cost bonus and
    /// floored at 1; all other types return null.
    /// </summary>
    public Resource ReturnBlessingCostResource(Blessing blessing)
    {
        if ((blessing.costType == BlessingCostType.resource) || 
            (blessing.costType == BlessingCostType.resource1000) || 
            (blessing.costType == BlessingCostType.resource1mil) ||
            (blessing.costType == BlessingCostType.resource1bil))
        {
            Resource newResource = new Resource(blessing.blessingCostResource, blessing.costAmount / blessingCostReduxBonus);
            if (newResource.amount < 1)
                newResource.amount = 1;
            return newResource;
        }
        else
            return null;
    }

    /// <summary>
    /// Returns an icon for plain resource costs and for material, consumable and equipment items;
    /// the scaled resource types and anything else return null.
    /// </summary>
    public Sprite ReturnBlessingCostIcon(Blessing blessing)
    {
        if (blessing.costType == BlessingCostType.resource)
        {
            return Resources.Load<Sprite>("Icons/Resources/" + blessing.blessingCostResource.ToString());
        }
        else if ((blessing.costType == BlessingCostType.material) || (blessing.costType == BlessingCostType.consumable) || (blessing.costType == BlessingCostType.equipment))
        {
            return GM.inventoryScript.GetItemData(blessing.blessingCostID).image;
        }
        return null;
    }

    public void SetAutoRenewButtonColorText()
    {
        if (selectedBlessing.autoRenew)
        {
            CustomFunctions.SetButtonColor(autoRenewButton, Color.green);
            detailsAutoRenewText.text = "ON";
        }            
        else
        {
            CustomFunctions.SetButtonColor(autoRenewButton, Color.red);
            detailsAutoRenewText.text = "OFF";
        }            
    }

    /// <summary>
    /// The header is 1-based while slot is 0-based; possible types depend on the slot and on the
    /// level of shrine upgrade 3.
    /// </summary>
    public void ShowPossibleTypesWindow(int slot)
    {
        CustomFunctions.ShowObject(bonusTypesPanel.gameObject, 0.5f);
        typesHeaderText.text = "Possible Blessings For Slot " + (slot + 1);

        int exclusivityLevel = GM.player.GetBuilding((int)BuildingList.shrine).GetBuildingUpgrade(3).level;
        List<GlobalModTypes> possibleTypes = CustomFunctions.GetPossibleBlessingTypes(slot, exclusivityLevel, GM);

        int c = 0;
        foreach(GlobalModTypes gType in possibleTypes)
        {
            typesImage[c].gameObject.SetActive(true);
            typesImage[c].sprite = CustomFunctions.GetGlobalModIcon(gType);
            typesDesc[c].text = CustomFunctions.GetGlobalModDescription(gType);
            c++;
        }

        // Entries beyond the possible types are hidden so leftovers from a slot with more types do
        // not show.
        for (; c < typesImage.Length; c++)
        {
            typesImage[c].gameObject.SetActive(false);
        }
    }

    public void ToggleAutoRenew()
    {
        selectedBlessing.autoRenew = !selectedBlessing.autoRenew;

        SetAutoRenewButtonColorText();
    }
    
    /// <summary>
    /// Starts with fresh empty lists, so SetUpOnStartUp generates every offering; researches 105
    /// and 106 are then unlocked.
    /// </summary>
    public void UnlockBlessingsFeature()
    {
        GM.player.activeBlessings = new List<Blessing>();
        GM.player.availableBlessings = new List<Blessing>();
        SetUpOnStartUp();

        GM.player.GetResearch(105).Unlock(GM);
        GM.player.GetResearch(106).Unlock(GM);
    }

    public void UpdateBlessingBonuses()
    {
        // Talent 116 from the blessing party's heroes plus from all heroes, each stored as its
        // excess over 1; this extra feeds only the power bonus.
        double heroBonus = GM.player.TalentBonusRollUp(blessingParty.heroes, 116) - 1;

        heroBonus += GM.player.TalentBonusRollUp(GM.player.heroes, 116, 0) - 1;
                
        heroBlessingBonus = blessingParty.CalculatePartyEffect() - 1;
        heroBlessingBonus += blessingFeature.GetWorkerBonus(0.01, GM) - 1;

        // Power is additive: the global multiplier plus the hero/worker excess plus the talent
        // excess, plus the upgrade effect when bought.
        blessingPowerBonus = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.blessingBoost, GM).calcMultValue + heroBlessingBonus + heroBonus;
        if (powerBuildingUpgrade.level > 0)
        {
            blessingPowerBonus += powerBuildingUpgrade.effectAmount;
        }

        blessingDurationBonus = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.blessingDuration, GM).calcMultValue + heroBlessingBonus;
        if (durationBuildingUpgrade.level > 0)
        {
            // Duration is the global multiplier plus the hero/worker excess, then scaled by the
            // upgrade: 1.0 + 0.2 with an effect of 0.25 gives 1.2 * 1.25 = 1.5.
            blessingDurationBonus = blessingDurationBonus * (1 + durationBuildingUpgrade.effectAmount);
        }
        // Costs are divided by this value wherever they are computed.
        blessingCostReduxBonus = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.blessingCostRedux, GM).calcMultValue;

        UpdateBlessingBonusTooltips();
    }

    public void UpdateBlessingBonusTooltips()
    {
        // Keyed by the bonus icon's GameObject name. The cost is shown as a reciprocal, so a
        // reduction value of 1.25 reads 0.80x.
        GM.tooltipPopup.tooltips[bonusIcon.name] =

            "<size=18>Blessing Cost Mult: " + (1 / blessingCostReduxBonus).ToString("n2") + "x</size>\n\n" +
            "Duration Bonus: " + blessingDurationBonus.ToString("n2") + "x</size>\n<size=12><i>Increases blessing duration and decreases refresh time</i></size>\n\n" +
            "<size=18>Hero & Worker Bonus: " + (1 + heroBlessingBonus).ToString("n2") + "x</size>\n<size=12><i>Applies to blessing power, duration, and feature XP gain</i></size>\n\n" +
            "<size=18>Blessing Power Bonus: " + blessingPowerBonus.ToString("n2") + "x</size>\n" +
            "Applied to displayed values";
    }

    public void UpdateBlessingDetailsPanel()
    {
        // Time in effect is total minus remaining, and both are multiplied by the duration bonus
        // for display.
        detailsTimeInEffectText.text = "Time In Effect: " + FormatBlessingTime(selectedBlessing.totalDuration - selectedBlessing.durationRemaining, false);
        detailsTimeRemainingText.text = "Time Remaining: " + FormatBlessingTime(selectedBlessing.durationRemaining, false);
    }

    public void UpdateBlessingXpBar()
    {
        CustomFunctions.SetExpBar(expSlider, blessingFeature.XPforLastLevel, blessingFeature.XPforNextLevel, blessingFeature.XP, false, false);
        blessingLevel.text = blessingFeature.level.ToString("n0");
    }  

    /// <summary>
    /// Draws six offering slots: those at or above the unlocked level show a lock, and unlocked
    /// empty slots get a generated offering first, which calls back into this method.
    /// </summary>
    public void UpdateOfferingPanel()
    {
        resetsText.text = GM.player.blessingResets.ToString("n0");
        for (int blessingSlots = 0; blessingSlots < 6; blessingSlots++) //number of blessing_panel.availableslots
        {
            if (blessingSlots >= blessingAvailableSlots.level) //lock un-earned slots
            {
                entireSlotImage[blessingSlots].gameObject.SetActive(false);
                lockImage[blessingSlots].gameObject.SetActive(true);
            }
            else
            {
                Blessing thisBlessing = GM.player.GetAvailableBlessing(blessingSlots);
                if (thisBlessing == null)
                {
                    GenerateNewAvailableBlessing(blessingSlots);
                    thisBlessing = GM.player.GetAvailableBlessing(blessingSlots);
                }
                entireSlotImage[blessingSlots].gameObject.SetActive(true);
                lockImage[blessingSlots].gameObject.SetActive(false);
                nameText[blessingSlots].text = thisBlessing.name;
                offeringEffectIcon[blessingSlots].sprite = CustomFunctions.GetGlobalModIcon(thisBlessing.bonusType);
                GM.tooltipPopup.tooltips[offeringEffectIcon[blessingSlots].name] = CustomFunctions.GetGlobalModDescription(thisBlessing.bonusType);
                // The displayed effect already includes the power bonus, matching what
                // GetSpecificBlessingValue applies.
                offeringEffectText[blessingSlots].text = DisplayConversions.FormatBonusForDisplay(thisBlessing.bonusType, thisBlessing.bonusAmount * blessingPowerBonus, UpgradeDisplayType.percent);
                ItemData bItem = GM.inventoryScript.GetItemData(thisBlessing.blessingCostID);                
                if ((thisBlessing.costType == BlessingCostType.resource) || 
                    (thisBlessing.costType == BlessingCostType.resource1000) || 
                    (thisBlessing.costType == BlessingCostType.resource1mil) ||
                    (thisBlessing.costType == BlessingCostType.resource1bil))
                {
                    offeringCostBoxes[blessingSlots].AddResource(ReturnBlessingCostResource(thisBlessing));
                }
                else 
                {
                    offeringCostBoxes[blessingSlots].AddItem(ReturnBlessingCostItem(thisBlessing), bItem, true);
                }                

                durationText[blessingSlots].text = FormatBlessingTime(thisBlessing.totalDuration, false);
                // Affordability is checked first so the cost box is marked; an affordable offer
                // still stays disabled while every active slot is taken.
                if (!thisBlessing.CanAffordThis(GM))
                {
                    offerButton[blessingSlots].interactable = false;
                    offeringCostBoxes[blessingSlots].CannotAfford();
                }
                else if (GM.player.activeBlessings.Count >= blessingCurrentSlots.level) //cannot have any more blessings
                {
                    offerButton[blessingSlots].interactable = false;
                }
                else
                {
                    offerButton[blessingSlots].interactable = true;
                }

                // Reset buttons are enabled only while at least one reset is banked.
                if (GM.player.blessingResets > 0)
                {
                    resetOffering[blessingSlots].interactable = true;
                }
                else
                {
                    resetOffering[blessingSlots].interactable = false;
                }
            }
        }
        // Both countdowns are divided by the duration bonus to show real time left.
        timerText.text = FormatBlessingTime(GM.player.blessingExpireTimer, true);
        nextResetsTimerText.text = FormatBlessingTime(GM.player.blessingResetTimer, true);
    }
}

/*
 * Runs the artifact feature: charging artifacts over time, the shelf and details panels, and the
 * upgrade purchase. SetupOnStartup must run before anything else uses the cached building
 * upgrades, features and party, because it also rebuilds the charging list from each artifact's
 * charging flag. Update adds up running time and, every 5 seconds, charges each listed artifact by
 * chargeSpeedMult; every 90 seconds it redraws the shelves and recomputes bonuses. The three
 * multipliers from UpdateGlobalArtifactBonuses are read by the cost, charge and display code.
 * ShowDetailsPanel records the selection that UpgradeArtifact then buys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

// ReSharper disable InconsistentNaming

public class ArtifactManager : MonoBehaviour
{
    /// <summary>
    /// Seconds between charge ticks; tickTime collects elapsed running time until it passes this
    /// value.
    /// </summary>
    private readonly float tickPeriod = 5f;
    /// <summary>
    /// Seconds between full refreshes of the shelves, XP bar, bonuses and upgradeable marker;
    /// UpgradeArtifact sets slowTickTime just under this to make the next refresh come almost at
    /// once.
    /// </summary>
    private readonly float slowTickPeriod = 90f;
    private float tickTime;
    private float slowTickTime;

    /// <summary>
    /// Artifacts that Update charges each tick; in this class entries are added only in
    /// SetupOnStartup, and never more than the charger feature's level.
    /// </summary>
    public List<Artifact> chargingArtifacts = new List<Artifact>();

    public GameManager GM;
    public ArtifactDatabase artifactDB;
    /// <summary>
    /// Set by ShowDetailsPanel and read by UpgradeArtifact, so an upgrade always acts on the
    /// artifact whose panel was opened last.
    /// </summary>
    public Artifact selectedArtifact;
    public ArtifactData selectedArtifactData;
    public Building artifactBuilding;
    public BuildingUpgrade chargingRateUpgrade;
    public BuildingUpgrade upgradeCostUpgrade;
    public BuildingUpgrade bldgPowerUpgrade;

    public Party artifactParty;

    [Header("Features")]
    public GameFeature artifactFeature;
    public GameFeature artifactChargers;
    public TextMeshProUGUI workersText;
    public Transform upgradeableArtifactMenuIcon;

    [Header("XP Bar")]
    public Slider artifactXpBar;
    public TextMeshProUGUI artifactLeveltext;
    public Image artifactXpImage;

    [Header("Artifact Bonuses")]
    public double powerBoostMult = 1;
    public double chargeSpeedMult = 1;
    public double upgCostMult = 1;
    public Image bonusIcon;

    [Header("Shelf Stuff")]
    public GameObject artifactShelf;
    /// <summary>
    /// Filled in Start from child components; ShowArtifactShelf indexes 12 entries,
    /// ShowChargingShelf up to 6, and the details cost boxes up to 10.
    /// </summary>
    public ArtifactSlot[] artifactShelfSlots;
    public GameObject chargingShelf;
    public ArtifactSlot[] chargingShelfSlots;

    [Header("Main UI")]
    public Button previousShelfButton;
    public Button nextShelfButton;
    public TextMeshProUGUI currentShelfText;

    [Header("Details Panel")]
    public Transform detailPanel;
    public Image detailsIcon;
    public ImageAnimation detailsUpgradeAnimation;
    public TextMeshProUGUI detailsName;
    public TextMeshProUGUI detailsDesc;
    public Slider detailsChargeBar;
    public TextMeshProUGUI detailslevel;
    public Image detailsMaxLevelImage;
    public Image detailsBonusImage;
    public TextMeshProUGUI detailsBonusText;
    public TextMeshProUGUI detailsReadyOrNotText;
    public Transform detailsUpgradeCostBox;
    public Button detailsUpgradeButton;
    public Transform costBoxContainer;
    public InventorySlot[] detailsCostBoxes;
    /// <summary>
    /// One-based shelf page; each page shows 12 artifacts.
    /// </summary>
    public int currentPage;

    /// <summary>
    /// Counts artifacts accepted into the charging list during startup, compared against the
    /// charger level.
    /// </summary>
    public int numArtifactsCharging;

    private void Start()
    {
        // Slot arrays are gathered here, so the shelf methods depend on Start having run before
        // SetupOnStartup draws them.
        currentPage = 1;
        CustomFunctions.HideObject(detailPanel.gameObject);
        artifactShelfSlots = artifactShelf.GetComponentsInChildren<ArtifactSlot>();
        chargingShelfSlots = chargingShelf.GetComponentsInChildren<ArtifactSlot>();
        detailsCostBoxes = costBoxContainer.GetComponentsInChildren<InventorySlot>();
    }

    public void SetupOnStartup()
    {
        // Sorting by id fixes the shelf order, since ShowArtifactShelf maps slots to list
        // positions rather than ids.
        GM.player.artifacts = GM.player.artifacts.OrderBy(art => art.id).ToList();
        artifactBuilding = GM.player.GetBuilding(25);
        chargingRateUpgrade = artifactBuilding.GetBuildingUpgrade(0);
        upgradeCostUpgrade = artifactBuilding.GetBuildingUpgrade(1);
        bldgPowerUpgrade = artifactBuilding.GetBuildingUpgrade(4);
        artifactFeature = GM.player.GetFeature(Feature.artifacts);
        artifactChargers = GM.player.GetFeature(Feature.artifactChargers);
        artifactParty = GM.heroManager.GetParty(Activities.artifacts);

        foreach (var art in GM.player.artifacts)
        {
            var data = ArtifactDatabase.GetArtifactData(art.id);
            // The bonus type is copied onto each artifact because GetSumArtifactValue filters on
            // the artifact's own bonusType.
            art.bonusType = data.bonusType;
            // The else binds to the inner if, so only charging artifacts beyond the charger level
            // lose their flag; with level 2 and three charging artifacts, the two lowest ids keep
            // charging and the third is reset.
            if (art.charging)
                if (numArtifactsCharging < artifactChargers.level)
                {
                    numArtifactsCharging++;
                    chargingArtifacts.Add(art);
                }
                else
                {
                    art.charging = false;
                }
        }

        // UpgradeableArtifacts reads upgCostMult, so it must run after
        // UpdateGlobalArtifactBonuses.
        UpdateFeatureXpBar();
        UpdateGlobalArtifactBonuses();

        ShowChargingShelf();
        ShowArtifactShelf();

        UpdateWorkerAmount();
        UpgradeableArtifacts();

        //prevous page button is not interactable on startup bc we start on page 1
        previousShelfButton.interactable = false;
    }

    private void Update()
    {
        // Time only accumulates while the game runs, so paused time never produces charge.
        if (GM.gameIsRunning)
        {
            tickTime += Time.deltaTime;
            slowTickTime += Time.deltaTime;
        }

        if (tickTime > tickPeriod)
        {
            foreach (var art in chargingArtifacts)
            {
                // The whole accumulated time is passed, not the period, so a tick that fires at
                // 5.03 seconds grants 5.03 seconds of charge.
                art.GainCharge(tickTime, chargeSpeedMult, GM);
            }

            tickTime = 0;
        }

        if (slowTickTime > slowTickPeriod)
        {
            UpgradeableArtifacts();
            UpdateFeatureXpBar();
            ShowChargingShelf();
            ShowArtifactShelf();
            UpdateGlobalArtifactBonuses();
            slowTickTime = 0f;
        }
    }

    public void AddArtifactWorker()
    {
        artifactFeature.AddWorker(GM);
        UpdateWorkerAmount();
        UpdateGlobalArtifactBonuses();
    }

    public void CloseDetailsPanel()
    {
        CustomFunctions.HideObject(detailPanel.gameObject, 0.5f);
    }

    public Artifact GetRandomChargingArtifact()
    {
        // Scans every player artifact's charging flag rather than chargingArtifacts; returns null
        // when none is charging.
        var possibleArtifacts = new List<Artifact>();
        //loop through artifacts and if charging, add them to a list of charging artifacts
        foreach (var art in GM.player.artifacts)
        {
            if (art.charging)
                possibleArtifacts.Add(art);
        }

        if (possibleArtifacts.Count == 0)
            return null;

        //pick a random charging artifact and return it
        var randX = Random.Range(0, possibleArtifacts.Count);
        // Random.Range with integer bounds excludes the upper bound, so the index always stays
        // inside the list.
        return possibleArtifacts[randX];
    }

    public Artifact GetLockedArtifact(UnlockType unlockType)
    {
        // Candidates come from the database list for this unlock type, mapped to the player's
        // artifact records by id.
        var artsOfUnlockType = artifactDB.GetUnlockableArtifacts(unlockType);
        var lockedArtifacts = new List<Artifact>();

        //loop and find all artifacts that are locked
        foreach (var data in artsOfUnlockType)
        {
            var art = GM.player.GetArtifact(data.id);
            if (!art.unlocked)
                lockedArtifacts.Add(art);
        }

        var numLocked = lockedArtifacts.Count;
        //edge case - if all artifacts are unlocked, return null
        if (numLocked == 0)
            return null;

        //return a random locked artifact
        var randX = Random.Range(0, numLocked);
        return lockedArtifacts[randX];
    }

    public int GetNumberOfArtifactsAlreadyUnlocked(UnlockType unlockType)
    {
        var artsOfUnlockType = artifactDB.GetUnlockableArtifacts(unlockType);
        var numUnlocked = 0;
        //loop and count all artifacts that are unlocked
        foreach (var data in artsOfUnlockType)
        {
            var art = GM.player.GetArtifact(data.id);
            if (art.unlocked)
                numUnlocked += 1;
        }

        return numUnlocked;
    }

    public double GetSumArtifactValue(GlobalModTypes bonusType, UpgradeDisplayType upgradeType)
    {
        // Two modes: multiplier mode starts from 0 and adds each true bonus; the other starts from
        // 1 and adds each bonus minus 1, so bonuses of 1.2 and 1.3 give 1 + 0.2 + 0.3 = 1.5.
        double sum = 1;
        if (upgradeType == UpgradeDisplayType.multiplier)
            sum = 0;

        foreach (var art in GM.player.artifacts)
        {
            var data = ArtifactDatabase.GetArtifactData(art.id);
            // Only unlocked artifacts whose bonus type matches count, and each mode takes only
            // artifacts whose display type agrees with it.
            if (!art.unlocked) continue;
            if (art.bonusType != bonusType) continue;
            if (upgradeType == UpgradeDisplayType.multiplier && data.upgradeDisplayType == UpgradeDisplayType.multiplier)
            {
                // Multiplier bonuses are scaled by powerBoostMult here; the additive branch uses
                // art.bonus as stored.
                sum += art.GetTrueArtifactBonus(data, powerBoostMult);
            }
            else if (upgradeType != UpgradeDisplayType.multiplier &&
                     data.upgradeDisplayType != UpgradeDisplayType.multiplier)
            {
                sum += art.bonus - 1;
            }
        }

        return sum;
    }

    public int GetTotalArtifactLevels()
    {
        var val = 0;

        foreach (var art in GM.player.artifacts)
        {
            // Locked artifacts add nothing even if they hold a level.
            if (art.unlocked)
                val += art.level;
        }

        return val;
    }

    public int GetTotalMaxedArtifacts()
    {
        var val = 0;
        foreach (var art in GM.player.artifacts)
        {
            var data = ArtifactDatabase.GetArtifactData(art.id);
            // Counts artifacts at exactly maxLevel, locked or not.
            if (art.level == data.maxLevel)
                val++;
        }

        return val;
    }

    public void NextPage()
    {
        currentPage++;
        // Disables Next once this page reaches past the last id; with 30 ids, page 2 (24) stays
        // enabled and page 3 (36) disables it.
        if (artifactDB.artifactIdList.Length < currentPage * 12)
            nextShelfButton.interactable = false;
        previousShelfButton.interactable = true;
        ShowArtifactShelf();
    }

    public void PrevPage()
    {
        currentPage--;

        // Going back always leaves a later page, so Next is re-enabled; PrevPage relies on its
        // button being disabled on page 1 to stay at 1 or above.
        nextShelfButton.interactable = true;

        if (currentPage == 1)
            previousShelfButton.interactable = false;

        ShowArtifactShelf();
    }

    public void RemoveArtifactWorker()
    {
        artifactFeature.RemoveWorker(GM);
        UpdateWorkerAmount();
        UpdateGlobalArtifactBonuses();
    }

    public void ShowArtifactShelf()
    {
        //shows artifacts for current page
        var id = (currentPage - 1) * 12;

        //take all artifacts and put them in their respective slots
        for (var i = 0; i < 12; i++)
            if (GM.player.artifacts.Count < i + id + 1)
            {
                // Slot i shows list index offset + i, or is emptied past the end; on page 2 with
                // 20 artifacts, slots 0 to 7 show indexes 12 to 19 and slots 8 to 11 are emptied.
                artifactShelfSlots[i].RemoveArtifact();
            }
            else
            {
                artifactShelfSlots[i].LoadArtifact(GM.player.artifacts[i + id],
                    ArtifactDatabase.GetArtifactData(GM.player.artifacts[i + id].id));
            }

        //update current shelf text
        currentShelfText.text = currentPage.ToString("n0");
    }

    public void ShowChargingShelf()
    {
        //take all charging artifacts and put them in their respective slots
        var i = 0;
        // Three passes over the slots: fill with charging artifacts, clear the remaining unlocked
        // slots, then hide the rest up to six.
        foreach (var art in chargingArtifacts)
        {
            //stop once all available charging slots are filled
            if (i > GM.player.GetArtifactChargeSlots() - 1)
            {
                // With 3 slots and 4 listed artifacts, the fourth has its charging flag cleared
                // and the loop stops; it stays in chargingArtifacts.
                art.charging = false;
                break;
            }

            chargingShelfSlots[i].ShowChargingSlot();
            chargingShelfSlots[i].LoadArtifact(art, ArtifactDatabase.GetArtifactData(art.id));
            i++;
        }

        //add the rest of the empty charging slots!
        //don't touch any locked ones just yet!
        while (i < GM.player.GetArtifactChargeSlots())
        {
            chargingShelfSlots[i].ShowChargingSlot();
            chargingShelfSlots[i].RemoveArtifact();
            i++;
        }

        // i continues from the unlocked slot count, so only slots above it are hidden.
        for (; i < 6; i++)
            chargingShelfSlots[i].HideChargingSlot();
    }

    public void RefreshCurrentShelf()
    {
        ShowArtifactShelf();
        ShowChargingShelf();
    }

    public void ShowDetailsPanel(Artifact artifact, ArtifactData data)
    {
        //Show details panel and load up with info about artifact

        //store artifacts for later use
        selectedArtifact = artifact;
        // Stored so UpgradeArtifact can rebuild the same cost and refresh this panel afterwards.
        selectedArtifactData = data;

        CustomFunctions.ShowObject(detailPanel.gameObject, 0.5f);
        detailsIcon.sprite = data.icon;
        detailsName.text = data.name;
        detailsDesc.text = data.desc;

        //charge bar
        detailsChargeBar.value = (float) artifact.currentCharge / (float) artifact.chargeForNextLevel;

        //display level and progress bar (prevent level from increasing past max)
        if (artifact.level < data.maxLevel)
        {
            // Below max level the bar shows charge progress; at max it is pinned full and the
            // level number is swapped for the max image.
            detailsChargeBar.value = (float) artifact.currentCharge / (float) artifact.chargeForNextLevel;
            CustomFunctions.HideObject(detailsMaxLevelImage.gameObject);
            detailslevel.text = artifact.level.ToString("n0");
        }
        else
        {
            detailsChargeBar.value = 1f;
            CustomFunctions.ShowObject(detailsMaxLevelImage.gameObject);
            detailslevel.text = "";
        }

        //bonusImage
        detailsBonusImage.sprite = CustomFunctions.GetGlobalModIcon(data.bonusType);
        //bonuse description
        detailsBonusText.text = artifact.GenerateBonusDisplayString(data, powerBoostMult) + " " +
                                CustomFunctions.GetGlobalModDescription(data.bonusType);

        //display if artifact is ready for upgrade or not
        //artifact is maxed out
        if (artifact.level >= data.maxLevel)
        {
            // Three states are shown: maxed, still charging with an estimated time, or ready with
            // a cost list.
            detailsReadyOrNotText.text = "Artifact is maxed out!";
            CustomFunctions.HideObject(detailsUpgradeButton.gameObject);
            CustomFunctions.HideObject(detailsUpgradeCostBox.gameObject);
        }
        //artifact doesn't have full charge yet
        else if (artifact.currentCharge < artifact.chargeForNextLevel)
        {
            // The estimate uses chargeSpeedMult, so it matches the rate Update applies.
            var timeForNextLevelStr =
                DisplayConversions.FormatTime_D_H_M_S(selectedArtifact.HowLongUntilNextLevel(chargeSpeedMult), 2);

            detailsReadyOrNotText.text = "Needs more charge!\nEstimated time until ready for upgrade: " +
                                         timeForNextLevelStr;
            detailsUpgradeButton.interactable = false;
            CustomFunctions.HideObject(detailsUpgradeCostBox.gameObject);
            CustomFunctions.HideObject(detailsUpgradeButton.gameObject);
        }

        //artifact can be upgrade
        else
        {
            CustomFunctions.ShowObject(detailsUpgradeCostBox.gameObject);
            detailsReadyOrNotText.text = "Ready to upgrade!";

            //display cost
            var cost = ArtifactDatabase.GetArtifactData(data.id).GetUpgradeCost(artifact.level + 1);

            // Resource costs fill the boxes first, then item costs, in one shared index.
            var num = 0; //counts which slot we're on

            var canAfford = true;

            foreach (var resource in cost.resourceCost)
            {
                // The cost is scaled in place by upgCostMult; resource amounts keep fractions
                // while item quantities round up, so 5 items with a multiplier of 2 become 3.
                resource.amount /= upgCostMult;
                CustomFunctions.ShowObject(detailsCostBoxes[num].gameObject);
                detailsCostBoxes[num].AddResource(resource);
                if (!GM.player.CanAffordResource(resource))
                {
                    detailsCostBoxes[num].CannotAfford();
                    canAfford = false;
                }

                num++;
            }

            foreach (var itemStack in cost.itemCost)
            {
                itemStack.quantity = Convert.ToInt32(Math.Ceiling(itemStack.quantity / upgCostMult));
                var item = GM.inventoryScript.GetItemData(itemStack.id);
                CustomFunctions.ShowObject(detailsCostBoxes[num].gameObject);
                detailsCostBoxes[num].AddItem(itemStack, item, true);
                if (!GM.player.CanAffordItem(itemStack, GM, upgCostMult))
                {
                    detailsCostBoxes[num].CannotAfford();
                    canAfford = false;
                }

                num++;
            }

            //incase we have less inventory items than boxes, we should hide the rest
            //up to index 9
            while (num < 10)
            {
                // Boxes after the last cost entry, up to index 9, are hidden so old entries from a
                // previous artifact do not linger.
                CustomFunctions.HideObject(detailsCostBoxes[num].gameObject);
                num++;
            }

            CustomFunctions.ShowObject(detailsUpgradeButton.gameObject);
            // The button is shown whenever the artifact is charged, but only clickable when every
            // cost entry is affordable.
            if (canAfford)
                detailsUpgradeButton.interactable = true;
            else
                detailsUpgradeButton.interactable = false;
        }

        //hints
        var hint = GM.player.GetHint(51);
        // The hint is shown the first time the panel opens, then marked complete.
        if (!hint.completed)
        {
            GM.GenerateHintBox(ArrowDirection.right, -267, -71,
                "How long an artifact needs to charge is shown here.  Once charged, this screen will show the cost to upgrade to increase the bonus it provides.",
                "Look\nHere", 0);
            hint.CompleteHint();
        }
    }

    public void UpdateFeatureXpBar()
    {
        // Progress is measured from the previous level threshold, not from zero XP.
        artifactXpBar.value = CustomFunctions.PercentToNextLevel(artifactFeature.XPforLastLevel,
            artifactFeature.XPforNextLevel, artifactFeature.XP);
        artifactLeveltext.text = artifactFeature.level.ToString("n0");
    }

    public void UpdateGlobalArtifactBonuses()
    {
        // All three multipliers restart from 1 so repeated calls don't compound earlier results.
        powerBoostMult = 1;
        chargeSpeedMult = 1;
        upgCostMult = 1;

        //update artifact boosts
        //get worker bonus first
        var workerMult = artifactFeature.GetWorkerBonus(.02, GM);

        // Power gets only the square root of the worker bonus while charge speed gets all of it; a
        // worker multiplier of 1.44 gives power 1.2 and charge speed 1.44.
        powerBoostMult *= GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.artifactBoost, GM).calcMultValue
                          * artifactParty.CalculatePartyEffect()
                          * Math.Sqrt(workerMult);

        //account for building
        if (bldgPowerUpgrade.level > 0)
            powerBoostMult *= 1 + bldgPowerUpgrade.effectAmount;

        //charge
        //get base value
        if (chargingRateUpgrade.level > 0)
            chargeSpeedMult *= 1 + chargingRateUpgrade.effectAmount;

        //getbonus
        chargeSpeedMult *= GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.artifactChargeSpeed, GM)
            .calcMultValue;
        //account for talents
        chargeSpeedMult *= GM.player.TalentBonusRollUp(artifactParty.heroes, 43, 0);
        // Two talent roll-ups for talent 43 stack multiplicatively with the building, global
        // modifier, party effect and workers.
        chargeSpeedMult *= GM.player.TalentBonusRollUp(artifactParty.heroes, 43, 1);
        //account for party
        chargeSpeedMult *= artifactParty.partyEffect;
        //account for workers
        chargeSpeedMult *= workerMult;

        //upgrade Cost
        //get global modifiers
        upgCostMult *= GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.artifactUpgCost, GM).calcMultValue;
        //account for building
        if (upgradeCostUpgrade.level > 0)
            upgCostMult /= upgradeCostUpgrade.effectAmount;

        //update tooltips
        UpdateBonusIconTooltips();
    }

    public void UpdateWorkerAmount()
    {
        workersText.text = artifactFeature.assignedWorkers.ToString("n0");
    }

    public void UpgradeArtifact()
    {
        //check upgrade cost
        var cost = ArtifactDatabase.GetArtifactData(selectedArtifactData.id).GetUpgradeCost(selectedArtifact.level + 1);

        //can the player afford it?
        var canAfford = true;
        foreach (var resource in cost.resourceCost)
        {
            // Same scaling as the panel: resources divided exactly, items rounded up.
            resource.amount /= upgCostMult;
            if (!GM.player.CanAffordResource(resource))
                canAfford = false;
        }

        foreach (var itemStack in cost.itemCost)
        {
            itemStack.quantity = (int) Math.Ceiling(itemStack.quantity / upgCostMult);
            if (!GM.player.CanAffordItem(itemStack, GM, upgCostMult))
                canAfford = false;
        }

        if (canAfford)
        {
            //spend resources
            foreach (var resource in cost.resourceCost)
            {
                // Nothing is spent unless every entry passed the check, so a failed purchase
                // leaves resources untouched.
                GM.player.SpendResource(resource.type, resource.amount);
            }

            //spend items
            foreach (var itemStack in cost.itemCost)
            {
                var item = GM.inventoryScript.GetItemData(itemStack.id);
                // Equipment is removed one matching id and rarity per stack, whatever its
                // quantity; consumables and other items are removed by quantity.
                if (item.type == ItemType.equipment)
                {
                    var itemToRemove = GM.inventoryScript.GetEquipmentFromInventory(itemStack.id, itemStack.rarity);
                    GM.player.inventory.Remove(itemToRemove);
                }
                else if (item.type == ItemType.consumable)
                {
                    GM.inventoryScript.ConsumeConsumable(itemStack.id, itemStack.quantity, false);
                }
                else
                {
                    GM.inventoryScript.DestroyMaterial(itemStack.id, itemStack.quantity, Feature.artifacts);
                }
            }

            //upgrade the damn thing!
            selectedArtifact.LevelUp(selectedArtifactData, GM);

            //update XP bar
            UpdateFeatureXpBar();

            //show animation
            detailsUpgradeAnimation.gameObject.SetActive(true);
            detailsUpgradeAnimation.spritePerFrame = 1;
            detailsUpgradeAnimation.Restart();
            //update shelves
            ShowChargingShelf();
            ShowArtifactShelf();

            //update shard resource
            GM.player.GainResource(ResourceType.particles, 1, GM, false);
        }
        else
        {
            // The pop-up covers the case where the panel showed the upgrade as affordable but
            // resources dropped before the click.
            GM.PopUpBox(
                "You can no longer afford this upgrade!  You must have lost resources while the details box was open!",
                3, GM.artifactsGroup, 2f, "Icons/Resources/artifacts");
        }

        //update details panel
        ShowDetailsPanel(selectedArtifact, selectedArtifactData);

        //check cheev progress
        GM.cheevManager.CheckCheevProgress(6010, 0);
        GM.cheevManager.CheckCheevProgress(6050, 0);

        //forcing a full update so that the player doesn't have to wait to see more upgradeable artifacts during midgame
        slowTickTime = 89.9f;
    }

    public void UpdateBonusIconTooltips()
    {
        // The tooltip is stored under the bonus icon's object name; cost is shown as 1 /
        // upgCostMult, so a multiplier of 2 reads as 0.50x.
        GM.tooltipPopup.tooltips[bonusIcon.name] = "<size=18>Upgrade Cost Mult: " + (1.0 / upgCostMult).ToString("n2")
            + "x</size>\n<size=12><i>Workers do not affect this</i></size>"
            + "\n\n<size=18>Artifact Power Bonus: " + powerBoostMult.ToString("n2")
            + "x</size>\n<size=12><i>Compared to base values - reflected in displayed bonuses</i></size>"
            + "\n\n<size=18>Hero Bonus: " + artifactParty.partyEffect.ToString("n2")
            + "x</size>\n<size=12><i>Applies to artifact power, charge speed, and feature XP gain</i></size>"
            + "\n\n<size=18>Charge Speed Bonus: " + chargeSpeedMult.ToString("n2") + "x</size>";
    }

    public void UpgradeableArtifacts()
    {
        // With the highlight setting off the marker is hidden and no artifact is checked.
        if (GM.player.settings[(int) Settings.highlightFeatures] == false)
        {
            upgradeableArtifactMenuIcon.gameObject.SetActive(false);
            return;
        }

        var upgradeable = false;
        //loop through artifacts to see if any are ready to be upgraded
        foreach (var art in GM.player.artifacts)
        {
            //only count unlocked artifacts
            if (!art.unlocked) continue;
            //first see if it's fully charged
            if (art.currentCharge < art.chargeForNextLevel) continue;
            //hit that number grind
            var data = ArtifactDatabase.GetArtifactData(art.id);
            // An artifact counts only if unlocked, fully charged and affordable at its next level
            // with the current cost multiplier; one such artifact shows the marker.
            if (data.CanAffordUpgrade(GM, art.level + 1, upgCostMult))
                upgradeable = true;
        }

        if (upgradeable)
            upgradeableArtifactMenuIcon.gameObject.SetActive(true);
        else
            upgradeableArtifactMenuIcon.gameObject.SetActive(false);
    }

    public bool VacantChargingSlots()
    {
        //loop through charging slots to see if any are unlocked and have no artifacts
        for (var i = 0; i < artifactChargers.level; i++)
        {
            if (chargingShelfSlots[i].artifact == null)
                return true;
            // A slot holding an artifact with id 0 counts as vacant, the same as an empty one.
            if (chargingShelfSlots[i].artifact.id == 0)
                return true;
        }

        return false;
    }
}

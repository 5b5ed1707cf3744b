/*
 * Holds the saved state of one fortress building: construction and upgrade timers, the production
 * cycle, assigned workers and one BuildingUpgrade per upgrade the building's data defines.
 * Upgrades are found by id. Upgrade 0's effect is the base gather amount, 1's is the base
 * production time, 2 and 3 give the rare and double chances, and 5 marks construction.
 * StartUpgrading sets a timer that is run down by ConstructionProgress, and then
 * FinishConstruction or FinishUpgrading applies the result and tells the Fortress. ProcessGain
 * handles one live production cycle with random rolls. ProcessOfflineGains handles many cycles at
 * once using expected values.
 */
using System.Collections.Generic;

[System.Serializable]
public class Building
{
    public int id;
    public bool unlocked;
    public int level;
    public bool underConstruction;
    public bool isUpgradingNow;
    public int currentlyUpgrading;
    public float buildTimeToGo;
    public float buildTime;
    public double productionTime;
    public double productionTimeLeft;
    public int workersAssigned;
    public List<BuildingUpgrade> buildingUpgrades = new List<BuildingUpgrade>();
       
    public Building(BuildingData data)
    {
        unlocked = false;
        level = 0;
        id = data.id;
        buildingUpgrades = new List<BuildingUpgrade>();
        UpgradeCost cost;

        foreach (BuildingUpgradeData buildingData in data.buildingUpgradeData)
        {
            BuildingUpgrade buildingUpgrade = new BuildingUpgrade(buildingData);
            buildingUpgrades.Add(buildingUpgrade);
        }

        // The first build time comes from level 1 of upgrade 5.
        cost = data.GetUpgradeCost(5, 1);
        if (cost != null)
        {
            buildTimeToGo = cost.timeToComplete;
            buildTime = cost.timeToComplete;
        }

        if(data.buildingType == BuildingType.Producer)
        {
            productionTime = DetermineProductionTime();
            productionTimeLeft = productionTime;
        }
        
        // A building with id 500 gets a fixed cycle of 86400, one day, whatever its type.
        if(data.id == 500)
        {
            productionTime = 24 * 60 * 60;
            productionTimeLeft = productionTime;
        }
    }

    public Building()
    {

    }

    public void ConstructionProgress(float duration)
    {
        buildTimeToGo -= duration;
    }

    /// <summary>
    /// Stores the result in productionTime as well as returning it. Each worker takes 2.5% off, so
    /// base 100 with 4 workers gives about 100 * 0.904 = 90.4.
    /// </summary>
    public double DetermineProductionTime()
    {
        productionTime = GetBuildingUpgrade(1).effectAmount * DetermineWorkerEffect();
        return productionTime;
    }

    public double DetermineWorkerEffect()
    {
        return UnityEngine.Mathf.Pow(.975f, workersAssigned);
    }

    /// <summary>
    /// Starts from a day and takes 1.5% off per upgrade level, leaving out upgrade 5. Passing
    /// upgrade adds one more level for a preview. With 10 levels this gives 86400 * 0.985^10, about
    /// 74,280, before dividing by the global workerGainTime multiplier.
    /// </summary>
    public float DetermineWorkerGainTime(GameManager GM, bool upgrade = false)
    {
        float gainRate = 1 * 24 * 60 * 60; //1 Day per improvement

        for (int i = GetTotalUpgradeLevels(); i > 0; i--)
        {
            gainRate *= .985f;
        }

        if (upgrade)
        {
            gainRate *= .985f;
        }

        gainRate /= (float)GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.workerGainTime, GM).calcMultValue;

        return gainRate;
    }

    public void FinishConstruction()
    {
        // Levels are set directly rather than through LevelUp, so the effect amounts of upgrades 5
        // and 0 stay at their base values.
        GetBuildingUpgrade(5).level = 1;
        GetBuildingUpgrade(0).level = 1;
        level = 1;
        underConstruction = false;
        buildTimeToGo = 0;        
    }

    public void FinishUpgrading(BuildingData data, Fortress fortress)
    {
        // LevelUp has to run before currentlyUpgrading is cleared, because that id picks the
        // upgrade. The Fortress is told afterwards so it sees the new level.
        BuildingUpgrade upgrade = GetBuildingUpgrade(currentlyUpgrading);
        upgrade.LevelUp(data.GetBuildingUpgradeData(currentlyUpgrading));
        currentlyUpgrading = -1;
        isUpgradingNow = false;
        fortress.ProcessBuildingUpgrade(this, data, upgrade);
        fortress.UpdateBuildEfforts();
    }

    /// <summary>
    /// Searches the slot list that matches the building's type and returns null if no slot holds
    /// this building.
    /// </summary>
    public BuildingSlot GetBuildingSlot(BuildingData data, Fortress fortress)
    {
        if(data.buildingType == BuildingType.Producer)
        {
            foreach(BuildingSlot slot in fortress.producerSlots)
            {
                if(slot.building.id == data.id)
                {
                    return slot;
                }
            }
        }
        else if(data.buildingType == BuildingType.Passive)
        {
            foreach (BuildingSlot slot in fortress.passiveSlots)
            {
                if (slot.building.id == data.id)
                {
                    return slot;
                }
            }
        }
        else
        {
            foreach (BuildingSlot slot in fortress.specialSlots)
            {
                if (slot.building.id == data.id)
                {
                    return slot;
                }
            }
        }

        return null;
    }

    public BuildingUpgrade GetBuildingUpgrade(int upgradeID)
    {
        return buildingUpgrades.Find(upgrade => upgrade.upgradeID == upgradeID);
    }

    public double GetBuildingUpgradeEffectAmount(BuildingData data, int upgradeID)
    {
        BuildingUpgrade upgrade = GetBuildingUpgrade(upgradeID);
        if(upgrade == null)
        {
            return 0;
        }

        // A producer's rare-chance upgrade gives 0.005 even before it is bought. Other upgrades at
        // level 0, and missing ones, give 0.
        if (data.buildingType == BuildingType.Producer && upgradeID == 2 && upgrade.level == 0)
        {
            return 0.005;
        }
        if (upgrade.level == 0)
        {
            return 0;
        }

        return GetBuildingUpgrade(upgradeID).effectAmount;
    }

    public int GetTotalUpgradeLevels()
    {
        int total = 0;

        foreach(BuildingUpgrade upgrade in buildingUpgrades)
        {
            // Upgrade 5 is left out of the total, so the construction level does not count.
            if(upgrade.level > 0 && upgrade.upgradeID != 5)
            {
                total += upgrade.level;
            }
        }

        return total;
    }

    /// <summary>
    /// The amount can be negative. Only productionTime is recalculated; productionTimeLeft is kept
    /// as it is.
    /// </summary>
    public void ModiftWorkerAmount(int amount)
    {
        workersAssigned += amount;
        DetermineProductionTime();
    }

    public Resource ProcessGain(BuildingData data, GameManager GM, bool justCheckingDontGain = false)
    {
        // The amount is (upgrade 0 effect + flat bonus) * multiplier. For example (3 + 1) * 1.5 =
        // 6, which becomes 12 if doubled.
        double howManyGains = GetBuildingUpgrade(0).effectAmount + GM.fortress.overallGatherAmountBonusFlat;
        howManyGains *= GM.fortress.overallGatherAmountBonusMult;

        ResourceType gainType = data.resourceProduced;

        // When only checking, the rolls, the timer reset and the XP are skipped, and the flag is
        // passed to GainResource.
        if (!justCheckingDontGain)
        {
            double rareChance = (float)GetBuildingUpgradeEffectAmount(data, 2);
            rareChance *= GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.rareResourceChance, GM).calcMultValue;

            double doubleChance = (float)GetBuildingUpgradeEffectAmount(data, 3);
            double doubleRand = CustomFunctions.GetRandomNumber(0d, 1d);
            bool doubled = false;
            if(doubleRand < doubleChance)
            {
                doubled = true;
            }

            double randNum = CustomFunctions.GetRandomNumber(0d, 1d);
            if (randNum < rareChance)
            {
                // A rare hit replaces the amount with 1 of the rare type. Doubling is applied
                // after this, so a doubled rare hit gives 2.
                howManyGains = 1;
                gainType = GM.player.GetResource(data.resourceProduced).GetRareType();
            }
            if (doubled)
            {
                howManyGains *= 2;
            }

            // Adds a full cycle to the remaining time rather than setting it.
            productionTimeLeft += productionTime;

            GM.player.GetFeature(Feature.fortress).GainXP(data.id / 10d, GM, GM.fortress.gatherParty);
        }

        double amountGained = GM.player.GainResource(gainType, howManyGains, GM, justCheckingDontGain, false);
        return new Resource(gainType, amountGained);
    }

    public List<Resource> ProcessOfflineGains(BuildingData data, GameManager GM, float howManyGains)
    {
        List<Resource> gainedResources = new List<Resource>();
        double baseAmount = (GetBuildingUpgrade(0).effectAmount + GM.fortress.overallGatherAmountBonusFlat) * GM.fortress.overallGatherAmountBonusMult;
        ResourceType gainType = data.resourceProduced;
        ResourceType rareGain = GM.player.GetResource(data.resourceProduced).GetRareType();

        float rareChance = (float)GetBuildingUpgradeEffectAmount(data, 2);
        float doubleChance = (float)GetBuildingUpgradeEffectAmount(data, 3);
        // Uses expected counts instead of rolls. With 100 cycles, rare 0.1 and double 0.2, rare
        // gains are 10 + 2 = 12. Normal gains are then (100 - 12) * 1.2 = 105.6, multiplied by the
        // base amount.
        double rareGains = howManyGains * rareChance;
        double doubleableGainsRare = rareGains * doubleChance;
        rareGains += doubleableGainsRare;

        double normalGains = howManyGains - rareGains;
        double doubleableGains = normalGains * doubleChance;
        normalGains += doubleableGains;

        normalGains *= baseAmount;

        Resource normalResource = new Resource(gainType, normalGains);
        gainedResources.Add(normalResource);

        // Rare resources are listed only when the expected count reaches at least 1.
        if (rareGains >= 1)
        {
            Resource rareResource = new Resource(rareGain, rareGains);
            gainedResources.Add(rareResource);
        }

        GM.player.GetFeature(Feature.fortress).GainXP(((double)howManyGains * data.id) / 10d, GM, GM.fortress.gatherParty);

        return gainedResources;
    }

    public void StartUpgrading(BuildingUpgradeData upgradeData, BuildingUpgrade buildingUpgrade)
    {
        // A building that has not been built yet, where upgrade 5 is below level 0, is only marked
        // as under construction. Its build timer was already set in the constructor.
        if(buildingUpgrade.upgradeID == 5 && buildingUpgrade.level < 0)
        {
            underConstruction = true;
            return;
        }

        currentlyUpgrading = upgradeData.upgradeID;
        // The time comes from the cost entry for the level being upgraded to.
        buildTime = upgradeData.GetUpgradeCost(buildingUpgrade.level + 1).timeToComplete;
        buildTimeToGo = buildTime;
        isUpgradingNow = true;   
    }

    public void Unlock()
    {
        unlocked = true;
    }
}

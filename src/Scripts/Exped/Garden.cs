/*
 * Models a garden of ten plots, the plant tiers unlocked by engineering effort, and garden-wide
 * upgrades that turn into stat multipliers. Each plot is driven by GrowOrEngineer: in engineer
 * mode it feeds Garden.Engineer, which spends the shared engineeringEffortLeft and calls
 * UnlockNextPlant when the effort runs out. In replant or transition mode it counts its duration
 * down, then flips to grow. Harvest turns the accumulated duration into resources, XP and metrics,
 * and resets the plot. Replant harvests and then starts a countdown that also lowers future yields
 * through consecutiveHarvestCount.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Garden
{
    //Lists
    public List<GardenPlot> gardenPlots = new List<GardenPlot>();
    //ints
    public int highestUnlockedPlant = 1;
    /// <summary>
    /// Effort still needed before the next plant tier unlocks, in units of the effectiveDuration
    /// passed to Engineer divided by 3600. UnlockNextPlant resets it to 14 * n^1.35 for the new
    /// tier n.
    /// </summary>
    public double engineeringEffortLeft = 20;
    /// <summary>
    /// Filled lazily by UnlockNextUpgrade, so an id can be absent, and lookups by id then return
    /// null.
    /// </summary>
    public List<GardenUpgrade> gardenUpgrades = new List<GardenUpgrade>();

    /// <summary>
    /// Builds plots with ids 0 to 9 in list order; only plot 0 starts unlocked. UnlockNextPlot
    /// relies on that order.
    /// </summary>
    public Garden()
    {
        //create 10 new gardenplots and set the IDs of each
        for (int i = 0; i < 10; i++)
        {
            GardenPlot newPlot = new GardenPlot(i);
            if (i == 0)
            {
                newPlot.Unlock();
            }
            gardenPlots.Add(newPlot);
        }
    }

    /// <summary>
    /// Example: effectiveDuration 7200 gives 2 effort. With 5 left, 3 remains. With 1.5 left, the
    /// overflow of 0.5 is halved to 0.25, the next tier unlocks, and 0.25 comes off the new
    /// requirement. An exact match also takes the unlock branch.
    /// </summary>
    public void Engineer(double effectiveDuration, GameManager GM)
    {
        double genomicsEffortGiven = effectiveDuration / 3600;
        if (engineeringEffortLeft > genomicsEffortGiven)
        {
            engineeringEffortLeft -= genomicsEffortGiven;
        }
        else
        {
            // Computed before UnlockNextPlant, because that call overwrites engineeringEffortLeft
            // and the old remainder would be lost. Only half the overflow carries into the next
            // tier.
            double extraEffortUsed = (genomicsEffortGiven - engineeringEffortLeft) * 0.5f;
            UnlockNextPlant(GM);
            engineeringEffortLeft -= extraEffortUsed; //spend the rest of the bioengineering effort into the next plant
            // This can go negative when the carried effort exceeds the new requirement. The reset
            // value is a small positive amount, not zero, so the next Engineer call still passes
            // through the unlock branch.
            if (engineeringEffortLeft < 0) //don't let it get below 0
            {
                engineeringEffortLeft = 0.02;
            }
        }
    }

    /// <summary>
    /// Takes the largestHarvest metric over unlocked plots only. It returns 0 when no plot
    /// qualifies, so negative metric values never win.
    /// </summary>
    public double GetBiggestHarvest() 
    {
        double max = 0;
        foreach (GardenPlot plot in gardenPlots)
        {
            if (plot.unlocked)
            {
                double rollMax = plot.metrics.GetMetricValue(MetricType.largestHarvest);
                if (rollMax > max)
                {
                    max = rollMax;
                }
            }
        }
        return max;
    }

    public GardenUpgrade GetGardenUpgrade(int id)
    {
        // List.Find returns null when no upgrade with this id has been created yet.
        return gardenUpgrades.Find(upgrade => upgrade.id == id);
    }

    /// <summary>
    /// plantsGrown holds one entry per resource type, because AddHarvestToMetrics merges by type.
    /// This therefore counts distinct plant types per plot, not quantities.
    /// </summary>
    public int GetMostPlantsFromOnePlot()
    {
        int max = 0;
        foreach (GardenPlot plot in gardenPlots)
        {
            if (plot.unlocked && plot.plantsGrown.Count > max)
            {
                max = plot.plantsGrown.Count;
            }
        }
        return max;
    }

    public int GetNumberOfUnlockedPlots()
    {
        int plotCount = 0;
        foreach(GardenPlot plot in gardenPlots)
        {
            if (plot.unlocked)
            {
                plotCount++;
            }
        }
        return plotCount;
    }

    public int GetTotalHarvests()
    {
        int harvestCount = 0;
        foreach (GardenPlot plot in gardenPlots)
        {
            if (plot.unlocked)
            {
                // Convert.ToInt32 rounds each plot's double metric to the nearest integer, with
                // ties going to even, before summing.
                harvestCount += System.Convert.ToInt32(plot.metrics.GetMetricValue(MetricType.totalHarvests));
            }
        }
        return harvestCount;
    }

    /// <summary>
    /// Maps each modifier type to a fixed upgrade id and returns that upgrade's multiplier. Types
    /// with no case, or ids not yet created, yield the neutral multiplier 1.
    /// </summary>
    public double GetUpgradeBonusValue(GlobalModTypes bonusType)
    {
        GardenUpgrade upgrade = null;
        switch (bonusType)
        {
            case GlobalModTypes.damageReduction:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 1);
                break;
            case GlobalModTypes.skillDamageReduction:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 2);
                break;
            case GlobalModTypes.ooze:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 5);
                break;
            case GlobalModTypes.damage:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 10);
                break;
            case GlobalModTypes.skillDamage:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 11);
                break;
            case GlobalModTypes.critDamage:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 12);
                break;
            case GlobalModTypes.maxHP:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 20);
                break;
            case GlobalModTypes.xp:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 21);
                break;
            case GlobalModTypes.buildSpeed:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 22);
                break;
            case GlobalModTypes.wood:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 23);
                break;
            case GlobalModTypes.maxAP:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 30);
                break;
            case GlobalModTypes.buildEfficiency:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 31);
                break;
            case GlobalModTypes.spirit:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 32);
                break;
            case GlobalModTypes.forgeSpeed:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 40);
                break;
            case GlobalModTypes.formanLearnSpeed:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 41);
                break;
            case GlobalModTypes.healingSpeed:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 42);
                break;
            case GlobalModTypes.ore:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 43);
                break;
            case GlobalModTypes.artifactChargeSpeed:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 50);
                break;
            case GlobalModTypes.APregenSpeed:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 51);
                break;
            case GlobalModTypes.dodgeChance:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 52);
                break;
            case GlobalModTypes.dropRate:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 60);
                break;
            case GlobalModTypes.factionXP:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 61);
                break;
            case GlobalModTypes.splashDamageChance:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 62);
                break;
            case GlobalModTypes.gems:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 63);
                break;
            case GlobalModTypes.expedRewards:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 70);
                break;
            case GlobalModTypes.talentPoints:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 71);
                break;
            case GlobalModTypes.bossDamage:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 72);
                break;
            case GlobalModTypes.expedSuccess:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 80);
                break;
            case GlobalModTypes.researchSpeed:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 90);
                break;
            case GlobalModTypes.blessingBoost:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 110);
                break;
            case GlobalModTypes.studySpeed:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 130);
                break;
            case GlobalModTypes.gardenHarvestAmount:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 150);
                break;
            case GlobalModTypes.resistAllStatus:
                upgrade = gardenUpgrades.Find(upgrade => upgrade.id == 300);
                break;
        }
        // GetBonusValue also returns 1 while the upgrade is locked or at level 0, so callers can
        // always multiply by the result.
        if (upgrade != null)
        {
            return upgrade.GetBonusValue();
        }
        return 1;
    }

    /// <summary>
    /// Tier 30 is the cap; beyond it the call does nothing, and engineeringEffortLeft is not reset.
    /// Example: moving to tier 2 grants 1 particle and 800 XP, and sets the effort to 14 * 2^1.35,
    /// about 35.7.
    /// </summary>
    public void UnlockNextPlant(GameManager GM)
    {
        if (highestUnlockedPlant < 30)
        {
            highestUnlockedPlant++;
            GM.player.GainResource(ResourceType.particles, 1d, GM, false, false);
            // The XP grows linearly with the tier just reached: 400 per tier.
            GM.gardenMgr.gardenFeature.GainXP((highestUnlockedPlant * 400), GM, GM.gardenMgr.gardeningParty);
            engineeringEffortLeft = 14 * System.Math.Pow(highestUnlockedPlant, 1.35);
            // Called after the tier and effort change so the manager rebuilds its state from the
            // new values.
            GM.gardenMgr.SetupOnStartup();
            GM.cheevManager.CheckCheevProgress(11100, 0);
        }
    }

    /// <summary>
    /// Unlocks only the first locked plot in list order. It does nothing when every plot is already
    /// unlocked.
    /// </summary>
    public void UnlockNextPlot(GameManager GM)
    {
        foreach(GardenPlot plot in gardenPlots)
        {
            if (!plot.unlocked)
            {
                plot.Unlock();
                GM.gardenMgr.SetupOnStartup();
                return;
            }
        }
    }

    /// <summary>
    /// Walks the ids in GardenUpgradeData order and creates entries that are missing. It unlocks
    /// the first locked one and returns its id. Upgrades unlocked by default are stepped over, so
    /// one call can create several entries but unlocks at most one.
    /// </summary>
    public int UnlockNextUpgrade(GameManager GM)
    {
        List<int> gardenUpgradeList = GardenUpgradeData.GetUpgradeIdList();
        foreach(int id in gardenUpgradeList)
        {
            GardenUpgrade upgrade = GetGardenUpgrade(id);
            if (upgrade == null)//if null make a new one
            {
                upgrade = new GardenUpgrade(GardenUpgradeData.GetGardenUpgradeData(id));
                // New entries are added to GM.player.garden's list, which is the list
                // GetGardenUpgrade searches only when this Garden is that player's garden.
                GM.player.garden.gardenUpgrades.Add(upgrade);
            }
            if (!upgrade.unlocked)//if it's still locked we unlock it
            {
                upgrade.Unlock();
                return id;
            }
        }
        return 0;//all upgrades are unlocked
    }

}

//Individual plots
[System.Serializable]
public class GardenPlot
{
    public int id;
    public bool unlocked;
    /// <summary>
    /// Five levels, by index: 0 harvest multiplier, 1 extra full-rate growth cycles, 2 engineering
    /// multiplier, 3 cycling-time divisor, 4 per-consecutive-harvest reduction. The meanings follow
    /// GetUpgradeValue.
    /// </summary>
    public List<int> upgrades = new List<int> { 0, 0, 0, 0, 0 };
    /// <summary>
    /// Plant tier passed to PlantData.GetPlantData; StartEngineering sets it to 0.
    /// </summary>
    public int currentlyGrowing;
    public int consecutiveHarvestCount;
    public GardenPlotFunction currentActivity = GardenPlotFunction.none;
    /// <summary>
    /// Time accumulated in none, engineer and grow modes. In replant and transition modes it is a
    /// countdown.
    /// </summary>
    public float duration = 0.0001f;
    public Metrics metrics = new Metrics();
    public List<Resource> plantsGrown = new List<Resource>();

    public GardenPlot()
    {

    }

    public GardenPlot(int id)
    {
        this.id = id;
    }

    
    /// <summary>
    /// Adds the amount to the existing entry of the same type, or appends a new entry, keeping one
    /// entry per type.
    /// </summary>
    public void AddHarvestToMetrics(ResourceType type, double amount)
    {
        bool cont = false;
        foreach(Resource resource in plantsGrown)
        {
            if (resource.type == type)
            {
                cont = true;
                resource.amount += amount;
            }
        }
        if (!cont)
        {
            Resource newResource = new Resource(type, amount);
            plantsGrown.Add(newResource);
        }
    }

    /// <summary>
    /// Example with minDur 100, duration 350 and growthUpgradeLevel 0: quantGrow is 3.5. The loop
    /// adds 1 + 1.25 + 1.5 = 3.75, and the half cycle adds 0.5 * 1.5, giving 4.5. Cycles past 3 +
    /// level decay by 0.95 per extra cycle; the 4th cycle here would add 1.425. Below one minimum
    /// duration the result is 0.
    /// </summary>
    public double DetermineDurationMult(int tier, float duration, int growthUpgradeLevel)
    {
        float rollDur = duration;
        float minDur = PlantData.GetPlantData(tier).minimumGrowthDuration;
        if (rollDur < minDur)
        {
            return 0;
        }
        float quantGrow = rollDur / minDur;
        double growthRate = 0;
        double lastMultUsed = 1;
        for (int w = 1; w <= quantGrow; w++)
        {
            if (w == 1)
            {
                growthRate += 1;
            }
            else if (w == 2)
            {
                growthRate += 1.25;
                lastMultUsed = 1.25;
            }
            else if (w <= 3 + growthUpgradeLevel)
            {
                growthRate += 1.5;
                lastMultUsed = 1.5;
            }
            else
            {
                lastMultUsed = 1.5 * System.Math.Pow(0.95, w -(3 + growthUpgradeLevel));
                growthRate += lastMultUsed;
            }
        }

        // The partial cycle is paid at the rate of the last full cycle, not the next one. Under
        // two full cycles this rate is 1.
        growthRate += lastMultUsed * (quantGrow - System.Math.Floor(quantGrow));
        return growthRate;
    }

    /// <summary>
    /// Multiplies the duration multiplier, the tier's base amount, upgrade 0 and the garden-wide
    /// multiplier. Consecutive replants then scale the result by (1 - upgrade 4) per harvest; at
    /// upgrade 4 level 0 that is 0.9^n, so 0.729 after three.
    /// </summary>
    public double GetCurrentHarvestAmount(GameManager GM, PlantData data)
    {
        double baseHarvest = DetermineDurationMult(currentlyGrowing, duration, upgrades[1]) * data.baseGrowthAmount * GetUpgradeValue(0) * GM.gardenMgr.gardenHarvestAmountMult;

        if (consecutiveHarvestCount > 0)
        {
            double multiplier = System.Math.Pow(1 - GetUpgradeValue(4), consecutiveHarvestCount);
            baseHarvest = baseHarvest * multiplier;
        }

        return baseHarvest;       
    }

    public double GetTotalPlantsGrown()
    {
        double plantCount = 0;
        foreach (Resource resource in plantsGrown)
        {
            plantCount += resource.amount;
        }
        return plantCount;
    }

    /// <summary>
    /// Returns true only when a replant or transition countdown reaches zero or below. The plot
    /// then switches to grow. Locked plots never advance.
    /// </summary>
    public bool GrowOrEngineer(float duration, GameManager GM)
    {
        if (!unlocked)
        { return false; }
        switch (currentActivity)
        {
            case GardenPlotFunction.none:
                this.duration += duration;
                return false;
            case GardenPlotFunction.engineer:
                this.metrics.GetMetric(MetricType.bioengineeringTime).UpdateAmount(duration);
                this.duration += duration;
                // Engineering effort from this plot is scaled by upgrade 2 and the manager's
                // multiplier before reaching the shared garden counter.
                GM.player.garden.Engineer(duration * GetUpgradeValue(2) * GM.gardenMgr.indivEnginneringEffectMultiple, GM);
                return false;
            case GardenPlotFunction.grow:
                this.duration += duration;
                return false;
            case GardenPlotFunction.replant:
                // Dividing by upgrade 3's value, which is 1/(1 + 0.1·level), multiplies the tick.
                // At level 10 a tick of 5 removes 10 before the manager multiplier is applied.
                this.duration -= (float)((duration / GetUpgradeValue(3)) * GM.gardenMgr.regrowRedutionMult);
                break;
            case GardenPlotFunction.transition:
                this.duration -= (float)((duration / GetUpgradeValue(3)) * GM.gardenMgr.prepRedutionMult);
                break;
        }
        //we're here because we need to do something
        if (this.duration <= 0)//if we're here we've crossed over into growing and added duration towards growth
        {
            // The overshoot past zero becomes growth time. A countdown that ends at -3 starts
            // growing at 3.
            this.duration = System.Math.Abs(this.duration);//Flip the plot back to growing state
            currentActivity = GardenPlotFunction.grow;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Base cost is 20 * (level + 1), and upgrade 1 costs ten times that. For upgrades 2 to 4, from
    /// level 10 the cost is divided by ceil((level+1)/10). Example: upgrade 2 at level 14 costs 300
    /// / 2 = 150. The result is rounded up.
    /// </summary>
    public double GetUpgradeResourceCost(int whichUpgrade)
    {
        double resourceCost = 20 * (this.upgrades[whichUpgrade] + 1);
        if (whichUpgrade == 1)
        {
            resourceCost *= 10;
        }
        if (whichUpgrade > 1 && this.upgrades[whichUpgrade] >= 10)//sub 1% upgrades are different
        {
            resourceCost /= System.Math.Ceiling((this.upgrades[whichUpgrade] + 1) / 10d);
        }
        return System.Math.Ceiling(resourceCost);
    }
    /// <summary>
    /// Uses the same tier formula as GetUpgradeResourceTierRequired and maps it to a plant type.
    /// The two methods must change together.
    /// </summary>
    public ResourceType GetUpgradeResourceRequired(int whichUpgrade)
    {
        if (whichUpgrade == 0)
        {
            return PlantData.GetPlantData(this.id + 1).type;
        }
        else
        {
            int relevantUpgradeLevel;
            if (whichUpgrade == 1)
            {
                relevantUpgradeLevel = this.upgrades[whichUpgrade];
            }
            else
            {
                relevantUpgradeLevel = System.Convert.ToInt32(System.Math.Floor((this.upgrades[whichUpgrade] / 10d)));
            }
            return PlantData.GetPlantData(1 + relevantUpgradeLevel + this.id + whichUpgrade).type;
        }
    }
    /// <summary>
    /// Upgrade 0 needs tier id+1. Upgrade 1 needs 1 + level + id + 1. Upgrades 2 to 4 use
    /// floor(level/10) in place of the level. Example: plot 2, upgrade 3 at level 25, gives 1 + 2 +
    /// 2 + 3 = 8.
    /// </summary>
    public int GetUpgradeResourceTierRequired(int whichUpgrade)
    {
        if (whichUpgrade == 0)
        {
            return this.id + 1;
        }
        else
        {
            int relevantUpgradeLevel;
            if (whichUpgrade == 1)
            {
                relevantUpgradeLevel = this.upgrades[whichUpgrade];
            }
            else
            {
                relevantUpgradeLevel = System.Convert.ToInt32(System.Math.Floor((upgrades[whichUpgrade] / 10d)));
            }
            return (1 + relevantUpgradeLevel + this.id + whichUpgrade);
        }
    }
            /// <summary>
            /// The "n" formats follow the current culture's separators. Upgrade 3 at level 10 shows
            /// "50.0% cycling time req'd", and unknown indices show an empty string.
            /// </summary>
            public string GetUpgradeDisplayValue(int whichUpgrade)
        {
            double value = GetUpgradeValue(whichUpgrade);
            string finalValue;
            switch (whichUpgrade)
            {
                case 0:
                    finalValue = value.ToString("n1") + "x";
                    break;
                case 1:
                    finalValue = "+" + value.ToString("n0") + " cycles";
                    break;
                case 2:
                    finalValue = value.ToString("n1") + "x";
                    break;
                case 3:
                    finalValue = (value * 100).ToString("n1") + "% cycling time req'd";
                    break;
                case 4:
                    finalValue = (value * 100).ToString("n2") + "% redux\nper harvest";
                    break;
                default:
                    finalValue ="";
                    break;
            }
            return finalValue;
        }

    /// <summary>
    /// Upgrades 0 and 2 add 0.1x per level. Upgrade 1 is the raw level. Upgrade 3 is 1/(1 +
    /// 0.1·level). Upgrade 4 starts at 0.1 and shrinks by 5% per level, about 0.0599 at level 10.
    /// Indices outside 0 to 4 fail on the list indexer before the default branch can help.
    /// </summary>
    public double GetUpgradeValue(int whichUpgrade)
    {
        double finalResult;
        switch (whichUpgrade)
        {
            case 0:
                finalResult = 1 + (this.upgrades[whichUpgrade] * 0.1d);
                break;
            case 1:
                finalResult = this.upgrades[whichUpgrade];
                break;
            case 2:
                finalResult = (1 + (this.upgrades[whichUpgrade] * 0.1d));
                break;
            case 3:
                finalResult = (1 / (1 + (this.upgrades[whichUpgrade] * 0.1d)));
                break;
            case 4:
                finalResult = 0.1d * System.Math.Pow(0.95, this.upgrades[whichUpgrade]);
                break;
            default:
                finalResult = 1 + (this.upgrades[whichUpgrade] * 0.1d);
                break;
        }
        return finalResult;
    }

    public void Harvest(GameManager GM)
    {
        PlantData data = PlantData.GetPlantData(currentlyGrowing);
        double baseHarvest = GetCurrentHarvestAmount(GM, data);
        // A zero yield leaves the activity, duration and metrics untouched, so the plot keeps its
        // current state.
        if (baseHarvest <= 0)
        {
            return;//no harvest, return early, don't do anything
        }
        ResourceType type = data.type;
        //Ok we have some harvest so we need to:
        //1. give the harvest to the player
        GM.player.GainResource(type, baseHarvest, GM, false, false);
        //2. Give a bonus to the player
        GM.player.GainResource(ResourceType.particles, 1, GM, false, false);
        //3. give garden xp to the player
        GM.gardenMgr.gardenFeature.GainXP((baseHarvest * System.Math.Pow(currentlyGrowing, 0.667)), GM, GM.gardenMgr.gardeningParty);
        //4. make the gained plant also refund part of the previous plant if the player has the building upgrade.
        if (GM.gardenMgr.gardenBuilding.GetBuildingUpgrade(4).level > 0 && type != ResourceType.cobbedCorn)
        {
            double refundAmount = GM.gardenMgr.gardenBuilding.GetBuildingUpgrade(4).effectAmount;
            // The refund is paid in the plant one tier below the one harvested. cobbedCorn is
            // excluded from this path.
            ResourceType trueType = PlantData.GetPlantData(currentlyGrowing - 1).type;
            GM.player.GainResource(trueType, (baseHarvest * refundAmount), GM, false, false);
            AddHarvestToMetrics(trueType, baseHarvest * refundAmount);
        }
        AddHarvestToMetrics(type, baseHarvest);//now lets make sure metrics are up to date
        metrics.GetMetric(MetricType.totalHarvests).UpdateAmount(1);//update total harvest count
        Metric rollMetric = metrics.GetMetric(MetricType.largestHarvest);//check harvest records
        if (baseHarvest > rollMetric.value)//if we have a new harvest record
        {
            rollMetric.SetValue(baseHarvest);//update it
        }
        rollMetric = metrics.GetMetric(MetricType.longestHarvest);//check harvest records
        // Compared before duration is reset below, so the record holds the growth time of this
        // harvest.
        if (duration > rollMetric.value)//if we have a new harvest record
        {
            rollMetric.SetValue(duration);//update it
        }
        currentActivity = GardenPlotFunction.none;
        // The reset leaves the plot idle with a tiny positive duration rather than zero.
        duration = 0.00001f;
        GM.cheevManager.CheckCheevProgress(11050, 0);
        GM.cheevManager.CheckCheevProgress(11060, 0);
        GM.cheevManager.CheckCheevProgress(11070, 0);
    }

    
    /// <summary>
    /// Harvest sets the activity to none; it is then overridden to a replant countdown of one fifth
    /// of the tier's minimum growth duration. The consecutive count rises even when Harvest paid
    /// nothing, lowering later yields.
    /// </summary>
    public void Replant(GameManager GM)
    {
        Harvest(GM);
        currentActivity = GardenPlotFunction.replant;
        duration = (PlantData.GetPlantData(currentlyGrowing).minimumGrowthDuration / 5f);
        consecutiveHarvestCount += 1;
    }

    /// <summary>
    /// Resets the tier and the consecutive-harvest penalty, so the next crop starts at full yield.
    /// </summary>
    public void StartEngineering()
    {
        this.currentActivity = GardenPlotFunction.engineer;
        this.currentlyGrowing = 0;
        this.consecutiveHarvestCount = 0;
        this.duration = 0.0001f;
    }

    public void Unlock()
    {
        this.unlocked = true;
    }

    /// <summary>
    /// Has no cap or cost check; callers must handle payment and limits. Indices outside 0 to 4
    /// throw.
    /// </summary>
    public void Upgrade(int which)
    {
        this.upgrades[which] += 1;
    }
}

//Garden upgrades
[System.Serializable]
public class GardenUpgrade
{
    public int id;
    public int level;
    public bool unlocked;

    public GardenUpgrade()
    {

    }


    /// <summary>
    /// The level starts at 0, and the upgrade is unlocked only when its data marks it unlocked by
    /// default.
    /// </summary>
    public GardenUpgrade(GardenUpgradeData data)
    {
        this.id = data.id;
        if (data.unlockedByDefault)
        {
            this.unlocked = true;
        }
    }

    /// <summary>
    /// Example: 0.05 per level at level 4 gives 1.2. A locked or level-0 upgrade gives 1.
    /// </summary>
    public double GetBonusValue()
    {
        if (level == 0 || !unlocked)
        {
            return 1;
        }
        return 1 + (GardenUpgradeData.GetGardenUpgradeData(id).valuePerLevel * level);
    }


    /// <summary>
    /// Linear in the level; costIncreaseMultiple is a constant factor and does not compound. Base
    /// 10 with multiple 2 at level 3 costs 80.
    /// </summary>
    public double GetNextLevelCost(GardenUpgradeData data)
    {
        return data.baseUpgradeCost * (level + 1) * data.costIncreaseMultiple;
    }

    public void LevelUp()
    {
        this.level += 1;
    }

    public void Unlock()
    {
        unlocked = true;
    }

}

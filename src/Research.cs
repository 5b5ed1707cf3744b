using System.Collections.Generic;
using System;
using UnityEngine;

[Serializable]
public class Research
{
    /// <summary>
    /// Matches ResearchData.id. CompleteResearch compares it against ResearchType values to choose
    /// its per-project side effect.
    /// </summary>
    public int id;
    public GlobalModTypes bonusType;
    public bool unlocked;
    public int level;
    public bool currentlyResearching;
    public int slot = -1;
    /// <summary>
    /// Starts at the data's base effort. Each completion multiplies it by effortMultPerLevel, so a
    /// base of 100 with a multiplier of 1.5 needs 150 for the next level and 225 for the one after.
    /// </summary>
    public double effortRequired;  //keeping this separate... multiplying base effort required with level
    /// <summary>
    /// Counts down as a team feeds the project in ResearchTeam.AdvanceResearch. When it reaches
    /// zero or below, the level completes and the value is refilled from effortRequired.
    /// </summary>
    public double effortRequiredLeft;
    public double bonusAmount;
    /// <summary>
    /// Running tally of what has been fed into this project, with one entry per resource type when
    /// entries are added through GetConsumedResource.
    /// </summary>
    public List<Resource> resourcesConsumed = new List<Resource>();
    public Research()
    {
        //for json save load 
    }
    /// <summary>
    /// Builds fresh runtime state from static data. Level starts at 0, and the remaining effort
    /// starts equal to the full requirement.
    /// </summary>
    public Research(ResearchData data)
    {
        id = data.id;
        unlocked = data.unlockedByDefault;
        bonusType = data.bonusType;
        effortRequired = data.effortRequired;
        effortRequiredLeft = data.effortRequired;
        // The starting value matches how bonusPerLevel is later applied. 0 is the neutral start
        // for a bonus to another stat; 1 is the neutral start when each level multiplies.
        if (data.bonusModType == ModType.bonusToOtherStat)
        {
            bonusAmount = 0;
        }
        else
        {
            bonusAmount = 1;
        }
    }
    /// <summary>
    /// Called from ResearchTeam.AdvanceResearch once effortRequiredLeft drops to zero or below. It
    /// raises the level, grows the bonus, scales the next level's cost, grants one particle and
    /// shows a popup. It then runs the side effect tied to this project's id and finally stops
    /// research if the max level is reached.
    /// </summary>
    public void CompleteResearch(ResearchData data, GameManager GM)
    {
        level++;
        if(data.bonusPerLevelAddOrMult == MultPercentType.additive)
        {
            // Additive example: a start of 0 with bonusPerLevel 0.05 gives 0.05, then 0.10.
            // Multiplicative example: a start of 1 with 1.1 gives 1.1, then 1.21.
            bonusAmount += data.bonusPerLevel;
        }
        else
        {
            bonusAmount *= data.bonusPerLevel;
        }
        effortRequired *= data.effortMultPerLevel;
        // Resetting remaining effort here means any overshoot from the finishing tick is discarded
        // rather than carried into the next level.
        effortRequiredLeft = effortRequired;

        GM.player.GainResource(ResourceType.particles, 1, GM);

        // Stops the team from continuing once the cap is hit. AdvanceResearch also returns early
        // for a maxed project.
        if (level >= data.maxLevel)
        {
            currentlyResearching = false;
        }

        GM.PopUpBox("You completed the research " + data.name + "!  " + data.completionMessage +"  But... " + RandomGenerators.GetInsult(), (int)WindowBoxType.simpleNotif, GM.researchGroup, 2, "Icons/UI/exclamation");

        // Dispatches on the project id. Most branches level up or unlock a player feature. Several
        // also unlock the next project in a chain, such as team 2 leading to team 3, second hero
        // slot, and third forge. Some re-run a manager's setup so its display reflects the new
        // level.
        if(id == (int)ResearchType.equipmentSlots)
        {
            GM.player.GetFeature(Feature.equipmentSlots).LevelUp(GM);
        }
        else if (id == (int)ResearchType.exploreBagSlots)
        {
            GM.player.GetFeature(Feature.exploreBagSlots).LevelUp(GM);
        }
        else if(id == (int)ResearchType.bagSlotsConsumable)
        {
            GM.player.GetFeature(Feature.consumableSlots).LevelUp(GM);
        }
        else if (id == (int)ResearchType.matSlots)
        {
            GM.player.GetFeature(Feature.materialSlots).LevelUp(GM);
        }
        else if(id == (int)ResearchType.skillLoadoutSlotsRes)
        {
            GM.player.GetFeature(Feature.skillLoadoutSlots).LevelUp(GM);
        }
        else if(id == (int)ResearchType.expedMoreAvail)
        {
            // Unlike the LevelUp(GM) calls above, these branches bump a feature field directly, so
            // nothing beyond the increment runs for them.
            GM.player.GetFeature(Feature.expedsAvailable).level++;
        }       
        else if(id == (int)ResearchType.blacksmithFaster)
        {
            GM.player.GetFeature(Feature.blacksmithForges).XPforLastLevel++;
        }
        else if(id == (int)ResearchType.unlockSecondForge)
        {
            Building build = GM.player.GetBuilding((int)BuildingList.forgeBuilding);
            BuildingData data2 = GM.fortress.GetBuildingData((int)BuildingList.forgeBuilding);
            GM.fortress.UnlockBuilding(build, data2);
            GM.GeneratePlotBox((int)PlotType.forgeBuilding);
        }
        else if (id == (int)ResearchType.unlockRitualExped)
        {
            GM.player.GetFeature(Feature.expedRitual).Unlock(GM);          
            // Completing the ritual expedition project makes the hunt project available, whose own
            // completion branch unlocks the ruins feature below.
            GM.player.GetResearch((int)ResearchType.unlockHuntExped).Unlock(GM);
            GM.GeneratePlotBox((int)PlotType.expedKitchenRit);
        }
        else if (id == (int)ResearchType.unlockHuntExped)
        {
            GM.player.GetFeature(Feature.expedRuins).Unlock(GM);
            GM.GeneratePlotBox((int)PlotType.expedSmithy);
        }
        else if(id == (int)ResearchType.statingExped)
        {
            GM.player.GetFeature(Feature.skills).LevelUp(GM);
        }
        else if(id == (int)ResearchType.midGameResearch)
        {
            GM.player.GetResearch((int)ResearchType.statingStations).Unlock(GM);
            GM.player.GetResearch((int)ResearchType.consumeUpgrade).Unlock(GM);
            GM.player.GetResearch((int)ResearchType.weaponskillUpgrade).Unlock(GM);
            // The research manager setup is re-run after the three unlocks, so it runs with them
            // already set.
            GM.researchManager.SetupOnStartup();
        }
        else if (id == (int)ResearchType.blessingSlot)
        {
            GM.player.GetFeature(Feature.blessingSlot).LevelUp(GM);
            // The blessing manager is re-run after the feature level changes so its setup sees the
            // new slot count.
            GM.blessingManager.SetUpOnStartUp();
        }
        else if(id == (int)ResearchType.blessingAvail)
        {
            GM.player.GetFeature(Feature.availableBlessingSlot).LevelUp(GM);
            GM.blessingManager.SetUpOnStartUp();
        }
        else if(id == (int)ResearchType.unlockResTeam2)
        {
            GM.researchManager.UnlockNextResearchTeam();  
            GM.player.GetResearch((int)ResearchType.unlockResTeam3).Unlock(GM);
            GM.researchManager.SetupOnStartup();//setting up GUI after !
        } 
        else if(id == (int)ResearchType.unlockResTeam3)
        {
            GM.researchManager.UnlockNextResearchTeam();
            GM.researchManager.SetupOnStartup();
        }
        else if (id == (int)ResearchType.unlockExpedTeam2)
        {
            GM.expeditionManager.DeployNewExpeditionTeam();
            GM.player.GetResearch((int)ResearchType.unlockExpedTeam3).Unlock(GM);
        } 
        else if (id == (int)ResearchType.unlockExpedTeam3)
        {
            GM.expeditionManager.DeployNewExpeditionTeam();
        }
        else if (id == (int)ResearchType.unlockExpedTeam4)
        {
            GM.expeditionManager.DeployNewExpeditionTeam();
        }
        else if (id == (int)ResearchType.blacksmithDouble)
        {
            GM.player.GetFeature(Feature.blacksmithForges).level++;
            GM.player.GetResearch((int)ResearchType.unlockThirdForge).Unlock(GM);
        }
        else if (id == (int)ResearchType.unlockThirdForge)
        {
            GM.player.GetFeature(Feature.blacksmithForges).level++;
        }
        else if (id == (int)ResearchType.unlockArtifactMeltdown)
        {
            GM.player.GetFeature(Feature.artifactChargers).level++;
        }
        else if (id == (int)ResearchType.unlockHeroSlot)
        {
            GM.player.GetFeature(Feature.heroSlots).level++;
            GM.player.GetResearch((int)ResearchType.unlockHeroSlot2).Unlock(GM);
            GM.heroManager.SetUpOnStartup();
        }
        else if (id == (int)ResearchType.unlockHeroSlot2)
        {
            GM.player.GetFeature(Feature.heroSlots).level++;
            GM.heroManager.SetUpOnStartup();
        }
        else if (id == (int)ResearchType.unlockBoneAutomag)
        {
            GM.player.GetFeature(Feature.expedArtifact).Unlock(GM);
        }
        else if(id == (int)ResearchType.unlockAlchemyAuto)
        {
            GM.player.alchemist.UnlockNextVat();
        }
        else if(id == (int)ResearchType.unlockDistillerAuto)
        {
            GM.player.apothecary.UnlockNextDistiller(GM);
            GM.apothecaryMgr.UpdateDistillers();
        }
        else if(id == (int)ResearchType.unlockFortress2)
        {
            // Unlike the other unlocks, this faction unlock takes no GameManager argument.
            GM.player.GetFaction((int)FactionType.trainingGrounds).Unlock();
        }
        else if (id == (int)ResearchType.unlockHabitat)
        { 
            //custom unlocked
        }
        else if (id == (int)ResearchType.genomancyUnlock)
        {
            //custom unlocked
        }

        // A second max-level check that only adds the congratulation popup. The level > 1
        // condition means a single-level project finishes silently through the check above.
        if (level == data.maxLevel && level > 1)
        {
            GM.PopUpBox("That research project has reached its maximum level!  " + RandomGenerators.GetCongrats() + "  Now you need to go start another project", (int)WindowBoxType.simpleNotif, GM.researchGroup, 2, "Icons/UI/exclamation");
            currentlyResearching = false;
        }
    }
    /// <summary>
    /// Find-or-create: if no entry of that type exists yet, a new Resource of that type is appended
    /// and returned. Callers can therefore always add to the result.
    /// </summary>
    public Resource GetConsumedResource(ResourceType resourceType)
    {
        Resource consumed = resourcesConsumed.Find(resource => resource.type == resourceType);
        if(consumed == null)
        {
            consumed = new Resource(resourceType);
            resourcesConsumed.Add(consumed);
        }
        return consumed;
    }
    /// <summary>
    /// Sums raw amounts across all types with no weighting by type.
    /// </summary>
    public double GetTotalConsumedResources()
    {
        double total = 0;
        foreach(Resource consumed in resourcesConsumed)
        {
            total += consumed.amount;
        }
        return total;
    }
    /// <summary>
    /// Marks the project available and announces it. The name comes from the research database,
    /// looked up by this project's id.
    /// </summary>
    public void Unlock(GameManager GM)
    {
        unlocked = true;
        ResearchData data = GM.researchDB.GetResearchData(id);
        GM.PopUpBox("You unlocked the " +data.name + " research project!  " + RandomGenerators.GetCongrats(), 3, GM.researchGroup, 2, "Icons/Resources/Research");
    }
    /// <summary>
    /// Only the bonus type is refreshed from data. Level, bonus amount and effort are kept as they
    /// are.
    /// </summary>
    public void UpdateBonus(ResearchData data)
    {
        bonusType = data.bonusType;
    }
}
[Serializable]
public class ResearchTeam
{
    /// <summary>
    /// Index into researchManager.currentResearchSlots, used by CheckForResourceRemoval to refresh
    /// this team's display. It also picks the display name.
    /// </summary>
    public int slot;
    public bool unlocked;
    public int level;
    /// <summary>
    /// Cumulative experience. It is never reduced on level up; instead expNext grows, so the
    /// thresholds are running totals.
    /// </summary>
    public double exp;
    public double expLast;
    /// <summary>
    /// First level-up threshold. LevelUp raises it to 24, 48, 84, 132, then 232 at level 5.
    /// </summary>
    public double expNext = 12;
    public Research research;
    /// <summary>
    /// Index 1 sets feed slots (1 + level), index 2 adds 10% drain per level, and index 4 sets the
    /// stacking penalty. DetermineSpentPoints prices all five.
    /// </summary>
    public List<int> upgradeLevels = new List<int> {0, 0, 0, 0, 0 }; //speed, worker, consume, effeciency, stackSlowdown
    public int assignedWorkers;
    public int numberOfPointResets;
    public List<Resource> assignedResources = new List<Resource>(); //this is actually feed resources
    public float inspireTimer = 1440 * 60;  //starting timer set to 1 day
    /// <summary>
    /// Effort gained per second over the last AdvanceResearch call, computed as the effort divided
    /// by the tick duration.
    /// </summary>
    public double effortPerSec;
    public ResearchTeam()
    {
        //save load req
    }
    public ResearchTeam(int slot)
    {
        this.slot = slot;
    }
    /// <summary>
    /// Per-tick driver. Each fed resource is drained and converted into effort, with efficiency
    /// reduced by the stacking penalty. Emptied resources are dropped, and the effort feeds team
    /// experience, the manager's research experience and the project's remaining effort. With
    /// freeProgress, no resources are spent and the inspire timer does not tick.
    /// </summary>
    public void AdvanceResearch(float duration, ResearchData data, GameManager GM, double speedMods, double efficiencyMods, bool freeProgress = false)
    {
        if (research.level >= data.maxLevel)
        {
            return;
        }
        if (!freeProgress)
        {
            inspireTimer -= duration;
        }
        double effortMade = 0;
        // The penalty is computed once, before any draining, so a resource that empties during
        // this tick still counts toward it.
        double stackingNerf = CalcEffStacksNerf();
        bool shouldCheckRemove = false;
        foreach(Resource res in assignedResources)
        {
            effortMade += GenerateProgressAmount(GM, data, res, duration, speedMods, efficiencyMods * stackingNerf, freeProgress);
            if(res.amount <= 0)
            {
                shouldCheckRemove = true;
            }
        }
        if (shouldCheckRemove)
        {
            // Removal waits until after the loop because removing from assignedResources while
            // iterating it with foreach would throw.
            CheckForResourceRemoval(GM);
        } //effort should be in whatever time frame it is generated in
        GainExp(effortMade);
        GM.researchManager.GainResearchXP(effortMade);
        research.effortRequiredLeft -= effortMade; //check if done
        // A zero duration gives NaN or infinity here, because this is floating-point division.
        effortPerSec = effortMade / duration;
        if (research.effortRequiredLeft <= 0)
        {
            research.CompleteResearch(data, GM);
        }
    }
    /// <summary>
    /// Capacity is GetUpgradeValue(1), which is 1 + the worker upgrade level. Level 0 allows one
    /// fed resource; level 2 allows three. Returns false when full.
    /// </summary>
    public bool AssignResources(Resource res)
    {
        if (assignedResources.Count < GetUpgradeValue(1))
        {
            assignedResources.Add(res);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Drops every fed resource whose amount is zero or below. The team's slot display is rebuilt
    /// only if something was actually removed.
    /// </summary>
    public void CheckForResourceRemoval(GameManager GM)
    {
        List<Resource> removal = new List<Resource>();
        foreach(Resource resource in assignedResources)
        {
            if(resource.amount <= 0)
            {
                removal.Add(resource);
            }
        }
        bool displayUpdate = false;
        foreach(Resource resource in removal)
        {
            assignedResources.Remove(resource);
            displayUpdate = true;
        }
        if (displayUpdate)
        {
            GM.researchManager.currentResearchSlots[slot].SetUpOnStart();
        }
    }
    /// <summary>
    /// Efficiency penalty. The first active resource is free, and each further one multiplies by 1
    /// − v/2, where v = GetUpgradeValue(4). At level 0, v is 0.15, so three active resources give
    /// 0.925² ≈ 0.856.
    /// </summary>
    public double CalcEffStacksNerf()
    {
        double stackingNerf = 1;
        int resCount = 0;
        foreach(Resource resource in assignedResources)
        {
            if(resource.amount > 0)
            {
                resCount++;
                if (resCount > 1)
                {
                    stackingNerf *= 1 - (GetUpgradeValue(4) / 2);
                }
            }
        }
        return stackingNerf;
    }
    /// <summary>
    /// The first reset costs 5. After that the cost is 25 times the number of earlier resets: 25,
    /// 50, 75 and so on.
    /// </summary>
    public int CalcResetCost()
    {
        if(numberOfPointResets == 0)
        {
            return 5;
        }
        else
        {
            return numberOfPointResets * 25;
        }
    }
    /// <summary>
    /// Same counting as CalcEffStacksNerf, but with the full penalty. At level 0, three active
    /// resources give 0.85² = 0.7225, which slows draining.
    /// </summary>
    public double CalcSpeedStacksNerf()
    {
        int resCount = 0;
        double stackingNerf = 1;
        foreach (Resource resource in assignedResources)
        {
            if (resource.amount > 0)
            {
                resCount++;
                if (resCount > 1)
                {
                    stackingNerf *= 1 - (GetUpgradeValue(4));
                }
            }
            
        }
        return stackingNerf;
    }
    /// <summary>
    /// Each worker adds 1.5%, scaled by the player's worker-effectiveness multiplier. For example,
    /// 10 workers with a multiplier of 1 give 1.15. This factor appears in both drain and effort.
    /// </summary>
    public double CalcWorkerBonus(GameManager GM)
    {
        return 1 + (assignedWorkers * 0.015) * GM.player.GetModifier(GlobalModTypes.workerEffectiveness, GM).calcMultValue;
    }
    /// <summary>
    /// Clears the project's researching flag before dropping the reference, so the project is not
    /// left marked as in progress with no team.
    /// </summary>
    public void ClearResearch()
    {
        if(research != null && research.currentlyResearching)
        {
            research.currentlyResearching = false;
        }
        research = null;
    }
    /// <summary>
    /// Points come from a manager modifier, the research feature level, the team level and a bonus
    /// of one per five levels, minus what the upgrades cost. For example, level 12 contributes 12 +
    /// 2. Note that level / 5 is already integer division.
    /// </summary>
    public int DetermineAvailablePoints(GameManager GM)
    {
        return GM.researchManager.resTeamPointsMod + GM.researchManager.researchFeature.level + level + Mathf.FloorToInt(level / 5) - DetermineSpentPoints();
    }
    /// <summary>
    /// How much of one resource is consumed over duration. The consume upgrade raises drain by 10%
    /// per level, and the speed stacking penalty lowers it.
    /// </summary>
    public double DetermineDrainAmount(double baseDrain, double drainRate, double extSpeedMods, float duration, GameManager GM)
    {
        return baseDrain * drainRate * extSpeedMods * duration * CalcWorkerBonus(GM) * (1 + GetUpgradeValue(2)) * CalcSpeedStacksNerf();
    }
    /// <summary>
    /// Returns the seconds until the longest-lasting fed resource runs out, measured at a duration
    /// of 1 with current modifiers. It returns 0 when data is null or nothing has a positive
    /// amount. A zero drain rate yields infinity for that resource.
    /// </summary>
    public float DetermineEmptyTime(GameManager GM, ResearchData data)
    {
        if(data == null)
        {
            return 0;
        }
        float timer = 0;
        foreach(Resource res in assignedResources)
        {
            if (res.amount <= 0)
                continue;
            double baseDrain = GM.researchManager.DetermineResourceDrainRate(res.type);
            double drainRate = data.drainRate;
            double drainAmount = DetermineDrainAmount(baseDrain, drainRate, GM.researchManager.overallSpeedMod, 1, GM);
            float tempTime = (float)(res.amount / drainAmount);
            if(tempTime > timer)
            {
                timer = tempTime;
            }
        }
        return timer;
    }
    /// <summary>
    /// Replays the per-level cost schedule of each upgrade. It must stay in step with
    /// GetUpgradeCost, since the points shown as available are derived from it. For example, speed
    /// level 7 costs 5×1 + 2×2 = 9 points.
    /// </summary>
    public int DetermineSpentPoints()
    {
        int pointsSpent = 0;
        for (int i = 0; i < upgradeLevels[0]; i++)
        {
            if(i <= 4)
            {
                pointsSpent += 1;
            }
            else if(i <= 6)
            {
                pointsSpent += 2;
            }
            else
            {
                pointsSpent += 3;
            }
        }
        for (int i = 0; i < upgradeLevels[1]; i++)
        {
            if(i <= 1)
            {
                pointsSpent += 2;
            }
            else if(i <= 3)
            {
                pointsSpent += 3;
            }
            else
            {
                pointsSpent += 4; //5th lvl
            }
        }
        for (int i = 0; i < upgradeLevels[2]; i++)
        {
            if(i <= 5)
            {
                pointsSpent += 1;
            }
            else if(i <= 10)
            {
                pointsSpent += 2;
            }
            else if(i <= 15)
            {
                pointsSpent += 3;
            }
            else if(i <= 20)
            {
                pointsSpent += 4;
            }
            else if(i <= 25)
            {
                pointsSpent += 5;
            }
            else if(i <= 30)
            {
                pointsSpent += 6;
            }
            else if (i <= 35)
            {
                pointsSpent += 7;
            }
            else if (i <= 40)
            {
                pointsSpent += 8;
            }
            else if (i <= 45)
            {
                pointsSpent += 9;
            }
            else
            {
                pointsSpent += 10;
            }
        }
        for (int i = 0; i < upgradeLevels[3]; i++)
        {
            if(i <= 1)
            {
                pointsSpent += 2;
            }
            else if(i <= 3)
            {
                pointsSpent += 3;
            }
            else if(i <= 4)
            {
                pointsSpent += 4;
            }
            else
            {
                pointsSpent += 5;
            }
        }
        for (int i = 0; i < upgradeLevels[4]; i++)
        {
            if(i <= 3)
            {
                pointsSpent += 1;
            }
            else if(i <= 6)
            {
                pointsSpent += 2;
            }
            else if(i <= 10)
            {
                pointsSpent += 3;
            }
            else
            {
                pointsSpent += 4;
            }
        }
        return pointsSpent;
    }
    /// <summary>
    /// Converts effort to experience at 1/2500. A further ×0.85 is applied at each of levels 5, 8,
    /// 11, 14, 17 and 20, so level 10 earns 0.85³ ≈ 0.614 of the base rate.
    /// </summary>
    public void GainExp(double progressMade)
    {
        double feedValue = progressMade / 2500f;
        if(level >= 5)
        {
            feedValue *= 0.85;
        }
        if(level >= 8)
        {
            feedValue *= 0.85;
        }
        if(level >= 11)
        {
            feedValue *= 0.85;
        }
        if(level >= 14)
        {
            feedValue *= 0.85;
        }
        if(level >= 17)
        {
            feedValue *= 0.85;
        }
        if(level >= 20)
        {
            feedValue *= 0.85;
        }
        exp += feedValue;
        // The loop lets one large tick grant several levels, because exp is cumulative and only
        // expNext rises.
        while(exp >= expNext)
        {
            LevelUp();
        }
    }
    /// <summary>
    /// Checks the points against the most expensive next step among upgrade types 0–3. The floor is
    /// 1, so at least one point is always required.
    /// </summary>
    public bool HasEnoughPointsToUpgrade(GameManager GM)
    {
        int maxCost = 1;
        for(int i = 0; i < 4; i++)
        {
            int thisUpgradeCost = GetUpgradeCost(i);
            if (thisUpgradeCost > maxCost)
            {
                maxCost = thisUpgradeCost;
            }
        }

        if(DetermineAvailablePoints(GM) >= maxCost)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Growth per level is level×12 through level 4, level×(15+level) through level 8,
    /// level×(20+level) through level 12, and level×(25+level) after that. For example, reaching
    /// level 5 adds 5×20 = 100.
    /// </summary>
    public void LevelUp()
    {
        expLast = expNext;
        level++;
        if(level <= 4)
        {
            expNext += (level * 12);
        }
        else if (level <= 8)
        {
            expNext += (level * (15 + level));
        }
        else if (level <= 12)
        {
            expNext += (level * (20 +level)); 
        }
        else
        {
            expNext += (level * (25 + level));
        }
    }
    /// <summary>
    /// Drains one resource for the tick and turns what was drained into effort. The result is drain
    /// × the project's efficiency for that type × external efficiency mods × worker bonus × the
    /// manager's effort per unit of that type.
    /// </summary>
    public double GenerateProgressAmount(GameManager GM, ResearchData data, Resource res, float duration, double externalSpeedMods, double externalEffMods, bool freeProgress = false)
    {
        double baseDrain = GM.researchManager.DetermineResourceDrainRate(res.type);
        double efficiency = data.GetResourceEfficiency(res.type);
        double effortPerAmount = GM.researchManager.DetermineResourceEffortAmount(res.type);
        double drainAmount = DetermineDrainAmount(baseDrain, data.drainRate, externalSpeedMods, duration, GM);  //how fast it runs out
        if (!freeProgress)
        {
            if (drainAmount > res.amount)
            {
                // This caps the drain at what remains, since drainAmount × (amount / drainAmount)
                // equals amount. For example, a drain of 10 against 4 left becomes 4.
                drainAmount *= res.amount / drainAmount;
            }
            SpendResourcesFromEffort(res, drainAmount, GM);
        }
        // Effort uses the capped drain, so a nearly empty resource yields proportionally less. A
        // zero efficiency still drains the resource but yields no effort.
        double effort =  drainAmount * efficiency * externalEffMods * CalcWorkerBonus(GM);
        return effort * effortPerAmount;
    }
    /// <summary>
    /// Names are keyed by slot 0–5. Any other slot gets an empty string.
    /// </summary>
    public string GetTeamDisplayName()
    {
        switch(slot)
        {
            case 0:
                return "Alphart";
            case 1:
                return "Beyturd";
            case 2:
                return "Chunky";
            case 3:
                return "Dorkta";
            case 4:
                return "Echo Echo Echo";
            case 5:
                return "Farttrot";
        }
        return "";
    }
    public int GetTotalNumberOfUpgrades()
    {
        int num = 0;
        for(int i = 0; i < upgradeLevels.Count; i++)
        {
            num +=  upgradeLevels[i];
        }
        return num;
    }
    /// <summary>
    /// Cost of the next level of one upgrade, keyed on its current level. Above the listed bands,
    /// types 0, 1, 3 and 4 return 0, while type 2 keeps rising to 10.
    /// </summary>
    public int GetUpgradeCost(int upgrade)
    {
        // A four-entry list is padded with a zero fifth entry, so upgradeLevels[4] (stack
        // slowdown) is valid below.
        if (upgradeLevels.Count == 4)
        {
            upgradeLevels.Add(0);
        }

        if(upgrade == 0) //speed
        {
            if(upgradeLevels[upgrade] <= 4)//first 5 levels
            {
                return 1;
            }
            else if(upgradeLevels[upgrade] <= 6)//6-7
            {
                return 2;
            }
            else if(upgradeLevels[upgrade] <= 10)//8-11
            {
                return 3;
            }
            else
            {
                return 0; //never happens
            }
        }
        else if (upgrade == 1) //workers
        {
            if(upgradeLevels[upgrade] <= 1)
            {
                return 2;
            }
            else if(upgradeLevels[upgrade] <= 3)
            {
                return 3;
            }
            else if(upgradeLevels[upgrade] <= 4)
            {
                return 4;
            }
            else
            {
                return 0; //never happens
            }
        }
        else if(upgrade == 2) //consume
        {
            if (upgradeLevels[upgrade] <= 5)
            {
                return 1;
            }
            else if (upgradeLevels[upgrade] <= 10) //6- 10
            {
                return 2;
            }
            else if (upgradeLevels[upgrade] <= 15) //11- 15
            {
                return 3;
            }
            else if(upgradeLevels[upgrade] <= 20)
            {
                return 4;
            }
            else if(upgradeLevels[upgrade] <= 25)
            {
                return 5;
            }
            else if (upgradeLevels[upgrade] <= 30)
            {
                return 6;
            }
            else if (upgradeLevels[upgrade] <= 35)
            {
                return 7;
            }
            else if (upgradeLevels[upgrade] <= 40)
            {
                return 8;
            }
            else if (upgradeLevels[upgrade] <= 45)
            {
                return 9;
            }
            else
            {
                return 10;
            }
        }
        else if(upgrade == 3)//efficiency
        {
            if (upgradeLevels[upgrade] <= 1)
            {
                return 2;
            }
            else if (upgradeLevels[upgrade] <= 3)
            {
                return 3;
            }
            else if (upgradeLevels[upgrade] <= 4)
            {
                return 4;
            }
            else if (upgradeLevels[upgrade] <= 5)
            {
                return 5;
            }
            else
            {
                return 0; //never happens
            }
        }
        else if(upgrade == 4)
        {
            if (upgradeLevels[upgrade] <= 3)
            {
                return 1;
            }
            else if (upgradeLevels[upgrade] <= 6)
            {
                return 2;
            }
            else if (upgradeLevels[upgrade] <= 10)
            {
                return 3;
            }
            else 
            {
                return 0; //never happens
            }
        }
        return 0;
    }
    /// <summary>
    /// Current effect of an upgrade. Type 0 is a lookup table from 5,000 up to 100,000,000 for
    /// levels 0–10, and falls to 0 beyond that. Type 1 gives fed-resource slots and type 2 a drain
    /// bonus fraction. Type 3 is the level itself, and type 4 the stacking penalty, 0.15 minus 0.01
    /// per level.
    /// </summary>
    public double GetUpgradeValue(int upgrade)
    {
        if (upgradeLevels.Count == 4)
        {
            upgradeLevels.Add(0);
        }
        if (upgrade == 0)
        {
            if (upgradeLevels[0] == 0)
            {
                return 5000;
            }
            else if (upgradeLevels[0] == 1)
            {
                return 10000;
            }
            else if (upgradeLevels[0] == 2)
            {
                return 25000;
            }
            else if (upgradeLevels[0] == 3)
            {
                return 50000;
            }
            else if (upgradeLevels[0] == 4)
            {
                return 100000;
            }
            else if (upgradeLevels[0] == 5)
            {
                return 250000;
            }
            else if (upgradeLevels[0] == 6)
            {
                return 500000;
            }
            else if (upgradeLevels[0] == 7)
            {
                return 1000000;
            }
            else if (upgradeLevels[0] == 8)
            {
                return 5000000;
            }
            else if (upgradeLevels[0] == 9)
            {
                return 25000000;
            }
            else if (upgradeLevels[0] == 10)
            {
                return 100000000;
            }
        }
        else if (upgrade == 1)
        {
            return 1 + upgradeLevels[1];
        }
        else if (upgrade == 2)
        {
            return 0.1 * upgradeLevels[upgrade];
        }
        else if (upgrade == 3)
        {
            return upgradeLevels[3] * 1;
        }
        else if (upgrade == 4)
        {
            return 0.15 - upgradeLevels[4] * .01;
        }
        return 0;
    }
    /// <summary>
    /// The cost is read before numberOfPointResets increments, so the first reset charges 5 and the
    /// second 25.
    /// </summary>
    public void ResetUpgrades(GameManager GM)
    {
        for(int i = 0; i < upgradeLevels.Count; i++)
        {
            upgradeLevels[i] = 0;
        }
        GM.player.SpendResource(ResourceType.platinumMullets, CalcResetCost());
        numberOfPointResets++;
    }
    /// <summary>
    /// Whatever Resource.Spend returns is credited to the project's consumed tally for that type,
    /// so the tally follows what Spend reports.
    /// </summary>
    public void SpendResourcesFromEffort(Resource res, double drainAmount, GameManager GM)
    {
        double resSpent = res.Spend(drainAmount);
        research.GetConsumedResource(res.type).Gain(resSpent, GM);
    }
    public void StartResearch(Research resToStart)
    {
        research = resToStart;
    }
    public void Unlock()
    {
        unlocked = true;
    }
    /// <summary>
    /// Spends nothing explicitly. Points are derived from upgradeLevels by DetermineSpentPoints, so
    /// raising the level is what consumes them.
    /// </summary>
    public void Upgrade(int which, GameManager GM)
    {
        if (DetermineAvailablePoints(GM) < GetUpgradeCost(which))
        {
            return;
        }
        upgradeLevels[which]++;
        GM.researchManager.ShowTeamDetailsPanel(this);
    }
}
/// <summary>
/// Static definition of a research project, matched to Research and ResearchTeam by id. It supplies
/// effort scaling, bonus growth, per-resource efficiencies and the drain rate used during progress.
/// </summary>
public class ResearchData
{
    public int id;
    public string name;
    public GlobalModTypes bonusType;
    public int maxLevel; //level at which you can't research anymore
    public Sprite icon;
    public string desc;
    public string shortDesc;
    public bool unlockedByDefault;
    public UnlockType unlockedBy;
    public double mulletEfficiency; //what efficiency the resource has in the research, 0 deactivates it
    public double oozeEfficiency;
    public double woodEfficiency;
    public double oreEfficiency;
    public double gemsEfficiency;
    public double runestonesEfficiency;
    public double blueprintsEfficiency;
    public double effortRequired;
    /// <summary>
    /// Multiplies effortRequired on each completion. A value of 1 keeps every level's cost equal.
    /// </summary>
    public double effortMultPerLevel;
    public string bonus;
    public ModType bonusModType;
    public MultPercentType bonusPerLevelAddOrMult;
    public double bonusPerLevel;
    public string completionMessage;
    /// <summary>
    /// Defaults to 1, which leaves DetermineDrainAmount unchanged when the data does not set it.
    /// </summary>
    public double drainRate = 1;

    public ResearchData()
    {
        //json req
    }
    public ResearchData(int id)
    {
        this.id = id;
    }
    /// <summary>
    /// Maps a resource type to its efficiency field. Any type without a case here returns 0.
    /// </summary>
    public double GetResourceEfficiency(ResourceType resourceType)
    {
        switch(resourceType)
        {
            case ResourceType.mullets:
                return mulletEfficiency;
            case ResourceType.ooze:
                return oozeEfficiency;
            case ResourceType.wood:
                return woodEfficiency;
            case ResourceType.ore:
                return oreEfficiency;
            case ResourceType.gems:
                return gemsEfficiency;
            case ResourceType.runestones:
                return runestonesEfficiency;
            case ResourceType.blueprints:
                return blueprintsEfficiency;
        }
        return 0;

    }

}

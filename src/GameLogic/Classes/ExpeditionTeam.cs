/*
 * Holds one expedition team's progress, its upgrade points and its assigned workers, and turns
 * them into expedition stats. AdvanceExpedition feeds elapsed time into the current expedition,
 * and the time actually spent becomes team XP, which GainExp turns into levels. Levels and global
 * values decide how many points DetermineAvailablePoints reports. Upgrade spends those points into
 * upgradeLevels, and ResetUpgrades zeroes them for a growing platinum mullet cost. Each stat
 * getter combines one upgradeLevels entry and the assigned workers, each with a step that shrinks
 * or grows per unit, before applying player and manager multipliers.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;
using UnityEngine.UI;

[System.Serializable]
public class ExpeditionTeam
{
    /// <summary>
    /// slot is the zero-based team index that ReturnTeamName maps to a name. Teams start at level
    /// 1.
    /// </summary>
    public int slot, level = 1;
    public bool unlocked;
    /// <summary>
    /// The XP values are cumulative totals. expNext is the total needed for the next level,
    /// starting at 12, and expLast is the total at which the current level began.
    /// </summary>
    public double exp, expLast, expNext = 12;
    public Expedition expedition;
    /// <summary>
    /// There is one entry per upgrade track, read by index: 0 distance, 1 speed, 2 cost, 3 rewards,
    /// 4 success chance. The sum of the entries is the number of points spent.
    /// </summary>
    public List<int> upgradeLevels = new List<int> { 0, 0, 0, 0, 0 };
    public int assignedWorkers;
    /// <summary>
    /// Only UpdateSpeed rewrites this value, and AdvanceExpedition passes it to the expedition, so
    /// changes to the speed upgrade or to workers apply only after UpdateSpeed runs.
    /// </summary>
    public double currentSpeed = 1;
    public int numberOfPointResets;

    public int completedExpeds, failedExpeds;
    public float timeUnderway, timeIdle;
    public double distanceTraveled;

    public ExpeditionTeam()
    { //Used for save loading
    }

    public ExpeditionTeam(int slot)
    {
        this.slot = slot;
        expedition = null; //We start empty
    }

    public void AdvanceExpedition(float duration, ExpeditionSlot slot)
    {
        if (!unlocked)
        { //This team isn't even unlocked
            return;
        }

        if(duration <= 0)
        { //Fix for divide by 0 issue
            return;
        }

        if (expedition == null)
        { //This team isn't on an expedition
            return;
        }

        if(expedition.level == 0)
        {
            return;
        }

        //We're on an expedition, it's not done and we have the slot open for it - advance progress of the expedition!
        float timeSpent = expedition.AdvanceProgress(duration, currentSpeed, slot);
        // AdvanceProgress returns the time actually used, which can be less than duration. Only
        // that part earns XP and counts as underway, and the remainder is added to idle time.
        GainExp(timeSpent);
        timeUnderway += timeSpent;
        timeIdle += duration - timeSpent;
    }

    /// <summary>
    /// The first reset costs 5, and later ones cost 25 times the number of earlier resets: 5, 25,
    /// 50, 75 and so on.
    /// </summary>
    public int CalcResetCost()
    {
        if (numberOfPointResets == 0)
        {
            return 5;
        }
        else
        {
            return numberOfPointResets * 25;
        }
    }

    /// <summary>
    /// Example: 0 base points, no points upgrade, feature level 2, team level 10 gives 0 + 2 + 9 +
    /// 2 + 1 = 14 points, minus the sum of upgradeLevels. level / 5 is already integer division
    /// before FloorToInt.
    /// </summary>
    public int DetermineAvailablePoints(GameManager GM)
    {
        int total = GM.expeditionManager.expedTeamUpgPoints; //This starts at zero but if we gain more points in the future it'll go up
        if (GM.expeditionManager.expedUpgPointsUpgrade.level > 0)
        {
            total += (int)GM.expeditionManager.expedUpgPointsUpgrade.effectAmount;
        }
        total += GM.expeditionManager.expedFeature.level;
        total += level - 1; //We get one point for every level, starting at 1

        total += Mathf.FloorToInt(level / 5); //We get a bonus point for every 5 levels
        total += Mathf.FloorToInt(level / 10); //And another point for every 10 levels
        
        //Now go through and subtract for each upgrade
        foreach (int num in upgradeLevels)
        {
            total -= num;
        }

        return total;
    }

    /// <summary>
    /// Base 20, and each distance upgrade adds 5, growing 2% per step. Two upgrades give 20 + 5 +
    /// 5.1 = 30.1 before workers, who each add 2 times worker effectiveness, growing 1% per worker.
    /// </summary>
    public double GetMaxDistance(GameManager GM)
    {
        double total = 20;

        double baseIncrease = 5;
        for (int x = 0; x < upgradeLevels[0]; x++)
        {
            total += baseIncrease;
            baseIncrease *= 1.02d;
        }

        baseIncrease = 2d * GM.player.GetModifier(GlobalModTypes.workerEffectiveness, GM).calcMultValue;
        for (int x = 0; x < assignedWorkers; x++)
        {
            total += baseIncrease;
            baseIncrease *= 1.01d;
        }

        return total * GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.expedMaxDistance, GM).calcMultValue * GM.expeditionManager.expedDistanceMult;
    }

    /// <summary>
    /// The result is a cost multiplier where lower means cheaper. One upgrade gives 0.97. The next
    /// step is 0.97^0.93, about 0.9721, so two upgrades give about 0.9429. Each worker then
    /// subtracts 0.0075 times worker effectiveness, shrinking 5% per worker, before the result is
    /// divided by the global and manager cost multipliers.
    /// </summary>
    public double GetCostDiscount(GameManager GM)
    {
        double total = 1;

        double baseDiscount = 0.97;
        for (int x = 0; x < upgradeLevels[2]; x++)
        {
            total *= baseDiscount;
            baseDiscount = System.Math.Pow(baseDiscount, 0.93d); //Super slight nerf
        }

        baseDiscount = 0.0075d * GM.player.GetModifier(GlobalModTypes.workerEffectiveness, GM).calcMultValue;
        for (int x = 0; x < assignedWorkers; x++)
        {
            total -= baseDiscount;
            baseDiscount *= 0.95f;
        }

        return total / GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.expedCost, GM).calcMultValue / GM.expeditionManager.expedCostMult;
    }

    /// <summary>
    /// Each reward upgrade adds 0.05, shrinking 5% per step, so two upgrades give 1 + 0.05 + 0.0475
    /// = 1.0975. Workers then add 0.02 times worker effectiveness each.
    /// </summary>
    public double GetRewardsBonus(GameManager GM)
    {
        double total = 1;

        double baseBonus = 0.05;
        for (int x = 0; x < upgradeLevels[3]; x++)
        {
            total += baseBonus;
            baseBonus *= 0.95d;
        }

        baseBonus = 0.02d * GM.player.GetModifier(GlobalModTypes.workerEffectiveness, GM).calcMultValue;
        for (int x = 0; x < assignedWorkers; x++)
        {
            total += baseBonus;
            baseBonus *= 0.95d;
        }

        return total * GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.expedRewards, GM).calcMultValue * GM.expeditionManager.expedRewardMult;
    }

    /// <summary>
    /// Unlike the other getters, this total is not scaled by a global modifier or a manager
    /// multiplier.
    /// </summary>
    public double GetSuccessChanceUpgradeBonus(GameManager GM)
    {
        double total = 1;

        double baseBonus = 0.05;
        for (int x = 0; x < upgradeLevels[4]; x++)
        {
            total += baseBonus;
            baseBonus *= 0.97d;
        }

        baseBonus = 0.02d * GM.player.GetModifier(GlobalModTypes.workerEffectiveness, GM).calcMultValue;
        for (int x = 0; x < assignedWorkers; x++)
        {
            total += baseBonus;
            baseBonus *= 0.97d;
        }

        return total;
    }

    /// <summary>
    /// Base speed 3, and each speed upgrade adds 1, shrinking 5% per step. Two upgrades give 3 + 1
    /// + 0.95 = 4.95. Workers then add 0.3 times worker effectiveness each, shrinking 10%.
    /// </summary>
    public void UpdateSpeed(GameManager GM)
    {
        double speed = 3;

        double baseSpeed = 1;
        for (int x = 0; x < upgradeLevels[1]; x++)
        {
            speed += baseSpeed;
            baseSpeed *= 0.95d;
        }

        baseSpeed = 0.3d * GM.player.GetModifier(GlobalModTypes.workerEffectiveness, GM).calcMultValue;
        for (int x = 0; x < assignedWorkers; x++)
        {
            speed += baseSpeed;
            baseSpeed *= 0.9d;
        }

        currentSpeed = speed * GM.expeditionManager.expedSpeedMult;
    }

    /// <summary>
    /// One XP is earned per 1500 units of time spent. The loop allows several level-ups from one
    /// large gain.
    /// </summary>
    public void GainExp(float duration)
    {
        double exper = duration / 1500;

        exp += exper;
        while (exp >= expNext)
        {
            LevelUp();
        }
    }

    /// <summary>
    /// The increment uses the level before it rises, so the totals needed run 12, 24, 48, 84.
    /// </summary>
    public void LevelUp()
    {
        expLast = expNext;
        expNext += level * 12;
        level++;
    }

    public void ResetUpgrades(GameManager GM)
    {
        for (int x = 0; x < upgradeLevels.Count; x++)
        {
            upgradeLevels[x] = 0;
        }

        // CalcResetCost is read before numberOfPointResets is incremented, so this reset is
        // charged at the current price.
        GM.player.SpendResource(ResourceType.platinumMullets, CalcResetCost());
        numberOfPointResets++;
    }

    public string ReturnTeamName()
    {
        switch (slot)
        {
            case 0: return "Team 1 - The Barfsnatchers";
            case 1: return "Team 2 - The Barfsty Boys";
            case 2: return "Team 3 - The Barfstreet Boys";
            case 3: return "Team 4 - The Barf Batch";
            case 4: return "Team 5 - The Barf News Bears";
            case 5: return "Team 6 - BarfraMega's Bros";
            case 6: return "Team 7 - Barflejuice's Buddies";
            case 7: return "Team 8 - The Butt Barfers";
            case 8: return "Team 9 - Barfthooven's Ninth";
            case 9: return "Team 10 - Live Ill or Barf Hard";
            // Slots outside 0 to 9 fall back to this text.
            default: return "Something is messed up with the name";
        }
    }

    public void Unlock()
    {
        unlocked = true;
    }

    /// <summary>
    /// which must be a valid index 0 to 4 into upgradeLevels. A point is spent only while
    /// DetermineAvailablePoints is positive.
    /// </summary>
    public void Upgrade(int which, GameManager GM)
    {
        if (DetermineAvailablePoints(GM) <= 0)
        {
            return;
        }

        upgradeLevels[which]++;
        GM.expeditionManager.ShowExpeditionTeamDetails(this);

        GM.expeditionManager.slowTickTime = 100f; //This is kinda kludgy but just make sure to do a slow tick really soon - we'll update stuff then
    }

}

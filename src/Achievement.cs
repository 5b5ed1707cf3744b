/*
 * Tracks each player's achievement progress separately from the fixed definitions.
 * AchievementGroupData and AchievementData describe a group's tiers, requirements and rewards.
 * AchievementGroup and Achievement are the serializable progress records, matched to those
 * definitions by group id and tier number. A group record is built from its definition, and
 * CheckForAddedCheevs later adds records for tiers the definition has gained. Achievement.Complete
 * stamps the time, grants the reward, then has the achievement manager show a popup, recheck
 * progress and refresh its page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AchievementGroup
{
    public int id;
    public List<Achievement> achievements = new List<Achievement>();
    
    public AchievementGroup()
    {
        
    }

    /// <summary>
    /// Creates one Achievement per defined tier, in definition order, with all progress at zero.
    /// </summary>
    public AchievementGroup(AchievementGroupData groupData)
    {
        id = groupData.groupId;

        foreach (var cur in groupData.achievementData)
        {
            achievements.Add(new Achievement(cur.tier));
        }
        
    }

    /// <summary>
    /// Adds a record only for tiers that have none yet, so existing progress is kept. Tiers missing
    /// from the definition are left in place.
    /// </summary>
    public void CheckForAddedCheevs(AchievementGroupData groupData)
    {
        foreach (var cur in groupData.achievementData)
        {
            if (GetCheevTier(cur.tier) == null)
            {
                achievements.Add(new Achievement(cur.tier));
            }
        }
    }

    /// <summary>
    /// Linear search that returns the first record with this tier, or null when there is none. If
    /// tiers are duplicated, the later ones are never returned.
    /// </summary>
    public Achievement GetCheevTier(int tier)
    {
        foreach (var cur in achievements)
        {
            if (cur.tier == tier)
                return cur;
        }

        return null;
    }

    public int GetTiersCount()
    {
        return achievements.Count;
    }

    /// <summary>
    /// A tier counts only when its completed timestamp is positive, so the default 0 means not
    /// done.
    /// </summary>
    public int HowManyComplete()
    {
        int amount = 0;
        foreach (var cur in achievements)
        {
            if (cur.completed > 0)
            {
                amount++;
            }
        }

        return amount;
    }
}

[Serializable]
public class Achievement
{
    public int tier;
    public double completionProgress;
    public float percentComplete;
    /// <summary>
    /// Unix seconds (UTC) at completion, or 0 while incomplete. It doubles as the completion flag
    /// that Complete and HowManyComplete test.
    /// </summary>
    public long completed;

    public Achievement()
    {
        
    }
    
    public Achievement(int tier)
    {
        this.tier = tier;
    }

    public void AddToCompletionProgress(double amountToAdd)
    {
        completionProgress += amountToAdd;
    }
    

    public bool Complete(GameManager GM, AchievementData data, AchievementManager cheevManager)
    {
        // Returning early means a repeated call grants no second reward and raises no second
        // popup.
        if (completed > 0)
        {
            Debug.Log("Tried to complete an already completed cheev" + data.groupId);
            return false;
        }

        completed = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        
        // A nonzero mullet award takes priority. Otherwise, only tier 7 of the finalAchievements
        // group unlocks a research team, and any other tier grants nothing here.
        if(data.dragonMulletsAwarded != 0)
        {
            Resource dmAward = new Resource(ResourceType.dragonMullets, data.dragonMulletsAwarded);
            GM.player.GainResource(dmAward, GM);
        }
        else
        {
            if (data.groupId == (int) AchievementGroups.finalAchievements && tier == 7)
            {
                GM.researchManager.UnlockNextResearchTeam();
                GM.PopUpBox("That a cheese mint just unlocked a new research team!  Swiss and Cheddar!", 3, source:GM.overviewGroup);
            }
        }

        percentComplete = 1f;
        
        cheevManager.CheevPopup(data);
        cheevManager.CheckCheevProgress(999999);
        cheevManager.UpdateCheevePage();
        
        return true;
    }

    /// <summary>
    /// Unclamped ratio: 30 of 120 gives 0.25. A needed value of 0 yields infinity, or NaN when both
    /// values are 0.
    /// </summary>
    public void SetCompletionPercentage(double curValue, double neededValue)
    {
        percentComplete = (float) (curValue / neededValue);
    }

    
}

public class AchievementGroupData
{
    public int groupId;
    public string groupName;
    public bool hidden;
    public Feature featureRequired;
    public List<AchievementData> achievementData = new List<AchievementData>();

    public AchievementGroupData(int groupId, string name, bool hidden, Feature featureReqd)
    {
        this.groupId = groupId;
        groupName = name;
        this.hidden = hidden;
        featureRequired = featureReqd;
    }

    public AchievementData GetCheevTierData(int tier)
    {

        foreach (var cur in achievementData)
        {
            if (cur.tier == tier)
                return cur;
        }

        return null;
    }
}

public class AchievementData
{
    public int groupId;
    public int tier;
    public string description;
    public int dragonMulletsAwarded;
    public double valueRequired;
    public double valueRequired2;
    public GlobalModTypes typeOfBonusAwarded;
    public double bonusAmount;
    public string unlockDescription;

    /// <summary>
    /// The optional parameters default to no second requirement, no bonus and empty unlock text.
    /// </summary>
    public AchievementData(int groupId, int tier, string desc, int DmAwarded, double valueReqd, double valReqd2=0, GlobalModTypes bonusType = GlobalModTypes.none, double bonusAmount = 0, string unlockDesc = "")
    {
        this.groupId = groupId;
        this.tier = tier;
        description = desc;
        dragonMulletsAwarded = DmAwarded;
        valueRequired = valueReqd;
        valueRequired2 = valReqd2;
        typeOfBonusAwarded = bonusType;
        this.bonusAmount = bonusAmount;
        unlockDescription = unlockDesc;
    }
}

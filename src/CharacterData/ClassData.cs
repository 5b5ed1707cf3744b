using System.Collections.Generic;
using UnityEngine;

// Outlines the various classes a hero can have
public class ClassData
{
    public int id;
    public string className;
    public ClassFamily[] family;
    public string hint;
    public string description;

    // passive
    public string passiveName;
    public string passiveDesc;
    public double passiveBaseEffect;

    //order
    public int tier;
    public double firstlevelXPneeded;
    public double perLevelXPMult; // e.g. if the number is 0.15, the new level should require 15% more xp

    //stat multipliers
    public List<float> hpMod = new List<float>();
    public List<float> apMod = new List<float>();
    public List<float> atkMod = new List<float>();
    public List<float> defMod = new List<float>();
    public List<float> sprtMod = new List<float>();
    public List<float> intelMod = new List<float>();
    public List<float> agiMod = new List<float>();
    public List<float> perMod = new List<float>();
    public List<float> luckMod = new List<float>();
    public List<float> aptMod = new List<float>();
    public List<float> mulMod = new List<float>();
    public Stats damageStat;
    public Stats defendingStat;

    public ClassData(int id)
    {
        this.id = id;
    }

    private ClassData()
    {
    }

    /// <summary>
    /// Returns the multiplier for a stat at a level, and keeps growing past the end of the table
    /// instead of failing; level must not be negative.
    /// </summary>
    public float GetModValue(Stats stat, int level)
    {
        int amount = agiMod.Count;
        float addedAmount = 0;
        // Beyond the last entry, the last value is reused plus 0.01 for each level past the last
        // index. For example, with 5 entries and level 7 the result is the value at index 4 plus
        // 0.01 * (7 - 4) = 0.03. At level 5 the bonus is 0.01.
        if (level >= amount)
        {
            addedAmount = 0.01f * (level - (amount - 1));
            level = amount - 1;
        }
        if (stat == Stats.maxHP)
        {
            return hpMod[level] + addedAmount;
        }
        else if (stat == Stats.maxAP)
        {
            return apMod[level] + addedAmount;
        }
        else if (stat == Stats.agility)
        {
            return agiMod[level] + addedAmount;
        }
        else if (stat == Stats.aptitude)
        {
            return aptMod[level] + addedAmount;
        }
        else if (stat == Stats.attack)
        {
            return atkMod[level] + addedAmount;
        }
        else if (stat == Stats.defense)
        {
            return defMod[level] + addedAmount;
        }
        else if (stat == Stats.intelligence)
        {
            return intelMod[level] + addedAmount;
        }
        else if (stat == Stats.luck)
        {
            return luckMod[level] + addedAmount;
        }
        else if (stat == Stats.mulletude)
        {
            return mulMod[level] + addedAmount;
        }
        else if (stat == Stats.perception)
        {
            return perMod[level] + addedAmount;
        }
        else if (stat == Stats.spirit)
        {
            return sprtMod[level] + addedAmount;
        }

        // Stats with no list here, such as any outside the eleven above, get a multiplier of 0.
        return 0;
    }

    public double GetPassiveBonus(int level)
    {
        // The bonus grows linearly with level, so a base of 0.5 at level 4 gives 2.0, and level 0
        // gives 0.
        return passiveBaseEffect * level;
    }
}

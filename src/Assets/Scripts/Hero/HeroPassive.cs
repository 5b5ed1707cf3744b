/*
 * Rolls and describes a hero's random passive trait. GenerateNewPassive builds a weighted pool of
 * passive types for the hero's rarity and picks one at random. It then rolls the trait's strength
 * from that type's value range, which rarity stretches upward. HeroPassiveData works as a lookup
 * table: each call builds a fresh record holding the name, description, base range, per-rarity
 * step and display style. That record is read both when rolling and when
 * GenerateTooltipDisplayString formats the tooltip. The rolled type and value are the only state a
 * HeroPassive keeps.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class HeroPassive
{
    /// <summary>
    /// The chosen passive; it is also the key used to look up its HeroPassiveData.
    /// </summary>
    public HeroPassiveType passiveType;
    /// <summary>
    /// Rolled strength: a fraction for percent types, such as 0.12 for 12%, and a raw amount for
    /// flat types.
    /// </summary>
    public double value;

    /// <summary>
    /// Leaves the type at its enum default and the value at 0 until GenerateNewPassive runs.
    /// </summary>
    public HeroPassive() {}

    /// <summary>
    /// The type is chosen first so that the value can be rolled from that type's own range.
    /// </summary>
    public void GenerateNewPassive(Rarity rarity)
    {
        List<HeroPassiveType> types = GeneratePossiblePassivesList(rarity);
        // Unity's integer Random.Range excludes the upper bound, so every list index can be
        // picked. The pool is never empty, since its base part alone has 33 entries. A type listed
        // three times is three times as likely as one listed once.
        int rand = Random.Range(0, types.Count);
        passiveType = types[rand];

        HeroPassiveData data = HeroPassiveData.GetHeroPassiveData(passiveType);
        // Convert.ToInt16 gives the same rarity number the pool thresholds compare against. The
        // low bound rises by half the step per rarity value and the high bound by the full step.
        // For adventureBoost at rarity value 2: low = 0.1 + 2 * 0.02 / 2 = 0.12 and high = 0.15 +
        // 2 * 0.02 = 0.19.
        double low = data.valueLow + System.Convert.ToInt16(rarity) * data.perRarityIncrease / 2;
        double high= data.valueHigh + System.Convert.ToInt16(rarity) * data.perRarityIncrease;

        // The widened bounds are passed straight to GetRandomNumber, and the result is stored
        // without further clamping.
        value = CustomFunctions.GetRandomNumber(low, high);
    }

    /// <summary>
    /// Each list entry acts as one ticket. Higher rarity values only add entries, so lower-tier
    /// types stay in the pool but their share shrinks.
    /// </summary>
    public List<HeroPassiveType> GeneratePossiblePassivesList(Rarity rarity)
    {
        // The base pool is the same for every rarity. It holds these two types once each, nine
        // types three times each and two types twice each, for 33 entries.
        List<HeroPassiveType> possiblePassives = new List<HeroPassiveType>()
        {
            HeroPassiveType.cheaperToHire,
            HeroPassiveType.growthLuck
        };

        // Three passes give growthHP three tickets, making it three times as likely as growthLuck
        // in the base pool.
        for (int j = 0; j < 3; j++)
        {
            possiblePassives.Add(HeroPassiveType.growthHP);
        }

        for (int j = 0; j < 3; j++)
        {
            possiblePassives.Add(HeroPassiveType.growthDef);
        }

        for (int j = 0; j < 3; j++)
        {
            possiblePassives.Add(HeroPassiveType.growthInt);
        }

        for (int j = 0; j < 3; j++)
        {
            possiblePassives.Add(HeroPassiveType.growthApt);
        }

        for (int j = 0; j < 3; j++)
        {
            possiblePassives.Add(HeroPassiveType.growthSpt);
        }

        for (int j = 0; j < 3; j++)
        {
            possiblePassives.Add(HeroPassiveType.growthPer);
        }

        for (int j = 0; j < 3; j++)
        {
            possiblePassives.Add(HeroPassiveType.moreXP);
        }

        for (int j = 0; j < 3; j++)
        {
            possiblePassives.Add(HeroPassiveType.slimy);
        }

        for (int j = 0; j < 3; j++)
        {
            possiblePassives.Add(HeroPassiveType.hairy);
        }

        // Mulletude growth and adventuring speed get only two tickets each.
        for (int j = 0; j < 2; j++)
        {
            possiblePassives.Add(HeroPassiveType.growthMul);
        }

        for (int j = 0; j < 2; j++)
        {
            possiblePassives.Add(HeroPassiveType.adventureBoost);
        }

        // Rarity value 1 and up adds 14 entries, for 47 in all. This lowers growthHP's chance from
        // 3 in 33 to 3 in 47.
        if ((int)rarity >= 1)
        {
            for (int j = 0; j < 2; j++)
            {
                possiblePassives.Add(HeroPassiveType.growthAP);
            }
            for (int j = 0; j < 3; j++)
            {
                possiblePassives.Add(HeroPassiveType.growthAtt);
            }
            for (int j = 0; j < 2; j++)
            {
                possiblePassives.Add(HeroPassiveType.buildBoost);
            }
            for (int j = 0; j < 2; j++)
            {
                possiblePassives.Add(HeroPassiveType.gatherBoost);
            }
            // tavernBoost has a single ticket, the fewest of this tier.
            possiblePassives.Add(HeroPassiveType.tavernBoost);

            for (int j = 0; j < 2; j++)
            {
                possiblePassives.Add(HeroPassiveType.moreActivityXP);
            }

            for (int j = 0; j < 2; j++)
            {
                possiblePassives.Add(HeroPassiveType.fasterHealing);
            }
        }

        // Rarity value 2 and up adds 22 entries, for 69 in all.
        if ((int)rarity >= 2)
        {
            for (int j = 0; j < 3; j++)
            {
                possiblePassives.Add(HeroPassiveType.growthAgi);
            }
            for (int j = 0; j < 2; j++)
            {
                possiblePassives.Add(HeroPassiveType.craftBoost);
            }
            for (int j = 0; j < 2; j++)
            {
                possiblePassives.Add(HeroPassiveType.artifactBoost);
            }
            for (int j = 0; j < 2; j++)
            {
                possiblePassives.Add(HeroPassiveType.apothecaryBoost);
            }
            for (int j = 0; j < 3; j++)
            {
                possiblePassives.Add(HeroPassiveType.oozeCollectBoost);
            }
            for (int j = 0; j < 2; j++)
            {
                possiblePassives.Add(HeroPassiveType.alchemyBoost);
            }
            for (int j = 0; j < 3; j++)
            {
                possiblePassives.Add(HeroPassiveType.moreTalentPoints);
            }
            for (int j = 0; j < 2; j++)
            {
                possiblePassives.Add(HeroPassiveType.moreCrits);
            }
            for (int j = 0; j < 3; j++)
            {
                possiblePassives.Add(HeroPassiveType.moreSkillXP);
            }
        }

        // Rarity value 3 and up adds 17 entries, for 86 in all.
        if ((int)rarity >= 3)
        {
            for (int j = 0; j < 2; j++)
            {
                possiblePassives.Add(HeroPassiveType.expedBoost);
            }

            // researchBoost has a single ticket in this tier.
            possiblePassives.Add(HeroPassiveType.researchBoost);

            for (int j = 0; j < 3; j++)
            {
                possiblePassives.Add(HeroPassiveType.moreDodge);
            }

            for (int j = 0; j < 3; j++)
            {
                possiblePassives.Add(HeroPassiveType.moreClassXP);
            }

            for (int j = 0; j < 2; j++)
            {
                possiblePassives.Add(HeroPassiveType.fasterAPregen);
            }

            for (int j = 0; j < 3; j++)
            {
                possiblePassives.Add(HeroPassiveType.moreGoodStatus);
            }

            for (int j = 0; j < 3; j++)
            {
                possiblePassives.Add(HeroPassiveType.fasterItems);
            }
        }

        // Rarity value 4 and up adds 9 entries, for 95 in all.
        if ((int)rarity >= 4)
        {
            possiblePassives.Add(HeroPassiveType.blessingBoost);

            for (int j = 0; j < 2; j++)
            {
                possiblePassives.Add(HeroPassiveType.studyBoost);
            }

            for (int j = 0; j < 3; j++)
            {
                possiblePassives.Add(HeroPassiveType.fasterRes);
            }

            for (int j = 0; j < 3; j++)
            {
                possiblePassives.Add(HeroPassiveType.lessBadStatus);
            }
        }

        // Rarity value 5 and up adds 7 entries, for 102 in all.
        if ((int)rarity >= 5)
        {
            for (int j = 0; j < 2; j++)
            {
                possiblePassives.Add(HeroPassiveType.gardenBoost);
            }
            for (int j = 0; j < 2; j++)
            {
                possiblePassives.Add(HeroPassiveType.moreItemEffect);
            }
            for (int j = 0; j < 3; j++)
            {
                possiblePassives.Add(HeroPassiveType.reduxRegDamage);
            }
        }

        // Rarity value 6 and up adds 9 entries, for 111 in all.
        if ((int)rarity >= 6)
        {
            for (int j = 0; j < 3; j++)
            {
                possiblePassives.Add(HeroPassiveType.fasterSkills);
            }
            for (int j = 0; j < 3; j++)
            {
                possiblePassives.Add(HeroPassiveType.moreCritDamage);
            }
            for (int j = 0; j < 3; j++)
            {
                possiblePassives.Add(HeroPassiveType.reduxSkillDamage);
            }
        }

        // Rarity value 7 and up adds 8 entries, for 119 in all. There is no higher threshold, so
        // larger rarity values get this same pool.
        if ((int)rarity >= 7)
        {
            for (int j = 0; j < 3; j++)
            {
                possiblePassives.Add(HeroPassiveType.moreRegDamage);
            }
            for (int j = 0; j < 3; j++)
            {
                possiblePassives.Add(HeroPassiveType.moreSkillDamage);
            }
            for (int j = 0; j < 2; j++)
            {
                possiblePassives.Add(HeroPassiveType.growthAllStats);
            }
        }

        return possiblePassives;
    }

    /// <summary>
    /// Builds rich text: the underlined bold name on its own line, then the description with every
    /// "**" marker replaced by the formatted value.
    /// </summary>
    public string GenerateTooltipDisplayString()
    {
        HeroPassiveData passiveData = HeroPassiveData.GetHeroPassiveData(passiveType);
        string str = "<u><b>" + passiveData.name + "</b></u>\n" + passiveData.desc;
        string replaceString;
        switch (passiveData.upgradeDisplayType)
        {
            case UpgradeDisplayType.flat:
                // Flat values are rounded to whole numbers with group separators, so 11.6 shows as
                // 12.
                replaceString = value.ToString("n0");
                break;
            case UpgradeDisplayType.percent:
                // Percent values are stored as fractions, so 0.123 is scaled and shows as 12.3%.
                replaceString = (value * 100).ToString("n1") + "%";
                break;
            case UpgradeDisplayType.xMultiplier:
                // Multiplier values show two decimals, so 1.5 shows as 1.50x.
                replaceString = value.ToString("n2") + "x";
                break;
            default:
                // Any other display type gets a fixed fallback text in place of the value.
                replaceString = "Turds!";
                break;
        }

        // Replace swaps every "**" in the combined text; text without the marker comes back
        // unchanged.
        return str.Replace("**", replaceString);
    }
}

/// <summary>
/// Fixed description of one passive type: its display text, base roll range and the per-rarity step
/// that GenerateNewPassive applies to both ends of that range.
/// </summary>
public class HeroPassiveData
{
    public string name;
    public string desc;
    public UpgradeDisplayType upgradeDisplayType;
    /// <summary>
    /// Base lower bound of the roll before rarity is added.
    /// </summary>
    public double valueLow;
    /// <summary>
    /// Base upper bound of the roll before rarity is added.
    /// </summary>
    public double valueHigh;
    /// <summary>
    /// Added per rarity value: in full to the upper bound and halved for the lower bound.
    /// </summary>
    public double perRarityIncrease;

    /// <summary>
    /// Note the argument order: low, high and per-rarity step come before the display type.
    /// </summary>
    public HeroPassiveData(string name, string desc, double low, double high, double perRarity, UpgradeDisplayType upgradeDisplayType)
    {
        this.name = name;
        this.desc = desc;
        this.upgradeDisplayType = upgradeDisplayType;
        this.valueLow = low;
        this.valueHigh = high;
        this.perRarityIncrease = perRarity;
    }

    /// <summary>
    /// Builds a new record on every call, so changing a returned object has no effect on later
    /// lookups.
    /// </summary>
    public static HeroPassiveData GetHeroPassiveData(HeroPassiveType type)
    {
        switch (type)
        {
            case HeroPassiveType.adventureBoost:
                return new HeroPassiveData("Adventurous", "When set to the Adventuring activity, this hero increases map exploration speed by ** more than normal", .1, .15, .02, UpgradeDisplayType.percent);
            case HeroPassiveType.alchemyBoost:
                return new HeroPassiveData("Transformer", "When set to the Alchemizing activity, this hero increases resource transformation speed by ** more than normal", .08, .15, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.apothecaryBoost:
                return new HeroPassiveData("Pharmacist", "When set to the Potioneering activity, this hero increases marketplace credit gain by ** more than normal", .08, .16, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.artifactBoost:
                return new HeroPassiveData("Artificionado", "When set to the Artificing activity, this hero increases artifact charge speed by ** more than normal", .06, .12, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.blessingBoost:
                return new HeroPassiveData("Blessed", "When set to the Blessing activity, this hero increases blessing potency by ** more than normal", .05, .1, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.buildBoost:
                return new HeroPassiveData("Constructicon", "When set to the Building activity, this hero increases construction speed by ** more than normal", .06, .12, .02, UpgradeDisplayType.percent);
            case HeroPassiveType.cheaperSkills:
                return new HeroPassiveData("Efficient", "This hero's skills cost ** less AP than normal", .06, .1, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.cheaperToHire:
                // This type has the largest per-rarity step of the percent types and is in the
                // base pool. At rarity value 7 its range is 0.2 + 7 * 0.05 / 2 = 0.375 up to 0.4 +
                // 7 * 0.05 = 0.75.
                return new HeroPassiveData("Desperate", "This hero is really desperate for work, so hire cost is ** less than normal", .2, .4, .05, UpgradeDisplayType.percent);
            case HeroPassiveType.craftBoost:
                return new HeroPassiveData("Crafty", "When set to the Blacksmithing activity, this hero increases equipment crafting speed by ** more than normal", .08, .16, .02, UpgradeDisplayType.percent);
            case HeroPassiveType.effectiveSkills:
                return new HeroPassiveData("Powerful", "This hero's skill are ** more effective than normal", .04, .08, .005, UpgradeDisplayType.percent);
            case HeroPassiveType.expedBoost:
                return new HeroPassiveData("Intrepid", "When set to the Expeditioning activity, this hero increases expedition speed by ** more than normal", .07, .14, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.fasterAPregen:
                return new HeroPassiveData("Meditative", "This hero regenerates AP ** faster than normal", .08, .15, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.fasterHealing:
                return new HeroPassiveData("Fast Scabber", "This hero regenerates HP ** faster than normal", .08, .14, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.fasterItems:
                return new HeroPassiveData("Dexterous", "This hero uses items ** faster than normal", .08, .16, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.fasterRes:
                return new HeroPassiveData("Better Undeader", "When killed, this hero returns to life ** faster than normal", .08, .15, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.fasterSkills:
                return new HeroPassiveData("Proficient", "This hero's skills execute ** faster than normal", .05, .1, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.gardenBoost:
                return new HeroPassiveData("Horticulturist", "When set to the Gardening activity, this hero increases the speed of all garden functions by ** more than normal", .06, .12, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.gatherBoost:
                return new HeroPassiveData("Great Gleaner", "When set to the Gathering activity, this hero increases building resource generation speed by ** more than normal", .08, .15, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.growthAgi:
                return new HeroPassiveData("Naturally Agile", "On level up, this hero's agility increases by ** more than normal", .04, .08, 0.005, UpgradeDisplayType.percent);
            case HeroPassiveType.growthAllStats:
                // This type has the smallest range. At rarity value 7 its bounds are 0.01 + 7 *
                // 0.0025 / 2 = 0.01875 and 0.03 + 7 * 0.0025 = 0.0475.
                return new HeroPassiveData("All Around Awesome", "On level up, all of this hero's stats increase by ** more than normal", 0.01, 0.03, 0.0025, UpgradeDisplayType.percent);
            case HeroPassiveType.growthAP:
                return new HeroPassiveData("Naturally Skillful", "On level up, this hero's max AP increases by ** more than normal", .04, .08, 0.005, UpgradeDisplayType.percent);
            case HeroPassiveType.growthApt:
                return new HeroPassiveData("Naturally Apt", "On level up, this hero's aptitude increases by ** more than normal", .04, .08, 0.005, UpgradeDisplayType.percent);
            case HeroPassiveType.growthAtt:
                return new HeroPassiveData("Steadily Stronger", "On level up, this hero's attack increases by ** more than normal", .04, .08, 0.005, UpgradeDisplayType.percent);
            case HeroPassiveType.growthDef:
                return new HeroPassiveData("Thick Skinned", "On level up, this hero's defense increases by ** more than normal", .04, .08, 0.005, UpgradeDisplayType.percent);
            case HeroPassiveType.growthHP:
                // Same range and step as most stat-growth types: at rarity value 2 it rolls
                // between 0.045 and 0.09.
                return new HeroPassiveData("Fortitude Dude", "On level up, this hero's max HP increases by ** more than normal", .04, .08, .005, UpgradeDisplayType.percent);
            case HeroPassiveType.growthInt:
                return new HeroPassiveData("Brilliant", "On level up, this hero's intelligence increases by ** more than normal", .04, .08, 0.005, UpgradeDisplayType.percent);
            case HeroPassiveType.growthLuck:
                return new HeroPassiveData("Better Lucky Than Good", "On level up, this hero's luck increases by ** more than normal", .05, .1, .005, UpgradeDisplayType.percent);
            case HeroPassiveType.growthMul:
                return new HeroPassiveData("Hairismatic", "On level up, this hero's mulletude increases by ** more than normal", .05, .1, .005, UpgradeDisplayType.percent);
            case HeroPassiveType.growthPer:
                return new HeroPassiveData("Eagle Eyed", "On level up, this hero's perception increases by ** more than normal", .04, .08, .005, UpgradeDisplayType.percent);
            case HeroPassiveType.growthSpt:
                return new HeroPassiveData("Righteous", "On level up, this hero's spirit increases by ** more than normal", .04, .08, .005, UpgradeDisplayType.percent);
            case HeroPassiveType.hairy:
                return new HeroPassiveData("Hairy", "When Adventuring, gains ** more mullets from combat than normal", .05, .15, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.lessBadStatus:
                return new HeroPassiveData("Hardy", "Negative status effects last ** less time than normal on this hero", .06, .12, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.moreActivityXP:
                return new HeroPassiveData("Hobbyist", "Activty XP gain is increased by ** more than normal for this hero", .05, .1, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.moreClassXP:
                return new HeroPassiveData("Grinder", "Class XP gain is increased by ** more than normal for this hero", .05, .1, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.moreCritDamage:
                return new HeroPassiveData("Determined", "This hero's critical hits do ** more damage than normal", .05, .1, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.moreCrits:
                return new HeroPassiveData("Hawkeyed", "This hero has a ** better than normal chance for any regular attack to be a critical hit", .05, .1, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.moreDodge:
                return new HeroPassiveData("Slippery", "This hero has a ** better than normal chance to dodge any regular attack", .05, .1, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.moreGoodStatus:
                return new HeroPassiveData("Dignified", "Positive status effects last ** longer than normal on this hero", .05, .1, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.moreItemEffect:
                return new HeroPassiveData("Handy", "Items used by this hero are ** more effective", .05, .1, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.moreRegDamage:
                return new HeroPassiveData("Breaker", "This hero's regular attacks deal ** more damage than normal", .05, .1, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.moreSkillDamage:
                return new HeroPassiveData("Ravager", "This hero's skills deal ** more damage than normal", .05, .1, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.moreSkillXP:
                return new HeroPassiveData("Adept", "Skill XP gain is increased by ** more than normal for this hero", .05, .1, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.moreTalentPoints:
                // This is the one flat-valued case. At rarity value 2 it rolls from 5 + 2 * 6 / 2
                // = 11 up to 20 + 2 * 6 = 32 talent points, shown rounded.
                return new HeroPassiveData("Talented", "This hero has ** more talent points than normal", 5, 20, 6, UpgradeDisplayType.flat);
            case HeroPassiveType.moreXP:
                return new HeroPassiveData("Adept", "XP gain is ** higher than normal for this hero", .05, .1, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.oozeCollectBoost:
                return new HeroPassiveData("Slimy", "When set to the Ooze Collecting activity, ooze gain is increased by **", .05, .12, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.reduxRegDamage:
                return new HeroPassiveData("Resilient", "This hero receives ** less damage from regular attacks than normal", .04, .08, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.reduxSkillDamage:
                return new HeroPassiveData("Robust", "This hero receives ** less damage then normal from skills", .04, .08, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.researchBoost:
                return new HeroPassiveData("Robust", "When set to the Researching activity, this hero increases research speed by ** more than normal", .03, .07, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.slimy:
                // Has the widest base spread of the pool's percent types, 0.05 to 0.2, before
                // rarity is added.
                return new HeroPassiveData("Slimy", "When Adventuring, gains ** more ooze from combat than normal", .05, .2, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.studyBoost:
                return new HeroPassiveData("Studious", "This hero's study speed is ** faster than normal", .05, .1, .01, UpgradeDisplayType.percent);
            case HeroPassiveType.tavernBoost:
                return new HeroPassiveData("Robust", "When set to the Tavernkeeping activity, this hero increases the odds for higher rarity heroes ** faster", .05, .1, .01, UpgradeDisplayType.percent);
            default:
                // Types without a case get zero bounds and a zero step at every rarity, and show a
                // flat value.
                return new HeroPassiveData("Turds", "Turds", 0, 0, 0, UpgradeDisplayType.flat);
        }
    }

}

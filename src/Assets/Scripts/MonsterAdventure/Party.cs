/*
 * Holds the heroes assigned to one activity and answers questions about them: summed or averaged
 * stats and levels, status-effect checks, who needs healing or AP, and random or front-weighted
 * picks. CalculatePartyEffect folds each member's activity level bonus, activity-specific property
 * multiplier and class passives into one multiplier and caches it in partyEffect. List order
 * matters, because index 0 is treated as the front line by RandomPartyHero. Several selectors skip
 * dead heroes, but not all of them do.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

[System.Serializable]
public class Party {
    public List<Hero> heroes;

    public Activities activity;
    public double partyEffect;
    /// <summary>
    /// Leaves heroes null, so every method that walks or counts heroes throws until something
    /// assigns the list.
    /// </summary>
    public Party() { }

    public Party(Activities activity) {
        this.activity = activity;
        heroes = new List<Hero>();
    }

    /// <summary>
    /// Returns false only when the party already has 5 members; a hero already present (compared
    /// with ==) still returns true without being added twice.
    /// </summary>
    public bool AddPartyMember(Hero hero) {
        //reject any more heroes besides 5
        if (GetPartySize() >= 5)
            return false;

        //reject if hero already in party
        foreach (Hero h in heroes) {
            if (hero == h)
                return true;
        }

        //otherwise, add the hero
        heroes.Add(hero);

        return true;
    }

    public double AverageRegularExpLevel() {
        double avgLevel = 0;
        foreach (Hero h in heroes) {
            avgLevel += h.level;
        }

        // With no heroes this is 0 divided by 0, which gives NaN in double arithmetic.
        avgLevel = avgLevel / heroes.Count;

        return avgLevel;
    }

    /// <summary>
    /// Main hero experience bonuses go here
    /// </summary>
    /// <returns></returns>
    public double CalculatePartyEffect() {
        // Reset on every call, so the result is 1 plus the sum of each member's contribution.
        partyEffect = 1;

        //this value is how much of the level bonus affects you at a 1:1 b/p level ratio
        double effectDegradation = 1;

        foreach (Hero heroMember in heroes) {
            double bonusMultiplier = 1;

            switch (activity) {
                case Activities.alchemy:
                    bonusMultiplier *= heroMember.GetPropertyValue(GlobalModTypes.alchConvertSpeed, ModType.percent);
                    //barbarians share their rage
                    if (heroMember.passiveAbility.passiveType == HeroPassiveType.alchemyBoost) {
                        effectDegradation *= 1 + heroMember.passiveAbility.value;
                    }
                    break;
                case Activities.apothecary:
                    bonusMultiplier *= heroMember.GetPropertyValue(GlobalModTypes.apothecaryBoost, ModType.percent);
                    //barbarians share their rage
                    if (heroMember.passiveAbility.passiveType == HeroPassiveType.alchemyBoost) {
                        effectDegradation *= 1 + heroMember.passiveAbility.value;
                    }
                    break;
                case Activities.artifacts:
                    bonusMultiplier *= heroMember.GetPropertyValue(GlobalModTypes.artifactBoost, ModType.percent);
                    //artifact fusion doesnt get affected by level bonuses as much
                    effectDegradation = 0.25;
                    break;
                case Activities.blessing:
                    bonusMultiplier *= heroMember.GetPropertyValue(GlobalModTypes.blessingBoost, ModType.percent);
                    break;
                case Activities.build:
                    //add general build speed bonus
                    bonusMultiplier *= heroMember.GetPropertyValue(GlobalModTypes.buildBoost, ModType.percent);
                    //mason bonus to build speed
                    if (heroMember.passiveAbility.passiveType == HeroPassiveType.buildBoost) {
                        effectDegradation *= 1 + heroMember.passiveAbility.value;
                    }
                    break;
                case Activities.expedition:
                    bonusMultiplier *= heroMember.GetPropertyValue(GlobalModTypes.expedBoost, ModType.percent);
                    break;
                case Activities.forge:
                    bonusMultiplier *= heroMember.GetPropertyValue(GlobalModTypes.blacksmithBoost, ModType.percent);
                    //blacksmiths add bonus to forge speed
                    if (heroMember.passiveAbility.passiveType == HeroPassiveType.craftBoost) {
                        effectDegradation *= 1 + heroMember.passiveAbility.value;
                    }
                    break;
                case Activities.garden:
                    bonusMultiplier *= heroMember.GetPropertyValue(GlobalModTypes.gardenBoost, ModType.percent);
                    //deals with passive
                    effectDegradation = 0.5;
                    //farmers passive
                    if (heroMember.passiveAbility.passiveType == HeroPassiveType.gardenBoost) {
                        effectDegradation *= 1 + heroMember.passiveAbility.value;
                    }
                    break;
                case Activities.gather:
                    bonusMultiplier *= heroMember.GetPropertyValue(GlobalModTypes.gatherBoost, ModType.percent);
                    //jack of all trades passive
                    if (heroMember.passiveAbility.passiveType == HeroPassiveType.gatherBoost) {
                        effectDegradation *= 1 + heroMember.passiveAbility.value;
                    }
                    break;
                case Activities.oozeCollecting:
                    bonusMultiplier *= heroMember.GetPropertyValue(GlobalModTypes.oozeCollectorBoost, ModType.percent);
                    //oozeniks passive
                    if (heroMember.passiveAbility.passiveType == HeroPassiveType.oozeCollectBoost) {
                        effectDegradation *= 1 + heroMember.passiveAbility.value;
                    }
                    break;
                case Activities.research:
                    bonusMultiplier *= heroMember.GetPropertyValue(GlobalModTypes.researchBoost, ModType.percent);
                    //deals with passive 
                    effectDegradation = 0.4;
                    if (heroMember.passiveAbility.passiveType == HeroPassiveType.researchBoost) {
                        effectDegradation *= 1 + heroMember.passiveAbility.value;
                    }

                    break;
                case Activities.tavern:
                    bonusMultiplier *= heroMember.GetPropertyValue(GlobalModTypes.tavernBoost, ModType.percent);
                    //deals with passive 
                    effectDegradation = 0.1;
                    //bards passive
                    if (heroMember.passiveAbility.passiveType == HeroPassiveType.tavernBoost) {
                        effectDegradation *= 1 + heroMember.passiveAbility.value;
                    }
                    break;
            }
            // Contribution = level bonus × effectDegradation × bonusMultiplier, with the
            // multiplier cast to float first. For example, 0.3 × 0.4 × 1.1 adds 0.132. Activities
            // without a case keep a multiplier of 1 and whatever degradation is current.
            partyEffect += (heroMember.GetActivityProgress(activity).GetLevelBonusMult() * effectDegradation * (float)bonusMultiplier);
        }

        return partyEffect;
    }

    public double GetCombinedStat(Stats stat, bool average = false) {
        double totalPower = 0;
        foreach (Hero heroMember in heroes) {
            totalPower += heroMember.GetStat(stat).calculatedValue;
        }

        // An empty party divides by zero here when averaging.
        if (average)
            return totalPower / GetPartySize();
        else
            return totalPower;
    }

    /// <summary>
    /// Collects every hero for whom GetStatusEffect returns non-null and picks one uniformly;
    /// returns null when none have the effect.
    /// </summary>
    public Hero GetHeroWithStatusEffect(StatusEffects effect) {
        List<Hero> theSickly = new List<Hero>();
        foreach (Hero heroMember in heroes) {
            if (heroMember.GetStatusEffect(effect) != null)
                theSickly.Add(heroMember);
        }
        if (theSickly.Count == 0)
            return null;

        int recipient = UnityEngine.Random.Range(0, theSickly.Count);
        return theSickly[recipient];

    }

    public int GetPartySize() {
        return heroes.Count;
    }

    /// <summary>
    /// returns the combined passive bonus of the party members in the given class
    /// </summary>
    public double GetPassiveBonus(ClassData data) {
        // Starts at 1 and adds one class bonus per member whose current class id matches. For
        // example, matching members with bonuses 0.1 and 0.2 give 1.3.
        double passiveBonus = 1;
        foreach (Hero heroMember in heroes) 
        {
            if(heroMember.currentClass.id == data.id)
                passiveBonus += data.GetPassiveBonus(heroMember.currentClass.level);
        }
        return passiveBonus;
    }

    /// <summary>
    /// Finds the hero holding the single longest-lasting negative status across the party, dead
    /// heroes included. Because the test is strict, ties keep the earlier hero, and durations of 0
    /// or less never count, so the result is null if nothing qualifies.
    /// </summary>
    public Hero GetWorstNegativeStatus() {
        Hero worstHero = null;
        float worstDur = 0;
        foreach (Hero heroMember in heroes) {
            foreach (StatusEffect status in heroMember.statusEffects) {
                if (status.durationLeft > worstDur && status.positive == false) {
                    worstDur = status.durationLeft;
                    worstHero = heroMember;
                }
            }
        }
        return worstHero;
    }

    /// <summary>
    /// how many heroes DONT have it we're lookin for
    /// </summary>
    /// <param name="effect"></param>
    /// <returns></returns>
    public int HowManyDoNotHaveStatusEffect(StatusEffects effect) {
        int doesntHave = 0;
        foreach (Hero heroMember in heroes) {
            if (heroMember.GetStatusEffect(effect) == null) {
                doesntHave++;
            }
        }
        return doesntHave;
    }

    public string RandomHeroName() {
        // Uniform pick; with an empty list, Range(0, 0) returns 0 and the index throws.
        return heroes[UnityEngine.Random.Range(0, heroes.Count)].name;
    }

    /// <summary>
    /// Returns a random party hero
    /// </summary>
    /// <returns></returns>
    public Hero RandomPartyHero(bool weightToFront = false, bool deadOK = false) {
        if (heroes.Count == 0)
            return null;
        // A lone hero is returned even when dead, before the deadOK filter runs.
        if (heroes.Count == 1)
            return heroes[0];

        List<Hero> partyMembers = new List<Hero>();

        //get eligible targets
        if (deadOK == false) {
            foreach (Hero anotherHero in heroes) {
                if (anotherHero.status != CombatStatus.dead) {
                    partyMembers.Add(anotherHero);
                }
            }
        }
        else {
            // Uses the party list itself, not a copy.
            partyMembers = heroes;
        }

        // If every hero is dead, the front hero is returned anyway.
        if (partyMembers.Count == 0)
            return heroes[0];

        //if weighted, pick counting heavily towards front line
        if (weightToFront == true) {
            // The thresholds below are cumulative. For 3 members that gives 38%, 33% and 29%; for
            // 5 members it gives 24%, 22%, 20%, 18% and 16%, so earlier slots are favoured. More
            // than 5 eligible members falls through to the front hero.
            float roll = UnityEngine.Random.Range(0f, 1f);
            switch (partyMembers.Count) {
                case 1:
                    return partyMembers[0];
                case 2:
                    if (roll <= 0.55f)
                        return partyMembers[0];
                    else
                        return partyMembers[1];
                case 3:
                    if (roll <= 0.38f)
                        return partyMembers[0];
                    else if (roll <= 0.71f)
                        return partyMembers[1];
                    else
                        return partyMembers[2];
                case 4:
                    if (roll <= 0.28f)
                        return partyMembers[0];
                    else if (roll <= 0.54f)
                        return partyMembers[1];
                    else if (roll <= 0.78f)
                        return partyMembers[2];
                    else
                        return partyMembers[3];
                case 5:
                    if (roll <= 0.24f)
                        return partyMembers[0];
                    else if (roll <= 0.46f)
                        return partyMembers[1];
                    else if (roll <= 0.66f)
                        return partyMembers[2];
                    else if (roll <= 0.84f)
                        return partyMembers[3];
                    else
                        return partyMembers[4];
            }
            //fallback, return front guy
            return partyMembers[0];
        }
        else
        {
            // Integer Range excludes the upper bound, so every eligible index is equally likely.
            int index = UnityEngine.Random.Range(0, partyMembers.Count);
            return partyMembers[index];
        }
    }

    public void RemovePartyMember(Hero hero) {
        heroes.Remove(hero);
    }

    public int TotalCombatLevels() {
        int levels = 0;
        foreach (Hero h in heroes) {
            // Sums the same combat level that AverageRegularExpLevel averages.
            levels += h.level;
        }

        return levels;
    }

    public int TotalPartyLevels() {
        int totalLevel = 0;

        foreach (Hero SlotMember in heroes) {
            // Uses each hero's level in the party's current activity rather than combat level.
            totalLevel += SlotMember.GetActivityProgress(activity).level;
        }

        return totalLevel;
    }

    public List<Hero> WhoHasBadStatus() {

        // This local shadows the field, which is reached through this.heroes below.
        List<Hero> heroes = new List<Hero>();
        foreach (Hero h in this.heroes) {
            if (h.status != CombatStatus.dead) {
                foreach (StatusEffect s in h.statusEffects) {
                    if (s.positive == false && s.durationLeft > 5) {
                        // A hero is added once per qualifying status, so two long negative effects
                        // put the same hero in the list twice.
                        heroes.Add(h);
                    }
                }
            }
        }

        return heroes;
    }

    public Hero WhoHasLowestHP() {
        Hero lowestHero = null;
        // Starts at 1 (full), so only living heroes strictly below full HP can be chosen. If none
        // are, the method falls back to a random living hero, or the front hero when all are dead.
        float lowestPercent = 1;

        foreach (Hero heroMember in heroes) {
            if (heroMember.status != CombatStatus.dead) {
                Stat stat = heroMember.GetStat(Stats.maxHP);
                if (stat.CurrentPercentage() < lowestPercent) {
                    lowestHero = heroMember;
                    lowestPercent = stat.CurrentPercentage();
                }
            }
        }

        //fallback random
        if (lowestHero == null) {
            lowestHero = RandomPartyHero(false, false);
        }

        return lowestHero;
    }

    public List<Hero> WhoNeedsAP() {
        List<Hero> needsHeal = new List<Hero>();
        foreach (Hero heroMember in heroes) {
            // A threshold of 0 or less turns the check off for that hero; unlike WhoNeedsHealed,
            // dead heroes are not excluded here.
            if (heroMember.GetStat(Stats.maxAP).CurrentPercentage() < heroMember.restoreAPThreshold
                && heroMember.restoreAPThreshold > 0) {
                needsHeal.Add(heroMember);
            }
        }
        return needsHeal;
    }

    public List<Hero> WhoNeedsHealed() {
        List<Hero> needsHeal = new List<Hero>();
        foreach (Hero heroMember in heroes) {
            // Dead heroes are skipped, and a threshold of 0 or less turns healing off for that
            // hero.
            if (heroMember.status != CombatStatus.dead && heroMember.GetStat(Stats.maxHP).CurrentPercentage() < heroMember.healThreshold
                && heroMember.healThreshold > 0) {
                needsHeal.Add(heroMember);
            }
        }
        return needsHeal;
    }
}

/*
 * Models a hero's skills, stances and skill loadouts for battle. Skill keeps the mutable per-hero
 * progress (level, experience thresholds, remaining cooldown), while SkillData keeps the fixed
 * tuning numbers. That is why most Skill methods take a SkillData and a GameManager and scale a
 * base value by a per-level power and a player modifier. SkillLoadout mirrors a hero's six
 * equipped skill slots. Stance pairs per-hero usage counters with the fixed per-id behavior in
 * StanceData, whose DetermineAction picks a battle action by testing one random roll against
 * cumulative thresholds.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class Skill {
    //Works with the skill effect class to define a generic skill with a heirarchy of effects
    //examples: axe skills, leadership warcries

    public int id;
    public int level = 1;
    public double exp;
    public double expForNextLevel;
    public double expForLastLevel;
    public float coolDown;
    /// <summary>
    /// Only the SkillData-and-id constructor seeds expForNextLevel; the other constructors leave it
    /// at zero, so any positive experience passes the first threshold.
    /// </summary>
    public Skill() { }
    public Skill(int id) { this.id = id; }
    public Skill(int id, SkillData data) {
        this.id = id;
        expForNextLevel = data.firstLevelExpNeeded;
    }
    public Skill(SkillData data) { this.id = data.id; }
    /// <summary>
    /// Counts down only while time remains, so the value can overshoot below zero: 0.3 minus 0.5
    /// leaves -0.2, and later calls then return immediately.
    /// </summary>
    public void Cooldown(float duration) {
        if (coolDown <= 0)
            return;
        coolDown -= duration;
    }
    public bool GainExp(SkillData data, GameManager GM, Hero hero) {
        // The bonus is built in stages. A 0.2 skill XP property gives 1.2. A moreSkillXP passive
        // of 0.5 multiplies that to 1.8. A talent calculatedValue of 1.1 then adds its excess of
        // 0.1, giving 1.9.
        double bonusSkillXpMult = 1 + hero.GetPropertyValue(GlobalModTypes.skillXP, ModType.percent);
        if (hero.passiveAbility.passiveType == HeroPassiveType.moreSkillXP)
            bonusSkillXpMult *= 1 + hero.passiveAbility.value;
        bonusSkillXpMult += hero.GetTalent(117).calculatedValue - 1;
        // Experience per cast is half the current AP cost times the player modifier times the hero
        // bonus; cost 100, modifier 1 and bonus 1.9 give 95.
        exp += (GetCost(data, GM) / 2) * GM.player.GetModifier(GlobalModTypes.skillXP, GM).calcMultValue * bonusSkillXpMult;
        // Experience is cumulative and never reset, and the threshold grows geometrically (100
        // with expLevelMult 1.5 becomes 150). Only one level is gained per call, even if several
        // thresholds are passed. A true result tells the caller a level was gained.
        if (exp > expForNextLevel) {
            expForLastLevel = expForNextLevel;
            expForNextLevel *= data.expLevelMult;
            GainSkillLevel();
            return true;
        }
        return false;
    }
    public double GainOfflineExp(float duration, SkillData data, GameManager GM, double castPercent) {
        // Estimates how many casts fit in the offline time. The cooldown is read with justGetValue
        // so the live coolDown is untouched. For example, duration 1000, castPercent 0.5 and
        // cooldown 2 give 500 / 100 = 5 uses.
        double useCount = (duration * castPercent) / (SetCooldown(data, GM, true) * 50);
        // Unlike GainExp, the full cost is used with no halving and no hero bonuses, and it is
        // priced once at the level held before any gain.
        double totalGainedExp = GetCost(data, GM) * GM.player.GetModifier(GlobalModTypes.skillXP, GM).calcMultValue * useCount;
        exp += totalGainedExp;
        // Loops so a large offline gain can raise several levels in one call.
        while (exp > expForNextLevel) {
            expForLastLevel = expForNextLevel;
            expForNextLevel *= data.expLevelMult;
            GainSkillLevel();
        }
        return totalGainedExp;
    }
    public void GainSkillLevel() {
        level++;
    }
    public string GenerateTooltip(SkillData data, GameManager GM) {
        string jobName = ClassDatabase.GetClass(data.classID).className;
        string name = data.skillName;
        // Yields the skill name with its rounded AP cost, then a line naming the class and tier.
        return name + " (" + GetCost(data, GM).ToString("n0") + ")\n" + jobName + " tier " + data.tier + " skill";
    }
    public float GetAfterSkillDelay(SkillData data, GameManager GM) {
        double GMRecoveryMult = GM.player.GetModifier(GlobalModTypes.skillRecovery, GM).calcMultValue;
        // A higher recovery modifier shortens the delay: 1.0 divided by 1.25 gives 0.8.
        return (float)(data.afterSkillDelayMult / GMRecoveryMult);
    }
    public double GetCost(SkillData data, GameManager GM) {
        double GMApMult = GM.player.GetModifier(GlobalModTypes.skillApCost, GM).calcMultValue;
        // Level 1 costs exactly baseCost. At level 3, with baseCost 10 and costLevelMult 1.1, the
        // cost is 10 × 1.21 = 12.1 before dividing by the player's AP cost modifier.
        return (data.baseCost * Math.Pow(data.costLevelMult, level - 1) / GMApMult);
    }
    public double GetPowerMult(SkillData data) {
        // Returns 1 at level 1 and compounds by levelPowerMult with each level after that.
        return Math.Pow(data.levelPowerMult, level - 1);
    }
    public float GetWindupDelay(SkillData data, GameManager GM) {
        double GMSpeedMult = GM.player.GetModifier(GlobalModTypes.skillSpeed, GM).calcMultValue;
        // Scales the same way as cost, and a larger skill speed modifier shortens the windup.
        return (float)(data.baseWindUpDelay * Math.Pow(data.levelWindupMult, level - 1) / GMSpeedMult);
    }
    /// <summary>
    /// Both branches compute the same value. Only the default call stores it in coolDown, which
    /// Cooldown then counts down; passing true just reads the value.
    /// </summary>
    public float SetCooldown(SkillData data, GameManager GM, bool justGetValue = false) {
        double GMCooldownMult = GM.player.GetModifier(GlobalModTypes.skillCooldown, GM).calcMultValue;
        float result;
        if (justGetValue)
            result = (float)(data.baseCooldown * Math.Pow(data.levelCooldownMult, level - 1) / GMCooldownMult);
        else {
            result = (float)(data.baseCooldown * Math.Pow(data.levelCooldownMult, level - 1) / GMCooldownMult);
            coolDown = result;
        }
        return result;
    }
}

public class SkillData {
    public int id;
    /// <summary>
    /// GenerateTooltip passes this to ClassDatabase.GetClass, so an unassigned skill looks up class
    /// 9999.
    /// </summary>
    public int classID = 9999;
    public string skillName;
    public string description;
    public double firstLevelExpNeeded;
    public double expLevelMult;
    public double baseCost;
    public double costLevelMult;
    public float baseCooldown;
    public float levelCooldownMult;
    public double levelPowerMult;
    public float baseWindUpDelay;
    public float levelWindupMult;
    public float afterSkillDelayMult;
    public int tier;
    public int unlockClassLevel;
    public int unlockOverallLevel;
    public int unlockOtherLevel;
    public Activities unlockOtherType;
    public Element element;
    public Stats defenseStat;
    public List<SkillEffect> skillEffects = new List<SkillEffect>();
    public Sprite icon;
    /// <summary>
    /// Defaults to half; the code shown here does not read it.
    /// </summary>
    public float percentAptEffect = 0.5f;
    public float baseFailChance; //percent

    public SkillData() { }
    public SkillData(int id) { this.id = id; }
}
public class SkillEffect {
    //So that skills can have many complicated effects

    public int targets;
    public SkillEffectType effectType;
    public SkillEffectTargetType effectTargetType;
    public double baseEffect;
    public bool carryOverTargets = true;
    public Buff buff;
    public StatusEffect statusEffect;

    public SkillEffect() { }
    /// <summary>
    /// The trailing parameters are optional, so most effects only need type, target type, amount
    /// and target count, and carryOverTargets defaults to true.
    /// </summary>
    public SkillEffect(SkillEffectType eff, SkillEffectTargetType tgtType, double effAmt, int tgts, bool cOvrTgts = true, Buff buff = null, StatusEffect statusEff = null) {
        effectType = eff;
        effectTargetType = tgtType;
        baseEffect = effAmt;
        targets = tgts;
        carryOverTargets = cOvrTgts;
        this.buff = buff;
        this.statusEffect = statusEff;
    }
}
[System.Serializable]
public class SkillLoadout {
    //6-slot containers that store skills that you can quickly swap out
    public int loadoutSlot;
    /// <summary>
    /// The four lists are parallel and indexed by slot position; the public constructor gives each
    /// one exactly six entries.
    /// </summary>
    public List<int> skillSlot = new List<int>();
    public List<int> skillID = new List<int>(); //0 if empty
    public List<float> castPercentage = new List<float>();
    public List<bool> locked = new List<bool>();
    public SkillLoadout(int slot) {
        loadoutSlot = slot;
        for (int a = 0; a < 6; a++) {
            skillSlot.Add(a);
            skillID.Add(0);
            castPercentage.Add(0f);
            locked.Add(false);
        }
    }
    /// <summary>
    /// Leaves all lists empty, so the index writes in the methods below need lists that already
    /// hold entries.
    /// </summary>
    private SkillLoadout() { }
    /// <summary>
    /// Copies hero.combatSkills in order into positions 0, 1, 2 and so on. An empty skill is stored
    /// as id 0, and positions past the hero's count keep their old values. Index assignment throws
    /// if the hero has more entries than the lists hold.
    /// </summary>
    public void AddSkillLoadoutToSlot(int loadoutSlot, Hero hero) {
        this.loadoutSlot = loadoutSlot;
        int a = 0;
        foreach (var item in hero.combatSkills) {
            skillSlot[a] = a;
            if(item.skill == null) {
                skillID[a] = 0;
            } else {
                skillID[a] = item.skill.id;
            }
            castPercentage[a] = item.castPercentage;
            locked[a] = item.locked;
            a++;
        }
    }
    public void AddSkillToLoadout(int positionInLoadout, int skillId, Hero hero) {
        skillID[positionInLoadout] = skillId;
        // Cast percentage and lock state come from the equipped holder at the same position, not
        // from the stored id.
        var skillHolder = hero.GetEquippedSkillHolder(positionInLoadout);
        castPercentage[positionInLoadout] = skillHolder.castPercentage;
        locked[positionInLoadout] = skillHolder.locked;
    }
}
[System.Serializable]
public class Stance {
    //Determines the behavior of heroes and may have an effect when switching to it
    //Also has a buff effect that can be used in the party buff tab (although not activated by default unless you're in that stance)
    public int id;
    public bool unlocked;
    public float currentDuration;
    public float totalDurationInEffect;
    public int timesUsed;
    public Stance() { }
    /// <summary>
    /// Ids 0 to 3 start unlocked and higher ids start locked. Id 1 also starts with one recorded
    /// use.
    /// </summary>
    public Stance(int id) {
        this.id = id;
        if (id <= 3)
            unlocked = true;
        else
            unlocked = false;
        if (id == 1)
            timesUsed = 1;
    }
    /// <summary>
    /// Both counters grow by the same amount here.
    /// </summary>
    public void AddDuration(float duration) {
        currentDuration += duration;
        totalDurationInEffect += duration;
    }
    public void SwitchToStance() {
        timesUsed++;
    }
    public void Unlock() {
        unlocked = true;
    }
}
public class StanceData {
    public int stanceID;
    public BattleStance stanceType;
    public Sprite stanceImage;
    public string displayName;
    public string desc;
    public string changeEffect;
    public double basicAttackChance;
    public double skillChance;
    public double itemChance;
    public double defendChance;
    public double waitChance;

    public StanceData() { }
    /// <summary>
    /// Each chance field is a cumulative upper bound rather than a share. Fire Stance attacks below
    /// 0.4, uses a skill from 0.4 to 0.9, and an item from 0.9 to 1. An unknown id leaves every
    /// bound at zero.
    /// </summary>
    public StanceData(int id) {
        this.stanceID = id;
        switch (id) {
            case 0:
                stanceType = BattleStance.smash;
                displayName = "Smash Stance";
                desc = "100% Attack\nIncreases damage dealt by 10%";
                changeEffect = "If in combat, reduces delay between attacks for the current battle";
                basicAttackChance = 1;
                break;
            case 1:
                stanceType = BattleStance.balanced;
                displayName = "Balanced Stance";
                desc = "70% Attack / 20% Skill / 10% Item\nNo bonus or handicap";
                changeEffect = "Reduces the duration of negative status effects and buffs and increases the duration of positive ones";
                basicAttackChance = 0.7;
                skillChance = 0.9;
                itemChance = 1;
                break;
            case 2:
                stanceType = BattleStance.fire;
                displayName = "Fire Stance";
                desc = "50% Skill / 40% Attack / 10% Item\n+25% AP regen (battle only), +10% skill damaage | -10% attack damage%";
                changeEffect = "Restores a portion of the hero's AP";
                basicAttackChance = 0.4;
                skillChance = 0.9;
                itemChance = 1;
                break;
            case 3:
                stanceType = BattleStance.utility;
                displayName = "Utility Stance";
                desc = "50% Item / 40% Attack / 10% Skill\n+20% item effectiveness | -20% item use speed";
                changeEffect = "If in combat, uses 1 or more items in the explore bag instantly without consuming them";
                basicAttackChance = 0.4;
                skillChance = 0.5;
                itemChance = 1;
                break;
            case 4:
                stanceType = BattleStance.smoke;
                displayName = "Smoke Stance";
                desc = "80% Attack / 10% Skill / 10% Item\n5x dodge | -30% damage";
                changeEffect = "Provides a short dodge chance buff for the entire party";
                basicAttackChance = 0.8;
                skillChance = 0.9;
                itemChance = 1;
                break;
            case 5:
                stanceType = BattleStance.stone;
                displayName = "Stone Stance";
                desc = "Defends 30% / Attacks 50% / Skills 10% / Items 10%\n-50% damage received | +50% combat action delay";
                changeEffect = "Provides a buff to defense and spirit to the hero";
                basicAttackChance = 0.5;
                skillChance = 0.6;
                itemChance = 0.7;
                defendChance = 1;
                break;
            case 6:
                stanceType = BattleStance.lightning;
                displayName = "Lightning Stance";
                desc = "60% Attacks / 30% Skills / 10% Items\n-40% action delay | -50% all damage dealt";
                changeEffect = "If in combat, inflicts daze and/or delays all enemies";
                basicAttackChance = 0.6;
                skillChance = 0.9;
                itemChance = 1;
                break;
            case 7:
                stanceType = BattleStance.meditative;
                displayName = "Meditative Stance";
                desc = "30% Wait / 25% Defend / 20% Attack / 15% Skill / 10% Item\n+30% AP/HP regen | +20% all damage | -20% all damage received";
                changeEffect = "Gives entire party the regen and inspired status effects";
                basicAttackChance = 0.2;
                skillChance = 0.35;
                itemChance = 0.45;
                defendChance = 0.7;
                waitChance = 1;
                break;
            default:
                break;
        }
        // Loads the icon named by the numeric id for every id, including ones the switch does not
        // handle.
        stanceImage = Resources.Load<Sprite>("Icons/Battle/Stance/" + stanceID.ToString());
    }
    public BattleActions DetermineAction() {
        // The roll is compared against each bound in turn, and the first bound above it wins. For
        // Stone Stance a roll of 0.65 fails the 0.5 and 0.6 tests and returns item. Bounds left at
        // zero can never match, so with all of them zero the action falls through to wait.
        double chance = CustomFunctions.GetRandomNumber(0, 1);
        if(chance < basicAttackChance) { 
            return BattleActions.attack;
        }
        if (chance < skillChance) {
            return BattleActions.skill;
        }
        if (chance < itemChance) {
            return BattleActions.item;
        }
        if (chance < defendChance) {
            return BattleActions.defend;
        }
        return BattleActions.wait;
    }
}

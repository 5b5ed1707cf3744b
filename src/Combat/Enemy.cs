/*
 * Builds a combat enemy from EnemyData. Each of the ten stats is rolled from one shared base
 * value, times a per-stat multiplier, a random factor between 0.9 and 1.1, and an optional
 * difficulty boost. The data's special properties are copied, and its default status effects are
 * each added by chance. Rewards come from the same base and boost. During battle the enemy finds
 * its UI slot, can have its stats scaled further, and cools down its equipped skills.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Enemy : Character
{
    public EnemyData enemyData;
    public EnemyFamily family;
    public double baseStatValue;
    public List<float> skillChance;
    public bool targeted;
    public double expValue, mulletsValue;
    public bool buffer;
    public bool aoe;
    public List<Skill> equippedSkills = new List<Skill>();
    public List<SpecialProperty> propertyPool = new List<SpecialProperty>();

    public Enemy() { }

    public Enemy(EnemyData data, double baseStatValue, double difficultyBoostValue = 1)
    {
        enemyData = data;
        type = CombatantType.Enemy;
        enemyID = data.id;
        id = data.id;
        name = data.name;
        attackStat = data.damageStat;
        family = data.family;
        enemyType = data.enemyType;
        this.baseStatValue = baseStatValue;
        buffer = data.buffer;
        aoe = data.aoe;

        skillChance = new List<float>();
        talents = new List<Talent>();
        status = CombatStatus.waiting;

        // These calls read baseStatValue, so it must be assigned above first. Each stat gets its
        // own random roll, so two enemies built from the same data usually differ.
        stats.Add(new Stat(Stats.maxHP, SetInitialStatValue(data.maxHPmult, difficultyBoostValue)));
        stats.Add(new Stat(Stats.attack, SetInitialStatValue(data.atkMult, difficultyBoostValue)));
        stats.Add(new Stat(Stats.defense, SetInitialStatValue(data.defMult, difficultyBoostValue)));
        stats.Add(new Stat(Stats.spirit, SetInitialStatValue(data.sptMult, difficultyBoostValue)));
        stats.Add(new Stat(Stats.intelligence, SetInitialStatValue(data.intMult, difficultyBoostValue)));
        stats.Add(new Stat(Stats.agility, SetInitialStatValue(data.agiMult, difficultyBoostValue)));
        stats.Add(new Stat(Stats.luck, SetInitialStatValue(data.lukMult, difficultyBoostValue)));
        stats.Add(new Stat(Stats.mulletude, SetInitialStatValue(data.mulMult, difficultyBoostValue)));
        stats.Add(new Stat(Stats.aptitude, SetInitialStatValue(data.aptMult, difficultyBoostValue)));
        stats.Add(new Stat(Stats.perception, SetInitialStatValue(data.perMult, difficultyBoostValue)));

        //propagate special properties
        foreach(SpecialProperty _property in data.specialProperties){
            SpecialProperty prop = new SpecialProperty(_property.bonus, _property.modType, _property.value);
            propertyPool.Add(prop);
        }

        foreach(StatusEffect effect in data.defaultStatusEffects){
            // bombDamage is compared against a roll between 0.0 and 1.0, so it acts as the chance
            // to apply the effect. Applied effects are added as new objects, not as the data's own
            // entries.
            if(CustomFunctions.GetRandomNumber(0.0, 1.0) < effect.bombDamage){
                StatusEffect copy = new StatusEffect(effect.statusEffect, effect.durationLeft, 0.0, false);
                statusEffects.Add(copy);
            }
        }
        // This relies on enemyData and baseStatValue being set earlier in the constructor.
        CalculateBattleRewards(difficultyBoostValue);
    }

    public void CalculateBattleRewards(double difficultyBoostValue = 1){
        // With a base reward of 10, a base stat value of 5 and a boost of 1, the product is 50.
        // Experience is 50^1.02, about 54.1, and mullets are 50^0.95, about 41.1. Experience
        // therefore grows slightly faster than linearly and mullets slightly slower.
        expValue = Math.Pow(enemyData.baseExpReward * baseStatValue * difficultyBoostValue, 1.02);
        mulletsValue = Math.Pow(enemyData.baseMulletsReward * baseStatValue * difficultyBoostValue, 0.95);
    }

    /// <summary>
    /// The same duration is passed to every equipped skill.
    /// </summary>
    public void CooldownSkills(float duration)
    {
        foreach (Skill skill in equippedSkills)
        {
            skill.Cooldown(duration);
        }
    }

    /// <summary>
    /// For example, a base of 100 and a multiplier of 1.5 give a value between 135 and 165 before
    /// the boost.
    /// </summary>
    public double SetInitialStatValue(double enemyStatMult, double difficultyBoostValue = 1)
    {
        double value = baseStatValue * CustomFunctions.GetRandomNumber(0.9, 1.1) * enemyStatMult * difficultyBoostValue;
        return value;
    }
    /// <summary>
    /// Normal enemies search the regular slots and minions search the boss slots, each by
    /// reference. Any other type is taken to be in boss slot 0. A normal or minion enemy that sits
    /// in no slot returns null.
    /// </summary>
    public BattleSlot GetMonsterSlot(ExploreUI expUI)
    {
        if (enemyType == EnemyType.normal)
        {
            for (int i = 0; i < expUI.enemyBattleSlots.Length; i++)
            {
                if (expUI.enemyBattleSlots[i].character == this)
                {
                    return expUI.enemyBattleSlots[i];
                }
            }
        }
        else
        if (enemyType == EnemyType.minion)
        {
            for (int i = 0; i < expUI.bossBattleSlots.Length; i++)
            {
                if (expUI.bossBattleSlots[i].character == this)
                {
                    return expUI.bossBattleSlots[i];
                }
            }
        }
        else
        {
            return expUI.bossBattleSlots[0];
        }
        return null;
    }

    public void BoostDifficulty(double boostAmount)
    {
        foreach(var stat in stats)
        {
            // A boostAmount of 0.2 raises 100 to 120. SetToMax is then called on each stat.
            stat.calculatedValue = stat.calculatedValue * (1+boostAmount);
            stat.SetToMax();
        }
    }
}

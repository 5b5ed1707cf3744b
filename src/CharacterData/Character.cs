/*
 * Holds one combatant's battle and persistent state (stats, buffs, status effects, turn timers,
 * resurrection counters and metrics) and applies the combat rules that change it. Hero-only data
 * such as stance, passive ability, property pool and talents is reached through ConvertToHero once
 * type is Hero. Stat reads go through GetEffectiveStat, which layers the character's buffs, the
 * player's global buffs and modifiers, and stupidified or awesomified onto the stat's calculated
 * value. The tick methods take the elapsed duration as a parameter. TakeDamage routes lethal HP
 * loss into Die, and Ressurect reverses it. The GameManager passed in supplies the player, the
 * explore manager and the ExploreUI whose battle slots show each change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Character
{
    public int id;
    public CombatantType type;
    public string name;
    /// <summary>
    /// Index into the hero, enemy or boss slot array that GetBattleSlot picks by type.
    /// </summary>
    public int battleSlot;

    public CombatStatus status;
    [NonSerialized]
    public float battleTimer, curBattleTimer;
    [NonSerialized]
    public float actionDelay, actionDelayMax;
    [NonSerialized]
    public Skill pendingSkill;
    [NonSerialized]
    public float useItemDelay, useItemDelayMax;
    public List<Stat> stats = new List<Stat>();
    public List<StatusEffect> statusEffects = new List<StatusEffect>();
    public List<Buff> buffs = new List<Buff>();
    public HeroClass currentClass;
    public Activities activity;
    public Stats attackStat = Stats.attack, defendStat = Stats.defense;
    public List<Talent> talents = new List<Talent>();
    public int attacksSinceLastCrit;
    public float rezResetClock = 14400; // 4 hours
    /// <summary>
    /// Incremented by Die, so each death makes the next rezTimer longer.
    /// </summary>
    public int rezCount;
    public float rezTimer;
    public Metrics metrics = new Metrics();
    [NonSerialized]
    public int enemyID;
    [NonSerialized]
    public EnemyType enemyType;

    public Character()
    {

    }

    public Character(CombatantType type)
    {
        this.type = type;
    }

    /// <summary>
    /// Registers a copy built from newBuff, so the caller's instance is not stored or stacked into.
    /// A dead character ignores the buff. An existing entry stacks only when buff, source and mod
    /// type match and both amounts lie on the same side of 1. Two boosts (1.2 and 1.1) or two
    /// penalties (0.8 and 0.9) merge, while a boost with a penalty, or any amount of exactly 1,
    /// becomes a separate entry.
    /// </summary>
    public void AddBuff(Buff newBuff, GameManager GM)
    {
        Buff reg = new Buff(newBuff.buff, newBuff.modType, newBuff.modAmount, newBuff.buffDuration, newBuff.buffSource, newBuff.positive, newBuff.displayType);
        if (status == CombatStatus.dead) return;
        if (type == CombatantType.Hero)
        {
            metrics.UpdateMetric(MetricType.buffsHad);
            GM.player.metrics.UpdateMetric(MetricType.buffsHad);
        }
        // The loop stacks into each matching entry, not only the first.
        bool stacked = false;
        foreach (Buff theBuff in buffs)
        {
            if (theBuff.buff == reg.buff && theBuff.buffSource == reg.buffSource && theBuff.modType == reg.modType)
            {
                if (theBuff.modAmount > 1 && reg.modAmount > 1 || theBuff.modAmount < 1 && reg.modAmount < 1)
                {
                    theBuff.StackBuff(reg);
                    stacked = true;
                }
            }
        }
        if (!stacked)
        {
            buffs.Add(reg);
        }

        // The returned value is discarded, so these calls matter only through what
        // GetEffectiveStat touches, including the player's UpdateSpecificGlobalModifier for
        // non-enemies.
        if (reg.buff == GlobalModTypes.maxHP)
        {
            GetEffectiveStat(Stats.maxHP, GM);
        }
        else if (reg.buff == GlobalModTypes.maxAP)
        {
            GetEffectiveStat(Stats.maxAP, GM);
        }
    }

    /// <summary>
    /// Adds or stacks a status effect and returns false only when a negative effect is resisted; a
    /// dead target returns true without change. For heroes the passive ability divides negative or
    /// multiplies positive durations by 1 + value. This edits the passed status object itself, so a
    /// template the caller reuses keeps the changed duration.
    /// </summary>
    public bool ApplyStatusEffect(StatusEffect status, double imposerMulletude, GameManager GM, double skillBous = 1)
    {
        if (this.status == CombatStatus.dead) return true;
        if (type == CombatantType.Hero)
        {
            metrics.UpdateMetric(MetricType.statusEffectsHad);
            GM.player.metrics.UpdateMetric(MetricType.statusEffectsHad);
            if (!status.positive && ConvertToHero().passiveAbility.passiveType == HeroPassiveType.lessBadStatus)
            {
                status.durationLeft /= 1 + (float)ConvertToHero().passiveAbility.value;
            }
            else if (status.positive && ConvertToHero().passiveAbility.passiveType == HeroPassiveType.moreGoodStatus)
            {
                status.durationLeft *= 1 + (float)ConvertToHero().passiveAbility.value;
            }
        }

        if (!status.positive)
        {
            // Each property matching the specific resistance or resistAllStatus gets its own roll,
            // and one success is enough to resist.
            List<SpecialProperty> properties = new List<SpecialProperty>();
            double resistBonus = 0;
            if (type == CombatantType.Hero)
            {
                properties = ConvertToHero().propertyPool;
            }
            else if (type == CombatantType.Enemy)
            {
                properties = ConvertToEnemy().propertyPool;
                if (enemyType == EnemyType.boss || enemyType == EnemyType.miniboss)
                {
                    // For bosses and minibosses, resistBonus widens the random range above 1, so a
                    // property value has to beat a larger roll range: a talent roll-up of 1.5
                    // gives a range of 0 to 1.5.
                    resistBonus = GM.player.TalentBonusRollUp(GM.exploreManager.activeEvent.battle.battleHeroes, 141, 0, 1) - 1;
                }
            }
            GlobalModTypes resistance = CustomFunctions.GetResistanceFromStatusEffect(status.statusEffect);
            bool resisted = false;
            foreach (SpecialProperty property in properties)
            {
                if (property.bonus == resistance || property.bonus == GlobalModTypes.resistAllStatus)
                {
                    if (CustomFunctions.GetRandomNumber(0, 1 + resistBonus) < property.value)
                    {
                        resisted = true;
                    }
                }
            }
            if (resisted)
            {
                GetBattleSlot(GM.exploreUI).StatusResist(status.statusEffect);
                return false;
            }
        }

        bool stacked = false;
        // Duration scales by the square root of the imposer's mulletude over the target's: 400
        // against 100 gives ×2, 25 against 100 gives ×0.5. A non-positive imposer value leaves the
        // factor at 1.
        double mulletudeMod = 1;
        if (imposerMulletude > 0)
        {
            mulletudeMod = Math.Sqrt(imposerMulletude / GetEffectiveStat(Stats.mulletude, GM));
        }
        // Bombs never stack, so each bomb keeps its own timer and bombDamage and detonates
        // separately in StatusEffectTick.
        if (status.statusEffect != StatusEffects.bomb)
        {
            foreach (StatusEffect anEffect in statusEffects)
            {
                if (anEffect.statusEffect == status.statusEffect)
                {
                    // A stacked application adds 90% of the scaled duration and is the only path
                    // that applies skillBous: duration 10 at mod 2 with skillBous 1.5 adds 27.
                    anEffect.durationLeft += status.durationLeft * (float)mulletudeMod * (float)skillBous * 0.9f;
                    stacked = true;
                }
            }
        }
        if (!stacked)
        {
            // A fresh effect is a new object that copies bombDamage; skillBous is not applied
            // here.
            StatusEffect newEffect = new StatusEffect(status.statusEffect, status.durationLeft * (float)mulletudeMod) { bombDamage = status.bombDamage };
            statusEffects.Add(newEffect);
            if (type == CombatantType.Hero || type == CombatantType.Enemy)
            {
                GetBattleSlot(GM.exploreUI).StatusTrigger(newEffect.statusEffect);
            }
            if (newEffect.statusEffect == StatusEffects.sleep)
            {
                // Falling asleep restarts the turn countdown from full.
                curBattleTimer = battleTimer;
            }
        }
        return true;
    }

    // ========================================================================================
    // AP       =========================================================================
    // ========================================================================================
    public void ApRegeneration(float duration, GameManager GM)
    {
        // Restores AP for an elapsed duration counted in units of 0.05, so duration 0.1 is two
        // ticks. The base gain per tick is (maxAP + 2·spirit)^0.4 / 2200 from raw calculated
        // stats: maxAP 100 and spirit 50 give about 8.32 / 2200 ≈ 0.0038. For heroes, stance 7
        // (×1.3), talent 38 and the player's AP regen modifier multiply in. The socketed property
        // percent is then added, and a fasterAPregen passive multiplies last. Dead characters
        // regain nothing.
        if (status != CombatStatus.dead)
        {
            double globalBonus = 1;
            if (type == CombatantType.Hero)
            {
                if (ConvertToHero().currentBattleStance == 7)
                {
                    globalBonus *= 1.3;
                }
                globalBonus *= GetTalent(38).calculatedValue;
                globalBonus *= GM.player.GetModifier(GlobalModTypes.APregenSpeed, GM).calcMultValue;

                // socketed property
                globalBonus += ConvertToHero().GetPropertyValue(GlobalModTypes.APregenSpeed, ModType.percent);

                // passive ability
                if (ConvertToHero().passiveAbility.passiveType == HeroPassiveType.fasterAPregen)
                {
                    globalBonus *= 1 + ConvertToHero().passiveAbility.value;
                }
            }
            double tickMultiplier = duration / 0.05;

            RestoreAP((Math.Pow((GetStat(Stats.maxAP).calculatedValue + (GetStat(Stats.spirit).calculatedValue * 2)), 0.4) / 2200) * globalBonus * tickMultiplier);
        }
    }

    // ========================================================================================
    // SELF       =========================================================================
    // ========================================================================================
    public Hero ConvertToHero()
    {
        // Returns this as a Hero or null; the other ConvertTo methods follow the same pattern.
        // Calls in this class convert only after checking type.
        Hero converted = this as Hero;
        if (converted != null)
        {
            return converted;
        }
        else
        {
            return null;
        }
    }
    
    public Enemy ConvertToEnemy()
    {
        Enemy converted = this as Enemy;
        if (converted != null)
        {
            return converted;
        }
        else
        {
            return null;
        }
    }

    public Animal ConvertToAnimal()
    {
        Animal converted = this as Animal;
        if (converted != null)
        {
            return converted;
        }
        else
        {
            return null;
        }
    }

    public MedicalTent ConvertToMedicalTent()
    {
        MedicalTent converted = this as MedicalTent;
        if (converted != null)
        {
            return converted;
        }
        else
        {
            return null;
        }
    }

    public Turret ConvertToTurret()
    {
        Turret converted = this as Turret;
        if (converted != null)
        {
            return converted;
        }
        else
        {
            return null;
        }
    }


    // ========================================================================================
    // PREAPARE ACTION      ===========================================================
    // ========================================================================================
    public bool CheckCancelAction(double baseChance, double attackerPer, double attackerLuck, GameManager GM)
    {
        // Tries to interrupt the pending skill. The base chance is scaled by the square root of
        // (attackerPer + attackerLuck) over this character's effective luck plus intelligence, so
        // base 0.2 with a ratio of 4 becomes 0.4. On success the countdown restarts from full and
        // both the skill and its delay are dropped.
        if (pendingSkill == null) return false;
        double compOffset = Math.Sqrt((attackerPer + attackerLuck) / (GetEffectiveStat(Stats.luck, GM) + GetEffectiveStat(Stats.intelligence, GM)));
        baseChance *= compOffset;
        if (CustomFunctions.GetRandomNumber(0, 1) < baseChance)
        {
            curBattleTimer = battleTimer;
            actionDelay = 0;
            pendingSkill = null;
            return true;
        }
        return false;
    }

    // ========================================================================================
    // STATUS EFFECTS       ===========================================================
    // ========================================================================================
    public float CheckSpecificStatus(StatusEffects effect)
    {
        // Returns the remaining duration of the first matching effect, or 0 when absent; callers
        // here treat any positive result as the effect being active.
        foreach (StatusEffect aFx in statusEffects)
        {
            if (aFx.statusEffect == effect)
            {
                return aFx.durationLeft;
            }
        }
        return 0;
    }

    /// <summary>
    /// Shortens each effect whose positive flag equals the argument. percentAmount is the fraction
    /// kept: the duration becomes duration × percent when that still exceeds flatAmount, otherwise
    /// flatAmount is subtracted. With 0.5 and 20, a 100 effect drops to 50, a 30 effect to 10, and
    /// a 10 effect to −10, which the next StatusEffectTick treats as expired. The slot's
    /// CleanseStatus runs once per matching effect.
    /// </summary>
    public void CleanseStatus(GameManager GM, double percentAmount, double flatAmount, bool positive = false)
    {
        foreach (StatusEffect aFx in statusEffects)
        {
            if (aFx.positive == positive)
            {
                if (aFx.durationLeft * percentAmount > flatAmount)
                {
                    aFx.durationLeft *= (float)percentAmount;
                }
                else
                {
                    aFx.durationLeft -= (float)flatAmount;
                }
                GetBattleSlot(GM.exploreUI).CleanseStatus();
            }
        }
    }

    /// <summary>
    /// Scales the delay like status durations, √(attacker mulletude / own mulletude). While an
    /// action delay is running only half goes onto actionDelay; otherwise the full amount extends
    /// curBattleTimer. The return value is the scaled amount before halving.
    /// </summary>
    public double DelayAction(double amountToDelay, double attackerMulletude, GameManager GM)
    {
        if (attackerMulletude > 0)
        {
            amountToDelay *= Math.Sqrt((attackerMulletude / GetEffectiveStat(Stats.mulletude, GM)));
        }
        if (actionDelay > 0)
        {
            actionDelay += (float)amountToDelay * 0.5f;
        }
        else
        {
            curBattleTimer += (float)amountToDelay;
        }
        return amountToDelay;
    }

    /// <summary>
    /// Marks the character dead and wipes effects, buffs and current HP. A hero's resurrection wait
    /// is 30 × rezCount / rezSpeed after the increment: rezSpeed 1.5 on the third death gives 60.
    /// rezSpeed starts from the player's global modifier, adds the socketed property percent, and a
    /// fasterRes passive multiplies it. Heroes update their slot only while exploring; other types
    /// always call their slot's Dead.
    /// </summary>
    public void Die(GameManager GM)
    {
        status = CombatStatus.dead;
        statusEffects.Clear();
        buffs.Clear();
        GetStat(Stats.maxHP).amountLeft = 0;

        if (type == CombatantType.Hero)
        {
            // Generates plot box 28 whenever that plot progress is still locked.
            if (!GM.player.GetPlotProgress(28).unlocked) GM.GeneratePlotBox(28, false);
            double rezSpeed = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.rezSpeed, GM).calcMultValue;
            rezSpeed += ConvertToHero().GetPropertyValue(GlobalModTypes.rezSpeed, ModType.percent);
            if (ConvertToHero().passiveAbility.passiveType == HeroPassiveType.fasterRes)
            {
                rezSpeed *= 1 + ConvertToHero().passiveAbility.value;
            }
            if (activity == Activities.explore)
            {
                GetBattleSlot(GM.exploreUI).Dead();
            }
            rezCount++;
            rezTimer = 30f * rezCount / (float)rezSpeed;
            metrics.UpdateMetric(MetricType.deaths);
            GM.player.curMap.metrics.UpdateMetric(MetricType.deaths);
            GM.player.metrics.UpdateMetric(MetricType.deaths);
        }
        else
        {
            GetBattleSlot(GM.exploreUI).Dead();
        }
    }

    /// <summary>
    /// Clamps the drain to the AP left and returns what was removed, so draining 50 from 30 removes
    /// and reports 30.
    /// </summary>
    public double DrainAP(double amountToDrain)
    {
        Stat maxAP = GetStat(Stats.maxAP);
        if (amountToDrain > maxAP.amountLeft)
        {
            amountToDrain = maxAP.amountLeft;
        }
        maxAP.DrainOrUseAP(amountToDrain);
        return amountToDrain;
    }

    /// <summary>
    /// Normal enemies use enemyBattleSlots and any other enemyType uses bossBattleSlots. Combatants
    /// that are neither heroes nor enemies get null.
    /// </summary>
    public BattleSlot GetBattleSlot(ExploreUI exploreUI)
    {
        if (type == CombatantType.Hero)
        {
            return exploreUI.heroBattleSlots[battleSlot];
        }
        else if (type == CombatantType.Enemy)
        {
            if (enemyType == EnemyType.normal)
            {
                return exploreUI.enemyBattleSlots[battleSlot];
            }
            else
            {
                return exploreUI.bossBattleSlots[battleSlot];
            }
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Starts at 1 and adds how far each matching own buff sits below 1. Amounts 0.8 and 0.9 give
    /// 1.3, while 1.2 lowers the result to 0.8.
    /// </summary>
    public double GetBuffValue(GlobalModTypes mod)
    {
        double returnValue = 1;
        foreach (Buff theBuff in buffs)
        {
            if (theBuff.buff == mod)
            {
                returnValue += 1 - theBuff.modAmount;
            }
        }
        return returnValue;
    }

    /// <summary>
    /// Computes ((base + flat buffs + player flat) × percent factor) × status factor × player
    /// multiplier from GetStat(stat).calculatedValue. A buff counts when it targets the stat's
    /// global mod type or allstats.
    /// </summary>
    public double GetEffectiveStat(Stats stat, GameManager GM)
    {
        double statusEffect = 0;
        double statusMod = 1;
        double characterMods = 1;
        GlobalModTypes conversion = CustomFunctions.ConvertStatToGlobalMod(stat);
        if (buffs == null) buffs = new List<Buff>();
        foreach (Buff theBuff in buffs)
        {
            if (theBuff.buff == conversion || theBuff.buff == GlobalModTypes.allstats)
            {
                if (theBuff.modType == ModType.flat)
                {
                    statusEffect += theBuff.modAmount;
                }
                else
                {
                    // The character's own percent buffs multiply together: 1.2 and 1.1 give 1.32.
                    statusMod *= theBuff.modAmount;
                }
            }
        }

        List<Buff> globalBuffs = new List<Buff>();
        if (type == CombatantType.Hero)
        {
            globalBuffs = GM.player.globalHeroBuffs;
        }
        else if (type == CombatantType.Enemy)
        {
            globalBuffs = GM.player.globalEnemyBuffs;
        }
        foreach (Buff theBuff in globalBuffs)
        {
            if (theBuff.buff == conversion || theBuff.buff == GlobalModTypes.allstats)
            {
                if (theBuff.modType == ModType.flat)
                {
                    statusEffect += theBuff.modAmount;
                }
                else
                {
                    // Global percent buffs are added to the same factor instead of multiplied:
                    // with an own 1.2, a global amount of 0.2 makes it 1.4.
                    statusMod += theBuff.modAmount;
                }
            }
        }
        double characterFlat = 0;
        double characterStatMult = 1;
        // Enemies skip the player's global modifier, keeping flat 0 and multiplier 1.
        if (type != CombatantType.Enemy)
        {
            GlobalModifier GMod = GM.player.UpdateSpecificGlobalModifier(conversion, GM);
            characterFlat = GMod.calcAddValue;
            characterStatMult = GMod.calcMultValue;
        }

        // Stupidified (×0.8) and awesomified (×1.2) leave max HP and max AP alone; with both
        // active the factor is 0.96.
        if (stat != Stats.maxAP && stat != Stats.maxHP)
        {
            if (CheckSpecificStatus(StatusEffects.stupidified) > 0)
            {
                characterMods *= 0.8;
            }
            if (CheckSpecificStatus(StatusEffects.awesomified) > 0)
            {
                characterMods *= 1.2;
            }
        }
        // Base 100, a flat +10 buff, an own 1.2 buff, no player modifier and stupidified give (110
        // × 1.2) × 0.8 = 105.6.
        double returnValue = ((GetStat(stat).calculatedValue + statusEffect + characterFlat) * statusMod) * characterMods * characterStatMult;
        return returnValue;
    }

    /// <summary>
    /// Slow and haste are tiered by remaining duration: above 300, above 150, above 60, or less.
    /// Each effect multiplies in, so slow at 200 (×0.4) with haste at 70 (×1.4) gives 0.56; with
    /// neither the result is 1.
    /// </summary>
    public float GetExploreSpeedStatusMod()
    {
        float statusMod = 1;
        foreach (StatusEffect theEffect in statusEffects)
        {
            if (theEffect.statusEffect == StatusEffects.slow)
            {
                if (theEffect.durationLeft > 300)
                {
                    statusMod *= 0.25f;
                }
                else if (theEffect.durationLeft > 150)
                {
                    statusMod *= 0.4f;
                }
                else if (theEffect.durationLeft > 60)
                {
                    statusMod *= 0.65f;
                }
                else
                {
                    statusMod *= 0.85f;
                }
            }
            else if (theEffect.statusEffect == StatusEffects.haste)
            {
                if (theEffect.durationLeft > 300)
                {
                    statusMod *= 2.0f;
                }
                else if (theEffect.durationLeft > 150)
                {
                    statusMod *= 1.5f;
                }
                else if (theEffect.durationLeft > 60)
                {
                    statusMod *= 1.4f;
                }
                else
                {
                    statusMod *= 1.25f;
                }
            }
        }

        return statusMod;
    }

    public double GetSkillStatValue(float percentApt, GameManager GM)
    {
        // Aptitude weighted by percentApt plus intelligence for the rest: 0.25 with aptitude 100
        // and intelligence 200 gives 25 + 150 = 175.
        return (GetEffectiveStat(Stats.aptitude, GM) * percentApt) + (GetEffectiveStat(Stats.intelligence, GM) * (1 - percentApt));
    }

    public Stat GetStat(Stats stat)
    {
        // First entry for that stat, or null when the character has none.
        return stats.Find(stats => stats.stat == stat);
    }

    public StatusEffect GetNegativeStatusEffect()
    {
        // First non-positive effect in list order, or null.
        foreach (StatusEffect anEffect in statusEffects)
        {
            if (!anEffect.positive)
            {
                return anEffect;
            }
        }
        return null;
    }

    public StatusEffect GetStatusEffect(StatusEffects effect)
    {
        return statusEffects.Find(status => status.statusEffect == effect);
    }

    public Talent GetTalent(int talentID)
    {
        // Heroes create missing talents on demand and keep them, unlocking IDs 3 and below at
        // creation. Non-heroes get a fresh Talent(999) on each call that is never stored.
        if (type == CombatantType.Hero)
        {
            Talent tal = talents.Find(data => data.id == talentID);
            if (tal == null)
            {
                tal = new Talent(talentID);
                if (tal.id <= 3)
                {
                    tal.Unlock();
                }
                talents.Add(tal);
            }
            return tal;
        }
        return new Talent(999);
    }

    public float GetLongestBadStatusEffect()
    {
        // Longest remaining negative duration, or 0 when there is none.
        float effectTime = 0;
        foreach (StatusEffect anEffect in statusEffects)
        {
            if (!anEffect.positive && anEffect.durationLeft > effectTime)
            {
                effectTime = anEffect.durationLeft;
            }
        }
        return effectTime;
    }

    public void HpRegenTick(float duration, GameManager GM)
    {
        // Base HP regen per 0.05 tick is (maxHP + 2.5·defense)^0.62 / 4500 × tick count. The hero
        // bonus is built as in ApRegeneration, from stance 7, talent 37, the healing speed
        // modifier, the socketed property and a fasterHealing passive.
        if (status != CombatStatus.dead)
        {
            double globalBonus = 1;
            if (type == CombatantType.Hero)
            {
                if (ConvertToHero().currentBattleStance == 7)
                {
                    globalBonus *= 1.3;
                }
                globalBonus *= GetTalent(37).calculatedValue;
                globalBonus *= GM.player.GetModifier(GlobalModTypes.healingSpeed, GM).calcMultValue;

                // socketed property
                globalBonus += ConvertToHero().GetPropertyValue(GlobalModTypes.healingSpeed, ModType.percent);

                // passive ability
                if (ConvertToHero().passiveAbility.passiveType == HeroPassiveType.fasterHealing)
                {
                    globalBonus *= 1 + ConvertToHero().passiveAbility.value;
                }
            }
            double tickMultiplier = duration / 0.05;
            double regenAmount = Math.Pow((GetStat(Stats.maxHP).calculatedValue + (GetStat(Stats.defense).calculatedValue * 2.5)), 0.62) / 4500 * tickMultiplier;

            double damageAmount = 0;
            // Poison turns the whole base regen into damage and skips the bonus, so a poisoned
            // character loses what it would have healed.
            if (CheckSpecificStatus(StatusEffects.poison) > 0)
            {
                damageAmount = regenAmount;
                regenAmount = 0;
            }
            else
            {
                regenAmount *= globalBonus;
            }

            // Regen triples the healing amount, which is zero while poisoned.
            if (CheckSpecificStatus(StatusEffects.regen) > 0)
            {
                regenAmount *= 3;
            }

            // Burn and bleed each add 0.025% of max HP per call without the tick multiplier, so
            // their damage follows the call rate rather than the elapsed time.
            if (CheckSpecificStatus(StatusEffects.burn) > 0)
            {
                damageAmount += GetStat(Stats.maxHP).calculatedValue * 0.00025;
            }
            if (CheckSpecificStatus(StatusEffects.bleed) > 0)
            {
                damageAmount += GetStat(Stats.maxHP).calculatedValue * 0.00025;
            }

            // Healing lands before damage. The statusEffect source makes TakeDamage skip its sleep
            // and barrier handling.
            if (regenAmount > 0)
            {
                RestoreHP(regenAmount);
            }
            if (damageAmount > 0)
            {
                TakeDamage(damageAmount, false, DamageType.statusEffect, GM );
            }
        }
    }

    /// <summary>
    /// Applies a randomPositive or randomNegative effect with this character's own mulletude as the
    /// imposer, which makes the mulletude factor 1. The resist result is ignored, and the template
    /// is returned rather than any stored entry.
    /// </summary>
    public StatusEffect RandomStartBattleStatus(ExploreUI exploreUI, bool positive, GameManager GM, float duration)
    {
        StatusEffect aStat;
        if (positive)
        {
            aStat = new StatusEffect(StatusEffects.randomPositive, duration);
        }
        else
        {
            aStat = new StatusEffect(StatusEffects.randomNegative, duration);
        }
        ApplyStatusEffect(aStat, GetEffectiveStat(Stats.mulletude, GM), GM);
        return aStat;
    }

    public void DecrementBattleTimer(float duration)
    {
        curBattleTimer -= duration;
    }

    public void ResetBattleTimer(bool waiting = false)
    {
        // battleTimer 10, waiting, stance 6 gives 5 / 1.4 ≈ 3.57; stance 5 would give 7.5 instead.
        curBattleTimer = battleTimer;
        if (waiting)
        {
            curBattleTimer /= 2;
        }
        if (type == CombatantType.Hero)
        {
            if (ConvertToHero().currentBattleStance == 5)
            {
                curBattleTimer *= 1.5f;
            }
            else if (ConvertToHero().currentBattleStance == 6)
            {
                curBattleTimer /= 1.4f;
            }
        }
    }

    /// <summary>
    /// The large default amount restores HP as far as the stat allows; for heroes, AP is restored
    /// through the AP stat's RestoreHP. The countdown is set to 1.5 × battleTimer with waiting
    /// status, and heroes get rezTimer cleared. rezCount is left as is.
    /// </summary>
    public void Ressurect(ExploreUI exploreUI, double amountToRez = 9.999999999e9)
    {
        GetStat(Stats.maxHP).RestoreHP(amountToRez);
        if (type == CombatantType.Hero)
        {
            GetStat(Stats.maxAP).RestoreHP(amountToRez);
        }
        curBattleTimer = battleTimer * 1.5f;
        status = CombatStatus.waiting;
        if (type == CombatantType.Hero)
        {
            if (activity == Activities.explore)
            {
                exploreUI.heroBattleSlots[battleSlot].Rez();
            }
            rezTimer = 0;
        }
        else if (type == CombatantType.Enemy)
        {
            if (enemyType != EnemyType.normal)
            {
                exploreUI.bossBattleSlots[battleSlot].Rez();
            }
            else
            {
                exploreUI.enemyBattleSlots[battleSlot].Rez();
            }
        }
    }

    /// <summary>
    /// Returns what the AP stat reports as restored and logs it for heroes; unlike RestoreHP there
    /// is no death check.
    /// </summary>
    public double RestoreAP(double amount)
    {
        double calcAmount = GetStat(Stats.maxAP).RestoreAP(amount);
        if(type == CombatantType.Hero)
        {
            metrics.UpdateMetric(MetricType.apRestored, calcAmount);
        }
        return calcAmount;
    }
    public double RestoreHP(double amount)
    {
        // Dead characters heal nothing and report 0.
        if (status == CombatStatus.dead) return 0;
        double calcAmount = GetStat(Stats.maxHP).RestoreHP(amount);
        if (type == CombatantType.Hero)
        {
            metrics.UpdateMetric(MetricType.hpRestored, calcAmount);
        }
        return calcAmount;
    }
    /// <summary>
    /// Scales a heal by log10(SourceInt), so the default 10 gives 1 and 100 gives 2. A flat heal
    /// restores amount × log: 50 with SourceInt 100 asks for 100. A percent heal restores maxHP ×
    /// (amount + |4·log − 4|): at SourceInt 10 the extra term is 0, so 0.1 on 1000 max HP asks for
    /// 100. The result is whatever RestoreHP reports.
    /// </summary>
    public double RestoreHPviaSkill(double amount, ModType flatOrpercent = ModType.flat, double SourceInt = 10)
    {
        if (status == CombatStatus.dead) return 0;
        double logCalc = Math.Log10(SourceInt);
        double calc;
        Stat hp = GetStat(Stats.maxHP);
        if (flatOrpercent == ModType.flat)
        {
            calc = amount * logCalc;
            calc = RestoreHP(calc);
        }
        else
        {
            calc = hp.calculatedValue * (amount + Math.Abs((logCalc * 4) - 4 ));
            calc = RestoreHP(calc);
        }
        return calc;
    }

    /// <summary>
    /// Lowers each duration by tick, then removes at most one expired effect per call: the last one
    /// in list order that reached 0 or below. Removal waits until after the loop because changing a
    /// list inside foreach throws.
    /// </summary>
    public void StatusEffectTick(ExploreUI exploreUI, float tick, GameManager GM)
    {
        StatusEffect removedStatus = null;
        foreach (StatusEffect anEffect in statusEffects)
        {
            anEffect.durationLeft -= tick;
            if (anEffect.durationLeft <= 0)
            {
                removedStatus = anEffect;
            }
        }
        if (removedStatus != null)
        {
            // An expiring bomb deals its bombDamage as status damage and plays the explosion
            // before removal.
            if (removedStatus.statusEffect == StatusEffects.bomb)
            {
                TakeDamage(removedStatus.bombDamage, false, DamageType.statusEffect, GM );
                GetBattleSlot(exploreUI).Explode(removedStatus.bombDamage);
            }
            statusEffects.Remove(removedStatus);
        }
    }



    public void TakeDamage(double damage, bool crit, DamageType damageSource, GameManager GM, EnemyData data = null)
    {
        // Non-positive damage is ignored entirely, including its effects on sleep and barrier.
        if (damage <= 0) return;
        // Attack damage disturbs sleep: under 10 remaining it drops to 0.01, so the next tick ends
        // it; otherwise it halves.
        if (damageSource == DamageType.attack)
        {
            StatusEffect asleep = GetStatusEffect(StatusEffects.sleep);
            if (asleep != null)
            {
                if (asleep.durationLeft < 10)
                {
                    asleep.durationLeft = 0.01f;
                }
                else
                {
                    asleep.durationLeft *= 0.5f;
                }
            }
        }

        // A barrier halves any non-status damage and uses its duration as health, losing half of
        // the halved damage. 100 damage becomes 50 and a 40 barrier drops to 15. When the barrier
        // cannot cover that share, it is set to 0.01 to expire on the next tick.
        if (damageSource != DamageType.statusEffect)
        {
            StatusEffect barrier = GetStatusEffect(StatusEffects.barrier);
            if (barrier != null)
            {
                float barrierHealth = CheckSpecificStatus(StatusEffects.barrier);
                if (barrier.durationLeft > 0)
                {
                    damage *= 0.5f;
                    if (barrierHealth > damage * 0.5f)
                    {
                        barrier.durationLeft -= (float)damage * 0.5f;
                    }
                    else
                    {
                        barrier.durationLeft = 0.01f;
                    }
                }
            }
        }

        // Heroes whose current class ID is 6 have a passiveBaseEffect × level chance to halve the
        // damage, shown on their slot.
        if (type == CombatantType.Hero && currentClass.id == 6)
        {
            ClassData theClass = ClassDatabase.GetClass(currentClass.id);
            double successChance = theClass.passiveBaseEffect * currentClass.level;
            double randomNumber = UnityEngine.Random.Range(0f, 1f);
            if (randomNumber < successChance)
            {
                damage *= 0.5f;
                GetBattleSlot(GM.exploreUI).PassiveTrigger(theClass);
            }
        }

        Stat hp = GetStat(Stats.maxHP);
        if (type == CombatantType.Hero)
        {
            // Lethal hits on heroes can be soaked by AP, each AP point covering talentBonus
            // damage. With 20 HP, 30 AP and bonus 2, 60 damage is absorbable. 50 damage drains 25
            // AP and deals none. 70 damage drains all 30 AP and deals 10. 100 damage would still
            // kill, so no AP is used and all 100 lands.
            if (damage > hp.amountLeft)
            {
                double talentBonus = GetTalent(114).GetTalentBonus(ConvertToHero(), true);
                Stat ap = GetStat(Stats.maxAP);
                double amountLost = ap.amountLeft * talentBonus;

                if (damage < amountLost)
                {
                    double remaining = damage / talentBonus;
                    ap.DrainOrUseAP(remaining);
                    damage = 0;
                }
                else if (damage - amountLost < hp.amountLeft)
                {
                    damage -= amountLost;
                    ap.DrainOrUseAP(amountLost / talentBonus);
                }
            }
            // Metrics record the damage after all reductions.
            metrics.UpdateMetric(MetricType.damageTaken, damage);
            GM.player.metrics.UpdateMetric(MetricType.damageTaken, damage);
            GM.player.curMap?.metrics.UpdateMetric(MetricType.damageTaken, damage);

        }
        hp.TakeDamage(damage);
        // HP at 0 or below calls Die.
        if (hp.amountLeft <= 0)
        {
            Die(GM );
        }
        // For enemies hit with data, a bestiary entry is created when the lookup finds none. The
        // hit is then recorded with whether it killed and whether it was a crit.
        if (type == CombatantType.Enemy && data != null)
        {
            EnemyKillInfo kills = GM.player.GetBeastiaryEntry(data.id, GM );
            if (kills == null)
            {
                kills = new EnemyKillInfo(enemyID, data.family);
                GM.player.beastiary.Add(kills);
            }
            if (status == CombatStatus.dead)
            {
                GM.player.GetBeastiaryEntry(enemyID, GM ).UpdateAfterHit(damage, true, crit);
            }
            else
            {
                GM.player.GetBeastiaryEntry(enemyID, GM ).UpdateAfterHit(damage, false, crit);
            }
        }
    }
}

/*
 * Resolves and applies a combatant's queued skill in the active explore battle. UseCombatSkill
 * looks up the skill's data, rolls for failure and builds one power multiplier. For each skill
 * effect it either builds targets with BuildTargetList, which narrows the battle's hero and enemy
 * lists and picks from the front through BuildTargetListFromAvailableTargets, or reuses targets
 * carried over from an earlier effect. It then applies damage through SkillDamageCharacter, or
 * heals, cleanses, inflicts statuses, delays, buffs, summons or flees. The fields charTargetList,
 * carryoverTargets and skillTargetType are shared working state written by BuildTargetList and
 * read by UseCombatSkill, and the caster's timer, cooldown and pending skill are reset at the end.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using System;

/// <summary>
/// Holds no per-skill state beyond the three working fields below, so a skill must be fully
/// resolved by UseCombatSkill before another one starts, or the shared target lists would be
/// overwritten mid-use.
/// </summary>
public class ExecuteSkills: MonoBehaviour {

    /// <summary>
    /// Must be assigned before any method runs: every battle list, UI slot, database and player
    /// resource is reached through it.
    /// </summary>
    public GameManager GM;
    /// <summary>
    /// Result of BuildTargetList. Some branches fill it in place and others replace it with a new
    /// list object, so callers read the field after each call instead of keeping a reference to it.
    /// </summary>
    public List<Character> charTargetList = new List<Character>();
    /// <summary>
    /// Targets kept from one skill effect for the next effect flagged carryOverTargets.
    /// BuildTargetList clears it on every call, so an effect built without carried targets discards
    /// whatever was stored.
    /// </summary>
    public List<Character> carryoverTargets = new List<Character>();
    /// <summary>
    /// Side the most recent target list was aimed at. It decides which GM.combat fallback fills an
    /// empty list and whether talent 33 applies to damage. The everyone and everyoneExceptSelf
    /// branches do not set it, so it keeps its value from the previous call.
    /// </summary>
    public CombatantType skillTargetType;

    /// <summary>
    /// Fills charTargetList for one skill effect by its effectTargetType. Branches that go through
    /// BuildTargetListFromAvailableTargets honour effect.targets and skip the dead unless
    /// targetDeadPeople is true; everyone, everyoneExceptSelf, allyPartyExceptSelf and self take
    /// every matching combatant, dead or alive. UseCombatSkill never passes targetDeadPeople, so it
    /// is false there.
    /// </summary>
    public void BuildTargetList(Character character, SkillData data, SkillEffect effect, bool targetDeadPeople = false)
    {
        carryoverTargets.Clear();
        charTargetList.Clear();
        //first, build the list of possible targets
        if(effect.effectTargetType == SkillEffectTargetType.everyone)
        {
            // Heroes are added before enemies and the order is not shuffled; no target count limit
            // applies in this branch.
            foreach (Hero h in GM.exploreManager.activeEvent.battle.battleHeroes)
            {
                charTargetList.Add(h);
            }

            foreach (Enemy e in GM.exploreManager.activeEvent.battle.battleEnemies)
            {
                charTargetList.Add(e);
            }
        }
        else if (effect.effectTargetType == SkillEffectTargetType.everyoneExceptSelf)
        {
            foreach (Hero h in GM.exploreManager.activeEvent.battle.battleHeroes)
            {
                charTargetList.Add(h);
            }

            foreach (Enemy e in GM.exploreManager.activeEvent.battle.battleEnemies)
            {
                charTargetList.Add(e);
            }

            // Remove drops only the first match and does nothing if the caster is not in either
            // battle list.
            charTargetList.Remove(character);
        }
        else if (effect.effectTargetType == SkillEffectTargetType.allyPartyExceptSelf)
        {
            if (character.type == CombatantType.Hero)
            {
                // Cast and ToList build a fresh list, so the field now points at a new object
                // rather than the one cleared above.
                charTargetList = GM.exploreManager.activeEvent.battle.battleHeroes.Cast<Character>().ToList();
                skillTargetType = CombatantType.Hero;
            }
            else
            {
                charTargetList = GM.exploreManager.activeEvent.battle.battleEnemies.Cast<Character>().ToList();
                skillTargetType = CombatantType.Enemy;
            }

            charTargetList.Remove(character);
        }
        else if (effect.effectTargetType == SkillEffectTargetType.self)
        {
            charTargetList.Add(character);
            skillTargetType = character.type;
        }
        else if (effect.effectTargetType == SkillEffectTargetType.adversary)
        {
            List<Character> adversaries = new List<Character>();
            if (character.type == CombatantType.Hero)
            {
                foreach (Character a in GM.exploreManager.activeEvent.battle.battleEnemies)
                {
                    adversaries.Add(a);
                }
                skillTargetType = CombatantType.Enemy;
            }
            else
            {
                foreach (Character a in GM.exploreManager.activeEvent.battle.battleHeroes)
                {
                    adversaries.Add(a);
                }
                skillTargetType = CombatantType.Hero;
            }
            // BuildTargetListFromAvailableTargets takes targets from the front of the list, so
            // this reordering decides which of the adversaries are chosen when effect.targets is
            // smaller than the side.
            adversaries.Shuffle<Character>();
            charTargetList = BuildTargetListFromAvailableTargets(adversaries, effect.targets, targetDeadPeople);
        }
        else if(effect.effectTargetType == SkillEffectTargetType.ally)
        {
            List<Character> allies = new List<Character>();
            if (character.type == CombatantType.Hero)
            {
                foreach (Character a in GM.exploreManager.activeEvent.battle.battleHeroes)
                {
                    allies.Add(a);
                }
                
            }
            else
            {
                foreach (Character a in GM.exploreManager.activeEvent.battle.battleEnemies)
                {
                    allies.Add(a);
                }
            }
            allies.Shuffle<Character>();
            
            charTargetList = BuildTargetListFromAvailableTargets(allies, effect.targets, targetDeadPeople);
            skillTargetType = character.type;
        }
        else if (effect.effectTargetType == SkillEffectTargetType.needsHealing)
        {
            List<Character> allies = new List<Character>();
            if (character.type == CombatantType.Hero)
            {
                foreach (Hero a in GM.exploreManager.activeEvent.battle.battleHeroes)
                {
                    // Heroes use their own healThreshold, while enemies below use a fixed 0.40;
                    // both compare against the maxHP stat's CurrentPercentage.
                    if(a.GetStat(Stats.maxHP).CurrentPercentage() < a.healThreshold)
                    {
                        allies.Add(a);
                    }
                }

                // If no hero is below threshold, a single hero from GM.combat.GetHeroTarget is
                // used so the heal still lands somewhere.
                if(allies.Count == 0)
                {
                    allies.Add(GM.combat.GetHeroTarget());
                }
                skillTargetType = CombatantType.Hero;
            }
            else
            {
                foreach (Enemy a in GM.exploreManager.activeEvent.battle.battleEnemies)
                {
                    if (a.GetStat(Stats.maxHP).CurrentPercentage() < 0.40f)
                    {
                        allies.Add(a);
                    }
                }

                // Same fallback for enemy casters, using whatever GM.combat.GetRandomEnemyToAttack
                // returns.
                if (allies.Count == 0)
                {
                    allies.Add(GM.combat.GetRandomEnemyToAttack());
                }
                skillTargetType = CombatantType.Enemy;
            }

            allies.Shuffle<Character>();
            charTargetList = BuildTargetListFromAvailableTargets(allies, effect.targets, targetDeadPeople);
        }
        else if (effect.effectTargetType == SkillEffectTargetType.needsRez)
        {
            List<Character> allies = new List<Character>();
            if (character.type == CombatantType.Hero)
            {
                foreach (Hero a in GM.exploreManager.activeEvent.battle.battleHeroes)
                {
                    // Only members whose status is dead are collected here.
                    if(a.status == CombatStatus.dead)
                    {
                        allies.Add(a);
                    }
                }

                skillTargetType = CombatantType.Hero;
            }
            else
            {
                foreach (Enemy a in GM.exploreManager.activeEvent.battle.battleEnemies)
                {
                    if (a.status == CombatStatus.dead)
                    {
                        allies.Add(a);
                    }
                }

                skillTargetType = CombatantType.Enemy;
            }

            allies.Shuffle<Character>();
            charTargetList = BuildTargetListFromAvailableTargets(allies, effect.targets, targetDeadPeople);
        }
        else if (effect.effectTargetType == SkillEffectTargetType.allyStatusCleanse)
        {
            List<Character> allies = new List<Character>();
            if (character.type == CombatantType.Hero)
            {
                foreach (Character a in GM.exploreManager.activeEvent.battle.battleHeroes)
                {
                    bool hasBadStatus = false;
                    foreach (StatusEffect a_se in a.statusEffects)
                    {
                        // An ally qualifies if any of its negative statuses has more than 5
                        // duration left; statuses about to expire are ignored. This list is not
                        // shuffled, so with more candidates than effect.targets the earliest in
                        // battle order win.
                        if(a_se.positive == false && a_se.durationLeft > 5f)
                        {
                            hasBadStatus = true;
                        }
                    }

                    if(hasBadStatus == true)
                    {
                        allies.Add(a);
                    }
                }

                skillTargetType = CombatantType.Hero;
            }
            else
            {
                foreach (Character a in GM.exploreManager.activeEvent.battle.battleEnemies)
                {
                    bool hasBadStatus = false;
                    foreach (StatusEffect a_se in a.statusEffects)
                    {
                        if (a_se.positive == false && a_se.durationLeft > 5f)
                        {
                            hasBadStatus = true;
                        }
                    }

                    if (hasBadStatus == true)
                    {
                        allies.Add(a);
                    }
                }

                skillTargetType = CombatantType.Enemy;
            }
            // With no qualifying ally this returns an empty list, and the fallback below picks a
            // single target instead.
            charTargetList = BuildTargetListFromAvailableTargets(allies, effect.targets, targetDeadPeople);
        }
        else if (effect.effectTargetType == SkillEffectTargetType.adversaryStatusCleanse)
        {
            List<Character> allies = new List<Character>();
            if (character.type == CombatantType.Hero)
            {
                foreach (Character a in GM.exploreManager.activeEvent.battle.battleEnemies)
                {
                    bool hasGoodStatus = false;
                    foreach (StatusEffect a_se in a.statusEffects)
                    {
                        // The adversary threshold is 4 duration left, slightly lower than the 5
                        // used for allies above.
                        if (a_se.positive == true && a_se.durationLeft > 4f)
                        {
                            hasGoodStatus = true;
                        }
                    }

                    if (hasGoodStatus == true)
                    {
                        allies.Add(a);
                    }
                }

                skillTargetType = CombatantType.Enemy;
            }
            else
            {
                foreach (Character a in GM.exploreManager.activeEvent.battle.battleHeroes)
                {
                    bool hasGoodStatus = false;
                    foreach (StatusEffect a_se in a.statusEffects)
                    {
                        if (a_se.positive == true && a_se.durationLeft > 4f)
                        {
                            hasGoodStatus = true;
                        }
                    }

                    if (hasGoodStatus == true)
                    {
                        allies.Add(a);
                    }
                }

                skillTargetType = CombatantType.Hero;
            }
            charTargetList = BuildTargetListFromAvailableTargets(allies, effect.targets, targetDeadPeople);
        }     

        // Guarantees at least one target: when every branch came up empty, one combatant is taken
        // from GM.combat for the side in skillTargetType. This fallback is not filtered for dead
        // combatants.
        if (charTargetList.Count == 0)
        {
            if (skillTargetType == CombatantType.Hero)
            {
                charTargetList.Add(GM.combat.GetHeroTarget());
            }
            else
            {
                charTargetList.Add(GM.combat.GetRandomEnemyToAttack());
            }
        }

        if (effect.carryOverTargets)
        {
            // Assigns the same list object, not a copy; UseCombatSkill later replaces it with a
            // copy once the effect has run.
            carryoverTargets = charTargetList;
        }
    }

    /// <summary>
    /// Returns up to targets entries from the front of availableTargets, after dropping dead ones
    /// when allowDeadTargets is false. For example, targets 3 with 5 living candidates gives the
    /// first 3; targets 0 gives an empty list.
    /// </summary>
    public List<Character> BuildTargetListFromAvailableTargets(List<Character> availableTargets, int targets, bool allowDeadTargets)
    {
        // The filter builds a new list, so the caller's list is left unchanged.
        if(allowDeadTargets == false)
        {
            List<Character> validTargets = new List<Character>();
            foreach (Character c in availableTargets)
            {
                if (c.status != CombatStatus.dead)
                {
                    validTargets.Add(c);
                }
            }

            availableTargets = validTargets;
        }

        List<Character> ListToReturn = new List<Character>();
        int numberOfTargets = targets;
        // Clamps the count to what is available, so asking for 6 among 4 living candidates gives
        // all 4.
        if (numberOfTargets > availableTargets.Count)
        {
            numberOfTargets = availableTargets.Count;
        }

        // targets == -1 picks a random count. Unity's integer Range excludes its upper bound, so
        // with 4 candidates the count is 2 or 3, never all 4. With 2 candidates it is 2. With 0 or
        // 1 candidate the count stays -1 and the loop below adds nothing.
        if(targets == -1 && availableTargets.Count > 1)
        {
            numberOfTargets = UnityEngine.Random.Range(2, availableTargets.Count);
        }

        for (int i=0; i < numberOfTargets; i++)
        {
            //grab the first available enemies
            if(availableTargets.Count > i)
            {
                // The bounds check lets the loop survive a count that exceeds the list.
                ListToReturn.Add(availableTargets[i]);
            }
        }

        return ListToReturn;
    }

    /// <summary>
    /// Runs the caster's pendingSkill from start to finish; pendingSkill must be set on entry and
    /// is null on exit. The cast animation, counters and failure roll come first, then the
    /// per-effect loop, then hero-only extras, then the timer and cooldown reset, which happen even
    /// when the skill failed.
    /// </summary>
    public void UseCombatSkill(Character character)
    {
        SkillData data = GM.combat.GetSkillData(character.pendingSkill.id);
        BattleSlot slot = character.GetBattleSlot(GM.exploreUI);
        // The cast is shown before the failure roll, so a failed skill still plays its cast.
        slot.CastSkill(data);

        if (character.type == CombatantType.Hero)
        {
            // Hero skill-use metrics and the battle's skillsUsed count rise whether or not the
            // skill later fails.
            character.metrics.UpdateMetric(MetricType.skillUsed, 1f);
            GM.player.metrics.UpdateMetric(MetricType.skillUsed, 1f);
        }

        GM.exploreManager.activeEvent.battle.skillsUsed++;

        bool skillFailed = false;
        // A roll at or below baseFailChance fails; with baseFailChance 0.1 about one use in ten
        // fails and every effect is skipped.
        if(CustomFunctions.GetRandomNumber(0f, 1f) <= data.baseFailChance)
        {
            //skill fails
            skillFailed = true;
        }

        if (skillFailed)
        {
            GM.exploreManager.ExploreMessage(character.name + " failed using " + data.skillName + "!  Whoops!", Resources.Load<Sprite>("Icons/UI/nope"), 2f);
        }

        // Accumulates damage across all damage-type effects of this skill and is never reset
        // between effects. Drain, ApDrain, syphonRez and the fortune cookie therefore work from
        // the running total so far.
        double skillTotalDamageDone = 0;
        // Clears leftovers from the previous skill so its first effect always builds a fresh
        // target list.
        carryoverTargets.Clear();     
        // Applies only to the intelligence share of the stat blend in SkillDamageCharacter.
        double ArcanistIntBonus = 1;
        // Bonuses are stacked additively by their excess over 1. For example, talent 55 at 1.2, a
        // power multiplier of 1.1 and talent 145 at 1.0 give 1 + 0.2 + 0.1 + 0 = 1.3, not 1.32.
        double OverallSkillPowerBonus = 1;

        if (character.type == CombatantType.Hero)
        {
            ClassData heroClass = ClassDatabase.GetClass(character.currentClass.id);
            ArcanistIntBonus = GM.heroManager.GetParty(Activities.explore).GetPassiveBonus(heroClass);
            OverallSkillPowerBonus += character.GetTalent(55).calculatedValue - 1f;
            OverallSkillPowerBonus += character.pendingSkill.GetPowerMult(data) - 1f;
            OverallSkillPowerBonus += character.GetTalent(145).calculatedValue - 1f;

            //heroes passive abilities
            if(character.ConvertToHero().passiveAbility.passiveType == HeroPassiveType.effectiveSkills)
            {
                // The passive value is added directly, so a value of 0.15 adds 0.15 to the total.
                OverallSkillPowerBonus += character.ConvertToHero().passiveAbility.value;
            }
        }

        if (character.type == CombatantType.Enemy)
        {
            Enemy enemy = (Enemy)character;
            if (enemy.enemyType == EnemyType.boss || enemy.enemyType == EnemyType.miniboss)
            {
                // For boss and miniboss casters the whole bonus is divided by the heroes'
                // rolled-up talent 176 value; 1.3 divided by 1.25 gives 1.04.
                double ReduceBossSkillPowerFromPrestige = GM.player.TalentBonusRollUp(GM.exploreManager.activeEvent.battle.battleHeroes, 176, 0, 1f);
                OverallSkillPowerBonus /= ReduceBossSkillPowerFromPrestige;
            }
        }

        if (skillFailed == false)
        {
            foreach (SkillEffect se in data.skillEffects)
            {
                // Cleared in place before each effect, so an effect never sees the previous
                // effect's targets unless they come back through carryoverTargets.
                charTargetList.Clear();

                // Rebuilds unless targets were stored and this effect asks for them. Carried
                // targets are reused as they are, including any that died in the previous effect.
                if (carryoverTargets.Count == 0 || se.carryOverTargets == false)
                {
                    BuildTargetList(character, data, se);
                }
                else if (se.carryOverTargets == true)
                {
                    charTargetList = carryoverTargets;
                }

                switch (se.effectType)
                {
                    case SkillEffectType.damage:
                    case SkillEffectType.drain:
                    case SkillEffectType.syphonRez:
                    case SkillEffectType.ApDrain:
                        double DmgSkillMult = 1;

                        // Talent 33 only multiplies effects aimed at enemies that list more than 6
                        // targets.
                        if (se.targets > 6 && skillTargetType == CombatantType.Enemy)
                        {
                            DmgSkillMult *= character.GetTalent(33).calculatedValue;
                        }
                        
                        DmgSkillMult *= OverallSkillPowerBonus;

                        // Skill 123 adds up to three extra enemy targets by thresholds on one
                        // roll. With luck 400, sqrt gives 20, divided by 100 gives 0.2, so the
                        // roll is in [0, 1.2). A roll of 0.05 is under 0.25 and 0.10 but not 0.04,
                        // so two extra targets are added.
                        if (data.id == 123)
                        {
                            //attack random enemies! More the higher their luck
                            float randomNumberEnemies = UnityEngine.Random.Range(0f, 1f + (float)(System.Math.Sqrt((double)character.GetEffectiveStat(Stats.luck, GM)) / 100d));
                            if (randomNumberEnemies < 0.25f)
                            {
                                charTargetList.Add(GM.combat.GetRandomEnemyToAttack());
                            }

                            if (randomNumberEnemies < 0.10f)
                            {
                                charTargetList.Add(GM.combat.GetRandomEnemyToAttack());
                            }

                            if (randomNumberEnemies < 0.04f)
                            {
                                charTargetList.Add(GM.combat.GetRandomEnemyToAttack());
                            }
                        }

                        foreach (Character target in charTargetList)
                        {
                            // Null entries are skipped and add nothing to the damage total.
                            if (target != null)
                            {
                                // Per-target copy, so one target's family adjustment does not
                                // carry into the next target.
                                double targetDmgMult = DmgSkillMult;
                                if (target.type == CombatantType.Enemy)
                                {
                                    // The database lookup only happens for positive enemyID
                                    // values; other enemy targets keep the plain multiplier.
                                    if(target.enemyID > 0)
                                    {
                                        EnemyData enemyData = GM.enemyDB.GetEnemy(target.enemyID);

                                        if (data.id == 39 && enemyData.family != EnemyFamily.Undead)
                                        {
                                            // SkillDamageCharacter multiplies by
                                            // effect.baseEffect, so this cancels it: with
                                            // baseEffect 2.5 the multiplier becomes 0.4 and 2.5
                                            // times 0.4 gives 1. baseEffect must not be 0 here.
                                            targetDmgMult *= 1d / se.baseEffect;
                                        }

                                        if (data.id == 122 && enemyData.family == EnemyFamily.Mech)
                                        {
                                            targetDmgMult *= 3d;
                                        }
                                    }
                                }
                                else
                                {
                                    if(character.type != CombatantType.Hero) //an enemy is attacking a player's character
                                    {
                                        // When talent 137 succeeds, the damage is turned back on
                                        // the caster: the value is computed without being applied,
                                        // dealt to the caster and shown on its slot. The target
                                        // takes nothing and the total is not increased.
                                        Talent protection = target.GetTalent(137);
                                        if (protection.TalentRollSuccess(target.ConvertToHero()) == true)
                                        {
                                            // Even in justGetDamageValue mode,
                                            // SkillDamageCharacter can still trigger the target's
                                            // talent 149 and restore its AP, because that happens
                                            // before the early return.
                                            double damage = SkillDamageCharacter(character, target, data, se, ArcanistIntBonus, DmgSkillMult, justGetDamageValue: true);
                                            character.TakeDamage(damage, false, DamageType.skill, GM);
                                            character.GetBattleSlot(GM.exploreUI).Damaged(damage);
                                            target.GetBattleSlot(GM.exploreUI).TalentTrigger(protection.id);
                                            continue;
                                        }
                                    }

                                    if(target != character)
                                    {
                                        Talent ward = target.GetTalent(148);
                                        int increaseTalentBonus = 0;
                                        // percentAptEffect below 0.25 means more than three
                                        // quarters of the damage stat comes from intelligence;
                                        // such skills give the ward roll a bonus of 1. A
                                        // successful roll skips the target entirely.
                                        if (data.percentAptEffect < 0.25)
                                        {
                                            increaseTalentBonus = 1;
                                        }
                                        if (ward.TalentRollSuccess(target.ConvertToHero(), increaseTalentBonus) == true)
                                        {
                                            continue;
                                        }
                                    }
                                }

                                skillTotalDamageDone += SkillDamageCharacter(character, target, data, se, ArcanistIntBonus, targetDmgMult);
                            }
                        }

                        //Drain and ApDrain are done via damage effects after the fact
                        if (se.effectType == SkillEffectType.ApDrain && skillTotalDamageDone > 0)
                        {
                            // Restores a quarter of the running damage total as AP, first on
                            // screen and then on the character; 400 total damage restores 100 AP.
                            GM.exploreUI.RestoreCharacterAP(character, skillTotalDamageDone * 0.25d);
                            character.RestoreAP(skillTotalDamageDone * 0.25d);
                        }
                        else if (se.effectType == SkillEffectType.drain && skillTotalDamageDone > 0)
                        {
                            GM.exploreUI.HealCharacter(character, skillTotalDamageDone * 0.25d);
                            // Same quarter of the running total, restored as HP.
                            character.RestoreHP(skillTotalDamageDone * 0.25d);
                        }
                        else if (se.effectType == SkillEffectType.syphonRez && skillTotalDamageDone > 0)
                        {
                            // Raises at most one dead enemy, with half the running total; 300
                            // total damage gives 150. Nothing happens if no enemy is dead.
                            Enemy enemy = GM.combat.GetDeadEnemy();
                            if (enemy != null)
                            {
                                enemy.Ressurect(GM.exploreUI, skillTotalDamageDone * 0.5d);
                            }
                        }

                        break;
                    case SkillEffectType.heal:
                        double HealSkillMult = 1;
                        double abilityHealingTotal = 0;
                        // baseEffect is scaled by the skill bonus and applied as a percent heal
                        // driven by the caster's intelligence.
                        HealSkillMult = se.baseEffect * OverallSkillPowerBonus;
                        for (var i = 0; i < charTargetList.Count; i++)
                        {
                            if (charTargetList[i].status != CombatStatus.dead)
                            {
                                // The value is overwritten for each target and only drives the
                                // on-screen heal; dead targets are skipped, and nothing is shown
                                // for a heal of 0.
                                abilityHealingTotal = charTargetList[i].RestoreHPviaSkill(HealSkillMult, ModType.percent, character.GetEffectiveStat(Stats.intelligence, GM));
                                if (abilityHealingTotal > 0)
                                {
                                    GM.exploreUI.HealCharacter(charTargetList[i], abilityHealingTotal);
                                }                               
                            }
                        }
                        break;
                    case SkillEffectType.cleanseNegStatus:
                        // The reduction grows with the log10 of the skill stat value. For a stat
                        // value of 1000, log10 gives 3, so baseEffect 2 and bonus 1.3 reduce each
                        // negative status by 7.8. A stat value of 1 gives 0 and values below 1
                        // give a negative amount.
                        double CleanseNegMult = se.baseEffect * OverallSkillPowerBonus * Math.Log10(character.GetSkillStatValue(data.percentAptEffect, GM));
                        for (var i = 0; i < charTargetList.Count; i++)
                        {
                            foreach (StatusEffect s in charTargetList[i].statusEffects)
                            {
                                if (s.positive == false)
                                {
                                    s.ReduceDuration((float)CleanseNegMult);
                                }                               
                            }
                        }
                        break;
                    case SkillEffectType.cleansePosStatus:
                        double CleansePosMult = OverallSkillPowerBonus * se.baseEffect * Math.Log10(character.GetSkillStatValue(data.percentAptEffect, GM));
                        for (var i = 0; i < charTargetList.Count; i++)
                        {
                            // Heroes other than the caster get a ward roll before their positive
                            // statuses are shortened; enemies get none.
                            if (charTargetList[i].type == CombatantType.Hero && character != charTargetList[i])
                            {
                                Talent ward = charTargetList[i].GetTalent(148);
                                int increaseTalentBonus = 0;
                                if (data.percentAptEffect < 0.25)
                                {
                                    increaseTalentBonus = 1;
                                }
                                if (ward.TalentRollSuccess(charTargetList[i].ConvertToHero(), increaseTalentBonus) == true)
                                {
                                    continue;
                                }
                            }

                            foreach (StatusEffect s in charTargetList[i].statusEffects)
                            {
                                if (s.positive == true)
                                {
                                    s.ReduceDuration((float)CleansePosMult);
                                }                              
                            }
                        }
                        break;
                    case SkillEffectType.inflictStatus:
                        for (var i = 0; i < charTargetList.Count; i++)
                        {
                            if (charTargetList[i] != null)
                            {
                                // Skill 71 always applies its status with no chance roll and no
                                // ward, and its duration is random between 15 and 60 times the
                                // bonus; a bonus of 1.3 gives 15 to 78.
                                if (data.id == 71)
                                {
                                    //this is warcry, and it's extra special
                                    StatusEffect warCry = new StatusEffect(se.statusEffect.statusEffect, UnityEngine.Random.Range(15f, 60f * (float)OverallSkillPowerBonus));
                                    charTargetList[i].ApplyStatusEffect(warCry, character.GetEffectiveStat(Stats.mulletude, GM), GM, 1d);
                                    charTargetList[i].GetBattleSlot(GM.exploreUI).StatusTrigger(warCry.statusEffect);
                                }
                                else
                                {
                                    // Only harmful statuses aimed at a hero other than the caster
                                    // can be warded.
                                    if (charTargetList[i].type == CombatantType.Hero && CustomFunctions.IsStatusPositive(se.statusEffect.statusEffect) == false && character != charTargetList[i])
                                    {
                                        Talent ward = charTargetList[i].GetTalent(148);
                                        int increaseTalentBonus = 0;
                                        if (data.percentAptEffect < 0.25)
                                        {
                                            increaseTalentBonus = 1;
                                        }
                                        if (ward.TalentRollSuccess(charTargetList[i].ConvertToHero(), increaseTalentBonus) == true)
                                        {
                                            continue;
                                        }
                                    }

                                    // The chance scales with the square root of the mulletude
                                    // ratio: caster 400 against target 100 gives sqrt(4) = 2, so
                                    // baseEffect 0.3 gives a 0.6 chance before talent bonuses.
                                    double statusMod = System.Math.Sqrt(character.GetEffectiveStat(Stats.mulletude, GM) / charTargetList[i].GetEffectiveStat(Stats.mulletude, GM));
                                    double OverallStatusPowerBonus = 1;
                                    if (character.type == CombatantType.Hero)
                                    {
                                        // Talent 70 multiplies the status bonus; against boss or
                                        // miniboss targets talent 141 adds its excess above 1.
                                        OverallStatusPowerBonus *= character.GetTalent(70).calculatedValue;
                                        if (charTargetList[i].enemyType == EnemyType.boss || charTargetList[i].enemyType == EnemyType.miniboss)
                                        {
                                            Talent bossRes = character.GetTalent(141);
                                            OverallStatusPowerBonus += bossRes.calculatedValue - 1f;
                                        }
                                    }
                                    double statusEft = se.baseEffect * statusMod * OverallStatusPowerBonus;
                                    if (UnityEngine.Random.Range(0f, 1f) < statusEft)
                                    {
                                        double bombDamage = 0;
                                        if(se.statusEffect.statusEffect == StatusEffects.bomb)
                                        {
                                            // Bomb damage is fixed when the status is applied,
                                            // from the caster's aptitude against the target's
                                            // defense stat times the effect's bombDamage factor.
                                            bombDamage = GM.combat.CalculateDamage(character.GetEffectiveStat(Stats.aptitude, GM), charTargetList[i].GetEffectiveStat(data.defenseStat, GM)) * se.statusEffect.bombDamage;
                                        }
                                        // Duration scales with the status bonus, while the potency
                                        // passed on uses mulletude times the overall skill bonus.
                                        StatusEffect s = new StatusEffect(se.statusEffect.statusEffect, se.statusEffect.durationLeft * (float)OverallStatusPowerBonus, bombDamage);
                                        charTargetList[i].ApplyStatusEffect(s, character.GetEffectiveStat(Stats.mulletude, GM) * OverallSkillPowerBonus, GM, 1d);
                                        charTargetList[i].GetBattleSlot(GM.exploreUI).StatusTrigger(s.statusEffect);
                                    }
                                }

                                if (character.type == CombatantType.Hero)
                                {
                                    // Counted for every target that reached the roll, including
                                    // rolls that missed; warded targets skip this through
                                    // continue.
                                    character.metrics.UpdateMetric(MetricType.statusEffectsGiven, 1f);
                                    GM.player.metrics.UpdateMetric(MetricType.statusEffectsGiven, 1f);
                                }
                            }
                        }
                        break;
                    case SkillEffectType.DelayCharacter:
                        // baseEffect is scaled by the skill bonus; DelayAction returns the
                        // target's new timer, which the UI then shows.
                        double DelayCharSkillMult = se.baseEffect * OverallSkillPowerBonus;
                        for (var i = 0; i < charTargetList.Count; i++)
                        {
                            if (charTargetList[i].type == CombatantType.Hero)
                            {
                                Talent ward = charTargetList[i].GetTalent(148);
                                int increaseTalentBonus = 0;
                                if (data.percentAptEffect < 0.25)
                                {
                                    increaseTalentBonus = 1;
                                }
                                if (ward.TalentRollSuccess(charTargetList[i].ConvertToHero(), increaseTalentBonus) == true)
                                {
                                    continue;
                                }
                            }

                            if (charTargetList[i] != null)
                            {
                                double newTimer = charTargetList[i].DelayAction(DelayCharSkillMult, character.GetEffectiveStat(Stats.mulletude, GM), GM);
                                GM.exploreUI.DelayCharacter(charTargetList[i], (float)newTimer);
                            }
                        }
                        break;
                    case SkillEffectType.buff:
                        for (var i = 0; i < charTargetList.Count; i++)
                        {
                            if (charTargetList[i] != null)
                            {
                                // Only negative buffs on heroes other than the caster can be
                                // warded.
                                if (charTargetList[i].type == CombatantType.Hero && se.buff.positive == false && character != charTargetList[i])
                                {
                                    Talent ward = charTargetList[i].GetTalent(148);
                                    int increaseTalentBonus = 0;
                                    if (data.percentAptEffect < 0.25)
                                    {
                                        increaseTalentBonus = 1;
                                    }
                                    if (ward.TalentRollSuccess(charTargetList[i].ConvertToHero(), increaseTalentBonus) == true)
                                    {
                                        continue;
                                    }
                                }


                                if (charTargetList[i].status != CombatStatus.dead)
                                {
                                    Buff buff = se.buff;
                                    double OverallBuffPowerBonus = OverallSkillPowerBonus;
                                    double OverallBuffValueToApply = buff.modAmount;
                                    // The buff's distance from 1 is scaled by the bonus in either
                                    // direction. A modAmount of 1.2 with bonus 1.5 becomes 1.3;
                                    // 0.8 becomes 1 - 0.2 × 1.5 = 0.7. A modAmount of exactly 1
                                    // stays 1.
                                    if (buff.modAmount > 1)
                                    {
                                        OverallBuffValueToApply = ((OverallBuffValueToApply - 1d) * OverallSkillPowerBonus) + 1d;
                                    }
                                    else
                                    {
                                        double oldValue = 1d - OverallBuffValueToApply;
                                        OverallBuffValueToApply = 1d - (oldValue * OverallSkillPowerBonus);
                                    }

                                    if (buff.modAmount < 1)
                                    {
                                        OverallBuffPowerBonus = 1f / OverallBuffPowerBonus;
                                    }

                                    // Duration also scales with the bonus, so bonus 1.5 turns a
                                    // duration of 10 into 15.
                                    Buff powerBuff = new Buff(se.buff.buff, se.buff.modType, OverallBuffValueToApply, se.buff.buffDuration * (float)OverallSkillPowerBonus,
                                        BuffSource.Skill, se.buff.positive, UpgradeDisplayType.xMultiplier);
                                    charTargetList[i].AddBuff(powerBuff, GM);

                                    if(character.type == CombatantType.Hero)
                                    {
                                        character.metrics.UpdateMetric(MetricType.buffsGiven, 1f);
                                        GM.player.metrics.UpdateMetric(MetricType.buffsGiven, 1f);
                                    }
                                }
                            }
                        }
                        break;
                    case SkillEffectType.summonAnimal:
                        // This multiplies the shared bonus variable itself, so the change stays in
                        // effect for any later effects of the same skill.
                        OverallSkillPowerBonus *= character.GetTalent(61).calculatedValue;
                        bool BoostedExisting = false;
                        Animal animal = character.ConvertToHero().GetOwnedAnimal(GM.player);
                        if (animal != null)
                        {
                            // A hero with an animal already out strengthens it rather than
                            // summoning a second one.
                            animal.ConvertToAnimal().BoostExistingAnimal(se.baseEffect * OverallSkillPowerBonus);
                            BoostedExisting = true;
                        }

                        // A new helper needs room under both the feature level and the hard cap of
                        // 4. The current count is the index of the next free slot, so LoadSlot
                        // must run before Add.
                        if (GM.player.combatHelpers.Count() < GM.player.GetFeature(Feature.combatHelpers).level && 
                            GM.player.combatHelpers.Count() < 4 && 
                            BoostedExisting == false)
                        {
                            animal = new Animal(character.ConvertToHero(), se.baseEffect * OverallSkillPowerBonus);
                            GM.exploreUI.combatHelperSlots[GM.player.combatHelpers.Count()].LoadSlot(animal);
                            GM.player.combatHelpers.Add(animal);
                        }
                        break;
                    case SkillEffectType.summonMedical:
                        bool BoostedExistingTent = false;
                        MedicalTent tent = character.ConvertToHero().GetOwnedTent(GM.player);
                        if (tent != null)
                        {
                            // Boosting an existing tent does not use the skill bonus.
                            tent.BoostTent(character.ConvertToHero());
                            BoostedExistingTent = true;
                        }

                        if (GM.player.combatHelpers.Count() < GM.player.GetFeature(Feature.combatHelpers).level &&
                            GM.player.combatHelpers.Count() < 4 &&
                            BoostedExistingTent == false)
                        {
                            tent = new MedicalTent(character.ConvertToHero(), se.baseEffect * OverallSkillPowerBonus);
                            GM.exploreUI.combatHelperSlots[GM.player.combatHelpers.Count()].LoadSlot(tent);
                            GM.player.combatHelpers.Add(tent);
                            // Talent 41 rolled up over all player heroes adds tent uses, cut to an
                            // integer; 2.7 adds 2.
                            double ax = GM.player.TalentBonusRollUp(GM.player.heroes, 41, 0, 1f);
                            tent.usesLeft += (int)ax;
                        }
                        break;
                    case SkillEffectType.summonTurret:
                        GenerateTurret(character, data, se, OverallSkillPowerBonus);
                        break;
                    case SkillEffectType.flee:
                        // Enemies are only queued and shown fleeing here; a hero using this effect
                        // does nothing.
                        if (character.type == CombatantType.Enemy)
                        {
                            //I don't actually flee them right away, because then other enemies might keep attacking the fleeing enemy
                            //This especially matters if we're fighting an encounter with only one enemy.
                            GM.exploreManager.activeEvent.battle.runAwayCharHoldList.Add(character);
                            character.GetBattleSlot(GM.exploreUI).Flee();
                        }
                        break;
                }

                if (se.carryOverTargets)
                {
                    // A copy, so clearing charTargetList for the next effect leaves the stored
                    // targets intact.
                    carryoverTargets = new List<Character>(charTargetList);
                }
            }
        }
        
        // The extras below and skill experience apply only to heroes whose skill did not fail.
        if(character.type == CombatantType.Hero && skillFailed == false)
        {
            if(character.pendingSkill.id == 18)
            {
                //jellyfish extra salty effect!
                double mulletsSalted = 0;
                Resource mullets = GM.player.GetResource(ResourceType.mullets);
                // Mullets spent by tier: 10 or fewer are all spent; 500 spends 5; 50000 spends 50;
                // 500000 spends 50. At the boundaries, 1000 spends 10 but 1001 spends 1.001.
                if (mullets.amount <= 10)
                {
                    mulletsSalted = mullets.amount;
                }
                else if (mullets.amount <= 1000)
                {
                    mulletsSalted = mullets.amount * 0.01;
                }
                else if (mullets.amount <= 100000)
                {
                    mulletsSalted = mullets.amount * 0.001;
                }
                else
                {
                    mulletsSalted = mullets.amount * 0.0001;
                }

                GM.player.SpendResource(ResourceType.mullets, mulletsSalted);
            }
            else if (character.pendingSkill.id == 22) //fortune cookie
            {
                //The cookie... 50% chance it fails and inflicts burn. At least you get a fortune...
                if (UnityEngine.Random.Range(0f, (1f + (float)(character.GetEffectiveStat(Stats.luck, GM) / 1000d))) <= 0.5f)
                {
                    // The burn costs the caster 4% of this skill's total damage and adds a
                    // 10-duration burn. Luck widens the roll range: with luck 1000 the roll is in
                    // [0, 2], so the chance drops to about a quarter.
                    double skillDamage = skillTotalDamageDone * 0.04;
                    character.TakeDamage(skillDamage, false, DamageType.skill, GM);
                    BattleSlot battleSlot = character.GetBattleSlot(GM.exploreUI);
                    battleSlot.Damaged(skillDamage);
                    character.ApplyStatusEffect(new StatusEffect(StatusEffects.burn, 10f), character.GetEffectiveStat(Stats.mulletude, GM), GM, 1d);
                    battleSlot.StatusTrigger(StatusEffects.burn);
                }
            }
            
            //level up skills!
            bool leveledUp = character.pendingSkill.GainExp(data, GM, character.ConvertToHero());
            if (leveledUp)
            {
                // A level-up shows a pop-up and recalculates the hero's talent points.
                GM.PopUpBox(character.name + "'s skill, " + data.skillName + ", leveled up! It is now level " + character.pendingSkill.level + ".", 2, GM.exploreGroup, 2f, "Icons/UI/exclamation");

                Hero hero = character.ConvertToHero();

                hero.CalculateTalentPoints(GM);
            }

            //handle talent progress
            Talent advancedResearchMethods = character.GetTalent(67);
            // With talent 67 learned, one random active research team advances by the talent's
            // value; nothing happens if there is no team.
            if(advancedResearchMethods.level > 0)
            {
                //get random research progress
                ResearchTeam team = GM.researchManager.GetRandomCurrentResearchTeam();
                if(team != null)
                {
                    ResearchData researchData = GM.researchDB.GetResearchData(team.research.id);
                    team.AdvanceResearch((float)advancedResearchMethods.calculatedValue, researchData, GM, GM.researchManager.overallSpeedMod, GM.researchManager.overallEfficiencyMod);
                }
            }
        }
        

        //take away guage
        slot.SetGuageToAttack();
        // The inspired status cuts the after-skill delay to three quarters.
        float abilityDelayMod = 1f;

        //for positive effects that reduce action delay
        if (character.CheckSpecificStatus(StatusEffects.inspired) > 0)
        {
            abilityDelayMod = 0.75f;
        }
        // Next wait equals the base timer times the skill's after-skill delay times the modifier;
        // 10 × 1.5 × 0.75 gives 11.25.
        character.curBattleTimer = character.battleTimer * character.pendingSkill.GetAfterSkillDelay(data, GM) * abilityDelayMod;
        

        //reset character
        character.pendingSkill.SetCooldown(data, GM, false);
        // The cooldown is set from pendingSkill before it is cleared; the caster then waits for
        // its next action.
        character.pendingSkill = null;        
        character.status = CombatStatus.waiting;
    }

    /// <summary>
    /// Computes skill damage and, unless justGetDamageValue is true, applies it, counts a kill for
    /// a hero attacker and shows it. Hero defender reductions, including talent 149, run before the
    /// early return.
    /// </summary>
    public double SkillDamageCharacter(Character attacker, Character defender, SkillData data, SkillEffect effect, 
        double ArcanistIntBonus, double dmgBoost = 1, bool justGetDamageValue = false)
    {
        if(defender.CheckSpecificStatus(StatusEffects.burn) > 0)
        {
            // Burning defenders take 10% more damage.
            dmgBoost *= 1.1;
        }

        double powerMod = 1;
        //hero passive abilities
        if(attacker.type == CombatantType.Hero)
        {
            if(defender.type == CombatantType.Hero)
            {
                // Only logs; the hit still goes ahead.
                Debug.Log("Why is a hero attacking a hero????? Skill name is: " + data.skillName);
            }

            if (attacker.ConvertToHero().currentBattleStance == 2)
            {
                // Battle stance 2 adds another 10% multiplier.
                dmgBoost *= 1.1;
            }
            powerMod = GM.player.GetModifier(GlobalModTypes.skillDamage, GM).calcMultValue;

            if (attacker.ConvertToHero().passiveAbility.passiveType == HeroPassiveType.moreSkillDamage)
            {
                powerMod *= (1 + attacker.ConvertToHero().passiveAbility.value);
            }
        }

        // Blends aptitude and intelligence by percentAptEffect. With aptitude 200, intelligence
        // 100, percentAptEffect 0.6 and bonus 1.5, this gives 120 + 100 × 0.4 × 1.5 = 180.
        double stats = (attacker.GetEffectiveStat(Stats.aptitude, GM) * data.percentAptEffect)
 + (attacker.GetEffectiveStat(Stats.intelligence, GM) * (1 - (double)data.percentAptEffect) * ArcanistIntBonus);
        double damage = GM.combat.CalculateDamage(stats, defender.GetEffectiveStat(data.defenseStat, GM)) * effect.baseEffect * powerMod * dmgBoost;

        //hero passive abilities
        if(defender.type == CombatantType.Hero)
        {
            // Each reduction divides rather than subtracts: the global modifier, the hero's own
            // percent property and its passive stack one after another.
            damage /= GM.player.GetModifier(GlobalModTypes.skillDamageReduction, GM).calcMultValue;
            damage /= (1+defender.ConvertToHero().GetPropertyValue(GlobalModTypes.skillDamageReduction, ModType.percent));

            if (defender.ConvertToHero().passiveAbility.passiveType == HeroPassiveType.reduxSkillDamage)
            {
                damage /= (1 + defender.ConvertToHero().passiveAbility.value);
            }

            Talent disruptMagic = defender.GetTalent(149);
            if (disruptMagic.TalentRollSuccess(defender.ConvertToHero()) == true)
            {
                // On a successful talent 149 roll, a fraction of the damage is removed and 2% of
                // the removed amount returns as AP: 500 damage with bonus 0.3 loses 150 and
                // restores 3 AP.
                double talentBonus = disruptMagic.GetTalentBonus(defender.ConvertToHero());
                double damageReduction = damage * talentBonus;
                damage -= damageReduction;               
                double restoreAPamt = damageReduction * 0.02d;
                defender.RestoreAP(restoreAPamt);
                defender.GetBattleSlot(GM.exploreUI).RestoreAP(restoreAPamt);
                defender.GetBattleSlot(GM.exploreUI).TalentTrigger(disruptMagic.id);
            }
        }

        if (attacker.type == CombatantType.Hero)
        {
            // A hero attacker's own percent skill-damage property is applied last, after the
            // defender's reductions.
            damage *= 1 + attacker.ConvertToHero().GetPropertyValue(GlobalModTypes.skillDamage, ModType.percent);
        }

        if(justGetDamageValue == true)
        {
            return damage;
        }

        if (defender.type == CombatantType.Enemy)
        {
            // Enemy defenders also pass their database entry to TakeDamage.
            defender.TakeDamage(damage, false, DamageType.skill, GM, GM.enemyDB.GetEnemy(defender.enemyID));
        }
        else
        {
            defender.TakeDamage(damage, false, DamageType.skill, GM);
        }
            

        // The kill is counted when the defender's status is dead after the hit.
        if (defender.status == CombatStatus.dead && attacker.type == CombatantType.Hero)
        {
            attacker.metrics.UpdateMetric(MetricType.kills, 1f);
        }

        GM.exploreUI.DamageCharacter(defender, damage, false);

        return damage;
    }

    /// <summary>
    /// Strengthens the owner's existing turret or places a new one. Skill 121 also raises an
    /// existing turret's crit. A new turret takes the slot at the current helper count under the
    /// same caps as animals and tents.
    /// </summary>
    public void GenerateTurret(Character owner, SkillData data, SkillEffect effect, double talentPowerBonus)
    {
        bool BoostedExistingTurret = false;
        Turret turret = owner.ConvertToHero().GetOwnedTurret(GM.player);
        if (turret != null)
        {
            if(data.id == 121) //tinkerbell
            {
                turret.BoostCrit();
            }
            
            turret.BoostTurret();
            BoostedExistingTurret = true;
        }

        if (GM.player.combatHelpers.Count() < GM.player.GetFeature(Feature.combatHelpers).level && 
            GM.player.combatHelpers.Count() < 4 && 
            BoostedExistingTurret == false)
        {
            turret = new Turret(owner.ConvertToHero(), effect.baseEffect * talentPowerBonus);
            turret.DetermineTurretType();

            GM.exploreUI.combatHelperSlots[GM.player.combatHelpers.Count()].LoadSlot(turret);
            GM.player.combatHelpers.Add(turret);

            double turretSpeedBonus = GM.player.TalentBonusRollUp(GM.player.heroes, 40, 0, 1f);
            // Rounds per salvo are scaled by talent 40 rolled up over all heroes and rounded up: 3
            // × 1.2 = 3.6 becomes 4.
            turret.roundsPerSalvo = (int)Math.Ceiling(turret.roundsPerSalvo * turretSpeedBonus);
        }
    }

    /// <summary>
    /// Returns a shuffled list of indices, from 0 up to a random count. The count is between
    /// minTargets and maxTargets, both first clamped to numberOfPossibleTargets.
    /// </summary>
    public List<int> GetRandomTargetList(int numberOfPossibleTargets, int minTargets, int maxTargets)
    {
        if (numberOfPossibleTargets < minTargets)
        {
            minTargets = numberOfPossibleTargets;
        }
        if (numberOfPossibleTargets < maxTargets)
        {
            maxTargets = numberOfPossibleTargets;
        }

        // The +1 makes maxTargets reachable, since integer Random.Range excludes its upper bound.
        numberOfPossibleTargets = UnityEngine.Random.Range(minTargets, maxTargets + 1);
        List<int> enemyList = new List<int>();
        // The indices are always 0 up to the chosen count, so with 5 possible targets and a count
        // of 2 only 0 and 1 can appear.
        for (int i = 0; i < numberOfPossibleTargets; i++)
        {
            enemyList.Add(i);
        }

        // Ordering by a fresh Guid per item shuffles the indices.
        enemyList = (from item in enemyList orderby Guid.NewGuid() select item).ToList(); //super cool randomizing code

        return enemyList;
    }
}

/*
 * Resolves and applies a consumable item a hero used in battle. UseItemInBattle is the entry
 * point: it reads the hero's queued item ID, looks up its ItemData through inventoryScript, and
 * multiplies class, talent, stance, passive and global modifiers into one strength factor and one
 * duration factor. For each effect on the item it asks GetItemTarget for targets when the item's
 * scope is local, then applies buffs, weakens, restores, delays, damage, cleanses or status
 * effects. GetItemTarget picks heroes or enemies by effect type and hands shuffled lists to
 * BuildRandomizedTargetList for trimming. After the effects, the hero's timer, queued item,
 * status, artifact charges and metrics are updated.
 */
using System.Collections.Generic;
using UnityEngine;

public class UseItem : MonoBehaviour
{        
    public Inventory inventoryScript;
    public GameManager GM;

    /// <summary>
    /// These three modifiers are public but are overwritten from the player's global modifiers
    /// during each use, so values set beforehand do not survive a call. The first feeds both
    /// combined factors, the damage one feeds CalcItemDamage, and the duration one feeds only the
    /// length factor.
    /// </summary>
    public double itemEffectivenessModifier = 1;
    public double itemDamageModifier = 1;
    public double itemDurationBonus = 1;

    /// <summary>
    /// Returns the characters an effect should hit. A numTargets of 5 or more is treated as full
    /// AOE and returns every non-dead battle hero at once. Restore, cure, buff and statusEffect
    /// pick heroes, resurrect picks dead heroes, and every other effect picks from battleEnemies.
    /// </summary>
    public List<Character> GetItemTarget(ItemUseEffect useEffect, int numTargets)
    {
        List<Character> targetList = new List<Character>();

        if(useEffect == ItemUseEffect.restoreHP)
        {
            // Despite its name, this list holds heroes, kept sorted from lowest to highest HP
            // percentage.
            List<Character> enemyHPSort = new List<Character>();
            //full AOE
            if(numTargets >= 5)
            {
                foreach(Hero character in GM.exploreManager.activeEvent.battle.battleHeroes)
                {
                    if(character.status != CombatStatus.dead)
                    {
                        enemyHPSort.Add(character);
                    }
                }
                return enemyHPSort;
            }
            else
            {
                foreach (Hero character in GM.exploreManager.activeEvent.battle.battleHeroes)
                {
                    float curHP = character.GetStat(Stats.maxHP).CurrentPercentage();
                    // Only heroes that NeedsHealed accepts enter the sort, so the list can end up
                    // empty.
                    if (character.NeedsHealed() == true)
                    {
                        if (enemyHPSort.Count == 0)
                        {
                            enemyHPSort.Add(character);
                        }
                        else
                        {
                            // Insertion sort: walk the sorted list and insert before the first
                            // entry with a higher percentage, or append once the end is reached.
                            // Ties go after existing equal entries. Example: [30%, 60%] with a new
                            // 45% hero skips 30, inserts before 60 and gives [30, 45, 60].
                            // Breaking right after Insert or Add is required, because changing a
                            // List while a foreach runs over it throws on the next step.
                            int i = 0;
                            foreach (Character enemyOrder in enemyHPSort)
                            {
                                if (enemyOrder.GetStat(Stats.maxHP).CurrentPercentage() > curHP)
                                {
                                    enemyHPSort.Insert(i, character);
                                    break;
                                }

                                i += 1;

                                // i equals Count only after the last entry was checked, so
                                // reaching here means nothing had a higher percentage.
                                if (i != enemyHPSort.Count)
                                {
                                    continue;
                                }

                                enemyHPSort.Add(character);
                                break;
                            }
                        }
                    }
                }

                // When no hero qualifies, the single hero from GetHeroTarget is used, so the heal
                // still lands somewhere.
                if (enemyHPSort.Count == 0)
                {
                    enemyHPSort.Add(GM.combat.GetHeroTarget());
                }

                // Takes the lowest entries first, up to numTargets. Example: numTargets 2 with
                // [20%, 50%, 70%] yields the 20% and 50% heroes. A shorter list simply yields
                // fewer targets.
                for (int i = 0; i < numTargets; i++)
                {
                    if (i >= enemyHPSort.Count)
                    {
                        break;
                    }
                    targetList.Add(enemyHPSort[i]);
                }
            }
        }

        else if(useEffect == ItemUseEffect.restoreAP)
        {
            List<Character> enemyHPSort = new List<Character>();
            //full AOE
            if (numTargets >= 5)
            {
                foreach (Hero character in GM.exploreManager.activeEvent.battle.battleHeroes)
                {
                    if (character.status != CombatStatus.dead)
                    {
                        enemyHPSort.Add(character);
                    }
                }
                return enemyHPSort;
            }
            else
            {
                foreach (Hero character in GM.exploreManager.activeEvent.battle.battleHeroes)
                {
                    // curHP here holds the AP percentage, not HP.
                    float curHP = character.GetStat(Stats.maxAP).CurrentPercentage();
                    // AP restore uses the hero's healThreshold and excludes dead heroes itself,
                    // instead of calling NeedsHealed.
                    if (curHP < character.healThreshold && character.status != CombatStatus.dead)
                    {
                        if (enemyHPSort.Count == 0)
                        {
                            enemyHPSort.Add(character);
                        }
                        else
                        {
                            int i = 0;
                            foreach (Character enemyOrder in enemyHPSort)
                            {
                                if (enemyOrder.GetStat(Stats.maxAP).CurrentPercentage() > curHP)
                                {
                                    enemyHPSort.Insert(i, character);
                                    break;
                                }

                                i += 1;

                                if (i != enemyHPSort.Count)
                                {
                                    continue;
                                }

                                enemyHPSort.Add(character);
                                break;
                            }
                        }
                    }
                }

                if (enemyHPSort.Count == 0)
                {
                    enemyHPSort.Add(GM.combat.GetHeroTarget());
                }

                for (int i = 0; i < numTargets; i++)
                {
                    if (i >= enemyHPSort.Count)
                    {
                        break;
                    }
                    targetList.Add(enemyHPSort[i]);
                }
            }
        }
        else if(useEffect == ItemUseEffect.cureStatus)
        {
            List<Character> targetSort = new List<Character>();
            //full AOE
            if (numTargets >= 5)
            {
                foreach (Hero character in GM.exploreManager.activeEvent.battle.battleHeroes)
                {
                    if (character.status != CombatStatus.dead)
                    {
                        targetSort.Add(character);
                    }
                }
                return targetSort;
            }
            else
            {
                // Candidates come from the explore party's heroes with bad status rather than from
                // battleHeroes, and no dead check is made here.
                List<Hero> heroesWithBadStatus = GM.exploreManager.exploreParty.WhoHasBadStatus();
                foreach (Hero character in heroesWithBadStatus)
                {
                    // Sorted ascending by the hero's longest remaining bad effect, using the same
                    // insertion scheme as the restore branches, so heroes whose longest bad effect
                    // is shortest come first.
                    float effectTimer = character.GetLongestBadStatusEffect();
                    if (targetSort.Count == 0)
                    {
                        targetSort.Add(character);
                    }
                    else
                    {
                        int i = 0;
                        foreach (Character enemyOrder in targetSort)
                        {
                            if (enemyOrder.GetLongestBadStatusEffect() > effectTimer)
                            {
                                targetSort.Insert(i, character);
                                break;
                            }

                            i += 1;

                            if (i != targetSort.Count)
                            {
                                continue;
                            }

                            targetSort.Add(character);
                            break;
                        }
                    }                    
                }

                if (targetSort.Count == 0)
                {
                    targetSort.Add(GM.combat.GetHeroTarget());
                }

                for (int i = 0; i < numTargets; i++)
                {
                    if (i >= targetSort.Count)
                    {
                        break;
                    }
                    targetList.Add(targetSort[i]);
                }
            }
        }
        else if(useEffect == ItemUseEffect.resurrect)
        {
            // Dead heroes are taken in battle order until numTargets is reached. There is no AOE
            // shortcut, and the result is empty if no one is dead.
            foreach(Hero character in GM.exploreManager.activeEvent.battle.battleHeroes)
            {
                if(character.status == CombatStatus.dead && targetList.Count < numTargets)
                {
                    targetList.Add(character);
                }
            }
        }
        else if(useEffect == ItemUseEffect.buff)
        {
            List < Character > enemyTargetList = new List<Character>();
            //full AOE
            if (numTargets >= 5)
            {
                foreach (Hero character in GM.exploreManager.activeEvent.battle.battleHeroes)
                {
                    if (character.status != CombatStatus.dead)
                    {
                        enemyTargetList.Add(character);
                    }
                }
                return enemyTargetList;
            }
            else
            {
                // All heroes, dead included, are shuffled here. BuildRandomizedTargetList with
                // allowDeadTargets false then drops the dead ones before trimming.
                foreach (Hero character in GM.exploreManager.activeEvent.battle.battleHeroes)
                {
                    enemyTargetList.Add(character);
                }
                enemyTargetList.Shuffle();
                targetList = BuildRandomizedTargetList(enemyTargetList, numTargets, false);
            }
        }
        else if(useEffect == ItemUseEffect.statusEffect)
        {
            List<Character> enemyTargetList = new List<Character>();
            //full AOE
            if (numTargets >= 5)
            {
                foreach (Hero character in GM.exploreManager.activeEvent.battle.battleHeroes)
                {
                    if (character.status != CombatStatus.dead)
                    {
                        enemyTargetList.Add(character);
                    }
                }
                return enemyTargetList;
            }
            else
            {
                foreach (Hero character in GM.exploreManager.activeEvent.battle.battleHeroes)
                {
                    enemyTargetList.Add(character);
                }
                enemyTargetList.Shuffle();
                targetList = BuildRandomizedTargetList(enemyTargetList, numTargets, false);
            }
        }
        else
        {
            // Every remaining effect, such as damage, weaken or distract, targets the enemy side.
            List<Character> targetSort = new List<Character>();

            foreach (Character enemy in GM.exploreManager.activeEvent.battle.battleEnemies)
            {
                targetSort.Add(enemy);
            }

            targetSort.Shuffle();
            targetList = BuildRandomizedTargetList(targetSort, numTargets, false);
        }

            return targetList;
    }

    /// <summary>
    /// Takes the first entries of the given list in order, so any randomness comes from the
    /// caller's shuffle. Unless dead targets are allowed, dead characters are filtered out first. A
    /// count of -1 means a random count, and any count larger than the pool is clamped to the pool
    /// size. Example: a request for 3 with 2 live targets yields 2.
    /// </summary>
    public List<Character> BuildRandomizedTargetList(List<Character> availableTarget, int targets, bool allowDeadTargets)
    {
        if(allowDeadTargets == false)
        {
            List<Character> newValidAvailableTarget = new List<Character>();
            foreach(Character character in availableTarget)
            {
                if(character.status != CombatStatus.dead)
                {
                    newValidAvailableTarget.Add(character);
                }
            }
            availableTarget = newValidAvailableTarget;
        }

        List<Character> output = new List<Character>();

        int targetsMax = targets;

        if (targets == -1 || availableTarget.Count < targetsMax)
        {
            targetsMax = availableTarget.Count;
        }

        // Unity's integer Random.Range excludes its upper bound. With 4 available, -1 therefore
        // picks 2 or 3, and with one or no targets the clamped count stays as is.
        if (targets == -1)
        {
            if (targetsMax > 1)
            {
                targetsMax = Random.Range(2, targetsMax);
            }
        }

        for (int i = 0; i < targetsMax; i++)
        {
            if (availableTarget.Count > i)
            {
                output.Add(availableTarget[i]);
                continue;
            }
        }

        return output;
    }

    /// <summary>
    /// Expects hero.queuedBattleItemID to name the item being used. ignoreBattleTime skips
    /// resetting the hero's battle timer.
    /// </summary>
    public void UseItemInBattle(Hero hero, bool ignoreBattleTime = false)
    {
        hero.metrics.UpdateMetric(MetricType.consumablesUsed, 1);
        GM.player.metrics.UpdateMetric(MetricType.consumablesUsed, 1);
        GM.player.curMap.metrics.UpdateMetric(MetricType.consumablesUsed, 1);

        // Refreshed on each use so the current global item boost and duration modifiers apply.
        itemEffectivenessModifier = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.itemBoost, GM).calcMultValue;
        itemDurationBonus = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.itemDuration, GM).calcMultValue;

        double effectDiv = 1.0;

        // A one-count Item is built only to carry the ID into the data lookup.
        Item usedItem = new Item(hero.queuedBattleItemID, 1); 
        ItemData itemUsed = inventoryScript.GetItemData(usedItem.id);

        // For class ID 4, effectDiv grows with class level. Example: level 3 with
        // passiveBaseEffect 0.1 gives 1.3.
        if(hero.currentClass.id == 4)
        {
            effectDiv += hero.currentClass.level * ClassDatabase.GetClass(hero.currentClass.id).passiveBaseEffect;
        }

        // Each battle hero's talent 14 adds its value above 1.0 to the multiplier, so the bonuses
        // stack additively. Example: two heroes at 1.1 give 1.2, and a hero at 1.0 adds nothing.
        double fishyTechMult = 1.0;
        foreach(Hero opHero in GM.exploreManager.activeEvent.battle.battleHeroes)
        {
            Talent opOne = opHero.GetTalent(14);
            fishyTechMult += opOne.calculatedValue - 1.0;
        }

        double stanceItemEffectivenessBonus = 1.0;
        if(hero.currentBattleStance == 3)
        {
            stanceItemEffectivenessBonus = 1.2;
        }

        double passiveItemMod = 1.0;
        if(hero.passiveAbility.passiveType == HeroPassiveType.moreItemEffect)
        {
            passiveItemMod *= 1.0 + hero.passiveAbility.value;
        }

        // The strength factor includes the stance bonus, while the length factor swaps it for
        // itemDurationBonus. Example: 1.3 × 1.2 × 1 × 1.2 × 1 = 1.872.
        double actTotalEffect = effectDiv * fishyTechMult * itemEffectivenessModifier * stanceItemEffectivenessBonus * passiveItemMod;
        double actTotalLengthEffect = effectDiv * fishyTechMult * itemEffectivenessModifier * itemDurationBonus * passiveItemMod;

        hero.GetBattleSlot(GM.exploreUI).UseItem(itemUsed);

        foreach (ItemUseEffect uE in itemUsed.itemUseEffect)
        {
            List<Character> target = new List<Character>();
            // Global-scope items leave the target list empty. Only the buff and weaken branches
            // then act, through the player, and every other effect loops over nothing.
            if(itemUsed.itemUseScope == ItemUseScope.local)
            {
                target = GetItemTarget(uE, itemUsed.targets);
            }

            if (uE == ItemUseEffect.buff)
            {
                foreach (Buff itemBuff in itemUsed.buffs)
                {
                    // Only the part of the buff above 1.0 is scaled. Example: modAmount 1.2 with a
                    // factor of 1.5 gives 1.3.
                    double modifyStrength = 1.0 + (((itemBuff.modAmount-1.0) * actTotalEffect));
                    double modifyLength = itemBuff.buffDuration * actTotalLengthEffect;

                    if (itemUsed.itemUseScope == ItemUseScope.global)
                    {
                        Buff newBuff = new Buff(itemBuff.buff, itemBuff.modType, modifyStrength, (float)modifyLength,
                            BuffSource.Item, itemBuff.positive, itemBuff.displayType);

                        GM.player.AddBuff(newBuff, true, GM);
                    }
                    else
                    {
                        foreach (Character aTarget in target)
                        {
                            // A new Buff is built for each target, so no two characters share one
                            // instance.
                            Buff newBuff = new Buff(itemBuff.buff, itemBuff.modType, modifyStrength, (float)modifyLength,
                            BuffSource.Item, itemBuff.positive, itemBuff.displayType);
                            aTarget.AddBuff(newBuff, GM);
                        }
                    }
                }
            }
            else if (uE == ItemUseEffect.weaken)
            {
                foreach (Buff itemBuff in itemUsed.buffs)
                {
                    double modifyStrength = 0.0;
                    // Items with ID 350 or above scale modAmount directly. Lower IDs turn the
                    // boosted amount into its reciprocal. Example: modAmount 1.5 with a factor of
                    // 2 gives 1 / (0.5 × 2 + 1) = 0.5.
                    if(itemUsed.id >= 350)
                    {
                        modifyStrength = itemBuff.modAmount * actTotalEffect;
                    }
                    else
                    {
                        modifyStrength = 1.0 / ((itemBuff.modAmount - 1.0) * actTotalEffect + 1.0);
                    }

                    double modifyLength = itemBuff.buffDuration * actTotalLengthEffect;
                    
                    if (itemUsed.itemUseScope == ItemUseScope.global)
                    {
                        Buff newBuff = new Buff(itemBuff.buff, itemBuff.modType, modifyStrength, (float)modifyLength, BuffSource.Item, itemBuff.positive, itemBuff.displayType);
                        GM.player.AddBuff(newBuff, false, GM);
                    }
                    else
                    {
                        foreach (Character aTarget in target)
                        {
                            Buff newBuff = new Buff(itemBuff.buff, itemBuff.modType, modifyStrength, (float)modifyLength, BuffSource.Item, itemBuff.positive, itemBuff.displayType);
                            aTarget.AddBuff(newBuff, GM);
                        }
                    }
                }
            }
            else if (uE == ItemUseEffect.restoreHP || uE == ItemUseEffect.restoreAP)
            {
                // baseUseEffectAmount must hold at least two entries. Index 1 is a flat floor, and
                // index 0 is a fraction of the target's stat.
                double minEffect = itemUsed.baseUseEffectAmount[1] * actTotalEffect;
                Stats targetStat = Stats.maxHP;
                if (uE == ItemUseEffect.restoreAP)
                {
                    targetStat = Stats.maxAP;
                }
                foreach (Character aTarget in target)
                {                    
                    // Example: a fraction of 0.25 on 300 max HP with a factor of 1 gives 75, which
                    // beats a floor of 50, so 75 is restored.
                    double healPowa = itemUsed.baseUseEffectAmount[0] * aTarget.GetStat(targetStat).calculatedValue * actTotalEffect;

                    double effectiveness;
                    if(healPowa > minEffect)
                    {
                        effectiveness = healPowa;
                    }
                    else
                    {
                        effectiveness = minEffect;
                    }

                    if (uE == ItemUseEffect.restoreAP)
                    {
                        aTarget.RestoreAP(effectiveness);
                        GM.exploreUI.RestoreCharacterAP(aTarget, effectiveness);
                    }
                    else
                    {
                        aTarget.RestoreHP(effectiveness);
                        GM.exploreUI.HealCharacter(aTarget, effectiveness);
                    }
                }
            }
            else if (uE == ItemUseEffect.distract)
            {
                foreach (Character aTarget in target)
                {
                    bool wasDisrupted = false;
                    // Only targets with a pending action delay can have their action cancelled,
                    // with a chance based on 0.05 and the user's perception and luck. Any other
                    // target, or one whose cancel fails, is delayed instead.
                    if(aTarget.actionDelay > 0)
                    {
                        wasDisrupted = aTarget.CheckCancelAction(0.05f,
                            hero.GetEffectiveStat(Stats.perception, GM), hero.GetEffectiveStat(Stats.luck, GM), GM);
                    }
                    if(wasDisrupted == false)
                    {
                        double delayTime = itemUsed.baseUseEffectAmount[0] * actTotalEffect;
                        aTarget.DelayAction(delayTime, hero.GetEffectiveStat(Stats.mulletude, GM), GM);
                        GM.exploreUI.DelayCharacter(aTarget, (float)delayTime);
                    }
                    else
                    {
                        GM.exploreUI.CanxCharacter(aTarget);
                    }
                }
            }
            else if (uE == ItemUseEffect.damage)
            {
                // itemDamageModifier is fetched again inside CalcItemDamage, so this assignment
                // has no effect on the damage dealt.
                itemDamageModifier = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.itemDamage, GM).calcMultValue;
                foreach (Character aTarget in target)
                {
                    // Only effectDiv × fishyTechMult is passed as the bonus, so stance, passive
                    // and item-boost modifiers do not raise item damage. The returned damage is
                    // not used here.
                    CalcItemDamage(hero, aTarget, itemUsed, effectDiv * fishyTechMult);
                }
            }
            else if (uE == ItemUseEffect.cureStatus)
            {
                foreach (Character aTarget in target)
                {
                    aTarget.CleanseStatus(GM, itemUsed.baseUseEffectAmount[0], itemUsed.baseUseEffectAmount[1]);
                }
            }
            else if (uE == ItemUseEffect.statusEffect)
            {
                foreach (Character aTarget in target)
                {
                    // Only the first entry in statusEffects is applied, as a fresh StatusEffect
                    // for each target.
                    StatusEffect se = new StatusEffect(itemUsed.statusEffects[0].statusEffect, itemUsed.statusEffects[0].durationLeft, 0);
                    aTarget.ApplyStatusEffect(se, 0.0, GM);
                    aTarget.GetBattleSlot(GM.exploreUI).StatusTrigger(se.statusEffect);
                }
            }
        }

        hero.GetBattleSlot(GM.exploreUI).SetGuageToAttack();

        if (ignoreBattleTime == false)
        {
            // A stronger total effect shortens the wait after use through its fourth root.
            // Example: a factor of 1.872 and afterUseDelayMult 1 give about 0.855 × battleTimer.
            hero.curBattleTimer = hero.battleTimer * (itemUsed.afterUseDelayMult / Mathf.Pow((float)actTotalEffect, 0.25f));
        }
        
        // Clearing the queued ID and returning the hero to waiting stops the same item from being
        // applied again.
        hero.queuedBattleItemID = 0;
        hero.status = CombatStatus.waiting;

        // With talent 65 learned, every charging artifact gains charge equal to the talent's
        // value.
        Talent t = hero.GetTalent(65);

        if (t.level > 0)
        {
            float add = (float)t.calculatedValue;
            foreach (Artifact a in GM.artifactManager.chargingArtifacts)
            {
                a.GainCharge(add, GM.artifactManager.chargeSpeedMult, GM);
            }
        }

        // consumablesUsed was counted at entry, including on the map. itemsUsed is counted here
        // for the hero and the player only.
        hero.metrics.UpdateMetric(MetricType.itemsUsed, 1);
        GM.player.metrics.UpdateMetric(MetricType.itemsUsed, 1);

        GM.cheevManager.CheckCheevProgress(2100, 0);
    }

    /// <summary>
    /// Deals the larger of two candidates: a flat amount (baseUseEffectAmount[1] plus aptitude
    /// divided by 50) and a share of the target's max HP reduced by a difficulty factor. It then
    /// applies the user's own item-damage percent, reports the hit to the UI and records metrics.
    /// </summary>
    public double CalcItemDamage(Character user, Character target, ItemData data, double multBonus)
    {
        itemDamageModifier = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.itemDamage, GM).calcMultValue;

        // One ±8% roll scales both candidates equally, so it never changes which one wins.
        double spreadMod = CustomFunctions.GetRandomNumber(0.92, 1.08);

        double difficultyMod = 1.0;

        // Only the percent-of-max-HP candidate is reduced: boss 0.1, miniboss 0.2, minion 0.3,
        // anything else 1.0.
        if (target.enemyType == EnemyType.miniboss)
        {
            difficultyMod = 0.2;
        }
        else if (target.enemyType == EnemyType.boss)
        {
            difficultyMod = 0.1;
        }
        else if(target.enemyType == EnemyType.minion)
        {
            difficultyMod = 0.3;
        }

        double strongerEffect = (data.baseUseEffectAmount[1] + (user.GetEffectiveStat(Stats.aptitude, GM) / 50) ) * spreadMod * itemDamageModifier * multBonus;
        // Example: baseUseEffectAmount [0.05, 20], aptitude 100 and all multipliers at 1 against a
        // 10000 max HP boss give a flat 22 and a percent 500 × 0.1 = 50, so 50 is dealt.
        double multEffect = (data.baseUseEffectAmount[0] * target.GetStat(Stats.maxHP).calculatedValue) * spreadMod * itemDamageModifier * multBonus * difficultyMod;
        
        double damageDealt;
        if(multEffect > strongerEffect)
        {
            damageDealt = multEffect;
        }
        else
        {
            damageDealt = strongerEffect;
        }

        damageDealt = damageDealt * (1.0 + user.ConvertToHero().GetPropertyValue(GlobalModTypes.itemDamage, ModType.percent));
        target.TakeDamage(damageDealt, false, DamageType.item, GM);
        GM.exploreUI.DamageCharacter(target, damageDealt);

        // A kill is credited when the target's status is dead right after this hit.
        if(target.status == CombatStatus.dead)
        {
            user.metrics.UpdateMetric(MetricType.kills, 1);
        }

        user.metrics.UpdateMetric(MetricType.itemDamage, damageDealt);
        GM.player.metrics.UpdateMetric(MetricType.itemDamage, damageDealt);

        return damageDealt;
    }

    public double GetLevelMod(double itemLevel, double targetLevel)
    {
        double actItemLevel = itemLevel;

        // Grows less than proportionally with the level ratio. Example: item level 20 against
        // target level 10 gives 2^0.75 ≈ 1.68.
        return System.Math.Pow(actItemLevel / targetLevel, 0.75);
    }
}

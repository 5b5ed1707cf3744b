/*
 * Models one exploration event from start to payout. The level-based constructor sizes the event's
 * duration from its level and the party's aptitude. It turns a random request into a concrete
 * type, builds a Battle for fight types, and lets SetEventDescription fill the display text and
 * stretch the duration before it is clamped. While the event runs, DurationTowardsCompletion
 * counts the remaining time down. CompleteEvent then resolves the outcome for the type, queues
 * loot in itemRewards and rewardResources through the two merge helpers, and finally hands it to
 * the inventory, the player and the map metrics. For activity boosts SetEventDescription must run
 * before CompleteEvent, because it picks utilityVariable.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Event
{
    /// <summary>
    /// Set by SetEventDescription; for plain enemy fights it comes from a random battle phrase.
    /// </summary>
    public string eventName;
    public EventType eventType;
    public string eventDescription;
    public string progressBarText;
    /// <summary>
    /// In seconds and set only by the level-based constructor. It is clamped to 10–90, then divided
    /// by a talent bonus with a floor of 3. SetEventDescription's stretches for some types act
    /// before that clamp.
    /// </summary>
    public float totalEventDuration;
    /// <summary>
    /// Counts down from totalEventDuration through DurationTowardsCompletion. Nothing in this class
    /// stops it going below zero.
    /// </summary>
    public float eventDurationRemaining;
    /// <summary>
    /// Scales almost every formula here, often through a power below 1 such as ^0.78 for duration
    /// or ^0.4 for debuff length.
    /// </summary>
    public double eventLevel;
    /// <summary>
    /// Difficulty multiplier passed to the Battle constructor; it defaults to 1.
    /// </summary>
    public double battleBoost;
    /// <summary>
    /// Loaded by SetEventDescription for non-fight types only; fight events leave it null.
    /// </summary>
    public Sprite eventImage;
    /// <summary>
    /// Summed from each enemy's expValue in CompleteEvent. It is only ever added to, never reset,
    /// so it starts from whatever it already holds (zero on a new event).
    /// </summary>
    public double rewardExp;
    /// <summary>
    /// Raw mullet total before the combatMullets, hairy and infinity multipliers; the fight branch
    /// resets it to zero first.
    /// </summary>
    public double rewardMullets;
    /// <summary>
    /// Chosen by SetEventDescription for activityBoost events, from 1 (buildings) up to 8 (garden
    /// plots); CompleteEvent switches on it. Any other value, such as the default 0, makes that
    /// event do nothing.
    /// </summary>
    public int utilityVariable;
    public bool rewardWindowActive;
    public float rewardWindowCountdown = 3f;
    /// <summary>
    /// Merged by type through AddResourceToRewards. At payout CompleteEvent overwrites each amount
    /// with what the player actually gained.
    /// </summary>
    public List<Resource> rewardResources = new List<Resource>();
    /// <summary>
    /// Equipment gets one entry per piece; other items are merged by id.
    /// </summary>
    public List<ItemReward> itemRewards = new List<ItemReward>();
    /// <summary>
    /// Set only for fight events. SetEventDescription and CompleteEvent read its enemies and flags
    /// without a null check.
    /// </summary>
    public Battle battle;

    /// <summary>
    /// Level-based constructor. The duration is 10 × level^0.78 ÷ (√combined aptitude × 0.2), then
    /// jittered ±5%. Example: level 16 and aptitude 100 give 16^0.78 ≈ 8.69 and √100 × 0.2 = 2, so
    /// about 43.5 s before the jitter. GM must already have its explore manager, hero manager and
    /// player set up, since all three are read here.
    /// </summary>
    public Event(double eventLevel, EventType eventType, GameManager GM, double battleDifficultyBoost = 1)
    {
        this.eventLevel = eventLevel;
        this.eventType = eventType;
        battleBoost = battleDifficultyBoost;

        // With zero aptitude the divisor is zero and the float result becomes infinite; the clamp
        // below then brings it down to 90.
        totalEventDuration = 10f * (float)Math.Pow(eventLevel, 0.78) / (float)(Math.Sqrt(GM.exploreManager.exploreParty.GetCombinedStat(Stats.aptitude, false)) * 0.2f);
        totalEventDuration *= (float)CustomFunctions.GetRandomNumber(0.95, 1.05);

        // A random request is resolved with GenerateRandomEvent's default flags, so it never
        // becomes enemies, miniboss or boss and no Battle is built for it.
        if (eventType == EventType.random)
        {
            this.eventType = GenerateRandomEvent(eventLevel);
        }
        else if (this.eventType == EventType.enemies || this.eventType == EventType.miniboss || this.eventType == EventType.boss)
        {
            // The battle is built from the explore party before SetEventDescription runs, because
            // that method reads the battle's ambushed and preemptiveStrike flags and its enemy
            // list.
            battle = new Battle(eventType, eventLevel, GM.heroManager.GetParty(Activities.explore), GM, battleBoost);
            // Preemptive strike is tested first, so if both flags were set only the surprise
            // phrase would be shown.
            if (battle.preemptiveStrike)
            {
                // A random party hero is named in the phrase; the message lasts 2 s and has no
                // icon.
                GM.exploreManager.ExploreMessage(RandomGenerators.GetSurprisePhrase(GM.heroManager.GetParty(Activities.explore).RandomPartyHero()), null, 2f);
            }
            else if(battle.ambushed)
            {
                GM.exploreManager.ExploreMessage(RandomGenerators.GetAmbushPhrase(GM.heroManager.GetParty(Activities.explore).RandomPartyHero()), null, 2f);
            }
        }
        // Runs before the clamp, so the 1.5×, 3× and 2.5× stretches for rummage, tavern refresh
        // and activity boost are still capped at 90 s.
        SetEventDescription(GM);

        // Examples: a raw 43.5 s stays as it is, 120 s becomes 90 and 6 s becomes 10.
        if (totalEventDuration > 90)
        {
            totalEventDuration = 90;
        }
        else if(totalEventDuration < 10)
        {
            totalEventDuration = 10;
        }
        // The bonus from talent 104 divides the clamped time; 90 s with a bonus of 1.5 becomes 60
        // s. The floor of 3 s applies after this division.
        totalEventDuration /= (float)GM.player.TalentBonusRollUp(GM.exploreManager.exploreParty.heroes, 104);
        if(totalEventDuration < 3)
        {
            totalEventDuration = 3f;
        }
        eventDurationRemaining = totalEventDuration;
    }

    /// <summary>
    /// Builds a predefined battle chosen by whichSpecificBattle from mapData. No duration is
    /// computed, so totalEventDuration and eventDurationRemaining keep their default of zero. For
    /// boss and miniboss types, SetEventDescription reads battleEnemies[0], so the battle needs at
    /// least one enemy.
    /// </summary>
    public Event(int whichSpecificBattle, GameManager GM, MapData mapData, EventType eventType)
    {
        this.eventType = eventType;
        battle = new Battle(whichSpecificBattle, GM, GM.heroManager.GetParty(Activities.explore), mapData);
        SetEventDescription(GM);
    }

    /// <summary>
    /// Leaves every field at its initializer or default: there is no battle, duration, text or
    /// level.
    /// </summary>
    public Event()
    {
        
    }

    /// <summary>
    /// Equipment is always appended as its own entry, so two drops of the same equipment id give
    /// two entries. Other items are merged into any entry with the same id by adding quantities.
    /// When that happens the passed Item is not stored, and the existing entry keeps its original
    /// feature source.
    /// </summary>
    public void AddItemToRewards(Item itemToAdd, Feature fromWhatFeature, bool equipment = false)
    {
        if (equipment == true)
        {
            itemRewards.Add(new ItemReward(itemToAdd, fromWhatFeature));
        }
        else
        {
            // Becomes true once a matching entry is found; in that case no new entry is appended.
            bool newReward = false;

            // There is no break, so every entry with a matching id gets the quantity added,
            // including one that came in through the equipment path.
            foreach (ItemReward itemReward in itemRewards)
            {
                if (itemReward.item.id == itemToAdd.id)
                {
                    newReward = true;
                    itemReward.item.quantity += itemToAdd.quantity;
                }
            }
            if (!newReward)
            {
                itemRewards.Add(new ItemReward(itemToAdd, fromWhatFeature));
            }
        }
    }

    /// <summary>
    /// Merges by resource type: adding 5 ooze and then 3 ooze leaves a single ooze entry of 8. The
    /// loop stops at the first match. Amounts are not checked, so zero or negative values are
    /// stored as given.
    /// </summary>
    public void AddResourceToRewards(ResourceType resType, double amount)
    {
        bool newReward = false;

        foreach (Resource resource in rewardResources)
        {
            if (resource.type == resType)
            {
                newReward = true;
                resource.amount += amount;
                break;
            }
        }
        if (!newReward)
        {
            Resource newResource = new Resource(resType, amount);
            rewardResources.Add(newResource);
        }
    }

    /// <summary>
    /// Resolves the finished event. Party-wide modifiers are gathered first. The per-type switch
    /// then either applies an effect at once or queues loot through the merge helpers. After the
    /// switch the method shows the message, grants class exp, and pays out everything queued.
    /// exploreUI is used only by the heal and AP branches.
    /// </summary>
    public void CompleteEvent(GameManager GM, ExploreUI exploreUI, Inventory inventoryScript)
    {
        double randomNum;

        Party party = GM.heroManager.GetParty(Activities.explore);
        // The size of the explore party, used below to split battle exp evenly.
        int partySize = party.GetPartySize();

        // partyFindMod is a roll from 0 up to √(combined luck)/1000; luck of 10,000 gives √ = 100,
        // so up to 0.1. Many branches below shift their roll thresholds by it.
        double dropRate = Math.Sqrt(party.GetCombinedStat(Stats.luck, true));
        double partyFindMod = CustomFunctions.GetRandomNumber(0, dropRate / 1000);

        // Drop multiplier for battle loot: the global dropRate multiplier times the bonus from
        // talent 28.
        double itemDropModifier = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.dropRate, GM).calcMultValue;
        itemDropModifier *= GM.player.TalentBonusRollUp(GM.heroManager.GetParty(Activities.explore).heroes, 28);
        // The bonus from talent 45 is kept apart; it scales only the map's consumable drops after
        // a battle.
        double talentDropBonus = GM.player.TalentBonusRollUp(GM.heroManager.GetParty(Activities.explore).heroes, 45);

        // The global event boost scales most non-fight outcomes, usually softened through a power
        // such as ^0.4 or ^0.5.
        double eventBoostValue = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.eventBoost, GM).calcMultValue;

        // If this is still empty after the switch, no message is shown. Fight events never set it,
        // and a successful garden boost leaves it empty as well.
        string exploreMessage = "";
        string exploreMessageImage = "Icons/UI/exclamation";

        switch (eventType)
        {
            // All three fight types share this branch. Each enemy's own enemyType decides its
            // equipment drops, while the event type decides the boss drop, the wave flags and the
            // fragment rolls.
            case EventType.boss:
            case EventType.miniboss:
            case EventType.enemies: //Battle

                // rewardMullets restarts at zero here, but rewardExp is not reset and keeps adding
                // onto the field.
                rewardMullets = 0;
                double monsterOozeAmount = 0;
                // The effectAmount of building 4's upgrade 4 is compared, once per enemy, against
                // a 0–1 roll for an extra basic resource.
                BuildingUpgrade oozeracionBuilding = GM.player.GetBuilding(4).GetBuildingUpgrade(4);
                double totalMonsterStrength = 0;

                int monstersInBattle = battle.battleEnemies.Count;
                // With no enemies, the whole reward block is skipped: there are no kills, exp,
                // mullets, drops, fragments or wave flags.
                if(monstersInBattle > 0)
                {
                    // Kills are counted both on the current map's metrics and on the player's
                    // overall metrics.
                    GM.player.curMap.metrics.UpdateMetric(MetricType.kills, monstersInBattle);
                    GM.player.metrics.UpdateMetric(MetricType.kills, monstersInBattle);
                    GM.cheevManager.CheckCheevProgress(50);

                    List<Drop> allDrops = new List<Drop>();

                    // The chance of adding one to each consumable stack, taken as the
                    // itemDupeChance multiplier minus 1; a multiplier of 1.3 gives 0.3.
                    double mulletBoost = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.itemDupeChance, GM).calcMultValue - 1;

                    foreach (Enemy enemy in battle.battleEnemies)
                    {
                        //Apply standard monster mullets and exp
                        rewardMullets += enemy.mulletsValue * CustomFunctions.GetRandomNumber(0.92, 1.08);
                        // Mullets and exp for each enemy are jittered by ±8%, independently of
                        // each other.
                        rewardExp += enemy.expValue * CustomFunctions.GetRandomNumber(0.92, 1.08);

                        totalMonsterStrength += enemy.baseStatValue;
                        // Ooze for each enemy is a roll from -0.1 up to baseStatValue^0.2; a base
                        // stat of 3125 gives up to 5. Negative rolls lower the total.
                        monsterOozeAmount += CustomFunctions.GetRandomNumber(-0.1, Math.Pow(enemy.baseStatValue, 0.20));

                        //Apply monster drops
                        List<Drop> monsterDrops = enemy.enemyData.dropTable.DetermineDrops(itemDropModifier);
                        foreach(Drop drop in monsterDrops)
                        {
                            allDrops.Add(drop);
                        }

                        //Apply equipment drops
                        if (enemy.enemyType == EnemyType.miniboss)
                        {
                            // Minibosses pass true and bosses pass false. Regular enemies get an
                            // empty list, so the loop below adds nothing for them.
                            monsterDrops = GM.exploreManager.curMapData.GetSingleBattleEquipmentDrops(true, itemDropModifier);
                        }
                        else if(enemy.enemyType == EnemyType.boss)
                        {
                            monsterDrops = GM.exploreManager.curMapData.GetSingleBattleEquipmentDrops(false, itemDropModifier);
                        }
                        else
                        {
                            monsterDrops = new List<Drop>();
                        }
                        foreach (Drop drop in monsterDrops)
                        {
                            allDrops.Add(drop);
                        }

                        //Determine additional resource drops
                        if (oozeracionBuilding.level > 0)
                        {
                            // One roll per enemy, so more enemies give more chances. On a hit,
                            // between 1 and eventLevel of a random basic resource is queued.
                            randomNum = UnityEngine.Random.Range(0f, 1f);
                            if(randomNum < oozeracionBuilding.effectAmount)
                            {
                                double oreAmount2 = CustomFunctions.GetRandomNumber(1, eventLevel);
                                ResourceType basicResourceType = CustomFunctions.GetRandomBasicResourceType();
                                AddResourceToRewards(basicResourceType, oreAmount2);
                            }
                        }
                    }

                    //Determine generic dungeon-level-specific drops
                    List<Drop> monsterMaterials = GM.exploreManager.curMapData.GetSingleBattleConsumableDrops(monstersInBattle, itemDropModifier * talentDropBonus);
                    // The map's consumables are rolled once for the whole battle, scaled by enemy
                    // count, with talent 45's bonus on top of the drop multiplier.
                    foreach(Drop drop in monsterMaterials)
                    {
                        allDrops.Add(drop);
                    }

                    // Every collected drop is turned into a queued item. Equipment and consumables
                    // follow different paths.
                    foreach (Drop drop in allDrops)
                    {
                        // Drops whose id has no ItemData are logged and skipped, so one bad id
                        // does not stop the other drops.
                        ItemData itemData = GM.inventoryScript.GetItemData(drop.itemID);
                        if(itemData == null)
                        {
                            Debug.Log("Drop ID: " + drop.itemID);
                            continue;
                        }

                        if (itemData.type == ItemType.equipment)
                        {
                            // Equipment is always created with quantity 1, whatever drop.quantity
                            // says, and each piece gets its own entry.
                            Item newEquipment = new Item(itemData.id, GM, inventoryScript, 1);
                            AddItemToRewards(newEquipment, Feature.explore, true);
                        }
                        else
                        {
                            // Consumables keep the drop's quantity, plus a possible extra one from
                            // the dupe chance.
                            Item newConsumable = new Item(itemData, drop.quantity);

                            if (mulletBoost > 0)
                            {
                                double mulletBoostPercentage = CustomFunctions.GetRandomNumber(0, 1);
                                // With mulletBoost at 0.3, a roll of 0.25 adds one to the stack
                                // and a roll of 0.4 does not.
                                if (mulletBoost >= mulletBoostPercentage)
                                {
                                    newConsumable.quantity += 1;
                                }
                            }

                            // Queued consumables are merged by id, so the same material dropped by
                            // several enemies becomes one stack.
                            AddItemToRewards(newConsumable, Feature.explore);
                        }
                    }

                    //Determine boss drops
                    if(eventType == EventType.boss)
                    {
                        // Boss events add one extra item whose id comes from DetermineBossDrop.
                        Item monsterMaterialItem = new Item(DetermineBossDrop(), 1);
                        AddItemToRewards(monsterMaterialItem, Feature.explore);
                    }

                    //Modify Exp Reward
                    if (battle.damageTaken == 0)
                    {
                        // The bonuses stack multiplicatively: a fight with no damage taken that
                        // lasts 4 s or less gets 1.05 × 1.05 ≈ 1.1025 times the exp.
                        rewardExp = rewardExp * 1.05;
                    }
                    if (battle.duration <= 4)
                    {
                        rewardExp = rewardExp * 1.05;
                    }
                    if (GM.player.curMap.mapType == MapType.infinityPortal)
                    {
                        // Infinity portal maps scale exp by the same strength bonus that is
                        // applied to mullets further down.
                        rewardExp = rewardExp * GM.exploreManager.infinityMonsterStrengthBonus;
                    }

                    //Determine Exp Boost and XP Gained
                    double monsterAvgStrength = totalMonsterStrength / monstersInBattle;
                    // The average exp level of the party, the reference point for each hero's
                    // share below.
                    double partyAvgLevel = party.AverageRegularExpLevel();
                    double slimeBoost = 1;
                    double mulletPercentBoost = 1;

                    // Exp is split evenly by party size, then scaled by √(hero level ÷ party
                    // average level) and by √(average enemy strength ÷ hero defense). Example:
                    // rewardExp 1000 with 4 heroes, for a hero at the average level, with strength
                    // 400 against defense 100: 250 × 1 × 2 = 500. Dead heroes get 20% of their
                    // share.
                    foreach (Hero hero in battle.battleHeroes)
                    {
                        // Every battle hero's action delay is reset to zero after the fight.
                        hero.actionDelay = 0f;
                        double rewardExpApplied = rewardExp / partySize * Math.Sqrt(hero.level / partyAvgLevel) * Math.Sqrt(monsterAvgStrength / hero.GetStat(Stats.defense).calculatedValue);
                        if(hero.status == CombatStatus.dead)
                        {
                            rewardExpApplied = rewardExpApplied * 0.20;
                        }
                        // GainExp returns the exp actually applied, and that returned value is
                        // what goes into the map's exp metric.
                        rewardExpApplied = hero.GainExp(rewardExpApplied, GM);
                        GM.player.curMap.metrics.UpdateMetric(MetricType.exp, rewardExpApplied);

                        // Slimy and hairy passives stack additively starting from 1: two slimy
                        // heroes at 0.25 each give an ooze multiplier of 1.5.
                        if(hero.passiveAbility.passiveType == HeroPassiveType.slimy)
                        {
                            slimeBoost += hero.passiveAbility.value;
                        }
                        if(hero.passiveAbility.passiveType == HeroPassiveType.hairy)
                        {
                            mulletPercentBoost += hero.passiveAbility.value;
                        }
                    }

                    double mapFragments = 0;

                    //Determine map shards gained (if applicable)
                    randomNum = CustomFunctions.GetRandomNumber(0, 1 - partyFindMod);
                    if (randomNum < 0.1)
                    {
                        mapFragments += 1;
                    }

                    // A miniboss gets a second fragment roll; its range widens to 1 +
                    // partyFindMod, which raises the chance of exceeding 0.9.
                    if(eventType == EventType.miniboss)
                    {
                        // Both miniboss and boss wins mark the current wave's miniboss as dead.
                        GM.player.curMap.currentWaveMinibossDead = true;
                        randomNum = CustomFunctions.GetRandomNumber(0, 1 + partyFindMod);
                        if (randomNum > 0.9)
                        {
                            mapFragments += 1;
                        }
                    }
                    else if(eventType == EventType.boss)
                    {
                        GM.player.curMap.currentWaveMinibossDead = true;
                        // A boss counts as the map's boss kill, with a guaranteed fragment, only
                        // when the current wave equals the map's wave count.
                        int totalWaves = GM.mapDB.FindMapData(GM.player.curMap.mapLevel, GM.player.curMap.mapType).waves;
                        if (totalWaves == GM.player.curMap.currentWave)
                        {
                            GM.player.curMap.bossDead = true;
                            mapFragments += 1;
                        }
                    }


                    // Final mullets = raw mullets × combatMullets multiplier × hairy boost, times
                    // the infinity bonus on those maps. For example, 200 raw × 1.5 × 1.2 gives
                    // 360.
                    double mulletBoostValue = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.combatMullets, GM).calcMultValue * mulletPercentBoost;
                    if (GM.player.curMap.mapType == MapType.infinityPortal)
                    {
                        mulletBoostValue = mulletBoostValue * GM.exploreManager.infinityMonsterStrengthBonus;
                    }

                    // Unlike ooze and fragments, mullets are queued even when the amount is zero.
                    AddResourceToRewards(ResourceType.mullets, rewardMullets * mulletBoostValue);


                    double oozeBoost = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.combatOoze, GM).calcMultValue;
                    oozeBoost = oozeBoost * slimeBoost;

                    //Apply Ooze Gain
                    double oreAmountBoost = 1 + GM.player.GetBuilding(1).GetBuildingUpgradeEffectAmount(GM.fortress.GetBuildingData(1), 4);
                    // The effect of building 1's upgrade 4 is added to a base of 1 and scales the
                    // ooze total.
                    monsterOozeAmount = monsterOozeAmount * oreAmountBoost;
                    // This threshold is checked before the combatOoze and slime boosts. A raw
                    // total of 0.8 pays nothing even with a large boost, while 2.0 raw with a
                    // boost of 1.5 pays 3.
                    if (monsterOozeAmount >= 1)
                    {
                        AddResourceToRewards(ResourceType.ooze, monsterOozeAmount * oozeBoost);
                    }

                    //Apply Map Fragments
                    if (mapFragments >= 1)
                    {
                        // Fragments are queued only when at least one was earned, so empty entries
                        // never appear.
                        AddResourceToRewards(ResourceType.mapFragments, mapFragments);
                    }
                }

                break;
            case EventType.activityBoost:

                // utilityVariable was set by SetEventDescription. Each case looks for one running
                // activity and speeds it up, or reports that none is running.
                switch (utilityVariable)
                {
                    case 1:

                        Building randomBuilding = GM.fortress.GetRandomUpgradingBuilding();
                        if (randomBuilding != null)
                        {
                            // Cuts 10% of the full build time, scaled by boost^0.4; a 1000 s build
                            // at boost 1 loses 100 s. If less than the cut remains, the time is
                            // set to 10 s instead of reaching zero.
                            float adjusterFactor = randomBuilding.buildTime * 0.10f * Mathf.Pow((float)eventBoostValue, 0.40f);
                            if (randomBuilding.buildTimeToGo < adjusterFactor)
                            {
                                randomBuilding.buildTimeToGo = 10;
                            }
                            else
                            {
                                randomBuilding.buildTimeToGo -= adjusterFactor;
                            }
                            exploreMessageImage = "Icons/Activities/build";
                            exploreMessage = "The rogue AI made instant progress on one of your building projects.  Maybe hire it as a foreman?";
                        }
                        else
                        {
                            exploreMessageImage = "Icons/UI/nope";
                            exploreMessage = "The rogue AI was going to help you with construction, but you are not building/upgrading a building right now. Why so lazy?";
                        }

                        break;
                    case 2:

                        BlacksmithForge forgeToAdvance = GM.blacksmithManager.GetRandomInProgressCraft();
                        if (forgeToAdvance != null)
                        {
                            // Cuts 20% of the time left, not of the total, scaled by boost^0.5;
                            // 500 s left at boost 1 loses 100 s. The cut can only exceed the time
                            // left when the boost is above 25, and then 1 s is left.
                            float forgeAdvancement = forgeToAdvance.forgeTimeLeft * 0.20f * Mathf.Pow((float)eventBoostValue, 0.50f);
                            // The string is formatted before the cap is applied, so the message
                            // shows the computed cut even when the time was set to 1 s.
                            string forgeAdvancementString = DisplayConversions.FormatTime_D_H_M_S(forgeAdvancement, 2);
                            if(forgeToAdvance.forgeTimeLeft < forgeAdvancement)
                            {
                                forgeToAdvance.forgeTimeLeft = 1;
                            }
                            else
                            {
                                forgeToAdvance.forgeTimeLeft -= forgeAdvancement;
                            }
                            exploreMessageImage = "Icons/Buildings/Forge";
                            exploreMessage = "The rogue AI instantly made 1 item " + forgeAdvancementString + "  closer to being finished!  How bout dah?";
                        }
                        else
                        {
                            exploreMessageImage = "Icons/UI/nope";
                            exploreMessage = "The rogue AI was going to advance progress on crafting an item, but you have none crafting currently.  Huge nopes over here!";
                        }

                        break;
                    case 3:

                        Artifact artifactToAdvance = GM.artifactManager.GetRandomChargingArtifact();
                        if (artifactToAdvance != null)
                        {
                            // A flat hour of charge scaled by boost^0.4; a boost of 2 gives about
                            // 3600 × 1.32 ≈ 4750 s.
                            float artifactAdvancement = 3600 * Mathf.Pow((float)eventBoostValue, 0.40f);
                            string artifactAdvancementString = DisplayConversions.FormatTime_D_H_M_S(artifactAdvancement, 2);
                            artifactToAdvance.GainCharge(artifactAdvancement, 1, GM);
                            exploreMessageImage = "Icons/Resources/artifact";
                            exploreMessage = "The rogue AI instantly gave 1 artifact " + artifactAdvancementString + "  worth of charge!  How bout dah?";
                        }
                        else
                        {
                            exploreMessageImage = "Icons/UI/nope";
                            exploreMessage = "The rogue AI was going to help you charge an artifact, but you have none charging currently.  Big whoops for you!";
                        }

                        break;
                    case 4:

                        Expedition expeditionToAdvance = GM.expeditionManager.GetRandomExpedition();
                        if (expeditionToAdvance != null)
                        {
                            // Cuts 10% of the total distance, scaled by boost^0.4. If less than
                            // that remains, the distance is set to 0.05 rather than zero.
                            double expeditionAdvancement = expeditionToAdvance.distance * 0.10 * Math.Pow(eventBoostValue, 0.40f);
                            if (expeditionToAdvance.distanceRemaining < expeditionAdvancement)
                            {
                                expeditionToAdvance.distanceRemaining = 0.05;
                            }
                            else
                            {
                                expeditionToAdvance.distanceRemaining -= expeditionAdvancement;
                            }
                            exploreMessageImage = "Icons/Expedition/cart";
                            exploreMessage = "The rogue AI teleported an expedition team closer to their destination!  Boo Freakin' Yeah!";
                        }
                        else
                        {
                            exploreMessageImage = "Icons/UI/nope";
                            exploreMessage = "The rogue AI was going to help you with an expedition, but you have none going currently.  Big whoops for you!";
                        }

                        break;
                    case 5:

                        ResearchTeam researchTeamToAdvance = GM.researchManager.GetRandomCurrentResearchTeam();
                        if (researchTeamToAdvance != null)
                        {
                            // This one scales linearly with the boost instead of through a power:
                            // 10% of effortRequired times boost. When the cut would overshoot, the
                            // effort left is set to 50.
                            double researchAdvancement = researchTeamToAdvance.research.effortRequired * 0.10 * eventBoostValue;
                            if (researchTeamToAdvance.research.effortRequiredLeft < researchAdvancement)
                            {
                                researchTeamToAdvance.research.effortRequiredLeft = 50;
                            }
                            else
                            {
                                researchTeamToAdvance.research.effortRequiredLeft -= researchAdvancement;
                            }
                            exploreMessageImage = "Icons/Resources/Research";
                            exploreMessage = "The rogue AI radically advanced one of your researches for free!  Baller!";
                        }
                        else
                        {
                            exploreMessageImage = "Icons/UI/nope";
                            exploreMessage = "The rogue AI was going to advance your research, but you are not doing any research.  What are you thinking?!";
                        }

                        break;
                    case 6:

                        int totalBuffCount = GM.player.activeBlessings.Count;
                        if (totalBuffCount > 0)
                        {
                            // The blessing is picked uniformly from the active list; Range
                            // excludes its upper bound, so the index is always valid.
                            Blessing randomBlessing = GM.player.activeBlessings[UnityEngine.Random.Range(0, totalBuffCount)];
                            // Adds 10% of the blessing's total duration times the boost to its
                            // remaining time, with no cap.
                            float durationExtension = randomBlessing.totalDuration * 0.10f * (float)eventBoostValue;
                            randomBlessing.durationRemaining += durationExtension;

                            exploreMessageImage = "Icons/Activities/blessings";
                            exploreMessage = "The rogue AI somehow extended the duration of one of your blessings!  Amazificationary!";
                        }
                        else
                        {
                            exploreMessageImage = "Icons/UI/nope";
                            exploreMessage = "The rogue AI was going to extend a blessing, but you are not currently blessed.  What a lame-o!";
                        }

                        break;
                    case 7:
                        // The hero is picked before checking for a book, so the boost misses when
                        // that hero is not studying, even if others are.
                        Hero lazyHero = party.RandomPartyHero();
                        Book studyingBook = lazyHero.GetCurrentBook(GM);

                        // An hour of study scaled by boost^0.4, passed along with the library's
                        // study bonus for that hero.
                        float studyGain = 3600 * Mathf.Pow((float)eventBoostValue, 0.4f);
                        string studyGainString = DisplayConversions.FormatTime_D_H_M_S(studyGain, 2);

                        if (studyingBook != null)
                        {
                            BookData bookData = BookDatabase.GetBookData(studyingBook.id);
                            studyingBook.MakeStudyProgress(studyGain, GM.libraryManager.CalculateTotalStudyBonus(lazyHero), bookData, GM);

                            exploreMessageImage = "Icons/UI/library/StudyBurstIcon";
                            exploreMessage = "The rogue AI somehow caused " + lazyHero.name + " to learn " + studyGainString + "  worth of studying instantly!  So smart!";

                        }
                        else
                        {
                            exploreMessageImage = "Icons/UI/nope";
                            exploreMessage = "The rogue AI was going to give " + lazyHero.name + " a study burst, but they are not currently studying.  Why be dumb on purpose?";
                        }

                        break;
                    case 8:
                        // Only unlocked plots with an activity qualify. One of them is picked at
                        // random and advanced by 3600 s. A success sets no message, so nothing is
                        // shown.
                        List<GardenPlot> plotsWithCrops = new List<GardenPlot>();
                        foreach (GardenPlot plot in GM.player.garden.gardenPlots)
                        {
                            if (plot.unlocked && plot.currentActivity != GardenPlotFunction.none)
                            {
                                plotsWithCrops.Add(plot);
                            }
                        }

                        if (plotsWithCrops.Count > 0)
                        {
                            plotsWithCrops[UnityEngine.Random.Range(0, plotsWithCrops.Count)].GrowOrEngineer(3600, GM);
                        }
                        else
                        {
                            exploreMessageImage = "Icons/UI/nope";
                            exploreMessage = "The rogue AI was going to help your garden, but no garden plots are doing anything right now!  Why are you so bad?";
                        }

                        break;
                }

                break;
            case EventType.airship: //Airship parts

                // The part type comes from bands of a 0–1 roll with widths 0.25, 0.21, 0.17, 0.16
                // and 0.13, and the rest (0.08) for lenses. Each rarer part has a lower minimum
                // and a smaller multiplier. The upper bound is level × factor × √boost, so level
                // 10 sprockets roll between 6 and 22.5.
                ResourceType partType = ResourceType.sprockets;
                double partBoost = Math.Pow(eventBoostValue, 0.5);
                double partAmount;

                randomNum = CustomFunctions.GetRandomNumber(0, 1);
                if (randomNum < 0.25)
                {
                    partAmount = CustomFunctions.GetRandomNumber(6, eventLevel * 2.25 * partBoost);
                }
                else if (randomNum < 0.46)
                {
                    partType = ResourceType.sproings;
                    partAmount = CustomFunctions.GetRandomNumber(5, eventLevel * 2 * partBoost);
                }
                else if (randomNum < 0.63)
                {
                    partType = ResourceType.canvas;
                    partAmount = CustomFunctions.GetRandomNumber(4, eventLevel * 1.75 * partBoost);
                }
                else if (randomNum < 0.79)
                {
                    partType = ResourceType.floatstones;
                    partAmount = CustomFunctions.GetRandomNumber(3, eventLevel * 1.5 * partBoost);
                }
                else if (randomNum < 0.92)
                {
                    partType = ResourceType.powerSpheres;
                    partAmount = CustomFunctions.GetRandomNumber(2, eventLevel * 1.25 * partBoost);
                }
                else
                {
                    partType = ResourceType.focusingLens;
                    partAmount = CustomFunctions.GetRandomNumber(1, eventLevel * partBoost);
                }

                AddResourceToRewards(partType, partAmount);

                // The message rounds the amount with n0, but the unrounded value is what was
                // queued.
                exploreMessage = party.RandomHeroName() + " went to find a napping nook and found " + partAmount.ToString("n0") + " " + partType.ToString() + " in a corner!  Lucky!";
                exploreMessageImage = "Icons/Resources/" + partType.ToString();
                break;
            case EventType.apGenerator:

                bool apRestored = false;
                // Dead heroes are skipped. RestoreAP returns what was actually restored, and only
                // a positive amount updates the UI and counts as a success.
                foreach (Hero heroToCharge in party.heroes)
                {
                    if (heroToCharge.status != CombatStatus.dead)
                    {
                        // 4% of max AP times the boost; 500 max AP at boost 1 restores 20.
                        double apAmount = heroToCharge.GetStat(Stats.maxAP).calculatedValue * 0.04 * eventBoostValue;
                        apAmount = heroToCharge.RestoreAP(apAmount);
                        if (apAmount > 0)
                        {
                            exploreUI.RestoreCharacterAP(heroToCharge, apAmount);
                            apRestored = true;
                        }
                    }
                }

                if (!apRestored)
                {
                    exploreMessageImage = "Icons/UI/nope";
                    exploreMessage = "No one needed any AP restored so the device just made everyone feel weird.  Sad.";
                }
                else
                {
                    exploreMessageImage = "Icons/stats/maxAP";
                    exploreMessage = "The strange device restored some AP.  Too bad your heroes can't find a good looks generator also.";
                }

                break;
            case EventType.teacher: //Accelerated stat growth

                // A random hero gets a stat from bands of roll + partyFindMod. Below 0.26 nothing
                // is gained; the higher bands give 1%, 2%, 3% and 4% of eventLevel, times a
                // 0.9–1.1 teacher factor and the boost. At level 20 and boost 1, the 2% band gives
                // about 0.4.
                Hero hero1 = party.RandomPartyHero();

                double strangeTeacherBoost = CustomFunctions.GetRandomNumber(0.9f, 1.10f);
                double randomNumber = CustomFunctions.GetRandomNumber(0, 1);

                double originalChangeAmount = 0;
                Stats randomStatToChange = Stats.none;

                // On this branch randomStatToChange stays Stats.none, and the icon path below is
                // built from that name.
                if (randomNumber + partyFindMod < 0.26)
                {
                    exploreMessage = hero1.name + " was too distracted to learn the stuff!  What a waste!";
                }
                else if (randomNumber + partyFindMod < 0.55)
                {
                    originalChangeAmount = eventLevel * 0.01 * strangeTeacherBoost * eventBoostValue;
                    randomStatToChange = hero1.GainRandomStat(originalChangeAmount, true);
                    exploreMessage = hero1.name + "'s " + randomStatToChange.ToString() + " +" + originalChangeAmount.ToString("F2") + "!  Weaksauce.  How lame.";
                }
                else if (randomNumber + partyFindMod < 0.80)
                {
                    originalChangeAmount = eventLevel * 0.02 * strangeTeacherBoost * eventBoostValue;
                    randomStatToChange = hero1.GainRandomStat(originalChangeAmount, true);
                    exploreMessage = hero1.name + "'s " + randomStatToChange.ToString() + " +" + originalChangeAmount.ToString("F2") + "!  Congrats, I guess?";
                }
                else if (randomNumber + partyFindMod < 0.96)
                {
                    originalChangeAmount = eventLevel * 0.03 * strangeTeacherBoost * eventBoostValue;
                    randomStatToChange = hero1.GainRandomStat(originalChangeAmount, true);
                    exploreMessage = hero1.name + "'s " + randomStatToChange.ToString() + " +" + originalChangeAmount.ToString("F2") + "!  They are now 2% less pathetic!";
                }
                else
                {
                    originalChangeAmount = eventLevel * 0.04 * strangeTeacherBoost * eventBoostValue;
                    randomStatToChange = hero1.GainRandomStat(originalChangeAmount, true);
                    exploreMessage = hero1.name +  "'s " + randomStatToChange.ToString() + " +" + originalChangeAmount.ToString("F2") + "!  You should be proud!";
                }
                // Modified stats are recalculated on every branch, including the one where nothing
                // was gained.
                hero1.UpdateModifiedStats(GM);

                exploreMessageImage = "Icons/Stats/" + randomStatToChange.ToString();

                break;
            case EventType.blacksmith: //Rare Equipment and Materials

                // The upper bound of the material roll is 1 + partyFindMod + level/10, capped at
                // 3.65. At level 10 with no find bonus the roll stays below 2, so Lazulite is the
                // best result. Voidstone needs a roll of 3.5 or more, which with no find bonus
                // takes a level above 25.
                double blacksmithCraftPercent = 1.0 + partyFindMod + (eventLevel / 10);
                if(blacksmithCraftPercent > 3.65)
                {
                    blacksmithCraftPercent = 3.65;
                }
                randomNumber = CustomFunctions.GetRandomNumber(0, blacksmithCraftPercent);
                // The amount rolls from 2 up to 6 + partyFindMod + level/3, times boost^0.33;
                // level 12 at boost 1 gives 2 to 10.
                double blacksmithBonus = CustomFunctions.GetRandomNumber(2, 6 + partyFindMod + (eventLevel / 3)) * Math.Pow(eventBoostValue, 0.33);
                // The type given here is always replaced by the band chain below; only the amount
                // carries through.
                Resource loot = new Resource(ResourceType.Amethyst);
                loot.amount = blacksmithBonus;

                if (randomNumber < 0.3)
                {
                    loot.type = ResourceType.Kraptonite;
                }
                else if (randomNumber < 0.6)
                {
                    loot.type = ResourceType.Amethyst;
                }
                else if (randomNumber < 0.9)
                {
                    loot.type = ResourceType.AquaSlab;
                }
                else if (randomNumber < 1.2)
                {
                    loot.type = ResourceType.LivingJade;
                }
                else if (randomNumber < 1.5)
                {
                    loot.type = ResourceType.TopazOre;
                }
                else if (randomNumber < 1.7)
                {
                    loot.type = ResourceType.SiliceousSchist;
                }
                else if (randomNumber < 1.9)
                {
                    loot.type = ResourceType.OrangeSapphire;
                }
                else if (randomNumber < 2.1)
                {
                    loot.type = ResourceType.Lazulite;
                }
                else if (randomNumber < 2.3)
                {
                    loot.type = ResourceType.FireDiamond;
                }
                else if (randomNumber < 2.5)
                {
                    loot.type = ResourceType.FracturedMoonstone;
                }
                else if (randomNumber < 2.7)
                {
                    loot.type = ResourceType.HellStone;
                }
                else if (randomNumber < 2.9)
                {
                    loot.type = ResourceType.UnicornTear;
                }
                else if (randomNumber < 3.5)
                {
                    loot.type = ResourceType.Lifestone;
                }
                else
                {
                    loot.type = ResourceType.Voidstone;
                }
                exploreMessageImage = "Icons/Resources/" + loot.type.ToString();
                exploreMessage = "No useful equipment was found, but you did scavenge " + loot.amount.ToString("n0") + " " + loot.DisplayName() + ".  Better than a kick in the neck!";

                // Queued like the other loot, so it is granted at the end together with everything
                // else.
                AddResourceToRewards(loot.type, loot.amount);

                break;
            case EventType.boost: //Minor time to all

                // The buff's amount, stat and duration are decided inside Buff from the event
                // boost. The message reads them back after AddBuff with true.
                Buff newBoost = new Buff(BuffSource.Event, GM, true, (float)eventBoostValue);
                GM.player.AddBuff(newBoost, true, GM);
                exploreMessage = "All Heroes: +" + newBoost.modAmount.ToString("n2") + "x " + CustomFunctions.GetGlobalModDescription(newBoost.buff) + " for " + newBoost.buffDuration.ToString("F0") + "s";

                exploreMessageImage = "Icons/UI/buff";
                break;
            case EventType.breakpots: //Map fragments
                // Fragments roll from 1 up to level × boost + partyFindMod. The find modifier is
                // added after scaling, so it shifts the bound by at most its own size.
                double potAmount = CustomFunctions.GetRandomNumber(1, eventLevel * eventBoostValue + partyFindMod);

                Resource mapFragmentLoot = new Resource(ResourceType.mapFragments, potAmount);
                AddResourceToRewards(mapFragmentLoot.type, mapFragmentLoot.amount);

                exploreMessageImage = "Icons/Resources/mapFragments";
                exploreMessage = "+" + potAmount.ToString("n0") + " - You found something in one of the pots... Looks like vandalism pays!";
                break;
            case EventType.rummage: //Steal a mullet
                // Granted straight to the player rather than queued, so it is absent from the
                // lists passed to AddMapRewardStats.
                GM.player.GainResource(ResourceType.platinumMullets, 1, GM);
                exploreMessage = party.RandomHeroName() + " rummaged through a house and found (stole) a platinum mullet!  Are you sure you're the good guys?";
                exploreMessageImage = "Icons/Resources/PlatinumMullets";
                break;
            case EventType.treasure: //Major (?) mullet drop

                randomNumber = CustomFunctions.GetRandomNumber(0, 1);
                // A second bonus from aptitude: a roll up to √(combined aptitude)/1000, added
                // together with partyFindMod to the band roll.
                double partyPercentBoost = Math.Sqrt(party.GetCombinedStat(Stats.aptitude, true)) / 1000;
                partyPercentBoost = CustomFunctions.GetRandomNumber(0, partyPercentBoost);

                ResourceType resourceUsed = ResourceType.mullets;

                // Bands of the combined roll: below 0.3 gives turds equal to eventLevel, below 0.6
                // gives mullets, up to and including 0.9 gives a random resource, and above that a
                // larger random resource.
                if (randomNumber + partyFindMod + partyPercentBoost < 0.3)
                {
                    exploreMessage = party.RandomHeroName() + " found a treasure chest, but it's just filled with the largest turd you've ever seen.  Quite impressive, actually.";
                    resourceUsed = ResourceType.turds;
                    AddResourceToRewards(resourceUsed, eventLevel);
                }
                else if (randomNumber + partyFindMod + partyPercentBoost < 0.6)
                {
                    // Mullets scale with the level squared: level 10 with no bonuses and boost 1
                    // gives an upper bound of 100 × 4 = 400.
                    double mulletPotentialGains = (eventLevel * eventLevel) * (4 + partyFindMod + partyPercentBoost) * eventBoostValue;
                    double mulletsFromLoot = CustomFunctions.GetRandomNumber(2, mulletPotentialGains);
                    AddResourceToRewards(ResourceType.mullets, mulletsFromLoot);
                    exploreMessage = party.RandomHeroName() + " tripped and bonked their head on a mostly buried chest.  It had " + mulletsFromLoot.ToString("n0") + " mullets in it!  Happy day!";
                }
                else if (randomNumber + partyFindMod + partyPercentBoost <= 0.9)
                {
                    double amountPotentialGains = eventLevel * (4 + partyFindMod + partyPercentBoost) * eventBoostValue;
                    double amountFromLoot = CustomFunctions.GetRandomNumber(1, amountPotentialGains);
                    // GainRandomResource grants at once instead of queueing, so the last two bands
                    // bypass rewardResources and the payout at the end.
                    Resource lootReceived = GM.player.GainRandomResource(amountFromLoot, GM);
                    resourceUsed = lootReceived.type;
                    exploreMessage = party.RandomHeroName() + " went to take a dump and found " + lootReceived.amount.ToString("n0") + " " + lootReceived.DisplayName() + " just in pile behind a tree!  Swag!";
                }
                else
                {
                    // Same as the band above but with a base of 7 instead of 4, so the bound is
                    // 75% higher when no bonuses apply.
                    double amountPotentialGains = eventLevel * (7 + partyFindMod + partyPercentBoost) * eventBoostValue;
                    double amountFromLoot = CustomFunctions.GetRandomNumber(1, amountPotentialGains);
                    Resource lootReceived = GM.player.GainRandomResource(amountFromLoot, GM);

                    resourceUsed = lootReceived.type;
                    exploreMessage = "A house-sized red dog buried " + lootReceived.amount.ToString("n0") + " " + lootReceived.DisplayName() + " and " + party.RandomHeroName() + " stole it!  You jerk!";
                }

                // The icon follows the resource actually used: turds, mullets or the random
                // resource.
                exploreMessageImage = "Icons/Resources/" + resourceUsed.ToString();
                break;
            case EventType.tavernRefresh://Tavern refresh
                GM.tavern.RefreshHeroesToHire();

                exploreMessageImage = "Icons/Resources/Hero";
                exploreMessage = "King Barfy scared away the heroes at the tavern, but that made room for more to show up!";
                break;
            case EventType.healer:

                bool healingDone = false;
                // Living heroes are each healed by 5% of max HP times the boost. RestoreHP returns
                // the amount actually healed, and only a positive amount reaches the UI.
                foreach (Hero heroToHeal in party.heroes)
                {
                    if (heroToHeal.status != CombatStatus.dead)
                    {
                        double healingAmount = heroToHeal.GetStat(Stats.maxHP).calculatedValue*0.05 * eventBoostValue;
                        healingAmount = heroToHeal.RestoreHP(healingAmount);
                        if(healingAmount > 0)
                        {
                            exploreUI.HealCharacter(heroToHeal, healingAmount);
                            healingDone = true;
                        }
                    }
                }

                if(!healingDone)
                {
                    exploreMessageImage = "Icons/UI/nope";
                    exploreMessage = "No one needed healing so the nice lady stomped off muttering about ungrateful louts.";
                }
                else
                {
                    exploreMessageImage = "Icons/UI/heart";
                    exploreMessage = "The nice lady healed some of your heroes! She couldn't heal the stench, though.";
                }

                break;
            case EventType.consumables:
                // The consumable is looked up with eventLevel/2 and eventLevel/5 as arguments. The
                // count is the floor of a roll from 1 to level/2 × boost^0.33 + partyFindMod, so
                // level 10 at boost 1 with no find bonus gives at most 5.
                ItemData consumableFound = GM.inventoryScript.GetRandomConsumable(eventLevel / 2, eventLevel / 5);
                int amountFound = (int)Math.Floor(CustomFunctions.GetRandomNumber(1, eventLevel / 2 * Math.Pow(eventBoostValue, 0.33) + partyFindMod));
                Item consumableLoot = new Item(consumableFound.id, GM, GM.inventoryScript, amountFound);
                AddItemToRewards(consumableLoot, Feature.explore);

                exploreMessageImage = "Icons/Items/Consumables/" + consumableFound.id.ToString();
                exploreMessage = "A thorough search turned up " + amountFound.ToString("n0") + " " + consumableFound.name + ".  Someone else must have cleaned out the best stuff earlier.";
                break;
            case EventType.burialGround:
                ItemData materialFound = GM.inventoryScript.GetRandomMaterial();
                // Unity's integer Range excludes the maximum, so level 9 yields 1 to 8.
                int materialAmountFound = UnityEngine.Random.Range(1, (int)Math.Floor(eventLevel));
                Item materialLoot = new Item(materialFound.id, materialAmountFound);
                AddItemToRewards(materialLoot, Feature.explore);

                exploreMessageImage = "Icons/Items/Materials/" + materialFound.id.ToString();
                exploreMessage = "You dug up " + materialAmountFound.ToString("n0") + " " + materialFound.name + ".  It is gross work, but someone has to do it... or not.";
                break;
            case EventType.dungeon:

                // Finds the dungeon that matches the current map level, unlocks it, and sets the
                // explore screen's dungeon image to full white.
                Map revealedDungeon = GM.mapDB.FindDungeonMap(GM.player.curMap.mapLevel);

                MapData dungeonData = GM.mapDB.FindDungeonMapData(revealedDungeon.mapLevel);
                revealedDungeon.unlocked = true;

                exploreMessage = "The entrance to the dungeon, " + dungeonData.mapName + " has been found!";
                exploreMessageImage = "Icons/MapEvents/dungeon";

                GM.exploreManager.dungeonImage.color = Color.white;

                break;
            case EventType.enemyDebuff: //Wizard

                // Picks a random modifier and adds a percent buff with false, where the hero buff
                // uses true. Duration is 22 s × 0.8–1.2 × level^0.4 × boost^0.4, about 139 s at
                // level 100. The amount is 0.92 × 0.96–1.04 × 0.996^level ÷ boost^0.25, so it
                // falls as the level or boost rises: about 0.62 at level 100 and boost 1.
                GlobalModTypes randomModifier = CustomFunctions.GetRandomModifier(GM.player, false, true);
                double durationBuff = (CustomFunctions.GetRandomNumber(0.80, 1.20) * 22) * Math.Pow(eventLevel, 0.40) * Math.Pow(eventBoostValue, 0.40);
                double amountBuff = (CustomFunctions.GetRandomNumber(0.96, 1.04) * 0.920) * Math.Pow(0.996, eventLevel) / Math.Pow(eventBoostValue, 0.25);
                Buff enemyDebuff = new Buff(randomModifier, ModType.percent, amountBuff, (float)durationBuff, BuffSource.Event, false);
                GM.player.AddBuff(enemyDebuff, false, GM);

                exploreMessageImage = "Icons/Stats/" + randomModifier.ToString();
                exploreMessage = amountBuff.ToString("n2") + "x - The wizardess enchanted you with an enemy weakening aura.";
                break;
            case EventType.training:

                Hero slowHero = party.RandomPartyHero();
                // 1% of the span between the hero's previous and next level thresholds, times
                // 0.94–1.05 and boost^0.25; a 10,000-exp span gives about 100. The message shows
                // this computed amount, not the value GainExp returns.
                double xpGained = slowHero.expNext - slowHero.expLast;
                xpGained = (xpGained*0.01) * CustomFunctions.GetRandomNumber(0.94, 1.05) * Math.Pow(eventBoostValue, 0.25);
                slowHero.GainExp(xpGained, GM);

                exploreMessageImage = "Icons/UI/xp";
                exploreMessage = slowHero.name + " gained " + xpGained.ToString("n0") + " XP from the Spirit Yak!  WTF?";
                break;
        }

        // The sprite is loaded from its resource path only when there is a message to show.
        if (exploreMessage != "")
        {
            GM.exploreManager.ExploreMessage(exploreMessage, Resources.Load<Sprite>(exploreMessageImage), 2);
        }

        // Every party hero, alive or dead, gains 1 class exp per completed event, whatever the
        // type.
        foreach (Hero heroToTest in party.heroes)
        {
            heroToTest.currentClass.GainClassExp(1, heroToTest, GM.player.GetBuilding(65), GM);
        }

        // Queued items and resources are paid out only here, after the switch. The lists are not
        // cleared, so each call pays out their full contents.
        foreach (ItemReward itemToAdd in itemRewards)
        {
            inventoryScript.AddItem(itemToAdd.item, false, itemToAdd.fromWhere);
        }

        foreach (Resource resourceToAdd in rewardResources)
        {
            // Each queued amount is overwritten with what GainResource returns, so the map stats
            // below record the amounts actually gained.
            resourceToAdd.amount = GM.player.GainResource(resourceToAdd, GM);
        }

        // Every completed event counts once in the map's event metric, whether or not it gave
        // anything.
        GM.player.curMap.metrics.UpdateMetric(MetricType.events, 1);
        GM.player.curMap.AddMapRewardStats(rewardResources, itemRewards, GM);
    }

    /// <summary>
    /// Picks a boss drop id from stacked thresholds on a 0–1 roll. Each threshold is shifted by
    /// 0.001 × eventLevel, and the last two by twice that. A higher level widens the bands for 3007
    /// and 3002 and shrinks the fallback 3000 band. At level 50 the shift is 0.05: 3007 below
    /// 0.051, 3006 below 0.06, 3005 below 0.08, 3004 below 0.12, 3003 below 0.2, 3002 below 0.37,
    /// 3001 below 0.61, and 3000 otherwise.
    /// </summary>
    public int DetermineBossDrop()
    {
        double randomNumber = CustomFunctions.GetRandomNumber(0, 1);
        double adjustmentFactor = 0.001 * eventLevel;

        if (randomNumber < 0.001 + adjustmentFactor)
        {
            return 3007;
        }
        else if (randomNumber < 0.01 + adjustmentFactor)
        {
            return 3006;
        }
        else if (randomNumber < 0.03 + adjustmentFactor)
        {
            return 3005;
        }
        else if (randomNumber < 0.07 + adjustmentFactor)
        {
            return 3004;
        }
        else if (randomNumber < 0.15 + adjustmentFactor)
        {
            return 3003;
        }
        else if (randomNumber < 0.27 + (adjustmentFactor* 2))
        {
            return 3002;
        }
        else if (randomNumber < 0.51 + (adjustmentFactor * 2))
        {
            return 3001;
        }
        else
        {
            return 3000;
        }
    }

    /// <summary>
    /// Subtracts the elapsed time. The remaining time can go below zero, and deciding when the
    /// event is done is left to the caller.
    /// </summary>
    public void DurationTowardsCompletion(float duration)
    {
        eventDurationRemaining -= duration;
    }

    /// <summary>
    /// Builds a weighted list, adding entries as level thresholds are passed, and picks one by
    /// index, so duplicate entries act as weights. At level 1 there are 10 entries: 4 healer, 4
    /// treasure and 2 teacher. From level 11 there are 41; healer, treasure, breakpots, boost,
    /// apGenerator and enemyDebuff have 4 each.
    /// </summary>
    public EventType GenerateRandomEvent(double eventLevel, bool random = false, bool monsters = false)
    {
        // One shared roll feeds both flags: at most 0.10 returns enemies when monsters is set, and
        // at least 0.9 returns random when random is set. The two ranges never overlap.
        double itemSystemChancePercentage = CustomFunctions.GetRandomNumber(0, 1);

        if (monsters && itemSystemChancePercentage <= 0.10)
        {
            return EventType.enemies;
        }

        if (random && itemSystemChancePercentage >= 0.9)
        {
            return EventType.random;
        }

        // The list never holds fight, dungeon or random entries, so only the two flags above can
        // return those types.
        List<EventType> allPossibleEvents = new List<EventType>();
        for(int i = 0; i < 4; i++)
        {
            allPossibleEvents.Add(EventType.healer);
            allPossibleEvents.Add(EventType.treasure);
        }

        for(int i = 0; i < 2; i++)
        {
            allPossibleEvents.Add(EventType.teacher);
        }

        if(eventLevel >= 2)
        {
            for (int i = 0; i < 4; i++)
            {
                allPossibleEvents.Add(EventType.breakpots);
            }
        }

        if(eventLevel >= 3)
        {
            allPossibleEvents.Add(EventType.boost);
        }

        if (eventLevel >= 4)
        {
            allPossibleEvents.Add(EventType.apGenerator);
            allPossibleEvents.Add(EventType.blacksmith);

            for (int i = 0; i < 3; i++)
            {
                allPossibleEvents.Add(EventType.boost);
            }
        }

        if (eventLevel >= 5)
        {
            allPossibleEvents.Add(EventType.enemyDebuff);
            allPossibleEvents.Add(EventType.blacksmith);

            for (int i = 0; i < 3; i++)
            {
                allPossibleEvents.Add(EventType.apGenerator);
            }
        }

        if (eventLevel >= 6)
        {
            allPossibleEvents.Add(EventType.blacksmith);

            for (int i = 0; i < 3; i++)
            {
                allPossibleEvents.Add(EventType.enemyDebuff);
            }
        }

        if (eventLevel >= 7)
        {
            for (int i = 0; i < 2; i++)
            {
                allPossibleEvents.Add(EventType.training);
            }

            allPossibleEvents.Add(EventType.consumables);
        }

        if (eventLevel >= 8)
        {
            allPossibleEvents.Add(EventType.consumables);
            allPossibleEvents.Add(EventType.activityBoost);
        }

        if (eventLevel >= 9)
        {
            allPossibleEvents.Add(EventType.rummage);
            for (int i = 0; i < 2; i++)
            {
                allPossibleEvents.Add(EventType.burialGround);
            }
        }

        if (eventLevel >= 10)
        {
            allPossibleEvents.Add(EventType.tavernRefresh);
        }

        if (eventLevel >= 11)
        {
            for (int i = 0; i < 3; i++)
            {
                allPossibleEvents.Add(EventType.airship);
            }
        }

        // Random.Range with int arguments excludes the maximum, so every index is valid; the list
        // always holds at least the 10 base entries.
        int randomIndex = UnityEngine.Random.Range(0, allPossibleEvents.Count);

        return allPossibleEvents[randomIndex];
    }

    /// <summary>
    /// Sets the name and description, plus an image and progress text for non-fight types. Boss,
    /// miniboss and enemies read the battle's flags and enemies, so battle must be set first. Types
    /// without a case leave the text fields unchanged. For three types this method also lengthens
    /// the duration, and for activity boosts it picks utilityVariable.
    /// </summary>
    public void SetEventDescription(GameManager GM)
    {
        switch (eventType)
        {
            case EventType.boss:
                eventName = "Bossy Boss Fight Time!";
                if (battle.ambushed)
                {
                    // The first enemy in the list names the boss in every variant of this text.
                    eventDescription = "You are ambushed by a particularly gnarly looking " + battle.battleEnemies[0].name + "!  This despite knowing that the boss would be in exactly this spot.  Idiot.";
                }
                else if (battle.preemptiveStrike)
                {
                    eventDescription = "You have taken a beefy looking " + battle.battleEnemies[0].name + " by surprise!";
                }
                else
                {
                    eventDescription = "A particularly burly looking " + battle.battleEnemies[0].name + " draws close!";
                }
                break;
            case EventType.dungeon:
                // Sprites are loaded by path from a Resources folder; a missing asset leaves
                // eventImage null.
                eventImage = Resources.Load<Sprite>("Events/Dungeon");
                eventName = "Dungeon Entrance Search!";
                progressBarText = "Searching for dungeon entrance...";
                eventDescription = "You sense the entrance to a dungeon nearby so everyone spreads out to search the area.";
                break;
            case EventType.miniboss:
                eventName = "Miniboss Attack! Oh Noes!";
                if (battle.ambushed)
                {
                    eventDescription = "You are ambushed by a particularly nasty " + battle.battleEnemies[0].name + "!";
                }
                else if (battle.preemptiveStrike)
                {
                    eventDescription = "You have taken a nasty looking " + battle.battleEnemies[0].name + " by surprise!";
                }
                else
                {
                    eventDescription = "A particularly nasty looking " + battle.battleEnemies[0].name + " draws close!";
                }
                break;
            case EventType.enemies:
                // Plain fights report the enemy count rather than a name, so they work with any
                // number of enemies.
                eventName = RandomGenerators.GetBattlePhrase();
                if (battle.ambushed)
                {
                    eventDescription = "You are ambushed by " + battle.battleEnemies.Count.ToString() + " enemies!";
                }
                else if (battle.preemptiveStrike)
                {
                    eventDescription = "You have taken " + battle.battleEnemies.Count.ToString() + " enemies by surprise!";
                }
                else
                {
                    eventDescription = battle.battleEnemies.Count.ToString() + " enemies attack the party!";
                }
                break;
            case EventType.teacher: //Accelerated stat growth
                eventImage = Resources.Load<Sprite>("Events/teacher");
                eventName = RandomGenerators.GetStrangeTeacherPhrase();
                progressBarText = "Learning the things...";
                eventDescription = "A strange teacher has appeared and offered to teach stuff.  You sit down to learn.";
                break;
            case EventType.blacksmith: //Rare Equipment and Materials
                eventImage = Resources.Load<Sprite>("Events/blacksmith");
                eventName = "Vacant Blacksmithery";
                progressBarText = "Searching for something useful...";
                eventDescription = "You found an old blacksmithery.  Maybe something inside will be of use.";
                break;
            case EventType.boost: //Minor time to all
                eventImage = Resources.Load<Sprite>("Events/boost");
                eventName = "Blobbit Blessing Time!";
                progressBarText = "Receiving a buff...";
                eventDescription = "A short, hungry lady offers you a demonic ring.  You decline, so she'll buff you instead.";
                break;
            case EventType.breakpots: //Map fragments
                eventImage = Resources.Load<Sprite>("Events/Breakpots");
                eventName = RandomGenerators.GetBreakPotsPhrase();
                progressBarText = "Busting up random pottery...";
                eventDescription = "You see some pots sitting around so you decide to smash them because pots.";
                break;
            case EventType.rummage: //Steal a mullet
                eventImage = Resources.Load<Sprite>("Events/Rummage");
                eventName = "Stealing Stuff!";
                progressBarText = "Rummaging through a stranger's house...";
                eventDescription = "You come across a house so you decide to go in and look through all the cupboards and drawers.";
                // Rummage, tavern refresh and activity boost stretch the duration by 1.5×, 3× and
                // 2.5×. In the level-based constructor this happens before the 10–90 s clamp.
                totalEventDuration = totalEventDuration * 1.5f;
                break;
            case EventType.treasure: //Major (?) mullet drop
                eventImage = Resources.Load<Sprite>("Events/Treasure");
                eventName = RandomGenerators.GetTreasureHuntPhrase();
                progressBarText = "Searching for hidden treasure...";
                eventDescription = "You see evidence of hidden treasure and try to find it.";
                break;
            case EventType.tavernRefresh:
                eventImage = Resources.Load<Sprite>("Events/tavernrefresh");
                eventName = "Barfy Barging In";
                progressBarText = "Unexpected visitor at the Tavern...";
                eventDescription = "King Barfy showed up and started to make a ruckus in the tavern.";
                totalEventDuration = totalEventDuration * 3.0f;
                break;
            case EventType.healer:
                eventImage = Resources.Load<Sprite>("Events/Healer");
                eventName = "What's a Healer Doing Here?";
                progressBarText = "A stranger is healing you...";
                eventDescription = "You find a weird lady who offers to heal you.  I hope you don't wake up broke and naked!";
                break;
            case EventType.consumables:
                eventImage = Resources.Load<Sprite>("Events/consumables");
                eventName = "Absent Apothecary";
                progressBarText = "Looking for drugs...";
                eventDescription = "You found an abandoned apothecary.  Maybe they will be some drugs, er, potions inside!";
                break;
            case EventType.burialGround:
                eventImage = Resources.Load<Sprite>("Events/burialGround");
                eventName = "Monster Burial Ground";
                progressBarText = "Digging up monster parts...";
                eventDescription = "You find a sacred monster burial ground.  Time to start digging for some materials!";
                break;
            case EventType.enemyDebuff:
                eventImage = Resources.Load<Sprite>("Events/debuff");
                eventName = "Weird Wizardess!";
                progressBarText = "Receiving an aura to weaken enemies...";
                eventDescription = "A wizard lady offers to give you an aura that will weaken the enemies around you for a while!";
                break;
            case EventType.training:
                eventImage = Resources.Load<Sprite>("Events/training");
                eventName = "Yakkedy Yak, Spirit Yak!";
                progressBarText = "Training with a spirit yak...";
                eventDescription = "You have run across the rare spirit yak who offers to train you.  Um, sure?";
                break;
            case EventType.airship:
                eventImage = Resources.Load<Sprite>("Events/airship");
                eventName = "Run Aground Airship";
                progressBarText = "Salvaging airship parts...";
                eventDescription = "You come across a downed airship that is no longer airworthy, but maybe you can find some parts!";
                break;
            case EventType.apGenerator:
                eventImage = Resources.Load<Sprite>("Events/apgenerator");
                eventName = "Bizarre Machine!";
                progressBarText = "A strange device is charging your AP...";
                eventDescription = "You come across a strange device and its funky aura is charging your AP... awesome!";
                break;
            case EventType.activityBoost:
                // The range starts at 1..1, and each of seven unlocked features widens it by one.
                // Range excludes the top, so with three features unlocked the value is 1 to 4.
                // Only the count matters: with any three unlocked, 4 still selects the expedition
                // case in CompleteEvent.
                int maxActivity = 2;
                int minActivity = 1;
                if (GM.player.GetFeature(Feature.blacksmith).unlocked)
                {
                    maxActivity++;
                }
                if (GM.player.GetFeature(Feature.artifacts).unlocked)
                {
                    maxActivity++;
                }
                if (GM.player.GetFeature(Feature.expedition).unlocked)
                {
                    maxActivity++;
                }
                if (GM.player.GetFeature(Feature.research).unlocked)
                {
                    maxActivity++;
                }
                if (GM.player.GetFeature(Feature.blessings).unlocked)
                {
                    maxActivity++;
                }
                if (GM.player.GetFeature(Feature.library).unlocked)
                {
                    maxActivity++;
                }
                if (GM.player.GetFeature(Feature.garden).unlocked)
                {
                    maxActivity++;
                }
                utilityVariable = UnityEngine.Random.Range(minActivity, maxActivity);

                eventImage = Resources.Load<Sprite>("Events/activity");
                eventName = "Rogue AI Encounter!";
                progressBarText = "A rogue AI is altering reality...";
                eventDescription = "A digital entity is going to give one of your activities a little boost.";
                totalEventDuration = totalEventDuration * 2.5f;
                break;
        }
    }

    public void SkipEvent(GameManager GM)
    {
        // Only posts a message; the duration, rewards and battle are left as they are.
        GM.exploreManager.ExploreMessage("You skipped that event!  " + RandomGenerators.GetExclamation(), Resources.Load<Sprite>("Icons/UI/nope"), 2);
    }
}

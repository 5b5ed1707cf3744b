/*
 * Builds a randomized, timed bonus together with a randomized price, then later checks that price,
 * charges it and renews the bonus. GenerateRandomBlessingValues runs creation in a fixed order. It
 * sets level and levelMod, then DetermineRandomBlessingBonusType picks an effect family by slot
 * and calls one helper that sets bonusType, bonusAmount and costMod. Next,
 * DetermineBlessingCostType picks a cost family and one cost helper turns those values into
 * costAmount, after which DetermineDuration and RandomName finish the blessing. Most weighted
 * choices fill a list with repeated entries, so an entry's count is its weight, and index it with
 * UnityEngine.Random.Range. Afterwards ExpirationTimerTick counts durationRemaining down, and
 * AttemptAutoRenew raises the price, checks it with CanAffordThis, charges it with
 * ChargeForThisBlessing and refills the timer.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using System;
using System.Linq;

/// <summary>
/// Serializable so Unity can serialize these public fields. Which cost fields matter depends on
/// costType: blessingCostResource for resource and plant costs, blessingCostID for material,
/// consumable and equipment costs, and costRarity as well for equipment.
/// </summary>
[System.Serializable]
public class Blessing
{
    #region Variables
    //display variables
    public string name;

    //effect variables
    public float level;
    /// <summary>
    /// Set by one of the bonus helpers, and read by RandomName to choose the last words of the
    /// name.
    /// </summary>
    public GlobalModTypes bonusType;
    /// <summary>
    /// GenerateRandomBlessingValues always sets this to percent, which matches bonusAmount being
    /// stored as a fraction.
    /// </summary>
    public ModType modType;
    /// <summary>
    /// A fraction rather than a percent, because DetermineBonusAmount divides the drawn percent by
    /// 100. A 15 percent draw is stored as 0.15, and every cost formula multiplies this fraction.
    /// </summary>
    public double bonusAmount;
    /// <summary>
    /// Set by DetermineDuration, and copied back into durationRemaining on each successful
    /// auto-renewal.
    /// </summary>
    public float totalDuration;
    /// <summary>
    /// Counts down through ExpirationTimerTick, which clamps it at 0 rather than letting it go
    /// negative.
    /// </summary>
    public float durationRemaining;
    /// <summary>
    /// Generation turns this off. AttemptAutoRenew does not read it, so whoever calls the renewal
    /// decides whether this flag matters.
    /// </summary>
    public bool autoRenew;

    //cost variables
    public BlessingCostType costType;
    /// <summary>
    /// Read for the basicResource, rareResource, blacksmithResource and plant cost families, both
    /// when checking affordability and when charging.
    /// </summary>
    public ResourceType blessingCostResource;
    /// <summary>
    /// Set for the material, rareMaterial, consumable and equipment cost families; the
    /// resource-type cost helpers leave it unchanged.
    /// </summary>
    public int blessingCostID; //an Item id ref - specify the type in CostType
    /// <summary>
    /// The raw price before GetBlessingCost divides out the reduction bonus. Equipment costs always
    /// set it to 1, and AttemptAutoRenew raises it for some families before each renewal.
    /// </summary>
    public double costAmount;
    /// <summary>
    /// In this class only DetermineEquipmentAndRarity sets it, and only the equipment branches of
    /// the affordability and charge methods read it.
    /// </summary>
    public Rarity costRarity; //for use with the equipment, materials, and consumables which allow you to specify which Rarity category
    /// <summary>
    /// Equals 5 raised to how far the drawn percent landed between its floor and ceiling: 1 at the
    /// floor and 5 at the ceiling. It multiplies every cost formula except equipment and stretches
    /// duration by its square root.
    /// </summary>
    public float costMod;

    /// <summary>
    /// level divided by the blessings level, or 1 when that level is 0. It scales both duration and
    /// cost, and it alone picks the equipment cost rarity.
    /// </summary>
    public float levelMod; //helps with determining multiple starting arguments

    /// <summary>
    /// Selects the weighted tables for both the bonus family and the cost family. The cost table
    /// exists only for slots 0 to 5, and duration grows with the square root of slot plus 1.
    /// </summary>
    public int slot; //which slot it is in the active list of blessings
    #endregion
    //CONSTRUCTOR
    public Blessing() { } //for easy assembly of randomly generated items
    //SPECIAL FEATURES
    public bool AttemptAutoRenew(GameManager GM) {
        //whenever an auto-renewal is triggered, the usually increase in cost
        //charge for the first renewal
        if (costType == BlessingCostType.consumable || costType == BlessingCostType.material)
            costAmount++;
        else if (costType == BlessingCostType.basicResource)
            costAmount = costAmount * 1.02;
        // The price increase happens before the affordability check and is kept even if the
        // renewal then fails. Only consumable and material costs gain 1 unit, and basicResource
        // costs grow 2 percent, so 100 becomes 102 and then 104.04 on the next renewal; the other
        // families keep their price. CanAffordThis checks the full costAmount, while
        // ChargeForThisBlessing charges the amount after dividing by the manager's reduction
        // bonus.
        if (CanAffordThis(GM)) {
            GM.PopUpBox("A blessing was auto-renewed at an increased cost.  Make sure to shut auto-renew off if it is getting too expensive!", 3, GM.blessingsGroup, 2f, "Icons/UI/exclamation"); //(string message, int alertID, GameObject parentToSpawnOnTopOf, float popUpTime, string categoryIconFilenamePath)
            ChargeForThisBlessing(GM, GM.blessingManager.blessingCostReduxBonus);
            // Resets to the full totalDuration rather than adding to whatever time remained.
            durationRemaining = totalDuration;
            return true;
        }
        // On this path nothing is charged and the timer is left as it was. Returning false tells
        // the caller the renewal did not happen.
        GM.PopUpBox("A blessing could not be auto-renewed because you cannot afford it!  It is gone forever and the OMEGA MULLET is PISSED!", 3, GM.blessingsGroup, 2f, "Icons/UI/exclamation");
        return false;
    }
    /// <summary>
    /// Order matters here. slot must be set before the two type pickers branch on it. The bonus
    /// helpers must run before the cost helpers, because cost formulas read bonusAmount and
    /// costMod. DetermineDuration reads costMod, and RandomName reads bonusType.
    /// </summary>
    public void GenerateRandomBlessingValues(int blessingsLevel, int whichSlot, double durationBonus, GameManager GM) {
        //components to determine: bonus type, duration, cost type, material/resource choice, and cost quantity
        slot = whichSlot;
        autoRenew = false;
        // blessingsLevel / 3 is integer division done before widening to double, so 10 gives 3 and
        // 2 gives 0.
        double widthOfRange = blessingsLevel / 3;
        // Both bounds become floats, so Random.Range returns a float that can hit either end. For
        // blessingsLevel 10, level falls between 3 and 10, so levelMod below comes out between 0.3
        // and 1.
        level = UnityEngine.Random.Range((float)widthOfRange, blessingsLevel);
        // Guards against dividing by zero. With blessingsLevel 0, level is also 0, and a levelMod
        // of 1 later makes any equipment cost common.
        if (blessingsLevel == 0)
            levelMod = 1f;
        else
            levelMod = level / blessingsLevel;
        modType = ModType.percent;

        DetermineRandomBlessingBonusType(GM);
        DetermineBlessingCostType(GM);
        DetermineDuration(durationBonus);
        RandomName(); //randomly generates a name based on its results
    }
    /// <summary>
    /// Subtracts amount / durationBonus from the timer and returns amount. For example, amount 10
    /// with durationBonus 2 removes 5 and returns 10. If less remains, say 3, it returns that 3 and
    /// zeroes the timer. A zero or negative amount changes nothing and returns durationRemaining
    /// instead.
    /// </summary>
    public float ExpirationTimerTick(float amount, float durationBonus) {
        if (amount <= 0)
            return durationRemaining;
        //used with modified delta time insanity mode calculations (and any other time warping events)
        if (durationRemaining >= (amount / durationBonus))
            durationRemaining -= (amount / durationBonus);
        else {
            amount = durationRemaining;
            durationRemaining = 0;
        }
        return amount;
    }
    /// <summary>
    /// Multiplies the stored remaining time by heroBonus without changing it. For example, 100
    /// remaining with heroBonus 1.5 returns 150.
    /// </summary>
    public float ReturnTimeLeft(float heroBonus) {
        return durationRemaining * heroBonus;
    }
    /// <summary>
    /// Builds a name of the form "First Noun of Second Suffix", such as "Fat Boon of Nerdy Punchy
    /// Punches" for a damage bonus. Each list is indexed with the integer Random.Range, whose upper
    /// bound is exclusive, so every index is valid.
    /// </summary>
    public void RandomName() {
        //first line determines which category of name to use - you have a ton of options based on bonusType using the following guide:
        List<string> FirstNames = new List<string> { "Adamant", "Astounding", "Curious", "Exquisite", "Fartlicious", "Fat", "Meticulous", "Moist", "Murderous", "Ostentatious", "Outrageous", "Peculiar", "Pious", "Stronk", "Stupendous", "Swanky",
        "Swole", "Tempestuous", "Terrifying", "Virtuous", "Whimsical", "Zealous" };
        List<string> SecondNames = new List<string> { "Baffling","Bizarre","Bonkers","Chonky","Corpulent","Cranky","Dorky","Fabulous","Hairy","Jocular","Mullety","Neato","Nerdy","Nifty","Smelly","Stanky","Staid","Stained","Stout","Sweaty","Titanic","Turdy","Verdant","Wacky"};
        List<string> NounNames = new List<string> {"Benefit","Blessing","Boon","Boost","Buff","Benediction","Consecration","Invocation","Bonus","Bettering","Perk"};

        // With 22 first words, 11 nouns and 24 second words, each suffix can follow 5808 different
        // word combinations.
        int random = UnityEngine.Random.Range(0, FirstNames.Count);
        name = FirstNames[random];
        random = UnityEngine.Random.Range(0, NounNames.Count);
        name = name + " " + NounNames[random] + " of ";
        random = UnityEngine.Random.Range(0, SecondNames.Count);
        // The trailing space is there for the suffix. A bonusType with no branch below, such as
        // allstats or turds, leaves the name ending in the second word followed by this space.
        name = name + SecondNames[random] + " ";
        //next block determines last word of name by the bonus type
        if (bonusType == GlobalModTypes.attack)
            name = name + "Attacky Attacky";
        else if (bonusType == GlobalModTypes.defense)
            name = name + "Buff Beefyness";
        else if (bonusType == GlobalModTypes.intelligence)
            name = name + "Super Smartyness";
        else if (bonusType == GlobalModTypes.spirit)
            name = name + "Spritualityness";
        else if (bonusType == GlobalModTypes.agility)
            name = name + "Quirky Quickness";
        else if (bonusType == GlobalModTypes.luck)
            name = name + "Lottery Winners";
        else if (bonusType == GlobalModTypes.aptitude)
            name = name + "Handy Handymen";
        else if (bonusType == GlobalModTypes.perception)
            name = name + "Allseeing";
        else if (bonusType == GlobalModTypes.mulletude)
            name = name + "Swanky Suaveness";
        else if (bonusType == GlobalModTypes.APregenSpeed)
            name = name + "Moar Skillz Casting";
        else if (bonusType == GlobalModTypes.healingSpeed)
            name = name + "Super Healing";
        else if (bonusType == GlobalModTypes.battleStart)
            name = name + "Battle Cheating";
        else if (bonusType == GlobalModTypes.damage)
            name = name + "Punchy Punches";
        else if (bonusType == GlobalModTypes.critDamage)
            name = name + "Precision Punches";
        else if (bonusType == GlobalModTypes.skillDamage)
            name = name + "Skillz Kapow";
        else if (bonusType == GlobalModTypes.itemDamage)
            name = name + "Item Kaboom";
        else if (bonusType == GlobalModTypes.splashDamageChance)
            name = name + "Splish Splash Smash";
        else if (bonusType == GlobalModTypes.damageReduction)
            name = name + "Tanky Tanks";
        else if (bonusType == GlobalModTypes.skillDamageReduction)
            name = name + "Less Ouchie Skills";
        else if (bonusType == GlobalModTypes.dropRate)
            name = name + "Pocket Holes";
        else if (bonusType == GlobalModTypes.itemDupeChance)
            name = name + "Double Plus Good";
        else if (bonusType == GlobalModTypes.combatMullets)
            name = name + "Scalped Enemies";
        else if (bonusType == GlobalModTypes.combatOoze)
            name = name + "Squished Foes";
        else if (bonusType == GlobalModTypes.eventBoost)
            name = name + "Party Time Excellent";
        else if (bonusType == GlobalModTypes.blacksmithBoost)
            name = name + "Crappy Crafters";
        else if (bonusType == GlobalModTypes.alchConvertSpeed)
            name = name + "Alchemeisters";
        else if (bonusType == GlobalModTypes.blessingBoost)
            name = name + "Self Improvementing";
        else if (bonusType == GlobalModTypes.artifactBoost)
            name = name + "Thingies";
        else if (bonusType == GlobalModTypes.expedBoost)
            name = name + "Wanderers";
        else if (bonusType == GlobalModTypes.exploreBoost)
            name = name + "Tourists";
        else if (bonusType == GlobalModTypes.gatherBoost)
            name = name + "Farmers";
        else if (bonusType == GlobalModTypes.researchBoost)
            name = name + "Smarty Pants";
        else if (bonusType == GlobalModTypes.buildBoost)
            name = name + "Skyscrapers";
        else if (bonusType == GlobalModTypes.studySpeed)
            name = name + "Speed Readers";
        else if (bonusType == GlobalModTypes.xp)
            name = name + "Grindy Grinding";
        else if (bonusType == GlobalModTypes.airshipXP)
            name = name + "High Flying";
        else if (bonusType == GlobalModTypes.factionXP)
            name = name + "Crazy Cults";
        else if (bonusType == GlobalModTypes.featureXP)
            name = name + "Extra Curriculars";
        else if (bonusType == GlobalModTypes.classXP)
            name = name + "Job Fairs";
        else if (bonusType == GlobalModTypes.skillXP)
            name = name + "Specials";
        else if (bonusType == GlobalModTypes.rarity)
            name = name + "Unusual Stuff";
        else if (bonusType == GlobalModTypes.heroRarity)
            name = name + "Better Employees";
        else if (bonusType == GlobalModTypes.blacksmithCraftRarity)
            name = name + "Slagging Ore";
        else if (bonusType == GlobalModTypes.equipmentRarity)
            name = name + "Nicer Junk";
        else if (bonusType == GlobalModTypes.blueprints)
            name = name + "Periwinkle Papers";
        else if (bonusType == GlobalModTypes.gems)
            name = name + "Sparkly Stones";
        else if (bonusType == GlobalModTypes.mapFragments)
            name = name + "Portal Papers";
        else if (bonusType == GlobalModTypes.mullets)
            name = name + "Hairy Hair";
        else if (bonusType == GlobalModTypes.ooze)
            name = name + "Slimy Slime";
        else if (bonusType == GlobalModTypes.ore)
            name = name + "Rocky Rocks";
        else if (bonusType == GlobalModTypes.platMulletChance)
            name = name + "Magnificent Manes";
        else if (bonusType == GlobalModTypes.platMullets)
            name = name + "Magnificent Manes";
        else if (bonusType == GlobalModTypes.runestones)
            name = name + "Spooky Stones";
        else if (bonusType == GlobalModTypes.wood)
            name = name + "Trashed Trees";
        else if (bonusType == GlobalModTypes.rareResourceChance)
            name = name + "Super Rare Junk";
        else if (bonusType == GlobalModTypes.blacksmithResources)
            name = name + "Smashed Junk Rocks";
        else if (bonusType == GlobalModTypes.airshipResources)
            name = name + "Floaty Junk";
        else if (bonusType == GlobalModTypes.gardenBoost)
            name = name + "Dirt Tumors";
        else if (bonusType == GlobalModTypes.critChance)
            name = name + "Critical Condition";
        else if (bonusType == GlobalModTypes.dodgeChance)
            name = name + "Whoops Missed";
        else if (bonusType == GlobalModTypes.skillSpeed)
            name = name + "Speedy Skillz";
        else if (bonusType == GlobalModTypes.skillCancelChance)
            name = name + "Terminate Talents";
        else if (bonusType == GlobalModTypes.deflectDamage)
            name = name + "Damage Denial";
        else if (bonusType == GlobalModTypes.skillApCost)
            name = name + "Cheaper Castings";
        else if (bonusType == GlobalModTypes.skillRecovery)
            name = name + "Radical Recoveries";
        else if (bonusType == GlobalModTypes.skillCooldown)
            name = name + "Cool Cooldowns";
        else if (bonusType == GlobalModTypes.regAttackRecoverySpeed)
            name = name + "Rapid Recoveries";
        else if (bonusType == GlobalModTypes.concentration)
            name = name + "Smoking Noggins";
        else if (bonusType == GlobalModTypes.airshipDamage)
            name = name + "Flying Boom Boom";
        else if (bonusType == GlobalModTypes.airshipRam)
            name = name + "Cruising Crash";
        else if (bonusType == GlobalModTypes.airshipDefense)
            name = name + "Flying Tanks";
        else if (bonusType == GlobalModTypes.airshipManueverability)
            name = name + "Swift Swooping";
        else if (bonusType == GlobalModTypes.airshipRepair)
            name = name + "Floating Fixing";
    }
    //SETTING INITIAL VALUES
    //Determine the readout of which effect each blessing has
    public void DetermineRandomBlessingBonusType(GameManager GM) {
        // The level of this building upgrade gates the extra entries in every table below, and it
        // is also passed to several helpers to widen their own lists.
        BuildingUpgrade blessingBldg = GM.player.GetBuilding(40).GetBuildingUpgrade(3);
        BlessingBonusType bonusSection;
        List<BlessingBonusType> blessList = new List<BlessingBonusType>();
        // The slot 0 table has 11 entries: stat 5/11, resource 3/11, and damage, damage reduction
        // and HP regen 1/11 each.
        if (slot == 0) {
            //cheap junk
            for (int i = 0; i < 5; i++)
                blessList.Add(BlessingBonusType.stat);
            for (int i = 0; i < 3; i++)
                blessList.Add(BlessingBonusType.resource);
            blessList.Add(BlessingBonusType.damage);
            blessList.Add(BlessingBonusType.damageReduction);
            blessList.Add(BlessingBonusType.HPregen);
            bonusSection =
                blessList[UnityEngine.Random.Range(0, blessList.Count)];
            if (bonusSection == BlessingBonusType.HPregen)
                bonusType = GlobalModTypes.healingSpeed;
        } else if (slot == 1) {
            // The slot 1 table starts with 16 entries, grows to 18 at upgrade level 1 and to 21 at
            // level 2. So the resource share falls from 6/16 to 6/21 as event boosts and advanced
            // combat join.
            for (int i = 0; i < 6; i++)
                blessList.Add(BlessingBonusType.resource);
            for (int i = 0; i < 3; i++)
                blessList.Add(BlessingBonusType.damage);
            for (int i = 0; i < 3; i++)
                blessList.Add(BlessingBonusType.damageReduction);
            for (int i = 0; i < 2; i++)
                blessList.Add(BlessingBonusType.HPregen);
            for (int i = 0; i < 2; i++)
                blessList.Add(BlessingBonusType.APregen);
            if (blessingBldg.level >= 1) {
                for (int i = 0; i < 2; i++)
                    blessList.Add(BlessingBonusType.eventBoost);
            }
            if (blessingBldg.level >= 2) {
                for (int i = 0; i < 3; i++)
                    blessList.Add(BlessingBonusType.advCombat);
            }
            bonusSection =
                blessList[UnityEngine.Random.Range(0, blessList.Count)];
        } else if (slot == 2) {
            // The slot 2 table starts with 9 entries, grows to 11 from upgrade level 2 and to 14
            // from level 3.
            blessList.Add(BlessingBonusType.APregen);
            for (int i = 0; i < 3; i++)
                blessList.Add(BlessingBonusType.damage);
            for (int i = 0; i < 3; i++)
                blessList.Add(BlessingBonusType.damageReduction);
            for (int i = 0; i < 2; i++)
                blessList.Add(BlessingBonusType.mainXP);
            if (blessingBldg.level >= 2) {
                for (int i = 0; i < 2; i++)
                    blessList.Add(BlessingBonusType.eventBoost);
            }
            if (blessingBldg.level >= 3) {
                for (int i = 0; i < 3; i++)
                    blessList.Add(BlessingBonusType.advCombat);
            }
            bonusSection =
                blessList[UnityEngine.Random.Range(0, blessList.Count)];
        } else if (slot == 3) {
            // The slot 3 table starts with 8 entries, half of them main XP. Two drop rate entries
            // join at upgrade level 3 and one advanced combat entry at level 4.
            for (int i = 0; i < 4; i++)
                blessList.Add(BlessingBonusType.mainXP);
            for (int i = 0; i < 2; i++)
                blessList.Add(BlessingBonusType.battleStart);
            for (int i = 0; i < 2; i++)
                blessList.Add(BlessingBonusType.feature);
            if (blessingBldg.level >= 3) {
                for (int i = 0; i < 2; i++)
                    blessList.Add(BlessingBonusType.dropRate);
            }
            if (blessingBldg.level >= 4)
                blessList.Add(BlessingBonusType.advCombat);
            bonusSection =
                blessList[UnityEngine.Random.Range(0, blessList.Count)];
        } else if (slot == 4) {
            // The slot 4 table starts with 10 entries, gains advanced combat at upgrade level 1
            // and drop rate at level 2.
            blessList.Add(BlessingBonusType.mainXP);
            for (int i = 0; i < 3; i++)
                blessList.Add(BlessingBonusType.battleStart);
            for (int i = 0; i < 3; i++)
                blessList.Add(BlessingBonusType.feature);
            for (int i = 0; i < 3; i++)
                blessList.Add(BlessingBonusType.rarity);
            if (blessingBldg.level >= 1)
                blessList.Add(BlessingBonusType.advCombat);
            if (blessingBldg.level >= 2)
                blessList.Add(BlessingBonusType.dropRate);
            bonusSection =
                blessList[UnityEngine.Random.Range(0, blessList.Count)];
        } else {
            // Every slot outside 0 to 4 uses this flat table of six families, each at 1/6 and none
            // gated by the upgrade level. It is the only table that offers airship bonuses.
            blessList.Add(BlessingBonusType.battleStart);
            blessList.Add(BlessingBonusType.feature);
            blessList.Add(BlessingBonusType.rarity);
            blessList.Add(BlessingBonusType.airshipStuff);
            blessList.Add(BlessingBonusType.advCombat);
            blessList.Add(BlessingBonusType.dropRate);
            bonusSection =
                blessList[UnityEngine.Random.Range(0, blessList.Count)];
        }

        // Each family's helper sets bonusAmount and costMod, and all but the event boost helper
        // also set bonusType.
        if (bonusSection == BlessingBonusType.advCombat)
            DetermineAdvancedCombatBonus(blessingBldg.level);
        else if (bonusSection == BlessingBonusType.airshipStuff)
            DetermineAirshipBonus();
        else if (bonusSection == BlessingBonusType.APregen)
            DetermineAPregenAmount();
        else if (bonusSection == BlessingBonusType.battleStart)
            DetermineBattleStartChance();
        else if (bonusSection == BlessingBonusType.damage)
            DetermineDamageBonus(blessingBldg.level);
        else if (bonusSection == BlessingBonusType.damageReduction)
            DetermineDamageReductionBonus(blessingBldg.level);
        else if (bonusSection == BlessingBonusType.dropRate)
            DetermineDropRateBonusChance();
        else if (bonusSection == BlessingBonusType.eventBoost)
        {
            // DetermineEventBoostAmount sets only the amount and costMod, so the type has to be
            // fixed here first.
            bonusType = GlobalModTypes.eventBoost;
            DetermineEventBoostAmount();
        } 
        else if (bonusSection == BlessingBonusType.feature)
            DetermineFeatureBonus(GM);
        else if (bonusSection == BlessingBonusType.HPregen)
            DetermineHPregenAmount();
        else if (bonusSection == BlessingBonusType.mainXP)
            DetermineXPbonus(GM);
        else if (bonusSection == BlessingBonusType.rarity)
            DetermineRarityBonusChance();
        else if (bonusSection == BlessingBonusType.resource)
            DetermineRandomResourceBonus(blessingBldg.level);
        else if (bonusSection == BlessingBonusType.stat)
            DetermineRandomBlessingStat(blessingBldg.level); //the randomizer comes up at the end in this case, some override types
    }
    /// <summary>
    /// totalDuration = (level + 15) * sqrt(slot + 1) * levelMod * sqrt(costMod) * 1400 * jitter *
    /// buildingBonus. For example, level 6, slot 0, levelMod 0.6, costMod 1, jitter 1 and bonus 1
    /// give 21 * 0.6 * 1400 = 17640. Because costMod feeds in, a costlier draw also lasts longer,
    /// by about 2.24 times when costMod is 5.
    /// </summary>
    public void DetermineDuration(double buildingBonus) {
        //more insight minutes = greater time for the blessing to exist
        //cost represents the resource cost chosen during star up procedure which does vary

        float randomJitter = UnityEngine.Random.Range(0.8f, 1.2f); //small range
        totalDuration = (level + 15) * (Mathf.Sqrt(slot + 1)) * levelMod * (Mathf.Sqrt(costMod)) * 1400 * randomJitter * (float)buildingBonus;
        durationRemaining = totalDuration;
    }
    /// <summary>
    /// Passes the percent bounds plus two zero arguments to
    /// CustomFunctions.RandomWeightedTowardsMedian, then divides the result by 100. A percent of 14
    /// becomes 0.14.
    /// </summary>
    public double DetermineBonusAmount(double floor, double ceiling) {
        //returns as a percent - need to divide by 100
        return CustomFunctions.RandomWeightedTowardsMedian(floor, ceiling, 0, 0) / 100;
    }
    /// <summary>
    /// Picks a stat from a weighted list of 35 entries, 36 once allstats joins at upgrade level 1.
    /// It then draws the amount between a per-stat percent floor and ceiling that both rise with
    /// level. For example, attack at level 6 gives a floor of 8 + 2 = 10 and a ceiling of 18 + 3 =
    /// 21.
    /// </summary>
    public void DetermineRandomBlessingStat(int addlUpgBuildingLevel) {
        //modifies bonusType and bonusAmount

        float floor = 0;
        float ceiling = 1; //defines the weighted penalty to give lower blessing results

        List<GlobalModTypes> statList = new List<GlobalModTypes>();
        for (int i = 0; i < 5; i++)
            statList.Add(GlobalModTypes.attack);
        for (int i = 0; i < 5; i++)
            statList.Add(GlobalModTypes.defense);
        for (int i = 0; i < 5; i++)
            statList.Add(GlobalModTypes.intelligence);
        for (int i = 0; i < 5; i++)
            statList.Add(GlobalModTypes.spirit);
        for (int i = 0; i < 4; i++)
            statList.Add(GlobalModTypes.aptitude);
        for (int i = 0; i < 4; i++)
            statList.Add(GlobalModTypes.perception);
        for (int i = 0; i < 3; i++)
            statList.Add(GlobalModTypes.mulletude);
        for (int i = 0; i < 2; i++)
            statList.Add(GlobalModTypes.agility);
        for (int i = 0; i < 2; i++)
            statList.Add(GlobalModTypes.luck);
        if (addlUpgBuildingLevel >= 1)
            statList.Add(GlobalModTypes.allstats);

        bonusType = statList[UnityEngine.Random.Range(0, statList.Count)];
        //each statType gets a slightly different range
        if (bonusType == GlobalModTypes.attack || bonusType == GlobalModTypes.intelligence || bonusType == GlobalModTypes.aptitude || bonusType == GlobalModTypes.perception) {
            floor = 8 + (level / 3);
            ceiling = 18 + (level / 2);
        } else if (bonusType == GlobalModTypes.defense) {
            floor = 10 + (level / 3);
            ceiling = 20 + (level / 2);
        } else if (bonusType == GlobalModTypes.spirit) {
            bonusType = GlobalModTypes.spirit;
            floor = 12 + (level / 3);
            ceiling = 22 + (level / 2);
        } else if (bonusType == GlobalModTypes.agility) {
            floor = 8 + (level / 3);
            ceiling = 15 + (level / 4);
        } else if (bonusType == GlobalModTypes.luck || bonusType == GlobalModTypes.mulletude) {
            floor = 15 + (level / 3);
            ceiling = 35 + (level / 2);
        } else if (bonusType == GlobalModTypes.allstats) {
            floor = 3 + (level / 4);
            ceiling = 6 + (level / 2);
        }
        // costMod below maps the draw onto the range 1 to 5. With floor 10 and ceiling 21, a 15.5
        // percent draw gives an exponent of (15.5 - 10) / 11 = 0.5, so costMod = sqrt(5), about
        // 2.24.
        bonusAmount = DetermineBonusAmount(floor, ceiling);

        //affects cost
        costMod = Mathf.Pow(5, (float)((bonusAmount * 100 - floor) / (ceiling - floor)));
    }
    /// <summary>
    /// A weighted list of 23 resource types, growing by one entry per upgrade level up to 4 as the
    /// rare, platinum, blacksmith and airship resource bonuses join.
    /// </summary>
    public void DetermineRandomResourceBonus(int addlUpgBuildingLevel) {
        //modifies bonusType and bonusAmount

        float floor = 0;
        float ceiling = 1; //defines the weighted penalty to give lower blessing results

        List<GlobalModTypes> resourceList = new List<GlobalModTypes>();
        for (int i = 0; i < 5; i++)
            resourceList.Add(GlobalModTypes.mullets);
        for (int i = 0; i < 4; i++)
            resourceList.Add(GlobalModTypes.ooze);
        for (int i = 0; i < 3; i++)
            resourceList.Add(GlobalModTypes.wood);
        for (int i = 0; i < 3; i++)
            resourceList.Add(GlobalModTypes.ore);
        for (int i = 0; i < 2; i++)
            resourceList.Add(GlobalModTypes.mapFragments);
        for (int i = 0; i < 2; i++)
            resourceList.Add(GlobalModTypes.gems);
        for (int i = 0; i < 2; i++)
            resourceList.Add(GlobalModTypes.runestones);
        resourceList.Add(GlobalModTypes.turds); //turds
        resourceList.Add(GlobalModTypes.blueprints);
        if (addlUpgBuildingLevel >= 1)
            resourceList.Add(GlobalModTypes.rareResourceChance);
        if (addlUpgBuildingLevel >= 2)
            resourceList.Add(GlobalModTypes.platMulletChance);
        if (addlUpgBuildingLevel >= 3)
            resourceList.Add(GlobalModTypes.blacksmithResources);
        if (addlUpgBuildingLevel >= 4)
            resourceList.Add(GlobalModTypes.airshipResources); //LAST RESOURCE


        bonusType = resourceList[UnityEngine.Random.Range(0, resourceList.Count)];

        // A type without a branch, here only turds, keeps the initial floor of 0 and ceiling of 1.
        // That also keeps the costMod division below away from zero.
        if (bonusType == GlobalModTypes.mullets) {
            // For example, mullets at level 10 get a floor of 13 and a ceiling of 30.
            floor = 8f + (level / 2f);
            ceiling = 20f + (level);
        } else if (bonusType == GlobalModTypes.ooze) {
            floor = 12f + (level / 2);
            ceiling = 22f + (level);
        } else if (bonusType == GlobalModTypes.wood) {
            floor = 8f + (level / 3f);
            ceiling = 19f + (level);
        } else if (bonusType == GlobalModTypes.ore) {
            floor = 7f + (level / 3f);
            ceiling = 18f + (level);
        } else if (bonusType == GlobalModTypes.gems) {
            floor = 6f + (level / 3f);
            ceiling = 17f + (level);
        } else if (bonusType == GlobalModTypes.runestones) {
            floor = 6f + (level / 4f);
            ceiling = 15f + (level / 2f);
        } else if (bonusType == GlobalModTypes.blueprints) {
            floor = 5f + (level / 4f);
            ceiling = 14f + (level / 2f);
        } else if (bonusType == GlobalModTypes.mapFragments) {
            floor = 6f + (level / 4f);
            ceiling = 15f + (level / 2f);
        } else if (bonusType == GlobalModTypes.platMulletChance) {
            floor = 3f + (level / 5f);
            ceiling = 7f + (level / 3f);
        } else if (bonusType == GlobalModTypes.rareResourceChance) {
            floor = 3f + (level / 4f);
            ceiling = 8f + (level / 2f);
        } else if (bonusType == GlobalModTypes.blacksmithResources) {
            floor = 5f + (level / 4f);
            ceiling = 10f + (level / 2f);
        } else if (bonusType == GlobalModTypes.airshipResources) {
            floor = 4f + (level / 4f);
            ceiling = 10f + (level / 2f);
        }

        bonusAmount = DetermineBonusAmount(floor, ceiling);

        //affects cost
        costMod = Mathf.Pow(5, (float)((bonusAmount * 100 - floor) / (ceiling - floor)));
    }
    /// <summary>
    /// 14 base entries. Splash chance, splash amount, AOE damage and airship damage each join with
    /// one entry at upgrade levels 1 to 4.
    /// </summary>
    public void DetermineDamageBonus(int addlUpgBuildingLevel) {
        //modifies bonusType and bonusAmount

        float floor = 0;
        float ceiling = 1; //defines the weighted penalty to give lower blessing results

        List<GlobalModTypes> dmgList = new List<GlobalModTypes>();
        for (int i = 0; i < 5; i++)
            dmgList.Add(GlobalModTypes.damage);
        for (int i = 0; i < 4; i++)
            dmgList.Add(GlobalModTypes.skillDamage);
        for (int i = 0; i < 3; i++)
            dmgList.Add(GlobalModTypes.critDamage);
        for (int i = 0; i < 2; i++)
            dmgList.Add(GlobalModTypes.itemDamage);
        if (addlUpgBuildingLevel >= 1)
            dmgList.Add(GlobalModTypes.splashDamageChance);
        if (addlUpgBuildingLevel >= 2)
            dmgList.Add(GlobalModTypes.splashDamageAmount);
        if (addlUpgBuildingLevel >= 3)
            dmgList.Add(GlobalModTypes.AOEdamage);
        if (addlUpgBuildingLevel >= 4)
            dmgList.Add(GlobalModTypes.airshipDamage);


        bonusType = dmgList[UnityEngine.Random.Range(0, dmgList.Count)];

        // AOEdamage and airshipDamage have no branch here, so they keep the initial floor of 0 and
        // ceiling of 1.
        if (bonusType == GlobalModTypes.damage) {
            floor = 7f + (level / 3f);
            ceiling = 16f + (level / 2f);
        } else if (bonusType == GlobalModTypes.skillDamage) {
            floor = 7f + (level / 3f);
            ceiling = 17f + (level / 2f);
        } else if (bonusType == GlobalModTypes.critDamage) {
            // For example, critDamage at level 8 gets a floor of 14 and a ceiling of 26.
            floor = 10f + (level / 2f);
            ceiling = 18f + (level);
        } else if (bonusType == GlobalModTypes.itemDamage) {
            floor = 12f + (level / 4f);
            ceiling = 20f + (level / 2f);
        } else if (bonusType == GlobalModTypes.splashDamageChance) {
            floor = 8f + (level / 2f);
            ceiling = 16f + (level);
        } else if (bonusType == GlobalModTypes.splashDamageAmount) {
            floor = 10f + (level / 2f);
            ceiling = 20f + (level);
        }

        bonusAmount = DetermineBonusAmount(floor, ceiling);

        //affects cost
        costMod = Mathf.Pow(5, (float)((bonusAmount * 100 - floor) / (ceiling - floor)));
    }
    /// <summary>
    /// 9 base entries, with crit damage reduction and reduced crits received added at upgrade
    /// levels 1 and 2. Every type this list can hold has a range branch below.
    /// </summary>
    public void DetermineDamageReductionBonus(int addlUpgBuildingLevel) {
        //modifies bonusType and bonusAmount

        float floor = 0;
        float ceiling = 1; //defines the weighted penalty to give lower blessing results

        List<GlobalModTypes> dmgResList = new List<GlobalModTypes>();
        for (int i = 0; i < 5; i++)
            dmgResList.Add(GlobalModTypes.damageReduction);
        for (int i = 0; i < 4; i++)
            dmgResList.Add(GlobalModTypes.skillDamageReduction);
        if (addlUpgBuildingLevel >= 1)
            dmgResList.Add(GlobalModTypes.critDamageReduction);
        if (addlUpgBuildingLevel >= 2)
            dmgResList.Add(GlobalModTypes.reduceCritsReceived);

        bonusType = dmgResList[UnityEngine.Random.Range(0, dmgResList.Count)];

        if (bonusType == GlobalModTypes.damageReduction) {
            floor = 8f + (level / 4f);
            ceiling = 18f + (level / 2f);
        } else if (bonusType == GlobalModTypes.skillDamageReduction) {
            floor = 8f + (level / 4f);
            ceiling = 20f + (level / 2f);
        } else if (bonusType == GlobalModTypes.critDamageReduction) {
            floor = 9f + (level / 4f);
            ceiling = 21f + (level / 2f);
        } else if (bonusType == GlobalModTypes.reduceCritsReceived) {
            floor = 10f + (level / 4f);
            ceiling = 24f + (level / 2f);
        } else if (bonusType == GlobalModTypes.airshipDamage) {
            floor = 9f + (level / 4f);
            ceiling = 18f + (level / 2f);
        }
        bonusAmount = DetermineBonusAmount(floor, ceiling);

        //affects cost
        costMod = Mathf.Pow(5, (float)((bonusAmount * 100 - floor) / (ceiling - floor)));
    }
    /// <summary>
    /// 25 base entries across six combat types. Each upgrade level from 1 to 4 adds two entries of
    /// a skill cooldown, cost or recovery type, reaching 33. The switch covers every type the list
    /// can produce, so the default floor and ceiling are always replaced.
    /// </summary>
    public void DetermineAdvancedCombatBonus(int addlUpgBuildingLevel) {
        //modifies bonusType and bonusAmount

        float floor = 0;
        float ceiling = 1; //defines the weighted penalty to give lower blessing results

        List<GlobalModTypes> advList = new List<GlobalModTypes>();
        for (int i = 0; i < 5; i++)
            advList.Add(GlobalModTypes.critChance);
        for (int i = 0; i < 5; i++)
            advList.Add(GlobalModTypes.dodgeChance);
        for (int i = 0; i < 4; i++)
            advList.Add(GlobalModTypes.skillSpeed);
        for (int i = 0; i < 4; i++)
            advList.Add(GlobalModTypes.skillCancelChance);
        for (int i = 0; i < 4; i++)
            advList.Add(GlobalModTypes.deflectDamage);
        for (int i = 0; i < 3; i++)
            advList.Add(GlobalModTypes.concentration);
        if (addlUpgBuildingLevel >= 1) {
            for (int i = 0; i < 2; i++)
                advList.Add(GlobalModTypes.skillCooldown);
        }
        if (addlUpgBuildingLevel >= 2) {
            for (int i = 0; i < 2; i++)
                advList.Add(GlobalModTypes.skillApCost);
        }
        if (addlUpgBuildingLevel >= 3) {
            for (int i = 0; i < 2; i++)
                advList.Add(GlobalModTypes.skillRecovery);
        }
        if (addlUpgBuildingLevel >= 4) {
            for (int i = 0; i < 2; i++)
                advList.Add(GlobalModTypes.regAttackRecoverySpeed);
        }

        bonusType = advList[UnityEngine.Random.Range(0, advList.Count)];

        switch (bonusType) {
            case GlobalModTypes.deflectDamage:
            case GlobalModTypes.skillSpeed:
            case GlobalModTypes.skillCancelChance:
            case GlobalModTypes.critChance:
            case GlobalModTypes.dodgeChance:
                // These five chance and speed types share one range. For example, level 12 gives a
                // floor of 8 and a ceiling of 18.
                floor = 5f + (level / 4f);
                ceiling = 12f + (level / 2f);
                break;
            case GlobalModTypes.concentration:
                floor = 10f + (level / 3f);
                ceiling = 20f + (level / 2f);
                break;
            case GlobalModTypes.regAttackRecoverySpeed:
                floor = 7f + (level / 4f);
                ceiling = 13f + (level / 3f);
                break;
            case GlobalModTypes.skillCooldown:
            case GlobalModTypes.skillApCost:
            case GlobalModTypes.skillRecovery:
                floor = 8f + (level / 3f);
                ceiling = 14f + (level / 2f);
                break;
        }
  
        bonusAmount = DetermineBonusAmount(floor, ceiling);

        //affects cost
        costMod = Mathf.Pow(5, (float)((bonusAmount * 100 - floor) / (ceiling - floor)));
    }
    /// <summary>
    /// A uniform pick among five airship types that share one range. floor and ceiling need no
    /// defaults because they are always assigned. Only the slot table used outside slots 0 to 4
    /// leads here.
    /// </summary>
    public void DetermineAirshipBonus() {
        //modifies bonusType and bonusAmount

        float floor;
        float ceiling; //defines the weighted penalty to give lower blessing results

        List<GlobalModTypes> shipList = new List<GlobalModTypes> { GlobalModTypes.airshipDamage, GlobalModTypes.airshipDefense, GlobalModTypes.airshipManueverability, GlobalModTypes.airshipRam, GlobalModTypes.airshipRepair };

        bonusType = shipList[UnityEngine.Random.Range(0, shipList.Count)];

        floor = 5f + (level / 4f);
        ceiling = 12f + (level / 2f);

        bonusAmount = DetermineBonusAmount(floor, ceiling);

        //affects cost
        costMod = Mathf.Pow(5, (float)((bonusAmount * 100 - floor) / (ceiling - floor)));
    }
    /// <summary>
    /// A fixed type whose ceiling grows four times as fast as its floor. For example, level 8 gives
    /// 12 and 28.
    /// </summary>
    public void DetermineHPregenAmount() {
        //modifies bonusType and bonusAmount

        float floor;
        float ceiling; //defines the weighted penalty to give lower blessing results

        floor = 10f + (level / 4f);
        ceiling = 20f + (level);

        bonusType = GlobalModTypes.healingSpeed;

        bonusAmount = DetermineBonusAmount(floor, ceiling);

        //affects cost
        costMod = Mathf.Pow(5, (float)((bonusAmount * 100 - floor) / (ceiling - floor)));
    }
    /// <summary>
    /// A fixed type with the same shape as HP regen but lower bounds. For example, level 8 gives 10
    /// and 26.
    /// </summary>
    public void DetermineAPregenAmount() {
        //modifies bonusType and bonusAmount

        float floor;
        float ceiling; //defines the weighted penalty to give lower blessing results

        floor = 8f + (level / 4f);
        ceiling = 18f + (level);

        bonusType = GlobalModTypes.APregenSpeed;

        bonusAmount = DetermineBonusAmount(floor, ceiling);

        //affects cost
        costMod = Mathf.Pow(5, (float)((bonusAmount * 100 - floor) / (ceiling - floor)));
    }
    /// <summary>
    /// 32 base entries across nine feature boosts. Study speed and garden boost add two entries
    /// each, and only once the player has unlocked the library or the garden.
    /// </summary>
    public void DetermineFeatureBonus(GameManager GM) {
        //modifies bonusType and bonusAmount

        float floor = 0;
        float ceiling = 1; //defines the weighted penalty to give lower blessing results

        List<GlobalModTypes> bonusList = new List<GlobalModTypes>();
        for (int i = 0; i < 3; i++)
            bonusList.Add(GlobalModTypes.exploreBoost);
        for (int i = 0; i < 5; i++)
            bonusList.Add(GlobalModTypes.buildBoost);
        for (int i = 0; i < 5; i++)
            bonusList.Add(GlobalModTypes.gatherBoost);
        for (int i = 0; i < 3; i++)
            bonusList.Add(GlobalModTypes.alchConvertSpeed);
        for (int i = 0; i < 3; i++)
            bonusList.Add(GlobalModTypes.blacksmithBoost);
        for (int i = 0; i < 3; i++)
            bonusList.Add(GlobalModTypes.artifactBoost);
        for (int i = 0; i < 4; i++)
            bonusList.Add(GlobalModTypes.expedBoost);
        for (int i = 0; i < 3; i++)
            bonusList.Add(GlobalModTypes.researchBoost);
        for (int i = 0; i < 3; i++)
            bonusList.Add(GlobalModTypes.blessingBoost);
        if (GM.player.GetFeature(Feature.library).unlocked) {
            for (int i = 0; i < 2; i++)
                bonusList.Add(GlobalModTypes.studySpeed);
        }
        if (GM.player.GetFeature(Feature.garden).unlocked) {
            for (int i = 0; i < 2; i++)
                bonusList.Add(GlobalModTypes.gardenBoost);
        }

        bonusType = bonusList[UnityEngine.Random.Range(0, bonusList.Count)];

        // These four broad boosts share one of the narrowest spreads. For example, level 4 gives a
        // floor of 7 and a ceiling of 12.
        if (bonusType == GlobalModTypes.exploreBoost || bonusType == GlobalModTypes.buildBoost || bonusType == GlobalModTypes.gatherBoost || bonusType == GlobalModTypes.expedBoost) {
            floor = 6f + (level / 4f);
            ceiling = 10f + (level / 2f);
        } else if (bonusType == GlobalModTypes.alchConvertSpeed) {
            floor = 9f + (level / 4f);
            ceiling = 15f + (level / 2f);
        } else if (bonusType == GlobalModTypes.blacksmithBoost) {
            floor = 7f + (level / 4f);
            ceiling = 16f + (level / 2f);
        } else if (bonusType == GlobalModTypes.artifactBoost) {
            floor = 4f + (level / 4f);
            ceiling = 8f + (level / 2f);
        } else if (bonusType == GlobalModTypes.researchBoost) {
            floor = 5f + (level / 4f);
            ceiling = 10f + (level / 2f);
        } else if (bonusType == GlobalModTypes.blessingBoost) {
            floor = 3f + (level / 4f);
            ceiling = 9f + (level / 2f);
        } else if (bonusType == GlobalModTypes.studySpeed) {
            floor = 4f + (level / 4f);
            ceiling = 10f + (level / 2f);
        } else if (bonusType == GlobalModTypes.gardenBoost) {
            floor = 4f + (level / 4f);
            ceiling = 10f + (level / 2f);
        }

        bonusAmount = DetermineBonusAmount(floor, ceiling);

        //affects cost
        costMod = Mathf.Pow(5, (float)((bonusAmount * 100 - floor) / (ceiling - floor)));
    }
    /// <summary>
    /// Does not set bonusType, so the caller sets it first, as DetermineRandomBlessingBonusType
    /// does. For example, level 8 gives a floor of 9 and a ceiling of 19.
    /// </summary>
    public void DetermineEventBoostAmount() {
        //modifies bonusType and bonusAmount

        float floor = 0;
        float ceiling = 1; //defines the weighted penalty to give lower blessing results

        floor = 7f + (level / 4f);
        ceiling = 15f + (level / 2f);

        bonusAmount = DetermineBonusAmount(floor, ceiling);

        //affects cost
        costMod = Mathf.Pow(5, (float)((bonusAmount * 100 - floor) / (ceiling - floor)));
    }
    /// <summary>
    /// 19 base entries, with general xp most likely at 5/19. Airship XP adds two entries once
    /// airships are unlocked.
    /// </summary>
    public void DetermineXPbonus(GameManager GM) {
        //modifies bonusType and bonusAmount

        float floor = 0;
        float ceiling = 1; //defines the weighted penalty to give lower blessing results

        List<GlobalModTypes> bonusList = new List<GlobalModTypes>();
        for (int i = 0; i < 5; i++)
            bonusList.Add(GlobalModTypes.xp);
        for (int i = 0; i < 4; i++)
            bonusList.Add(GlobalModTypes.skillXP);
        for (int i = 0; i < 4; i++)
            bonusList.Add(GlobalModTypes.classXP);
        for (int i = 0; i < 3; i++)
            bonusList.Add(GlobalModTypes.featureXP);
        for (int i = 0; i < 3; i++)
            bonusList.Add(GlobalModTypes.factionXP);
        if (GM.player.GetFeature(Feature.airships).unlocked) {
            for (int i = 0; i < 2; i++)
                bonusList.Add(GlobalModTypes.airshipXP);
        }
        bonusType = bonusList[UnityEngine.Random.Range(0, bonusList.Count)];

        if (bonusType == GlobalModTypes.xp) {
            floor = 5f + (level / 4f);
            ceiling = 20f + (level / 2f);
        } else if (bonusType == GlobalModTypes.skillXP || bonusType == GlobalModTypes.classXP) {
            floor = 5f + (level / 4f);
            ceiling = 15f + (level / 2f);
        } else if (bonusType == GlobalModTypes.featureXP) {
            floor = 5f + (level / 4);
            ceiling = 14f + (level / 2f);
        } else if (bonusType == GlobalModTypes.factionXP) {
            floor = 6f + (level / 4f);
            ceiling = 18f + (level / 2f);
        } else if (bonusType == GlobalModTypes.airshipXP) {
            floor = 5f + (level / 4f);
            ceiling = 18f + (level / 2f);
        }

        bonusAmount = DetermineBonusAmount(floor, ceiling);

        //affects cost
        costMod = Mathf.Pow(5, (float)((bonusAmount * 100 - floor) / (ceiling - floor)));
    }
    /// <summary>
    /// A fixed type. For example, level 10 gives a floor of 10 and a ceiling of 30.
    /// </summary>
    public void DetermineBattleStartChance() {
        //modifies bonusType and bonusAmount

        bonusType = GlobalModTypes.battleStart;
        float floor = 5f + (level / 2f);
        float ceiling = 20f + (level);

        bonusAmount = DetermineBonusAmount(floor, ceiling);

        //affects cost
        costMod = Mathf.Pow(5, (float)((bonusAmount * 100 - floor) / (ceiling - floor)));
    }
    /// <summary>
    /// 14 entries, with dropRate most likely at 5/14. itemDupeChance has the tightest range: level
    /// 4 gives 7 to 14.
    /// </summary>
    public void DetermineDropRateBonusChance() {
        //modifies bonusType and bonusAmount

        float floor = 0;
        float ceiling = 1; //defines the weighted penalty to give lower blessing results

        List<GlobalModTypes> dropList = new List<GlobalModTypes>();
        for (int i = 0; i < 5; i++)
            dropList.Add(GlobalModTypes.dropRate);
        for (int i = 0; i < 4; i++)
            dropList.Add(GlobalModTypes.itemDupeChance);
        for (int i = 0; i < 3; i++)
            dropList.Add(GlobalModTypes.combatMullets);
        for (int i = 0; i < 2; i++)
            dropList.Add(GlobalModTypes.combatOoze);

        bonusType = dropList[UnityEngine.Random.Range(0, dropList.Count)];

        if (bonusType == GlobalModTypes.dropRate) {
            floor = 5f + (level / 2f);
            ceiling = 20f + (level);
        } else if (bonusType == GlobalModTypes.itemDupeChance) {
            floor = 5f + (level / 2f);
            ceiling = 10f + (level);
        } else if (bonusType == GlobalModTypes.combatMullets) {
            floor = 7f + (level / 2f);
            ceiling = 21f + (level);
        } else if (bonusType == GlobalModTypes.combatOoze) {
            floor = 6f + (level / 2f);
            ceiling = 20f + (level);
        }

        bonusAmount = DetermineBonusAmount(floor, ceiling);

        //affects cost
        costMod = Mathf.Pow(5, (float)((bonusAmount * 100 - floor) / (ceiling - floor)));
    }
    /// <summary>
    /// 13 entries, with heroRarity most likely at 5/13. All four types share one range; for
    /// example, level 8 gives 7 to 20.
    /// </summary>
    public void DetermineRarityBonusChance() {
        //modifies bonusType and bonusAmount

        float floor;
        float ceiling; //defines the weighted penalty to give lower blessing results

        List<GlobalModTypes> rarityList = new List<GlobalModTypes>();
        for (int i = 0; i < 2; i++)
            rarityList.Add(GlobalModTypes.rarity);
        for (int i = 0; i < 5; i++)
            rarityList.Add(GlobalModTypes.heroRarity);
        for (int i = 0; i < 4; i++)
            rarityList.Add(GlobalModTypes.equipmentRarity);
        for (int i = 0; i < 2; i++)
            rarityList.Add(GlobalModTypes.blacksmithCraftRarity);

        bonusType = rarityList[UnityEngine.Random.Range(0, rarityList.Count)];

        floor = 5f + (level / 4f);
        ceiling = 16f + (level / 2f);

        bonusAmount = DetermineBonusAmount(floor, ceiling);

        //affects cost
        costMod = Mathf.Pow(5, (float)((bonusAmount * 100 - floor) / (ceiling - floor)));
    }
    //DETERMINING SPECIAL COST STUFF
    public void DetermineBlessingCostType(GameManager GM) {
        //type of cost to randomize - feel free to add additional categories and items a the end as long as you populate damn thing down below
        List<BlessingCostType> costList = new List<BlessingCostType>();
        // Slots 0 and 1 have 8 entries and slots 2 to 5 have 9. The mix shifts toward costlier
        // families as slot rises: slot 0 is 5/8 basicResource, while slot 5 offers only rare
        // resources, blacksmith resources, rare materials, plants and equipment. slot must be
        // between 0 and 5, since any other value leaves the list empty.
        switch (slot) {
            case 0:
                for (int i = 0; i < 5; i++)
                    costList.Add(BlessingCostType.basicResource);
                for (int i = 0; i < 2; i++)
                    costList.Add(BlessingCostType.material);
                costList.Add(BlessingCostType.consumable);
                break;
            case 1:
                for (int i = 0; i < 2; i++)
                    costList.Add(BlessingCostType.basicResource);
                for (int i = 0; i < 3; i++)
                    costList.Add(BlessingCostType.material);
                for (int i = 0; i < 2; i++)
                    costList.Add(BlessingCostType.consumable);
                costList.Add(BlessingCostType.rareResource);
                break;
            case 2:
                costList.Add(BlessingCostType.basicResource);
                for (int i = 0; i < 2; i++)
                    costList.Add(BlessingCostType.material);
                for (int i = 0; i < 3; i++)
                    costList.Add(BlessingCostType.consumable);
                for (int i = 0; i < 2; i++)
                    costList.Add(BlessingCostType.rareResource);
                costList.Add(BlessingCostType.blacksmithResource);
                break;
            case 3:
                costList.Add(BlessingCostType.material);
                for (int i = 0; i < 2; i++)
                    costList.Add(BlessingCostType.consumable);
                for (int i = 0; i < 3; i++)
                    costList.Add(BlessingCostType.rareResource);
                for (int i = 0; i < 2; i++)
                    costList.Add(BlessingCostType.blacksmithResource);
                costList.Add(BlessingCostType.rareMaterial);
                break;
            case 4:
                costList.Add(BlessingCostType.consumable);
                for (int i = 0; i < 2; i++)
                    costList.Add(BlessingCostType.rareResource);
                for (int i = 0; i < 3; i++)
                    costList.Add(BlessingCostType.blacksmithResource);
                for (int i = 0; i < 2; i++)
                    costList.Add(BlessingCostType.rareMaterial);
                costList.Add(BlessingCostType.plant);
                break;
            case 5:
                costList.Add(BlessingCostType.rareResource);
                for (int i = 0; i < 2; i++)
                    costList.Add(BlessingCostType.blacksmithResource);
                for (int i = 0; i < 3; i++)
                    costList.Add(BlessingCostType.rareMaterial);
                for (int i = 0; i < 2; i++)
                    costList.Add(BlessingCostType.plant);
                costList.Add(BlessingCostType.equipment);
                break;
        }


        // Every cost helper reads values the bonus helpers wrote, so the bonus must already be
        // generated when this runs.
        costType = costList[UnityEngine.Random.Range(0, costList.Count)];
        //resource types: mullets, platinum, ooze, blueprints, map crap, wood, ore, gems, runes, [age, blueprints, vitae, rarity boost, etc.], 
        if (costType == BlessingCostType.basicResource)
            DetermineResourceCostAmount();
        else if (costType == BlessingCostType.blacksmithResource)
            DetermineBlacksmithResourceCostAmount();
        else if (costType == BlessingCostType.consumable)
            DetermineComsumableCostAmount(GM);
        else if (costType == BlessingCostType.equipment)
            DetermineEquipmentAndRarity(GM);
        else if (costType == BlessingCostType.material)
            DetermineMaterialCostAmount(GM, false);
        else if (costType == BlessingCostType.plant) {
            DeterminePlantCostAmount(GM);
        } else if (costType == BlessingCostType.rareMaterial)
            DetermineMaterialCostAmount(GM, true);
        else if (costType == BlessingCostType.rareResource)
            DetermineRareResourceCostAmount();
    }

    /// <summary>
    /// Common resources lose weight as level rises but keep at least one entry each. Map fragments,
    /// gems, runestones, blueprints and platinum gain weight, and the last three also grow with
    /// slot. At level 25 and slot 0 the list has 34 entries, 3 of them mullets. Platinum has no
    /// entries at slot 0 below level 10.
    /// </summary>
    public void DetermineResourceCostAmount() { //mullets, platinum, ooze, blueprints, map crap, wood, ore, gems, runes
        List<ResourceType> costList = new List<ResourceType>();
        //mullets
        int num = 5 - Convert.ToInt16(Math.Floor(level / 10)); //obviously this works better for higher levels
        if (num < 1)
            num = 1;
        for (int i = 0; i < num; i++)
            costList.Add(ResourceType.mullets);
        //ooze
        num = 5 - Convert.ToInt16(Math.Floor(level / 12)); //obviously this works better for higher levels
        if (num < 1)
            num = 1;
        for (int i = 0; i < num; i++)
            costList.Add(ResourceType.ooze);
        //wood
        num = 5 - Convert.ToInt16(Math.Floor(level / 15)); //obviously this works better for higher levels
        if (num < 1)
            num = 1;
        for (int i = 0; i < num; i++)
            costList.Add(ResourceType.wood);
        //ore
        num = 5 - Convert.ToInt16(Math.Floor(level / 18)); //obviously this works better for higher levels
        if (num < 1)
            num = 1;
        for (int i = 0; i < num; i++)
            costList.Add(ResourceType.ore);
        //map crap
        num = 2 + Convert.ToInt16(Math.Floor(level / 20)); //obviously this works better for higher levels
        for (int i = 0; i < num; i++)
            costList.Add(ResourceType.mapFragments);
        //gems
        num = 4 + Convert.ToInt16(Math.Floor(level / 18)); //obviously this works better for higher levels
        for (int i = 0; i < num; i++)
            costList.Add(ResourceType.gems);
        //runes
        num = slot + 3 + Convert.ToInt16(Math.Floor(level / 12)); //obviously this works better for higher levels
        for (int i = 0; i < num; i++)
            costList.Add(ResourceType.runestones);
        //blueprints
        num = slot + 2 + Convert.ToInt16(Math.Floor(level / 9)); //obviously this works better for higher levels
        for (int i = 0; i < num; i++)
            costList.Add(ResourceType.blueprints);
        //platinum
        num = slot + Convert.ToInt16(Math.Floor(level / 10)); //obviously this works better for higher levels
        for (int i = 0; i < num; i++)
            costList.Add(ResourceType.platinumMullets);
        // One extra blueprints entry is always appended, whatever the level and slot.
        costList.Add(ResourceType.blueprints);

        blessingCostResource = costList[UnityEngine.Random.Range(0, costList.Count)];

        // The base price is proportional to level, so level 0 gives 0 here. This method applies no
        // minimum; GetBlessingCost later raises anything under 1 to 1. For example, bonusAmount
        // 0.15, levelMod 0.6, costMod 2.236 and level 6 give about 3220, and the mullets
        // multiplier then makes it about 161000. Platinum mullets have no multiplier and keep the
        // base price.
        costAmount = (bonusAmount * (1 + levelMod) * costMod * level * 1000);
        if (blessingCostResource == ResourceType.mullets)
            costAmount = costAmount * 50;
        else if (blessingCostResource == ResourceType.ooze)
            costAmount = costAmount * 2;
        else if (blessingCostResource == ResourceType.wood)
            costAmount = costAmount * 25;
        else if (blessingCostResource == ResourceType.ore)
            costAmount = costAmount * 21;
        else if (blessingCostResource == ResourceType.gems)
            costAmount = costAmount * 17;
        else if (blessingCostResource == ResourceType.runestones)
            costAmount = costAmount * 12;
        else if (blessingCostResource == ResourceType.blueprints)
            costAmount = costAmount * 5;
        else if (blessingCostResource == ResourceType.turds)
            costAmount = costAmount / 4;
        else if (blessingCostResource == ResourceType.mapFragments)
            costAmount = costAmount * 2;
    }
    /// <summary>
    /// Five rare resources start at five entries each and shrink toward one as level rises.
    /// possessedLogs loses an entry every 6 levels and redprints only every 14. cubicTurdconia and
    /// marketplaceCredits always keep one entry each, so level 12 gives 22 entries.
    /// </summary>
    public void DetermineRareResourceCostAmount() //possessedLogs, brimstone, soulStone, irradiatedRunestones, redprints, cubicTurdconia, marketplaceCredits,
    {
        List<ResourceType> costList = new List<ResourceType>();
        //possessedLogs
        int num = 5 - Convert.ToInt16(Math.Floor(level / 6)); //obviously this works better for higher levels
        if (num < 1)
            num = 1;
        for (int i = 0; i < num; i++)
            costList.Add(ResourceType.possessedLogs);
        //brimstone
        num = 5 - Convert.ToInt16(Math.Floor(level / 8)); //obviously this works better for higher levels
        if (num < 1)
            num = 1;
        for (int i = 0; i < num; i++)
            costList.Add(ResourceType.brimstone);
        //soulStone
        num = 5 - Convert.ToInt16(Math.Floor(level / 10)); //obviously this works better for higher levels
        if (num < 1)
            num = 1;
        for (int i = 0; i < num; i++)
            costList.Add(ResourceType.soulStone);
        //irradiatedRunestones
        num = 5 - Convert.ToInt16(Math.Floor(level / 12)); //obviously this works better for higher levels
        if (num < 1)
            num = 1;
        for (int i = 0; i < num; i++)
            costList.Add(ResourceType.irradiatedRunestones);
        //redprints
        num = 5 - Convert.ToInt16(Math.Floor(level / 14)); //obviously this works better for higher levels
        if (num < 1)
            num = 1;
        for (int i = 0; i < num; i++)
            costList.Add(ResourceType.redprints);

        //super special rare ones
        costList.Add(ResourceType.cubicTurdconia);
        costList.Add(ResourceType.marketplaceCredits);

        blessingCostResource = costList[UnityEngine.Random.Range(0, costList.Count)];

        // The same shape as the basic resource price but times 60 instead of 1000, then divided
        // per resource or, for marketplace credits, multiplied by 20. For example, the inputs from
        // the basic example give about 193, and soulStone halves that to about 97. Results are
        // raised to at least 1.
        costAmount = (bonusAmount *
        (1 + levelMod) *
        costMod * level * 60);
        if (blessingCostResource == ResourceType.brimstone)
            costAmount /= 1.5; //all get progressively rarer and cost less
        else if (blessingCostResource == ResourceType.soulStone)
            costAmount /= 2;
        else if (blessingCostResource == ResourceType.irradiatedRunestones)
            costAmount /= 3;
        else if (blessingCostResource == ResourceType.redprints)
            costAmount /= 5;
        else if (blessingCostResource == ResourceType.cubicTurdconia)
            costAmount /= 10;
        else if (blessingCostResource == ResourceType.marketplaceCredits)
            costAmount *= 20; //cubic turdconia is the rarest along with MarketplaceCredits - everything else about even


        if (costAmount < 1)
            costAmount = 1;
    }
    public void DeterminePlantCostAmount(GameManager GM) {
        // The integer Range excludes its upper bound, so i runs from 1 to highestUnlockedPlant +
        // 1.
        int i = UnityEngine.Random.Range(1, GM.player.garden.highestUnlockedPlant + 2);//blessings can't need the most powerful plant, also there are problems with kapow!
        // The chosen plant's type becomes the resource to charge, and dividing by i below makes
        // later plants cost fewer units. For example, a base of about 322 with i = 2 gives about
        // 161.
        blessingCostResource = PlantData.GetPlantData(i).type;
        costAmount = (bonusAmount *
        (1 + levelMod) *
        costMod * level * 100) / i;

        if (costAmount < 1)
            costAmount = 1;
    }
    /// <summary>
    /// Chains four lookups: a random completed map, its MapData, one random enemy from that map,
    /// then a rare or common drop from that enemy's table.
    /// </summary>
    public void DetermineMaterialCostAmount(GameManager GM, bool rare) {
        // material amount is 5-10 levels times bonusAmount times its costMod
        //gather data from a random map you have completed in the database

        Map randomMap = GetRandomMapToPullCostsFrom(GM); //gets a random map worth of data
        // GetRandomMapToPullCostsFrom needs the player to have at least one completed map.
        MapData anyMap = GM.mapDB.FindMapData(randomMap.mapLevel, randomMap.mapType);
        //then cross check it with the enemy database and then their drop table
        EnemyData thatEnemy = GM.enemyDB.GetEnemy(anyMap.GetRandomEnemyID());
        //once you have the enemy one then you can find the common or uncommon drop
        if (rare)
            blessingCostID = thatEnemy.dropTable.GetRareDropFromTable();
        else
            blessingCostID = thatEnemy.dropTable.GetCopmmonDropFromTable();

        //finally calculate amount - some items are just too powerful because they are used with high frequency
        float modifier = UnityEngine.Random.Range(0.9f, 1.1f);
        // IDs above 2500 cost a third as much. Unlike resource prices, level is not a factor here:
        // bonusAmount 0.15, levelMod 0.6, costMod 2.236 and modifier 1 give 0.537 * 100, which
        // rounds to 54. Math.Round rounds halves to even, so 12.5 becomes 12.
        if (blessingCostID > 2500)
            modifier = modifier / 3;
        costAmount = Math.Round((bonusAmount * (1 + levelMod) * costMod * modifier) * 100);

        if (costAmount < 1)
            costAmount = 1;
    }
    /// <summary>
    /// Takes a consumable ID directly from the map's consumable drop table and prices it at 50 to
    /// 60 percent of the material formula. The material example's inputs give 0.537 * 0.55 * 100,
    /// about 29.5, which rounds to 30, with a minimum of 1.
    /// </summary>
    public void DetermineComsumableCostAmount(GameManager GM) {
        //still based on some map - but this one has a different slightly table
        Map randomMap = GetRandomMapToPullCostsFrom(GM); //gets a random map worth of data
        MapData anyMap = GM.mapDB.FindMapData(randomMap.mapLevel, randomMap.mapType);
        //then just straight up check a consumable from the droptable instead (don't need the enemy db for this
        blessingCostID = anyMap.consumableDroptable.GetRandomDropFromTable();

        float modifier = UnityEngine.Random.Range(0.5f, 0.6f);
        costAmount = Math.Round((bonusAmount * (1 + levelMod) * costMod * modifier) * 100);

        if (costAmount < 1)
            costAmount = 1;
    }
    public void DetermineBlacksmithResourceCostAmount() {
        List<ResourceType> costList = new List<ResourceType>();
        //Ore Tiers
        for (int i = 0; i < 5; i++)
            costList.Add(CustomFunctions.GetSalvageMatFromTier(0));
        for (int i = 0; i < 5; i++)
            costList.Add(CustomFunctions.GetSalvageMatFromTier(1));
        for (int i = 0; i < 5; i++)
            costList.Add(CustomFunctions.GetSalvageMatFromTier(2));
        // Tiers 0 to 2 always get five entries each, and higher tiers join as level passes each
        // threshold, with fewer entries per tier. Level 7 reaches tier 7, giving 15 + 12 + 6 = 33
        // entries. level is a float, so 9.5 passes the check for 8 but not the one for 10.
        if (level >= 3) {
            for (int i = 0; i < 4; i++)
                costList.Add(CustomFunctions.GetSalvageMatFromTier(3));
        }
        if (level >= 4) {
            for (int i = 0; i < 4; i++)
                costList.Add(CustomFunctions.GetSalvageMatFromTier(4));
        }
        if (level >= 5) {
            for (int i = 0; i < 4; i++)
                costList.Add(CustomFunctions.GetSalvageMatFromTier(5));
        }
        if (level >= 6) {
            for (int i = 0; i < 3; i++)
                costList.Add(CustomFunctions.GetSalvageMatFromTier(6));
        }
        if (level >= 7) {
            for (int i = 0; i < 3; i++)
                costList.Add(CustomFunctions.GetSalvageMatFromTier(7));
        }
        if (level >= 8) {
            for (int i = 0; i < 3; i++)
                costList.Add(CustomFunctions.GetSalvageMatFromTier(8));
        }
        if (level >= 10) {
            for (int i = 0; i < 2; i++)
                costList.Add(CustomFunctions.GetSalvageMatFromTier(9));
        }
        if (level >= 12) {
            for (int i = 0; i < 2; i++)
                costList.Add(CustomFunctions.GetSalvageMatFromTier(10));
        }
        if (level >= 14) {
            for (int i = 0; i < 2; i++)
                costList.Add(CustomFunctions.GetSalvageMatFromTier(11));
        }
        if (level >= 16) {
            for (int i = 0; i < 1; i++)
                costList.Add(CustomFunctions.GetSalvageMatFromTier(12));
        }
        if (level >= 18) {
            for (int i = 0; i < 1; i++)
                costList.Add(CustomFunctions.GetSalvageMatFromTier(13));
            //no Fluorite Gemstones - not in the blacksmith anyway
        }

        blessingCostResource = costList[UnityEngine.Random.Range(0, costList.Count)];

        // The base price times 100, then divided by a factor that grows from 2 up to 25 through
        // the listed materials. Materials with no branch keep the full price, and every result is
        // raised to at least 1.
        costAmount = (bonusAmount * (1 + levelMod) * costMod * level * 100);
        if (blessingCostResource == ResourceType.Amethyst)
            costAmount /= 2;
        else if (blessingCostResource == ResourceType.AquaSlab)
            costAmount /= 3;
        else if (blessingCostResource == ResourceType.LivingJade)
            costAmount /= 4;
        else if (blessingCostResource == ResourceType.TopazOre)
            costAmount /= 5;
        else if (blessingCostResource == ResourceType.SiliceousSchist)
            costAmount /= 6;
        else if (blessingCostResource == ResourceType.OrangeSapphire)
            costAmount /= 8;
        else if (blessingCostResource == ResourceType.Lazulite)
            costAmount /= 10;
        else if (blessingCostResource == ResourceType.FireDiamond)
            costAmount /= 12;
        else if (blessingCostResource == ResourceType.FracturedMoonstone)
            costAmount /= 14;
        else if (blessingCostResource == ResourceType.HellStone) //blue opal
            costAmount /= 16;
        else if (blessingCostResource == ResourceType.UnicornTear)
            costAmount /= 18;
        else if (blessingCostResource == ResourceType.Lifestone) //flourite
            costAmount /= 20;
        else if (blessingCostResource == ResourceType.Voidstone) //flourite
            costAmount /= 25;

        if (costAmount < 1)
            costAmount = 1;
    }
    public void DetermineEquipmentAndRarity(GameManager GM) {
        //fetches a junk equipment item of level 1-10 type at random, then finds its rarity based on the degree of the blessing
        int lvl = Mathf.CeilToInt(level / 5);
        // level is a float, so level 7 gives ceiling(1.4) = 2. Only a level of exactly 0 yields 0,
        // which is raised to 1.
        if (lvl == 0)
            lvl = 1;
        blessingCostID = GM.inventoryScript.GetRandomEquipment(lvl, 1).id;

        // levelMod alone decides the rarity: under 0.15 is crappy, 0.15 to under 0.35 common, then
        // uncommon, rare, uber and epic up to 0.95, and legendary from 0.95 up to just below 1. A
        // levelMod of 1 or more, as when blessingsLevel is 0, is checked second and gives common.
        if (levelMod < 0.15f) {
            costRarity = Rarity.crappy;
        } else if (levelMod >= 1) {
            costRarity = Rarity.common;
        } else if (levelMod < 0.35f) {
            costRarity = Rarity.common;
        } else if (levelMod < 0.5f) {
            costRarity = Rarity.uncommon;
        } else if (levelMod < 0.69f) {
            costRarity = Rarity.rare;
        } else if (levelMod < 0.85f) {
            costRarity = Rarity.uber;
        } else if (levelMod < 0.95f) {
            costRarity = Rarity.epic;
        } else {
            costRarity = Rarity.legendary;
        }
        // A single matching item is the whole price, and GetBlessingCost also returns 1 for
        // equipment.
        costAmount = 1;
    }
    //mecahnics for removing costs when a blessing is used and auto-renews
    public bool CanAffordThis(GameManager GM) {
        // Compares holdings with the raw costAmount, not the reduced figure from GetBlessingCost.
        // Resource families use the player's resource check, item families need one inventory
        // entry with enough quantity, and equipment needs one item with the stored ID and rarity.
        // A missing item gives false.
        switch (costType) {
            case BlessingCostType.basicResource:
            case BlessingCostType.rareResource:
            case BlessingCostType.blacksmithResource:
            case BlessingCostType.plant:
                Resource cost = new Resource(blessingCostResource, costAmount);
                return GM.player.CanAffordResource(cost);
            case BlessingCostType.material:
            case BlessingCostType.rareMaterial:
                Item mat = GM.inventoryScript.GetSpecificItemFromInventory(blessingCostID, ItemType.material);
                if (mat != null) {
                    if (mat.quantity >= costAmount)
                        return true;
                }
                break;
            case BlessingCostType.consumable:
                Item con = GM.inventoryScript.GetSpecificItemFromInventory(blessingCostID, ItemType.consumable);
                if (con != null) {
                    if (con.quantity >= costAmount)
                        return true;
                }
                break;
            case BlessingCostType.equipment:
                if (GM.inventoryScript.GetEquipmentFromInventory(blessingCostID, costRarity) != null)
                    return true;
                break;
        }
        return false;
    }
    public bool ChargeForThisBlessing(GameManager GM, double costReduxBonus) {
        // Prices through GetBlessingCost, then checks holdings again before spending, so a player
        // who is short gets false and loses nothing. For example, a costAmount of 54 with a
        // reduction bonus of 1.25 charges ceiling(43.2) = 44 items.
        double total = GetBlessingCost(costReduxBonus);
        Item mat;
        switch (costType) {
            case BlessingCostType.basicResource:
            case BlessingCostType.rareResource:
            case BlessingCostType.blacksmithResource:
            case BlessingCostType.plant:
                if (GM.player.GetResource(blessingCostResource).amount >= total) {
                    GM.player.SpendResource(blessingCostResource, total);
                    return true;
                }
                break;
            case BlessingCostType.material:
            case BlessingCostType.rareMaterial:
                mat = GM.inventoryScript.GetSpecificItemFromInventory(blessingCostID, ItemType.material);
                if (mat != null && mat.quantity >= total) {
                    // total was already rounded up for materials, so the int cast drops nothing.
                    GM.inventoryScript.DestroyMaterial(blessingCostID, (int)total, Feature.blessings);
                    return true;
                }
                break;
            case BlessingCostType.consumable:
                Item con = GM.inventoryScript.GetSpecificItemFromInventory(blessingCostID, ItemType.consumable);
                if (con != null) {
                    // The consumable check compares with costAmount, while the amount consumed is
                    // the reduced total rounded up.
                    if (con.quantity >= costAmount) {
                        GM.inventoryScript.ConsumeConsumable(con.id, Convert.ToInt32(Math.Ceiling(total)), false);
                        return true;
                    }
                }
                break;
            case BlessingCostType.equipment:
                Item eq = GM.inventoryScript.GetEquipmentFromInventory(blessingCostID, costRarity);
                if (eq != null) {
                    // The equipment item is removed directly from the player's inventory list.
                    GM.player.inventory.Remove(eq);
                    return true;
                }
                break;
        }
        return false;
    }
    /// <summary>
    /// costReduxBonus acts as a divisor: 1 leaves the price unchanged and 2 halves it. Item prices
    /// round up to whole units, resource prices stay fractional, equipment is always 1, and every
    /// result is at least 1.
    /// </summary>
    public double GetBlessingCost(double costReduxBonus) {
        double returnValue = 1;
        if (costType == BlessingCostType.equipment)
            return returnValue;
        else if (costType == BlessingCostType.consumable || costType == BlessingCostType.material || costType == BlessingCostType.rareMaterial)
            returnValue = Math.Ceiling(costAmount / costReduxBonus);
        else
            returnValue = costAmount / costReduxBonus;
        if (returnValue < 1)
            returnValue = 1;
        return returnValue;
    }
    /// <summary>
    /// Pools completed regular maps, dungeons and hidden maps into one list and picks uniformly, so
    /// each completed map of any kind is equally likely. The player must have at least one
    /// completed map, since an empty pool has nothing at index 0.
    /// </summary>
    public Map GetRandomMapToPullCostsFrom(GameManager GM) {
        List<Map> completedMaps = new List<Map>();
        foreach (Map map in GM.player.maps) {
            if (map.mapComplete)
                completedMaps.Add(map);
        }
        foreach (Map dungeon in GM.player.dungeons) {
            if (dungeon.mapComplete)
                completedMaps.Add(dungeon);
        }
        foreach (Map hiddenMap in GM.player.hiddenMaps) {
            if (hiddenMap.mapComplete)
                completedMaps.Add(hiddenMap);
        }
        return completedMaps[UnityEngine.Random.Range(0, completedMaps.Count)];
    }
}

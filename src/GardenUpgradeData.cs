/*
 * Holds a fixed catalog of garden upgrades, each bought with one plant resource and granting a
 * global modifier per level. GetUpgradeIdList supplies the ids to iterate, and
 * GetGardenUpgradeData turns each id into a freshly built record, so a caller walks the list and
 * looks up each entry in turn. Entries share no state: every call allocates a new object, and an
 * id with no case yields null. Fields an entry leaves unset keep the defaults declared on the
 * class, which is how most entries get their percent mode, cost multiple and level cap.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plain data record with public fields; the instances here are built by object initializers in
/// GetGardenUpgradeData, and nothing in this class validates the values.
/// </summary>
public class GardenUpgradeData
{
    /// <summary>
    /// Always equals the switch key the record was built from, since every case assigns id = id.
    /// </summary>
    public int id;
    /// <summary>
    /// The global modifier this upgrade feeds; each of the 33 catalog entries names a different
    /// value, so no two ids feed the same modifier type.
    /// </summary>
    public GlobalModTypes upgradeType;
    /// <summary>
    /// Defaults to percent, and the percent entries store fractions such as 0.02 beside a case
    /// comment of 2%; only id 71 switches to flat, while id 72 sets percent explicitly, which
    /// matches the default.
    /// </summary>
    public ModType ModType = ModType.percent;
    /// <summary>
    /// Display text only; no logic in this file reads name or desc.
    /// </summary>
    public string name;
    public string desc;
    /// <summary>
    /// The plant resource spent on this upgrade; ids are grouped so that each block of tens shares
    /// one resource, e.g. ids 20 to 23 all cost wartyMushroom.
    /// </summary>
    public ResourceType plantTypeCost;
    /// <summary>
    /// Starting price in units of plantTypeCost; every catalog value is one of 25, 30, 35, 40 or
    /// 50.
    /// </summary>
    public double baseUpgradeCost;
    /// <summary>
    /// No catalog entry overrides this, so every upgrade keeps 1.0, the multiplicative identity.
    /// </summary>
    public double costIncreaseMultiple = 1.0;
    /// <summary>
    /// Bonus granted per level, in the unit set by ModType: fractions from 0.01 to 0.05 for percent
    /// entries, and 2 for the single flat entry.
    /// </summary>
    public double valuePerLevel;
    /// <summary>
    /// No entry overrides this, so all 33 upgrades share the cap of 100.
    /// </summary>
    public int maxLevel = 100;
    /// <summary>
    /// False unless an entry sets it; only ids 1, 2, 5, 10, 11 and 12 set it to true.
    /// </summary>
    public bool unlockedByDefault;

    /// <summary>
    /// Returns a new list on each call, so callers can sort or edit it without affecting later
    /// calls. It holds exactly the 33 ids that have cases in GetGardenUpgradeData, so looking each
    /// one up never yields null; an id added to only one of the two places would be skipped or map
    /// to null.
    /// </summary>
    public static List<int> GetUpgradeIdList()
    {
        // Ascending with gaps; ids in the same block of tens share a plant resource.
        return new List<int>() { 1, 2, 5, 10, 11, 12, 20, 21, 22, 23, 30, 31, 32, 40, 41, 42, 43, 50, 51, 52, 60, 61, 62, 63, 70, 71, 72, 80, 90, 110, 130, 150, 300 };
    }
    /// <summary>
    /// Builds a new record for the given id, so each call returns a separate instance and changes
    /// to one never reach another.
    /// </summary>
    public static GardenUpgradeData GetGardenUpgradeData(int id)
    {
        switch (id)
        {
            case 1: //  Chuck, Armored Troll - Reduces Damage Taken by 2% per level
                // Unlocked from the start and priced at 25 cobbedCorn; unset fields keep the class
                // defaults of percent mode, cost multiple 1.0 and cap 100.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.damageReduction,
                    name = "Chuck, Armored Troll",
                    desc = "It loves corn, and when fed enough it'll fart out a gas that will toughen up heroes who breathe it, reducing the damage they take in combat",
                    plantTypeCost = ResourceType.cobbedCorn,
                    baseUpgradeCost = 25,
                    valuePerLevel = 0.02,
                    unlockedByDefault = true,
                };
            case 2: //  Ulhuggor, Sleepy Troll - Reduces Skill Damage Taken by 2% per level
                // Same cost, resource and per-level value as id 1, differing only in the modifier
                // it feeds.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.skillDamageReduction,
                    name = "Ulhuggor, Sleepy Troll",
                    desc = "This thing loves corn and after eating a bunch will take a dump that smells like taking less damage from skills... somehow.",
                    plantTypeCost = ResourceType.cobbedCorn,
                    baseUpgradeCost = 25,
                    valuePerLevel = 0.02,
                    unlockedByDefault = true,
                };
            case 5: //  Slurg, Oozing Troll - Increases Ooze Gained by 5% per level
                // Costs twice the other cobbedCorn entries (50 versus 25) and has one of only two
                // 0.05 steps in the catalog, the other being id 61.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.ooze,
                    name = "Slurg, Oozing Troll",
                    desc = "When fed corn, this... thing somehow increases the amount of ooze that exists across the entire Universe, so you get more everyone.  Don't feed it too much or there will be nothing but ooze everywhere!",
                    plantTypeCost = ResourceType.cobbedCorn,
                    baseUpgradeCost = 50,
                    valuePerLevel = 0.05,
                    unlockedByDefault = true,
                };
            case 10: // Cole, Swole Troll - Increases Character Damage by 2% per level
                // First mulletBlossom entry; the block's base costs descend 50, 40, 35 across ids
                // 10, 11 and 12.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.damage,
                    name = "Cole, Swole Troll",
                    desc = "After eating mullet blossoms, this thing secretes an ooze that when applied to heroes will permanently increase their damage.  Gross, but cool.",
                    plantTypeCost = ResourceType.mulletBlossom,
                    baseUpgradeCost = 50,
                    valuePerLevel = 0.02,
                    unlockedByDefault = true,
                };
            case 11: // Zulrajas, Magician Troll - Increases Skill Damage by 2% per level
                // Base cost 40 sits between ids 10 and 12; still percent mode with a 0.02 step.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.skillDamage,
                    name = "Zulrajas, Magician Troll",
                    desc = "After gobbling down some mullet blossoms, this thing will cast a spell over all your heroes, increasing the damage they do in combat with skills.",
                    plantTypeCost = ResourceType.mulletBlossom,
                    baseUpgradeCost = 40,
                    valuePerLevel = 0.02,
                    unlockedByDefault = true,
                };
            case 12: // Thrud, Precise Troll - Increases Critical Damage by 2% per level
                // Last entry that sets unlockedByDefault; every id from 20 upward leaves it false.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.critDamage,
                    name = "Thrud, Precise Troll",
                    desc = "After snorting whole mullet blossoms, this thing will sneaze and that glop will cause your heroes to cause more damage with their ciritical hits.",
                    plantTypeCost = ResourceType.mulletBlossom,
                    baseUpgradeCost = 35,
                    valuePerLevel = 0.02,
                    unlockedByDefault = true,
                };
            case 20: // Dale, Hale Troll - Increases Character HP by 2% per level
                // First entry that omits unlockedByDefault, so it starts locked; the wartyMushroom
                // block runs from id 20 to 23.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.maxHP,
                    name = "Dale, Hale Troll",
                    desc = "Eating warty mushrooms makes this dude smell weird, but smelling that wierd smell raises the maximum HP of your heroes!",
                    plantTypeCost = ResourceType.wartyMushroom,
                    baseUpgradeCost = 25,
                    valuePerLevel = 0.02,
                };
            case 21: // Zulkis, Wise Troll - Increases Regular XP by 2% per level
                // Same 25 cost and 0.02 step as id 20, feeding xp instead of maxHP.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.xp,
                    name = "Zulkis, Wise Troll",
                    desc = "After eating warty mushrooms, this guy will spray dandruff everywhere and inhaling it will cause your heroes to get more regular XP.",
                    plantTypeCost = ResourceType.wartyMushroom,
                    baseUpgradeCost = 25,
                    valuePerLevel = 0.02,
                };
            case 22: // Hrork, Hasty Troll - Increases Build Speed by 3% per level
                // Uses the 0.03 step shared with ids 40, 41, 50, 70, 90, 110, 130 and 150.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.buildSpeed,
                    name = "Hrork, Hasty Troll",
                    desc = "Snarfing up warty mushrooms makes this thing feel like it is flying high... and speeds up your building somehow also.",
                    plantTypeCost = ResourceType.wartyMushroom,
                    baseUpgradeCost = 25,
                    valuePerLevel = 0.03,
                };
            case 23: // Woody, Wooden Troll - Increases Wood by 2% per level
                // Resource-yield entries (ooze at 5, wood here, ore at 43, gems at 63) are all
                // priced at 50 rather than 25.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.wood,
                    name = "Woody, Wooden Troll",
                    desc = "Gargling some warty mushrooms really makes this guy grow... and every tree, everywhere also.",
                    plantTypeCost = ResourceType.wartyMushroom,
                    baseUpgradeCost = 50,
                    valuePerLevel = 0.02,
                };
            case 30: // Bow, Rain Troll - Increases AP by 2% per level
                // Opens the appull block, ids 30 to 32, at a base cost of 30.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.maxAP,
                    name = "Bow, Rain Troll",
                    desc = "Eating skullberries make this guy emit a multicolored ray of light that permanently improves the AP of everything around.",
                    plantTypeCost = ResourceType.appull,
                    baseUpgradeCost = 30,
                    valuePerLevel = 0.02,
                };
            case 31: // Rosie, Frugal Troll - Increases Build Efficiency by 2% per level
                // Shares id 30's cost of 30 appull; id 32 below drops to 25.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.buildEfficiency,
                    name = "Rosie, Frugal Troll",
                    desc = "Chomping skullberries allows this thing to telepathically teach your foremen to construct building with fewer resources... probably violating building codes while they're at it.",
                    plantTypeCost = ResourceType.appull,
                    baseUpgradeCost = 30,
                    valuePerLevel = 0.02,
                };
            case 32: // Kitimra, Spiritual Troll - Increases Spirit by 2% per level
                // Cheapest of the appull block at 25, with a 0.02 step.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.spirit,
                    name = "Kitimra, Spiritual Troll",
                    desc = "Snacking on skullberries with cause this thing to radiate a spritual arua, raising the spirit of all your heroes.",
                    plantTypeCost = ResourceType.appull,
                    baseUpgradeCost = 25,
                    valuePerLevel = 0.02,
                };
            case 40: //  Gnogduk, Crafty Troll - Increases Forge Speed by 3% per level
                // First of four fluffynuggs entries, ids 40 to 43, priced at 25 with a 0.03 step.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.forgeSpeed,
                    name = "Gnogduk, Crafty Troll",
                    desc = "Gobbling up fluffy nuggs gives this guy dry mouth, but also bad BO that wafts over to the blacksmith and makes the forges craft stuff faster!",
                    plantTypeCost = ResourceType.fluffynuggs,
                    baseUpgradeCost = 25,
                    valuePerLevel = 0.03,
                };
            case 41: //  Trundroarm, Tutor Troll - Increases Foreman Learn Speed 3% per level
                // Same price and step as id 40, feeding formanLearnSpeed.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.formanLearnSpeed,
                    name = "Trundroarm, Tutor Troll",
                    desc = "Grazing on fluffy nuggs gives this guy massive gas, and the resulting titanic farts, when smelled by your foreman, cause them to train faster.",
                    plantTypeCost = ResourceType.fluffynuggs,
                    baseUpgradeCost = 25,
                    valuePerLevel = 0.03,
                };
            case 42: //  Trundroarm, Vigorous Troll - Increases Healing Speed 2% per level
                // Same 25 fluffynuggs price as ids 40 and 41 but a 0.02 step, feeding
                // healingSpeed.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.healingSpeed,
                    name = "Trundroarm, Vigorous Troll",
                    desc = "Grazing on fluffy nuggs gives this guy massive gas, and the resulting titanic farts, when smelled by your foreman, cause them to train faster.",
                    plantTypeCost = ResourceType.fluffynuggs,
                    baseUpgradeCost = 25,
                    valuePerLevel = 0.02,
                };
            case 43: //  Oreate, Stone(r) Troll - Increases Ore 2% per level
                // Priced at 50 fluffynuggs, double its block-mates, like the other resource-yield
                // entries.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.ore,
                    name = "Oreate, Stone(r) Troll",
                    desc = "This thing loves the fluffy softness of fluffy nuggs, and turns them into an aura that multiplies hard gray rock.",
                    plantTypeCost = ResourceType.fluffynuggs,
                    baseUpgradeCost = 50,
                    valuePerLevel = 0.02,
                };
            case 50: //  Visa, Charging Troll - Increases Charge Speed 3% per level
                // Starts the bootyPepper block, ids 50 to 52, all priced at 25.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.artifactChargeSpeed,
                    name = "Visa, Charging Troll",
                    desc = "This guy chows down on booty, uh, pepper and then emits inivisible energy rays that help artifacts charge faster... and also cooks dinner.",
                    plantTypeCost = ResourceType.bootyPepper,
                    baseUpgradeCost = 25,
                    valuePerLevel = 0.03,
                };
            case 51: //  Hultrug, Invigorating Troll - Increases Ap Regen Speed 2% per level
                // Step of 0.02; APregenSpeed is a separate modifier from maxAP, which id 30 feeds.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.APregenSpeed,
                    name = "Hultrug, Invigorating Troll",
                    desc = "After devouring booty peppers, this guy belches some hellacious fumes that cause increased AP regeneration for anyone who has ever smelled it.",
                    plantTypeCost = ResourceType.bootyPepper,
                    baseUpgradeCost = 25,
                    valuePerLevel = 0.02,
                };
            case 52: //  Saadargait, Shifty Troll - Increases Dodge Chance 2% per level
                // Last bootyPepper entry; the next block starts at 60 with wheatLoaf.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.dodgeChance,
                    name = "Saadargait, Shifty Troll",
                    desc = "After slurping up some booty peppers, this guy starts vibrating like crazy and those vibrations make everyone about to dodge stuff better.",
                    plantTypeCost = ResourceType.bootyPepper,
                    baseUpgradeCost = 25,
                    valuePerLevel = 0.02,
                };
            case 60: //  Lodhebrok, Lucky Troll - Increases Monster Drop Chance 2% per level
                // Opens the wheatLoaf block, ids 60 to 63, at 25 with a 0.02 step.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.dropRate,
                    name = "Lodhebrok, Lucky Troll",
                    desc = "After muching on some whatloaf, this thing alters the world to make it more likely that loot drops from enemies.  Weird.",
                    plantTypeCost = ResourceType.wheatLoaf,
                    baseUpgradeCost = 25,
                    valuePerLevel = 0.02,
                };
            case 61: //  Catrorg, Clique Troll - Increases Faction Xp Gain 5% per level
                // One of only two 0.05 steps in the catalog, alongside id 5.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.factionXP,
                    name = "Catrorg, Clique Troll",
                    desc = "After this thing scarfs down a lot of wheatloaf, you can collect its foot sweat and send it out to all the factions, then you get more faction XP no matter what faciton you align to!",
                    plantTypeCost = ResourceType.wheatLoaf,
                    baseUpgradeCost = 25,
                    valuePerLevel = 0.05,
                };
            case 62: //Sizzod, Stronk Troll - Increases Splash Damage Chance by 2% per level
                // Standard wheatLoaf price of 25 and a 0.02 step.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.splashDamageChance,
                    name = "Sizzod, Stronk Troll",
                    desc = "After this thing bunch presses the wheatloaf, it smashes it into a tiny ball and swallows it whole.  Since it splashes into stomach acid, it also improves your heroes' chances of splash damage... of course!",
                    plantTypeCost = ResourceType.wheatLoaf,
                    baseUpgradeCost = 25,
                    valuePerLevel = 0.02,
                };
            case 63: //Gemma, Gemerous Troll - Increases Overall Gem Gain by 2% per level
                // Priced at 50 like the other resource-yield entries, ids 5, 23 and 43.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.gems,
                    name = "Gemma, Gemerous Troll",
                    desc = "After a nice wheatloaaf snack, this thing issues a weird pulse from its ear... thing that increases the yield of gems from all sources across the Universe.",
                    plantTypeCost = ResourceType.wheatLoaf,
                    baseUpgradeCost = 50,
                    valuePerLevel = 0.02,
                };
            case 70: // Erodjan, Wandering Troll - Increases Expedition Rewards by 3% per level
                // Starts the poppingFruit block, ids 70 to 72, the only block whose entries differ
                // in ModType.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.expedRewards,
                    name = "Erodjan, Wandering Troll",
                    desc = "After long travels, eating popping fruit has this thing making your long travels (expeditions) more rewarding!",
                    plantTypeCost = ResourceType.poppingFruit,
                    baseUpgradeCost = 25,
                    valuePerLevel = 0.03,
                };
            case 71: //Grodog, Talented Troll-Increases talents by 2 per level
                // The only entry set to ModType.flat, so its valuePerLevel of 2 is a count,
                // matching the case comment, rather than a fraction like the 0.02 values around
                // it.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.talentPoints,
                    name = "Grodog, Talented Troll",
                    desc = "It takes talent to pop popping fruit, and after popping some popping fruit, this thing makes your heroes more talented!",
                    plantTypeCost = ResourceType.poppingFruit,
                    baseUpgradeCost = 25,
                    valuePerLevel = 2,
                    ModType = ModType.flat,
                };
            case 72: //Agrash, Rebellious Troll -Increases boss damage by 2% per level
                // Sets ModType.percent explicitly even though it equals the default, so its 0.02
                // step stays a fraction; base cost 30.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.bossDamage,
                    name = "Agrash, Rebellious Troll",
                    desc = "No one is the boss of this thing, and after chowing down on some popping fruit, it'll help you pop that boss right in the mouth with your fist!",
                    plantTypeCost = ResourceType.poppingFruit,
                    baseUpgradeCost = 30,
                    valuePerLevel = 0.02,
                    ModType = ModType.percent,
                };
            case 80: // Szotag, Competent Troll - Increases Expedition Success by 2% per level
                // Only mulletWood entry; from here on each id stands alone with its own resource.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.expedSuccess,
                    name = "Szotag, Competent Troll",
                    desc = "This dude knows what it is doing, and if you feed it mullet wood, it'll somehow help your expeditions to know what they're doing better (more successfully), too!",
                    plantTypeCost = ResourceType.mulletWood,
                    baseUpgradeCost = 25,
                    valuePerLevel = 0.02,
                };
            case 90: // Kill Nye, Science Troll - Increases Research Speed 3% per level
                // Only garlick entry, at 25 with a 0.03 step.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.researchSpeed,
                    name = "Kill Nye, Science Troll",
                    desc = "The garlick makes this thing's brain waves go nuts, and those brain waves make your research go faster!",
                    plantTypeCost = ResourceType.garlick,
                    baseUpgradeCost = 25,
                    valuePerLevel = 0.03,
                };
            case 110: // Hraghul, Holy Troll - Increases blessing chances 3% per level
                // Only dongFruit entry, at 25 with a 0.03 step.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.blessingBoost,
                    name = "Hraghul, Holy Troll",
                    desc = "When this thing gobbles down the dong, uh, fruit, it makes everyone more blessed!  I mean, of course it would!",
                    plantTypeCost = ResourceType.dongFruit,
                    baseUpgradeCost = 25,
                    valuePerLevel = 0.03,
                };
            case 130: // Blagnog, Brainy Troll - Increases study speed 3% per level
                // Only careRots entry, at 25 with a 0.03 step.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.studySpeed,
                    name = "Blagnog, Brainy Troll",
                    desc = "After chowing down on some carerots, this thing's brainwaves make everyone in the area able to study faster!",
                    plantTypeCost = ResourceType.careRots,
                    baseUpgradeCost = 25,
                    valuePerLevel = 0.03,
                };
            case 150: // Boalgragoth, Fecund Troll - Buffs garden harvest quantity by 3% per level
                // Only bassFruit entry, at 25 with a 0.03 step.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.gardenHarvestAmount,
                    name = "Boalgragoth, Fecund Troll",
                    desc = "After devouring bassfruit, this thing exudes a power (and smelly) aura of growth, increasing the amount of plants you can harvest from your garden.",
                    plantTypeCost = ResourceType.bassFruit,
                    baseUpgradeCost = 25,
                    valuePerLevel = 0.03,
                };
            case 300: // Lurtzog, Stoic Troll - Reduces the effect length of all negative status effects by 1% per level.
                // Highest id and the only diamondRoot entry, priced at 50 with the smallest step
                // in the catalog, 0.01.
                return new GardenUpgradeData()
                {
                    id = id,
                    upgradeType = GlobalModTypes.resistAllStatus,
                    name = "Lurtzog, Stoic Troll",
                    desc = "After slupring up diamond root, this thing exudes a musk that helps those exposed to it resist negative status effects just a little.",
                    plantTypeCost = ResourceType.diamondRoot,
                    baseUpgradeCost = 50,
                    valuePerLevel = 0.01,
                };
            default:
                // Any id without a case lands here, including 0, negatives and gap values such as
                // 3 or 100, so callers get null rather than an exception and must check for it.
                return null;
        }
    }
}

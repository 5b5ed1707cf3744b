/*
 * Builds the game's item catalogue in memory. BuildItemDatabase empties the inventory's item list
 * and refills it through private helpers, one per item family. Equip, Mat and the consumable
 * helpers each create an entry through Add, which makes the ItemData, loads its icon and appends
 * it; the helper then fills in prices, stats, effects and brew ingredients derived from the level
 * and a few arguments. Craft and Chain do not add entries: they look up existing ones by id and
 * patch them, so they must run after the calls that add those ids. The only shared state is the
 * items list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Fills Inventory.itemData with every item the maps, enemies, recipes, stores, events and plot name.
public partial class ItemDatabase : MonoBehaviour
{
    /// <summary>
    /// Working list for one build. BuildItemDatabase points it at the inventory's own list, so each
    /// Add writes straight into that list. Every helper reads it, and Craft and Chain search it by
    /// id, so BuildItemDatabase must assign it before any helper runs; otherwise the helpers hit a
    /// null list.
    /// </summary>
    private List<ItemData> items;

    /// <summary>
    /// Rebuilds the whole catalogue in one pass. The order is: equipment, then the Craft calls that
    /// mark some of it craftable, then consumables, materials and emblems, and last the Chain
    /// calls. Craft and Chain only patch entries already in the list, so they have to follow the
    /// calls that add their ids.
    /// </summary>
    public void BuildItemDatabase()
    {
        // This assigns a reference rather than copying, so from here on items and
        // inventory.itemData are the same list object.
        items = inventory.itemData;
        // Clearing first lets the method run again without appending a second copy of each entry.
        // With duplicates, Find in Craft and Chain would only ever reach the first copy.
        items.Clear();

        // EQUIPMENT: id, name, kind (sets slot, stats and property pool), level, two materials used for crafting, rerolling and upgrading
        Equip(99999, "Turdtorial Boxers", "legs", 1, 0, 0);
        // The boxers above pass 0 for both materials, so Equip skips its crafting block and sets
        // no crafting time, resources or material costs for them. Lucky Mullet Charm at level 3
        // gets a base value of round(20 × 3^1.7) = 129. As a ring, it gets luck 3 to 9 and
        // mulletude 3 to 6.
        Equip(1, "Lucky Mullet Charm", "ring", 3, 2004, 2006);
        Equip(2, "Copper Ring", "ring", 3, 2005, 2007);
        // Worked example, Rusty Sword at level 1: base value 20, attack 3 to 6, one default
        // property slot, crafting time 600, ore 30 and wood 20. Its material costs are four of
        // material 2002 and two of material 2003.
        Equip(6, "Rusty Sword", "sword", 1, 2002, 2003);
        Equip(7, "Pot Lid", "shield", 1, 2003, 2004);
        Equip(8, "Leather Cap", "head", 1, 2004, 2005);
        Equip(9, "Stained Tunic", "chest", 1, 2005, 2006);
        Equip(10, "Patched Pants", "legs", 1, 2006, 2000);
        Equip(11, "Worn Sandals", "feet", 1, 2000, 2001);
        // Iron Mace at level 3 traces as follows: attack 7 to 14, ore ceil(30 × 3^1.5) = 156 and
        // wood ceil(20 × 3^1.5) = 104. It needs six of material 2001 and 2 + 3 / 2 = 3 of material
        // 2004, because the halving is integer division.
        Equip(31, "Iron Mace", "sword", 3, 2001, 2004);
        Equip(32, "Iron Buckler", "shield", 3, 2002, 2005);
        Equip(33, "Iron Helm", "head", 3, 2003, 2006);
        Equip(34, "Chainmail", "chest", 3, 2004, 2007);
        Equip(35, "Iron Greaves", "legs", 3, 2005, 2010);
        Equip(36, "Iron Boots", "feet", 3, 2006, 2014);
        Equip(37, "Bone Necklace", "ring", 3, 2007, 2024);
        Equip(38, "Short Bow", "bow", 3, 2010, 2001);
        Equip(39, "Apprentice Staff", "staff", 3, 2014, 2002);
        Equip(40, "Tunnel Lantern", "ring", 2, 2003, 2006);
        // Level 4 is the first level with two default property slots. Steel Axe gets both, along
        // with a base value of round(20 × 4^1.7) = 211.
        Equip(41, "Steel Axe", "sword", 4, 2032, 2037);
        Equip(42, "Kite Shield", "shield", 4, 2037, 2040);
        Equip(43, "Steel Helm", "head", 4, 2040, 2007);
        Equip(44, "Scale Mail", "chest", 4, 2007, 2010);
        Equip(45, "Steel Greaves", "legs", 5, 2032, 2011);
        Equip(46, "Steel Boots", "feet", 5, 2037, 2042);
        Equip(47, "Amber Amulet", "ring", 5, 2040, 2043);
        Equip(48, "Longbow", "bow", 5, 2008, 2046);
        Equip(49, "Oak Staff", "staff", 5, 2011, 2096);
        Equip(50, "Miner's Ring", "ring", 5, 2042, 2027);
        Equip(51, "Glowing Pebble", "ring", 5, 2043, 2032);
        Equip(52, "Frost Blade", "sword", 6, 2028, 2062);
        Equip(53, "Ice Shield", "shield", 6, 2029, 2078);
        Equip(54, "Fur Hood", "head", 6, 2033, 2079);
        Equip(55, "Fur Coat", "chest", 6, 2034, 2081);
        Equip(56, "Fur Leggings", "legs", 6, 2052, 2082);
        Equip(57, "Snow Boots", "feet", 6, 2053, 2008);
        Equip(58, "Frozen Tooth Charm", "ring", 6, 2056, 2011);
        Equip(59, "Icicle Bow", "bow", 6, 2057, 2042);
        Equip(60, "Winter Staff", "staff", 6, 2061, 2043);
        Equip(61, "Deep Crystal Ring", "ring", 6, 2062, 2045);
        Equip(62, "Tunnel Charm", "ring", 6, 2078, 2046);
        Equip(70, "Gilded Sabre", "sword", 7, 2081, 2029);
        Equip(71, "Gilded Tower Shield", "shield", 7, 2082, 2033);
        Equip(72, "Gilded Helm", "head", 7, 2015, 2052);
        Equip(73, "Gilded Plate", "chest", 7, 2016, 2053);
        Equip(74, "Gilded Greaves", "legs", 7, 2063, 2056);
        Equip(75, "Gilded Boots", "feet", 7, 2077, 2057);
        Equip(76, "Golden Mullet", "ring", 7, 2085, 2061);
        Equip(77, "Gilded Bow", "bow", 7, 2086, 2062);
        Equip(78, "Gilded Staff", "staff", 7, 2028, 2078);
        Equip(79, "Girthy Warhammer", "sword", 8, 2086, 2030);
        Equip(80, "Girthy Breastplate", "chest", 8, 2012, 2051);
        Equip(81, "Girthy Helm", "head", 8, 2019, 2015);
        Equip(82, "Girthy Belt", "ring", 8, 2025, 2016);
        // Ids 5005 and 5100 to 5107 go through Equip exactly like the low ids. Only the Craft
        // calls below decide which blacksmith level each one needs.
        Equip(5005, "Smith's Cleaver", "sword", 4, 2027, 2010);
        Equip(5100, "Reinforced Shield", "shield", 4, 2032, 2014);
        Equip(5101, "Reinforced Helm", "head", 5, 2032, 2045);
        Equip(5102, "Reinforced Plate", "chest", 5, 2037, 2046);
        Equip(5103, "Reinforced Greaves", "legs", 6, 2057, 2043);
        Equip(5104, "Reinforced Boots", "feet", 6, 2061, 2045);
        Equip(5105, "Blessed Amulet", "ring", 8, 2077, 2025);
        Equip(5106, "Masterwork Blade", "sword", 7, 2081, 2033);
        Equip(5107, "Masterwork Bow", "bow", 7, 2082, 2034);
        // Blacksmith recipes: id, blacksmith level (6-11 and 31-39 are unlocked from the start, 5005 and 5100-5107 by the blacksmith and shrine upgrades)
        Craft(6, 2); Craft(7, 2); Craft(8, 2); Craft(9, 2); Craft(10, 2); Craft(11, 2); Craft(31, 3); Craft(32, 3); Craft(33, 3); Craft(34, 3); Craft(35, 3); Craft(36, 3); Craft(37, 3); Craft(38, 3); Craft(39, 3);
        // Craft looks each id up with Find and writes to the result, so each id here must already
        // have been added by an Equip call above. An unknown id makes Find return null, and the
        // write then throws. The second argument is stored as is; the previous Craft calls require
        // level 2 for level 1 items, so it is not tied to the item's own level.
        Craft(5005, 4); Craft(5100, 4); Craft(5101, 5); Craft(5102, 5); Craft(5103, 6); Craft(5104, 6); Craft(5105, 8); Craft(5106, 7); Craft(5107, 7);

        // CONSUMABLES: id, name, level, then the effect values (see the helpers below), then brew ingredients
        // Canned Fart
        Weaken(240, "Canned Fart I", 2, GlobalModTypes.defense, 1.15, 25, 2002);
        // Weaken traced for Canned Fart I: level 2 with price factor 1 gives ceil(8 × 2^1.6) = 25.
        // It hits all 7 targets and carries one percent buff on defense of 1.15 with duration 25.
        // From tier III on, a second material is simply passed as a second brew id.
        Weaken(241, "Canned Fart II", 4, GlobalModTypes.defense, 1.2, 30, 2037);
        Weaken(242, "Canned Fart III", 6, GlobalModTypes.defense, 1.25, 35, 2034, 2053);
        Weaken(243, "Canned Fart IV", 7, GlobalModTypes.defense, 1.3, 40, 2085, 2028);
        Weaken(244, "Canned Fart V", 8, GlobalModTypes.defense, 1.35, 45, 2051, 2016);
        Weaken(245, "Canned Fart VI", 10, GlobalModTypes.defense, 1.4, 50, 2009, 2038);
        Weaken(246, "Canned Fart VII", 11, GlobalModTypes.defense, 1.45, 55, 2106, 2047);
        Weaken(247, "Canned Fart VIII", 14, GlobalModTypes.defense, 1.5, 60, 2021, 2054);
        // Bomb
        Damage(250, "Bomb I", 2, 7, 0.04, 16, 2003);
        // Damage traced for Bomb I: all 7 targets give price factor 2 and use speed 2.5, so its
        // value is ceil(8 × 2^1.6 × 2) = 49. Its effect amounts are stored as [0.04, 16].
        Damage(251, "Bomb II", 4, 7, 0.05, 42, 2032);
        Damage(252, "Bomb III", 6, 7, 0.06, 74, 2079, 2082);
        Damage(253, "Bomb IV", 9, 7, 0.07, 130, 2009, 2065);
        Damage(254, "Bomb V", 11, 7, 0.08, 172, 2089, 2098);
        Damage(255, "Bomb VI", 13, 7, 0.09, 218, 2097, 2101);
        Damage(256, "Bomb VII", 15, 7, 0.1, 266, 2098, 2102);
        Damage(257, "Bomb VIII", 17, 7, 0.11, 317, 2100, 2103);
        // Throwing Knife
        Damage(260, "Throwing Knife I", 2, 1, 0.07, 32, 2004);
        Damage(261, "Throwing Knife II", 4, 1, 0.09, 84, 2027);
        Damage(262, "Throwing Knife III", 6, 1, 0.11, 147, 2046, 2028);
        Damage(263, "Throwing Knife IV", 9, 1, 0.13, 260, 2025, 2051);
        Damage(264, "Throwing Knife V", 12, 1, 0.15, 389, 2106, 2054);
        Damage(265, "Throwing Knife VI", 14, 1, 0.17, 483, 2021, 2066);
        Damage(266, "Throwing Knife VII", 17, 1, 0.19, 634, 2047, 2084);
        // Smoke Bomb
        Distract(280, "Smoke Bomb I", 3, 2.0, 2014);
        Distract(281, "Smoke Bomb II", 5, 2.5, 2043, 2027);
        Distract(282, "Smoke Bomb III", 7, 3.0, 2028, 2034);
        Distract(283, "Smoke Bomb IV", 9, 3.5, 2065, 2019);
        Distract(284, "Smoke Bomb V", 12, 4.0, 2097, 2102);
        Distract(285, "Smoke Bomb VI", 15, 4.5, 2098, 2103);
        Distract(286, "Smoke Bomb VII", 17, 5.0, 2100, 2104);
        // Mana Potion
        Mana(290, "Mana Potion I", 2, 1, 0.25, 6, 2004);
        Mana(291, "Mana Potion II", 3, 1, 0.3, 9, 2006);
        Mana(292, "Mana Potion III", 6, 1, 0.35, 18, 2081, 2011);
        Mana(293, "Mana Potion IV", 8, 1, 0.4, 24, 2085, 2025);
        Mana(294, "Mana Potion V", 10, 1, 0.45, 30, 2080, 2066);
        Mana(295, "Mana Potion VI", 12, 1, 0.5, 36, 2021, 2084);
        Mana(296, "Mana Potion VII", 14, 1, 0.55, 42, 2047, 2089);
        Mana(297, "Mana Potion VIII", 16, 1, 0.6, 48, 2054, 2097);
        // Health Potion
        Heal(300, "Health Potion I", 1, 1, 0.25, 15, 2000);
        Heal(301, "Health Potion II", 3, 1, 0.3, 63, 2003);
        Heal(302, "Health Potion III", 5, 1, 0.35, 122, 2032, 2042);
        Heal(303, "Health Potion IV", 7, 1, 0.4, 188, 2063, 2028);
        Heal(304, "Health Potion V", 9, 1, 0.45, 261, 2019, 2009);
        Heal(305, "Health Potion VI", 11, 1, 0.5, 339, 2100, 2106);
        Heal(306, "Health Potion VII", 13, 1, 0.55, 421, 2101, 2021);
        Heal(307, "Health Potion VIII", 15, 1, 0.6, 507, 2102, 2047);
        // Healing Mist
        Heal(310, "Healing Mist I", 2, 7, 0.13, 20, 2006);
        Heal(311, "Healing Mist II", 3, 7, 0.16, 33, 2024);
        Heal(312, "Healing Mist III", 5, 7, 0.19, 65, 2046, 2008);
        Heal(313, "Healing Mist IV", 7, 7, 0.22, 100, 2052, 2061);
        Heal(314, "Healing Mist V", 10, 7, 0.25, 160, 2066, 2065);
        Heal(315, "Healing Mist VI", 12, 7, 0.28, 202, 2054, 2098);
        Heal(316, "Healing Mist VII", 14, 7, 0.31, 247, 2066, 2100);
        Heal(317, "Healing Mist VIII", 16, 7, 0.34, 294, 2084, 2101);
        // Antidote
        Cure(320, "Antidote I", 5, 1, 0.38, 8, 2008, 2027);
        Cure(321, "Antidote II", 6, 1, 0.46, 11, 2008, 2045);
        Cure(322, "Antidote III", 8, 1, 0.54, 14, 2077, 2030);
        Cure(323, "Antidote IV", 11, 1, 0.62, 17, 2100, 2021);
        Cure(324, "Antidote V", 14, 1, 0.7, 20, 2101, 2047);
        Cure(325, "Antidote VI", 17, 1, 0.78, 23, 2102, 2054);
        // Panacea
        Cure(330, "Panacea I", 5, 7, 0.28, 5, 2096, 2042);
        Cure(331, "Panacea II", 6, 7, 0.36, 7, 2096, 2034);
        Cure(332, "Panacea III", 8, 7, 0.44, 9, 2030, 2085);
        Cure(333, "Panacea IV", 12, 7, 0.52, 11, 2021, 2097);
        Cure(334, "Panacea V", 15, 7, 0.6, 13, 2047, 2098);
        Cure(335, "Panacea VI", 17, 7, 0.68, 15, 2054, 2100);
        // Mana Mist
        Mana(340, "Mana Mist I", 5, 7, 0.13, 10, 2011, 2037);
        // Mana Mist has only three tiers, which matches its three-id Chain call at the end of the
        // build.
        Mana(341, "Mana Mist II", 8, 7, 0.16, 16, 2063, 2030);
        Mana(342, "Mana Mist III", 11, 7, 0.19, 22, 2089, 2103);
        // Rage Tonic
        Boost(410, "Rage Tonic I", 3, GlobalModTypes.attack, 1.15, 40, 2024);
        Boost(411, "Rage Tonic II", 6, GlobalModTypes.attack, 1.2, 50, 2061, 2082);
        Boost(412, "Rage Tonic III", 10, GlobalModTypes.attack, 1.25, 60, 2021, 2038);
        Boost(413, "Rage Tonic IV", 13, GlobalModTypes.attack, 1.3, 70, 2101, 2054);
        Boost(414, "Rage Tonic V", 16, GlobalModTypes.attack, 1.35, 80, 2102, 2066);
        // Haste Tonic
        Status(417, "Haste Tonic I", 4, StatusEffects.haste, 15, 2040);
        Status(418, "Haste Tonic II", 6, StatusEffects.haste, 20, 2082, 2045);
        Status(419, "Haste Tonic III", 11, StatusEffects.haste, 25, 2106, 2097);
        Status(420, "Haste Tonic IV", 14, StatusEffects.haste, 30, 2021, 2098);
        Status(421, "Haste Tonic V", 17, StatusEffects.haste, 35, 2047, 2100);
        // Iron Skin Salve
        Boost(440, "Iron Skin Salve I", 4, GlobalModTypes.defense, 1.15, 40, 2024);
        // Iron Skin Salve names the same defense stat as Canned Fart, but through Boost. It
        // targets allies rather than adversaries and passes true as the final Buff argument, where
        // Weaken passes false.
        Boost(441, "Iron Skin Salve II", 8, GlobalModTypes.defense, 1.2, 50, 2077, 2051);
        Boost(442, "Iron Skin Salve III", 12, GlobalModTypes.defense, 1.25, 60, 2084, 2103);
        Boost(443, "Iron Skin Salve IV", 16, GlobalModTypes.defense, 1.3, 70, 2089, 2104);
        // Quickfoot Oil
        Boost(444, "Quickfoot Oil I", 9, GlobalModTypes.agility, 1.15, 40, 2009, 2030);
        // Quickfoot Oil starts at level 9, so its first tier already prices to ceil(8 × 9^1.6 × 2)
        // = 536.
        Boost(445, "Quickfoot Oil II", 13, GlobalModTypes.agility, 1.2, 50, 2098, 2047);
        Boost(446, "Quickfoot Oil III", 17, GlobalModTypes.agility, 1.25, 60, 2100, 2054);
        // Barrier Scroll
        Status(448, "Barrier Scroll I", 2, StatusEffects.barrier, 15, 2004);
        Status(449, "Barrier Scroll II", 6, StatusEffects.barrier, 20, 2052, 2078);
        Status(450, "Barrier Scroll III", 9, StatusEffects.barrier, 25, 2080, 2038);
        Status(451, "Barrier Scroll IV", 12, StatusEffects.barrier, 30, 2104, 2097);
        // Regen Salve
        Status(452, "Regen Salve I", 9, StatusEffects.regen, 15, 2019, 2072);
        // Regen Salve only differs from the other Status families in the status it passes; its
        // duration steps up by 5 per tier.
        Status(453, "Regen Salve II", 12, StatusEffects.regen, 20, 2021, 2100);
        Status(454, "Regen Salve III", 14, StatusEffects.regen, 25, 2047, 2101);
        Status(455, "Regen Salve IV", 16, StatusEffects.regen, 30, 2054, 2102);
        // Lucky Dust
        Boost(456, "Lucky Dust I", 4, GlobalModTypes.luck, 1.15, 40, 2010);
        Boost(457, "Lucky Dust II", 4, GlobalModTypes.luck, 1.2, 50, 2014);
        Boost(458, "Lucky Dust III", 8, GlobalModTypes.luck, 1.25, 60, 2019, 2086);
        Boost(459, "Lucky Dust IV", 11, GlobalModTypes.luck, 1.3, 70, 2097, 2047);
        Boost(460, "Lucky Dust V", 13, GlobalModTypes.luck, 1.35, 80, 2098, 2054);
        Boost(461, "Lucky Dust VI", 16, GlobalModTypes.luck, 1.4, 90, 2100, 2066);
        Boost(462, "Lucky Dust VII", 17, GlobalModTypes.luck, 1.45, 100, 2101, 2084);
        // Mullet Wax
        Boost(464, "Mullet Wax I", 8, GlobalModTypes.mulletude, 1.15, 40, 2015, 2041);
        Boost(465, "Mullet Wax II", 8, GlobalModTypes.mulletude, 1.2, 50, 2016, 2051);
        Boost(466, "Mullet Wax III", 13, GlobalModTypes.mulletude, 1.25, 60, 2104, 2098);
        // Cursed incense: global, chance for enemies to start each battle with a status effect
        Spawn(362, "Burn Incense", 5, GlobalModTypes.spawnBurn, 0.15, 600, 2096, 2027);
        // Spawn traced for Burn Incense: level 5 at price factor 3 gives ceil(8 × 5^1.6 × 3) =
        // 316. The buff's percent amount, 0.15, is the start chance, and 600 is its duration.
        Spawn(363, "Poison Incense", 5, GlobalModTypes.spawnPoison, 0.15, 600, 2027, 2032);
        Spawn(364, "Slow Incense", 5, GlobalModTypes.spawnSlow, 0.15, 600, 2032, 2037);
        Spawn(365, "Bleed Incense", 5, GlobalModTypes.spawnBleed, 0.15, 600, 2037, 2040);
        Spawn(366, "Blind Incense", 6, GlobalModTypes.spawnBlind, 0.2, 600, 2052, 2079);
        // Ids here do not follow list order. Frozen, Sleep, Dazed and Fear use 356 to 359, and the
        // later ones use 350 to 353, so the id says nothing about tier. The chance steps from 0.15
        // at level 5 to 0.2 at level 6 and 0.25 at level 7.
        Spawn(356, "Frozen Incense", 6, GlobalModTypes.spawnFrozen, 0.2, 600, 2053, 2081);
        Spawn(357, "Sleep Incense", 6, GlobalModTypes.spawnSleep, 0.2, 600, 2056, 2082);
        Spawn(358, "Dazed Incense", 6, GlobalModTypes.spawnDazed, 0.2, 600, 2057, 2008);
        Spawn(359, "Fear Incense", 6, GlobalModTypes.spawnFear, 0.2, 600, 2061, 2011);
        Spawn(350, "Confused Incense", 7, GlobalModTypes.spawnConfused, 0.25, 600, 2061, 2016);
        Spawn(351, "Seal Incense", 7, GlobalModTypes.spawnSeal, 0.25, 600, 2062, 2063);
        Spawn(352, "Stoned Incense", 7, GlobalModTypes.spawnStoned, 0.25, 600, 2078, 2077);
        Spawn(353, "Stupid Incense", 7, GlobalModTypes.spawnStupid, 0.25, 600, 2079, 2085);

        // MATERIALS: id, name, level, rarity, description (common 2000-2106, rare 2501-2524, epic 2900-2902)
        Mat(2000, "Barfy Bile", 1, Rarity.common, "Dropped by barfies.");
        // Mat prices common materials at 5 × level, so Barfy Bile above is worth 5 and this level
        // 2 goo is worth 10. These ids are the ones that the equipment crafting costs and brew
        // lists above refer to.
        Mat(2001, "Generic Slime Goo", 2, Rarity.common, "Dropped by Generic Slime.");
        Mat(2002, "Magic Slime Goo", 2, Rarity.common, "Dropped by Magic Slime.");
        Mat(2003, "Poisonous Slime Goo", 2, Rarity.common, "Dropped by Poisonous Slime.");
        Mat(2004, "Lava Slime Goo", 2, Rarity.common, "Dropped by Lava Slime.");
        Mat(2005, "Blizzard Slime Goo", 2, Rarity.common, "Dropped by Blizzard Slime.");
        Mat(2006, "Stupid Slime Goo", 2, Rarity.common, "Dropped by Stupid Slime.");
        Mat(2007, "Geeky Gooblin Tooth", 3, Rarity.common, "Dropped by Geeky Gooblin.");
        Mat(2008, "Greater Gooblin Tooth", 5, Rarity.common, "Dropped by Greater Gooblin.");
        Mat(2009, "Greatest Gooblin Tooth", 9, Rarity.common, "Dropped by Greatest Gooblin.");
        Mat(2010, "Sassy Sorceress Hat", 3, Rarity.common, "Dropped by Sassy Sorceress.");
        Mat(2011, "Witty Witch Hat", 5, Rarity.common, "Dropped by Witty Witch.");
        Mat(2012, "Wacky Wizardess Hat", 8, Rarity.common, "Dropped by Wacky Wizardess.");
        Mat(2013, "Magical Magicianess Hat", 7, Rarity.common, "Dropped by Magical Magicianess.");
        Mat(2014, "Jerky Jester Bell", 3, Rarity.common, "Dropped by Jerky Jester.");
        Mat(2015, "Blade Juggler Bell", 7, Rarity.common, "Dropped by Blade Juggler.");
        Mat(2016, "Fire Baller Bell", 7, Rarity.common, "Dropped by Fire Baller.");
        Mat(2017, "Skull Tosser Bell", 7, Rarity.common, "Dropped by Skull Tosser.");
        Mat(2018, "Dorky Demon Claw", 3, Rarity.common, "Dropped by Dorky Demon.");
        Mat(2019, "Bloodied Beast Claw", 8, Rarity.common, "Dropped by Bloodied Beast.");
        Mat(2020, "Jade Fiend Claw", 9, Rarity.common, "Dropped by Jade Fiend.");
        Mat(2021, "Berzerk Demoniac Claw", 10, Rarity.common, "Dropped by Berzerk Demoniac.");
        Mat(2022, "Infused Hellion Claw", 9, Rarity.common, "Dropped by Infused Hellion.");
        Mat(2023, "Charged Monstrosity Claw", 11, Rarity.common, "Dropped by Charged Monstrosity.");
        Mat(2024, "Nut Hunter Fur", 3, Rarity.common, "Dropped by Nut Hunter.");
        Mat(2025, "Mystic Squirrel Fur", 8, Rarity.common, "Dropped by Mystic Squirrel.");
        Mat(2026, "Skull Collector Fur", 7, Rarity.common, "Dropped by Skull Collector.");
        Mat(2027, "Minoturd Horn", 4, Rarity.common, "Dropped by Minoturd.");
        Mat(2028, "Hot Minoturd Horn", 6, Rarity.common, "Dropped by Hot Minoturd.");
        Mat(2029, "Chilly Minoturd Horn", 6, Rarity.common, "Dropped by Chilly Minoturd.");
        Mat(2030, "Savage Minoturd Horn", 8, Rarity.common, "Dropped by Savage Minoturd.");
        Mat(2031, "Infused Minoturd Horn", 10, Rarity.common, "Dropped by Infused Minoturd.");
        Mat(2032, "Unidork Mage Horn", 4, Rarity.common, "Dropped by Unidork Mage.");
        Mat(2033, "Unidork Sorcerer Horn", 6, Rarity.common, "Dropped by Unidork Sorcerer.");
        Mat(2034, "Unidork Elementalist Horn", 6, Rarity.common, "Dropped by Unidork Elementalist.");
        Mat(2035, "Unidork Rune Magus Horn", 7, Rarity.common, "Dropped by Unidork Rune Magus.");
        Mat(2036, "Unidork Necromancer Horn", 7, Rarity.common, "Dropped by Unidork Necromancer.");
        Mat(2037, "Devil Dingle Berry Seed", 4, Rarity.common, "Dropped by Devil Dingle Berry.");
        Mat(2038, "Crazy Attack Fruit Seed", 9, Rarity.common, "Dropped by Crazy Attack Fruit.");
        Mat(2039, "Berzerk Berry Bunch Seed", 10, Rarity.common, "Dropped by Berzerk Berry Bunch.");
        Mat(2040, "Walking Dead Bone", 4, Rarity.common, "Dropped by Walking Dead.");
        Mat(2041, "Zombie Bone", 8, Rarity.common, "Dropped by Zombie.");
        Mat(2042, "Brainless Ghoul Bone", 5, Rarity.common, "Dropped by Brainless Ghoul.");
        Mat(2043, "Poisonous Shambler Bone", 5, Rarity.common, "Dropped by Poisonous Shambler.");
        Mat(2044, "Gangrenous Ghast Bone", 3, Rarity.common, "Dropped by Gangrenous Ghast.");
        Mat(2045, "Fart Elemental Gas", 5, Rarity.common, "Dropped by Fart Elemental.");
        Mat(2046, "Draconian Swordsman Scale", 5, Rarity.common, "Dropped by Draconian Swordsman.");
        Mat(2047, "Draconian Waterdancer Scale", 10, Rarity.common, "Dropped by Draconian Waterdancer.");
        Mat(2048, "Draconian Firerunner Scale", 7, Rarity.common, "Dropped by Draconian Firerunner.");
        Mat(2049, "Draconian Berzerker Scale", 7, Rarity.common, "Dropped by Draconian Berzerker.");
        Mat(2050, "Draconian Stupidifier Scale", 11, Rarity.common, "Dropped by Draconian Stupidifier.");
        Mat(2051, "Pituitary Problem Paula Toenail", 8, Rarity.common, "Dropped by Pituitary Problem Paula.");
        Mat(2052, "Giant Purple Devil Toenail", 6, Rarity.common, "Dropped by Giant Purple Devil.");
        Mat(2053, "Frost Giantess Toenail", 6, Rarity.common, "Dropped by Frost Giantess.");
        Mat(2054, "Giant Red Devil Toenail", 10, Rarity.common, "Dropped by Giant Red Devil.");
        Mat(2055, "Infused Giantess Toenail", 9, Rarity.common, "Dropped by Infused Giantess.");
        Mat(2056, "Angsty Angel Essence", 6, Rarity.common, "Dropped by Angsty Angel.");
        Mat(2057, "Wretched Waterspirit Essence", 6, Rarity.common, "Dropped by Wretched Waterspirit.");
        Mat(2058, "Awful Acidspirit Essence", 7, Rarity.common, "Dropped by Awful Acidspirit.");
        Mat(2059, "Stupid Stupidspirit Essence", 7, Rarity.common, "Dropped by Stupid Stupidspirit.");
        Mat(2060, "Stone Golem Core", 5, Rarity.common, "Dropped by Stone Golem.");
        Mat(2061, "Nature Golem Core", 6, Rarity.common, "Dropped by Nature Golem.");
        Mat(2062, "Ice Golem Core", 6, Rarity.common, "Dropped by Ice Golem.");
        Mat(2063, "Lava Golem Core", 7, Rarity.common, "Dropped by Lava Golem.");
        Mat(2064, "Stupidity Golem Core", 11, Rarity.common, "Dropped by Stupidity Golem.");
        Mat(2065, "Lazy Dragon Scale", 9, Rarity.common, "Dropped by Lazy Dragon.");
        Mat(2066, "Lazy Fairy Dragon Scale", 10, Rarity.common, "Dropped by Lazy Fairy Dragon.");
        Mat(2067, "Lazy Tatooed Dragon Scale", 7, Rarity.common, "Dropped by Lazy Tatooed Dragon.");
        Mat(2068, "Lazy Mullet Dragon Scale", 12, Rarity.common, "Dropped by Lazy Mullet Dragon.");
        Mat(2069, "Lazy Stone Dragon Scale", 12, Rarity.common, "Dropped by Lazy Stone Dragon.");
        Mat(2070, "Lazy Dragon Mage Scale", 12, Rarity.common, "Dropped by Lazy Dragon Mage.");
        Mat(2071, "Lazy Infused Dragon Scale", 12, Rarity.common, "Dropped by Lazy Infused Dragon.");
        Mat(2072, "Darkspawn Shadow", 9, Rarity.common, "Dropped by Darkspawn.");
        Mat(2073, "Carnage Darkspawn Shadow", 7, Rarity.common, "Dropped by Carnage Darkspawn.");
        Mat(2074, "Mischevious Darkspawn Shadow", 7, Rarity.common, "Dropped by Mischevious Darkspawn.");
        Mat(2075, "Darkspawn of Stupidity Shadow", 10, Rarity.common, "Dropped by Darkspawn of Stupidity.");
        Mat(2076, "Infused Darkspawn Shadow", 11, Rarity.common, "Dropped by Infused Darkspawn.");
        Mat(2077, "Ancient Archmage Robe Scrap", 7, Rarity.common, "Dropped by Ancient Archmage.");
        Mat(2078, "Molten Magus Robe Scrap", 6, Rarity.common, "Dropped by Molten Magus.");
        Mat(2079, "Arctic Archmage Robe Scrap", 6, Rarity.common, "Dropped by Arctic Archmage.");
        Mat(2080, "Pious Priest Robe Scrap", 9, Rarity.common, "Dropped by Pious Priest.");
        Mat(2081, "Watery Wizard Robe Scrap", 6, Rarity.common, "Dropped by Watery Wizard.");
        Mat(2082, "Frosty Feruchemist Robe Scrap", 6, Rarity.common, "Dropped by Frosty Feruchemist.");
        Mat(2083, "Stupidity Sorcerer Robe Scrap", 11, Rarity.common, "Dropped by Stupidity Sorcerer.");
        Mat(2084, "Corpse Conjurer Bone", 10, Rarity.common, "Dropped by Corpse Conjurer.");
        Mat(2085, "Skeletal Spellbinder Bone", 7, Rarity.common, "Dropped by Skeletal Spellbinder.");
        Mat(2086, "Charred Conjurer Bone", 7, Rarity.common, "Dropped by Charred Conjurer.");
        Mat(2087, "Electric Skeleton Bone", 3, Rarity.common, "Dropped by Electric Skeleton.");
        Mat(2088, "Stupid Skelemage Bone", 3, Rarity.common, "Dropped by Stupid Skelemage.");
        Mat(2089, "Green Dragon Scale", 10, Rarity.common, "Dropped by Green Dragon.");
        Mat(2090, "Bluish Purple Dragon Scale", 12, Rarity.common, "Dropped by Bluish Purple Dragon.");
        Mat(2091, "Light Dragon Scale", 7, Rarity.common, "Dropped by Light Dragon.");
        Mat(2092, "Red Dragon Scale", 7, Rarity.common, "Dropped by Red Dragon.");
        Mat(2093, "Infused Dragon Scale", 12, Rarity.common, "Dropped by Infused Dragon.");
        Mat(2094, "Undead Diviner Bone", 3, Rarity.common, "Dropped by Undead Diviner.");
        Mat(2095, "Lazy Zombie Dragon Bone", 3, Rarity.common, "Dropped by Lazy Zombie Dragon.");
        Mat(2096, "Mutant ROUS Tail", 5, Rarity.common, "Dropped by Mutant ROUS.");
        Mat(2097, "Junk Bot Scrap", 11, Rarity.common, "Dropped by Junk Bot.");
        Mat(2098, "Upgraded Junk Bot Scrap", 11, Rarity.common, "Dropped by Upgraded Junk Bot.");
        Mat(2099, "Junkernut Bot Scrap", 11, Rarity.common, "Dropped by Junkernut Bot.");
        Mat(2100, "Cutter Drone Scrap", 11, Rarity.common, "Dropped by Cutter Drone.");
        Mat(2101, "Rocket Drone Scrap", 11, Rarity.common, "Dropped by Rocket Drone.");
        Mat(2102, "Mecha Massacre Mouse Scrap", 11, Rarity.common, "Dropped by Mecha Massacre Mouse.");
        Mat(2103, "Cyberdork Systems Model 101 Scrap", 11, Rarity.common, "Dropped by Cyberdork Systems Model 101.");
        Mat(2104, "Cyberdork Systems Model T-800 Scrap", 11, Rarity.common, "Dropped by Cyberdork Systems Model T-800.");
        Mat(2105, "Cyberdork Systems Model T-1000 Scrap", 11, Rarity.common, "Dropped by Cyberdork Systems Model T-1000.");
        Mat(2106, "Exposed Cyborg Scrap", 11, Rarity.common, "Dropped by Exposed Cyborg.");
        // Every non-common material is priced at 25 × level, so Slime Pearl at level 2 is worth
        // 50, five times a common material of the same level.
        Mat(2501, "Slime Pearl", 2, Rarity.rare, "A rare drop from Blizzard Slime, Generic Slime, Lava Slime, Magic Slime and kin.");
        Mat(2502, "Gooblin Gold Tooth", 3, Rarity.rare, "A rare drop from Geeky Gooblin, Greater Gooblin and kin.");
        Mat(2503, "Witch Crystal", 3, Rarity.rare, "A rare drop from Magical Magicianess, Sassy Sorceress, Undead Diviner and kin.");
        Mat(2504, "Jester Gem", 3, Rarity.rare, "A rare drop from Blade Juggler, Fire Baller, Jerky Jester and kin.");
        Mat(2505, "Demon Heart", 3, Rarity.rare, "A rare drop from Berzerk Demoniac, Bloodied Beast, Charged Monstrosity and kin.");
        Mat(2506, "Golden Acorn", 3, Rarity.rare, "A rare drop from Mystic Squirrel, Nut Hunter and kin.");
        Mat(2508, "Minoturd Nose Ring", 4, Rarity.rare, "A rare drop from Chilly Minoturd, Hot Minoturd, Infused Minoturd, Minoturd and kin.");
        Mat(2509, "Unidork Pearl", 4, Rarity.rare, "A rare drop from Unidork Elementalist, Unidork Mage, Unidork Necromancer and kin.");
        Mat(2510, "Cursed Fruit Pit", 4, Rarity.rare, "A rare drop from Berzerk Berry Bunch, Crazy Attack Fruit, Devil Dingle Berry and kin.");
        Mat(2511, "Ghoul Heart", 5, Rarity.rare, "A rare drop from Brainless Ghoul, Gangrenous Ghast, Poisonous Shambler and kin.");
        Mat(2512, "Fart Crystal", 5, Rarity.rare, "A rare drop from Fart Elemental.");
        Mat(2513, "Draconian Fang", 5, Rarity.rare, "A rare drop from Draconian Berzerker, Draconian Firerunner and kin.");
        Mat(2514, "Giant Pearl", 6, Rarity.rare, "A rare drop from Frost Giantess, Giant Purple Devil, Giant Red Devil and kin.");
        Mat(2515, "Angel Feather", 6, Rarity.rare, "A rare drop from Angsty Angel, Awful Acidspirit, Stupid Stupidspirit and kin.");
        Mat(2516, "Golem Gem", 6, Rarity.rare, "A rare drop from Ice Golem, Lava Golem, Nature Golem, Stone Golem and kin.");
        Mat(2517, "Lazy Dragon Pearl", 9, Rarity.rare, "A rare drop from Lazy Dragon, Lazy Dragon Mage, Lazy Fairy Dragon and kin.");
        Mat(2518, "Void Shard", 9, Rarity.rare, "A rare drop from Carnage Darkspawn, Darkspawn, Darkspawn of Stupidity and kin.");
        Mat(2519, "Archmage Crystal", 6, Rarity.rare, "A rare drop from Ancient Archmage, Arctic Archmage, Frosty Feruchemist and kin.");
        Mat(2520, "Necromancer Gem", 7, Rarity.rare, "A rare drop from Charred Conjurer, Corpse Conjurer, Electric Skeleton and kin.");
        Mat(2521, "Dragon Heart", 10, Rarity.rare, "A rare drop from Bluish Purple Dragon, Green Dragon, Infused Dragon and kin.");
        Mat(2522, "Bot Chip", 11, Rarity.rare, "A rare drop from Junk Bot, Junkernut Bot and kin.");
        Mat(2523, "Drone Battery", 11, Rarity.rare, "A rare drop from Cutter Drone and kin.");
        Mat(2524, "Cyber Core", 11, Rarity.rare, "A rare drop from Cyberdork Systems Model 101, Cyberdork Systems Model T-1000 and kin.");
        // The epic essences use the same 25 × level rule as rares, so this one at level 2 is also
        // worth 50.
        Mat(2900, "Slime Shade Essence", 2, Rarity.epic, "Left behind by a Slime Shade.");
        Mat(2901, "Creeper Shade Essence", 6, Rarity.epic, "Left behind by a Creeper Shade.");
        Mat(2902, "Mecha Shade Essence", 11, Rarity.epic, "Left behind by a Mecha Shade.");

        // EMBLEMS: bazaar currency, emblem 3000 + n has rarity n (ConvertEmblem trades them up and down)
        Mat(3000, "Crappy Emblem", 1, Rarity.crappy, "A bazaar emblem. Trade enough of them up for better ones.");
        // Mat prices every rarity other than common at 25 × level. Crappy Emblem above is
        // therefore worth 25, and this common emblem 5 × 2 = 10. The emblems after it run from 75
        // up to 200.
        Mat(3001, "Bronze Mullets", 2, Rarity.common, "A common bazaar emblem.");
        Mat(3002, "Uncommon Emblem", 3, Rarity.uncommon, "An uncommon bazaar emblem.");
        Mat(3003, "Time Quarks", 4, Rarity.rare, "A rare bazaar emblem.");
        Mat(3004, "Uber Emblem", 5, Rarity.uber, "An uber bazaar emblem.");
        Mat(3005, "Epic Emblem", 6, Rarity.epic, "An epic bazaar emblem.");
        Mat(3006, "Legendary Emblem", 7, Rarity.legendary, "A legendary bazaar emblem.");
        Mat(3007, "Awesome Emblem", 8, Rarity.awesome, "The best bazaar emblem there is.");

        // Apothecary distilling: each family concentrates to the next tier and dilutes to the one before
        Chain(240, 241, 242, 243, 244, 245, 246, 247);
        Chain(250, 251, 252, 253, 254, 255, 256, 257);
        Chain(260, 261, 262, 263, 264, 265, 266);
        Chain(280, 281, 282, 283, 284, 285, 286);
        Chain(290, 291, 292, 293, 294, 295, 296, 297);
        Chain(300, 301, 302, 303, 304, 305, 306, 307);
        Chain(310, 311, 312, 313, 314, 315, 316, 317);
        Chain(320, 321, 322, 323, 324, 325);
        Chain(330, 331, 332, 333, 334, 335);
        // Traced: 340 gets concentratesTo 341 and dilutesTo 0. 341 gets 342 and 340, and 342 gets
        // 0 and 341. The 0 at each end marks the missing neighbour.
        Chain(340, 341, 342);
        Chain(410, 411, 412, 413, 414);
        Chain(417, 418, 419, 420, 421);
        Chain(440, 441, 442, 443);
        Chain(444, 445, 446);
        Chain(448, 449, 450, 451);
        Chain(452, 453, 454, 455);
        Chain(456, 457, 458, 459, 460, 461, 462);
        Chain(464, 465, 466);
    }

    /// <summary>
    /// Common constructor for every entry. It sets the fields shared by all item types, appends the
    /// entry to items and returns it so the caller can finish it.
    /// </summary>
    private ItemData Add(int id, ItemType type, string name, string desc, double level)
    {
        // Only equipment and consumable map to their own folders; any other type, materials and
        // emblems included, loads from Materials.
        string folder = type == ItemType.equipment ? "Equipment" : type == ItemType.consumable ? "Consumables" : "Materials";
        // The icon path is built from folder and id, for example Icons/Items/Equipment/6. Unity's
        // Resources.Load returns null when no sprite exists there, so image can be null. Every
        // entry also gets mullets as its cost type, and none of the helpers in this document
        // change it.
        ItemData data = new ItemData
        {
            id = id, type = type, name = name, desc = desc, level = level,
            image = Resources.Load<Sprite>("Icons/Items/" + folder + "/" + id),
            resourceCostType = ResourceType.mullets
        };
        // Entries keep call order. Find in Craft and Chain returns the first entry with a matching
        // id.
        items.Add(data);
        return data;
    }

    // Equipment: flat stats by kind and level, a pool of 5 properties (stat ones flat, the rest percent;
    // 5 = the most slots an item can roll, so the blacksmith's add-property always finds a free one),
    // and crafting costs, which the blacksmith also bases reroll and upgrade costs on.
    private void Equip(int id, string name, string kind, double level, int mat1, int mat2)
    {
        // The description starts empty, and the switch below replaces it per kind.
        ItemData data = Add(id, ItemType.equipment, name, "", level);
        double L = level;
        // The value grows faster than linearly with level: 20 at level 1, 129 at level 3 and 211
        // at level 4.
        data.baseValue = Math.Round(20 * Math.Pow(L, 1.7));
        // The experience multiplier equals the item level, so a level 8 item gets 8.
        data.expGainMult = L;
        // Levels 1 to 3 get one default property slot, and any level of 4 or more gets two.
        data.defaultPropertySlots = L < 4 ? 1 : 2;
        // Matching is exact and case-sensitive on the kind string.
        switch (kind)
        {
            case "sword":
                data.slot = EquipSlot.weapon; data.desc = "A weapon for hitting things.";
                // Each Attr adds a low-to-high range. A level 6 sword such as Frost Blade rolls
                // attack from 13 to 26.
                Attr(data, Stats.attack, 2 * L + 1, 4 * L + 2);
                Props(data, GlobalModTypes.attack, GlobalModTypes.critChance, GlobalModTypes.critDamage, GlobalModTypes.damage, GlobalModTypes.xp);
                break;
            case "bow":
                data.slot = EquipSlot.weapon; data.desc = "Hits things from a safe distance.";
                // A bow trades some attack for perception: at level 5, attack 8.5 to 17 and
                // perception 5 to 10.
                Attr(data, Stats.attack, 1.5 * L + 1, 3 * L + 2); Attr(data, Stats.perception, L, 2 * L);
                Props(data, GlobalModTypes.perception, GlobalModTypes.critChance, GlobalModTypes.critDamage, GlobalModTypes.dropRate, GlobalModTypes.xp);
                break;
            case "staff":
                data.slot = EquipSlot.weapon; data.desc = "Helps with the magic stuff.";
                // Staves put their main range on intelligence instead of attack, with spirit as
                // the second stat.
                Attr(data, Stats.intelligence, 2 * L + 1, 4 * L + 2); Attr(data, Stats.spirit, L, 2 * L);
                Props(data, GlobalModTypes.intelligence, GlobalModTypes.spirit, GlobalModTypes.maxAP, GlobalModTypes.skillDamage, GlobalModTypes.skillXP);
                break;
            case "shield":
                data.slot = EquipSlot.shield; data.desc = "Gets in the way of hits.";
                // A shield mirrors the sword's formula on defense, so the two have equal ranges at
                // a given level.
                Attr(data, Stats.defense, 2 * L + 1, 4 * L + 2);
                Props(data, GlobalModTypes.defense, GlobalModTypes.maxHP, GlobalModTypes.damageReduction, GlobalModTypes.deflectDamage, GlobalModTypes.resistAllStatus);
                break;
            case "head":
                data.slot = EquipSlot.head; data.desc = "Keeps the brain in.";
                // Helms split into modest defense and intelligence. At level 4 that is defense 4
                // to 9 and intelligence 4 to 8.
                Attr(data, Stats.defense, L, 2 * L + 1); Attr(data, Stats.intelligence, L, 2 * L);
                Props(data, GlobalModTypes.intelligence, GlobalModTypes.spirit, GlobalModTypes.perception, GlobalModTypes.xp, GlobalModTypes.classXP);
                break;
            case "chest":
                data.slot = EquipSlot.chest; data.desc = "Covers the important bits.";
                // Chest pieces are the only kind with a max HP range. At level 6 it is 30 to 60.
                Attr(data, Stats.defense, 1.5 * L + 1, 3 * L + 2); Attr(data, Stats.maxHP, 5 * L, 10 * L);
                Props(data, GlobalModTypes.maxHP, GlobalModTypes.defense, GlobalModTypes.maxAP, GlobalModTypes.damageReduction, GlobalModTypes.healingSpeed);
                break;
            case "legs":
                data.slot = EquipSlot.legs; data.desc = "Pants, more or less.";
                // Legs keep defense at least one above agility on both ends: at level 1, defense 2
                // to 3 and agility 1 to 2.
                Attr(data, Stats.defense, L + 1, 2 * L + 1); Attr(data, Stats.agility, L, 2 * L);
                Props(data, GlobalModTypes.agility, GlobalModTypes.defense, GlobalModTypes.maxHP, GlobalModTypes.dodgeChance, GlobalModTypes.exploreBoost);
                break;
            case "feet":
                data.slot = EquipSlot.feet; data.desc = "Good for running away.";
                // Boots carry agility only, from 1.5L + 1 up to 3L + 1.
                Attr(data, Stats.agility, 1.5 * L + 1, 3 * L + 1);
                Props(data, GlobalModTypes.agility, GlobalModTypes.luck, GlobalModTypes.dodgeChance, GlobalModTypes.exploreBoost, GlobalModTypes.fleeSuccessChance);
                break;
            // Any kind string that matches no case above lands here and becomes an accessory.
            default: // "ring"
                data.slot = EquipSlot.accessory; data.desc = "A trinket of questionable luck.";
                // Luck has the widest spread of any ring stat: L to 3L, so 5 to 15 at level 5.
                Attr(data, Stats.luck, L, 3 * L); Attr(data, Stats.mulletude, L, 2 * L);
                Props(data, GlobalModTypes.luck, GlobalModTypes.mulletude, GlobalModTypes.mullets, GlobalModTypes.dropRate, GlobalModTypes.platMulletChance);
                break;
        }
        // Only mat1 gates crafting. The boxers pass 0 and get no costs at all.
        if (mat1 > 0)
        {
            // Crafting takes 600 per level, so a level 7 item needs 4200.
            data.craftTimeRequired = (float)(600 * L);
            // Both resources scale as L^1.5 and are rounded up. At level 4 that is ore 240 and
            // wood 160.
            data.craftingResourceCosts.Add(new Resource(ResourceType.ore, Math.Ceiling(30 * Math.Pow(L, 1.5))));
            data.craftingResourceCosts.Add(new Resource(ResourceType.wood, Math.Ceiling(20 * Math.Pow(L, 1.5))));
            // The first material needs 3 + L, and the second 2 + L / 2 with truncation, so a level
            // 5 item takes 8 and 4.
            data.craftingMatCosts.Add(new Item(mat1, 3 + (int)L));
            data.craftingMatCosts.Add(new Item(mat2, 2 + (int)L / 2));
        }
    }

    /// <summary>
    /// The stat name is taken from the enum's ToString. The range is flat, with low and high passed
    /// straight into EquipMod.
    /// </summary>
    private void Attr(ItemData data, Stats stat, double low, double high)
    {
        data.baseAttributes.Add(new EquipMod(stat.ToString(), stat, ModType.flat, low, high));
    }

    /// <summary>
    /// Fills three parallel lists, one index per property, so defaultMods, defaultModTypes and
    /// defaultModValues grow together and stay equal in length.
    /// </summary>
    private void Props(ItemData data, params GlobalModTypes[] mods)
    {
        foreach (GlobalModTypes mod in mods)
        {
            // The ten core stats, including max HP and AP, roll as flat values; any other modifier
            // rolls as a percent.
            bool flat = mod == GlobalModTypes.attack || mod == GlobalModTypes.defense || mod == GlobalModTypes.intelligence || mod == GlobalModTypes.spirit
                || mod == GlobalModTypes.agility || mod == GlobalModTypes.perception || mod == GlobalModTypes.luck || mod == GlobalModTypes.mulletude
                || mod == GlobalModTypes.maxHP || mod == GlobalModTypes.maxAP;
            data.defaultMods.Add(mod);
            data.defaultModTypes.Add(flat ? ModType.flat : ModType.percent);
            // This reads data.level, which Add set before Equip called Props. At level 5, a flat
            // property gets 6 and a percent one gets 0.02 + 0.02 = 0.04.
            data.defaultModValues.Add(flat ? data.level + 1 : 0.02 + 0.004 * data.level);
        }
    }

    /// <summary>
    /// Marks an already-added equipment entry as craftable at the blacksmith and stores its level
    /// requirement.
    /// </summary>
    private void Craft(int id, int blacksmithLevel)
    {
        // Find is a linear scan of items and returns null when the id is absent.
        ItemData data = items.Find(x => x.id == id);
        data.craftable = true;
        data.blacksmithLevelReq = blacksmithLevel;
    }

    // Consumables. amounts: restoreHP/AP and damage = [fraction of max HP/AP, flat minimum]; cureStatus = [fraction, seconds];
    // distract = [seconds]. targets: 1 = one, 7 = all. brew = materials the apothecary brews it from.
    private ItemData Consumable(int id, string name, string desc, double level, ItemUseEffect effect, SkillEffectTargetType targetType, int targets, double priceFactor, int[] brew)
    {
        // Consumables start from Add like every other entry, then get the shared settings below.
        ItemData data = Add(id, ItemType.consumable, name, desc, level);
        // Every consumable is common rarity, whatever its tier.
        data.rarity = Rarity.common;
        // Local scope is the default; Spawn overrides it to global after this returns.
        data.itemUseScope = ItemUseScope.local;
        data.itemUseEffect.Add(effect);
        data.targetType = targetType;
        data.targets = targets;
        // Single-target items use faster than party-wide ones: 1.5 against 2.5.
        data.useSpeed = targets == 1 ? 1.5f : 2.5f;
        // Value is ceil(8 × level^1.6 × priceFactor). Level 2 gives about 24.25 before the factor,
        // and level 5 about 105.06.
        data.baseValue = Math.Ceiling(8 * Math.Pow(level, 1.6) * priceFactor);
        // The brew ids are copied in the order passed, so the first material listed stays first.
        data.brewIngredients.AddRange(brew);
        return data;
    }

    /// <summary>
    /// Party healing doubles the price factor; both variants store [fraction, minimum].
    /// </summary>
    private void Heal(int id, string name, double level, int targets, double fraction, double minimum, params int[] brew)
    {
        ItemData data = Consumable(id, name, targets == 1 ? "Heals one hero." : "Heals the whole party.", level, ItemUseEffect.restoreHP, SkillEffectTargetType.ally, targets, targets == 1 ? 1 : 2, brew);
        data.baseUseEffectAmount.Add(fraction); data.baseUseEffectAmount.Add(minimum);
    }

    /// <summary>
    /// Mirrors Heal, but with the restoreAP effect and AP descriptions.
    /// </summary>
    private void Mana(int id, string name, double level, int targets, double fraction, double minimum, params int[] brew)
    {
        ItemData data = Consumable(id, name, targets == 1 ? "Restores AP to one hero." : "Restores AP to the whole party.", level, ItemUseEffect.restoreAP, SkillEffectTargetType.ally, targets, targets == 1 ? 1 : 2, brew);
        data.baseUseEffectAmount.Add(fraction); data.baseUseEffectAmount.Add(minimum);
    }

    /// <summary>
    /// Same price scheme as Heal; the second amount is the seconds value.
    /// </summary>
    private void Cure(int id, string name, double level, int targets, double fraction, double seconds, params int[] brew)
    {
        ItemData data = Consumable(id, name, targets == 1 ? "Shortens bad status effects on one hero." : "Shortens bad status effects on the party.", level, ItemUseEffect.cureStatus, SkillEffectTargetType.ally, targets, targets == 1 ? 1 : 2, brew);
        data.baseUseEffectAmount.Add(fraction); data.baseUseEffectAmount.Add(seconds);
    }

    /// <summary>
    /// Damage is the only effect with a 1.5 single-target factor; party damage uses 2.
    /// </summary>
    private void Damage(int id, string name, double level, int targets, double fraction, double minimum, params int[] brew)
    {
        ItemData data = Consumable(id, name, targets == 1 ? "Hurts one enemy." : "Hurts every enemy.", level, ItemUseEffect.damage, SkillEffectTargetType.adversary, targets, targets == 1 ? 1.5 : 2, brew);
        data.baseUseEffectAmount.Add(fraction); data.baseUseEffectAmount.Add(minimum);
    }

    /// <summary>
    /// Target count is fixed at 7 and the price factor at 1.5. One amount is stored, not two.
    /// </summary>
    private void Distract(int id, string name, double level, double seconds, params int[] brew)
    {
        ItemData data = Consumable(id, name, "Delays every enemy's next action.", level, ItemUseEffect.distract, SkillEffectTargetType.adversary, 7, 1.5, brew);
        data.baseUseEffectAmount.Add(seconds);
    }

    // Weakens enemies: the code turns amount into 1 / amount on the enemy stat.
    private void Weaken(int id, string name, double level, GlobalModTypes stat, double amount, float duration, params int[] brew)
    {
        // The stat enum's name goes into the text, so Canned Fart reads "Stinks so bad enemies
        // lose defense."
        ItemData data = Consumable(id, name, "Stinks so bad enemies lose " + stat + ".", level, ItemUseEffect.weaken, SkillEffectTargetType.adversary, 7, 1, brew);
        // Weaken adds no effect amounts; the whole effect lives in this one percent buff with the
        // given duration.
        data.buffs.Add(new Buff(stat, ModType.percent, amount, duration, BuffSource.Item, false));
    }

    // Global enemy debuff (ids 350-366): amount is the chance each enemy starts a battle with the status effect.
    private void Spawn(int id, string name, double level, GlobalModTypes spawnMod, double chance, float duration, params int[] brew)
    {
        // This reuses the weaken effect and adversary targeting at the highest price factor used
        // here, 3.
        ItemData data = Consumable(id, name, "For a while, enemies may start battles with a status effect.", level, ItemUseEffect.weaken, SkillEffectTargetType.adversary, 7, 3, brew);
        // Must follow Consumable, which has just set the scope to local.
        data.itemUseScope = ItemUseScope.global;
        // The spawn modifier is stored as a percent buff whose amount is the chance, for example
        // 0.25 for the level 7 incenses.
        data.buffs.Add(new Buff(spawnMod, ModType.percent, chance, duration, BuffSource.Item, false));
    }

    /// <summary>
    /// Party-wide percent buff on a stat, at price factor 2.
    /// </summary>
    private void Boost(int id, string name, double level, GlobalModTypes stat, double amount, float duration, params int[] brew)
    {
        // The description embeds the stat name, so Lucky Dust reads "Raises the party's luck for a
        // while."
        ItemData data = Consumable(id, name, "Raises the party's " + stat + " for a while.", level, ItemUseEffect.buff, SkillEffectTargetType.ally, 7, 2, brew);
        data.buffs.Add(new Buff(stat, ModType.percent, amount, duration, BuffSource.Item, true));
    }

    /// <summary>
    /// Grants a named status effect for a duration rather than a stat buff, priced at factor 2.5.
    /// </summary>
    private void Status(int id, string name, double level, StatusEffects status, float duration, params int[] brew)
    {
        ItemData data = Consumable(id, name, "Gives the party " + status + " for a while.", level, ItemUseEffect.statusEffect, SkillEffectTargetType.ally, 7, 2.5, brew);
        // Duration is passed through unchanged: 15 for the first tier of each Status family.
        data.statusEffects.Add(new StatusEffect(status, duration));
    }

    /// <summary>
    /// Materials and emblems both come through here and differ only in the arguments passed.
    /// </summary>
    private void Mat(int id, string name, double level, Rarity rarity, string desc)
    {
        ItemData data = Add(id, ItemType.material, name, desc, level);
        data.rarity = rarity;
        // Only common counts as cheap. Every other rarity, crappy and uncommon included, gets 25
        // per level.
        data.baseValue = rarity == Rarity.common ? 5 * level : 25 * level;
    }

    /// <summary>
    /// Links consecutive ids in both directions. A list of one id gets 0 for both links.
    /// </summary>
    private void Chain(params int[] ids)
    {
        for (int i = 0; i < ids.Length; i++)
        {
            // Lambdas in the loop capture i, but Find runs immediately, so each lookup uses the
            // current index.
            ItemData data = items.Find(x => x.id == ids[i]);
            // The last id has no next tier and gets 0.
            data.concentratesTo = i + 1 < ids.Length ? ids[i + 1] : 0;
            // The first id has no previous tier and gets 0.
            data.dilutesTo = i > 0 ? ids[i - 1] : 0;
        }
    }
}

/*
 * Acts as a hard-coded catalogue of research projects. GetResearchData turns an id into a newly
 * built ResearchData: display text, an icon loaded from Resources, seven per-resource
 * efficiencies, effort figures and bonus settings. Before returning, it makes sure the player
 * holds a matching Research record. researchIdList names the ids that the two bulk methods walk,
 * in order. GetUnlockableResearch filters those definitions by how they are unlocked, and
 * UpdateResearch walks the same list to add missing player records or refresh existing ones. Every
 * path reaches the player through GM, so that reference must be set before any method here runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour, so it lives on a scene object and its public GM field can be
/// assigned in the Inspector. It keeps no cache of definitions. Every lookup runs the switch again,
/// builds a new ResearchData and repeats the Resources.Load call for that entry's icon, so the bulk
/// methods below pay that cost once per id on each call.
/// </summary>
public class ResearchDatabase : MonoBehaviour
{
    /// <summary>
    /// Source of the player, reached as GM.player by ResearchExistsCheck and UpdateResearch.
    /// Because GetResearchData always ends with ResearchExistsCheck, even a plain definition lookup
    /// needs this reference assigned. Left unassigned, every method in this class that touches the
    /// player throws NullReferenceException.
    /// </summary>
    public GameManager GM;
    /// <summary>
    /// [NonSerialized] stops Unity from saving or showing this array, so its contents always come
    /// from this initializer and cannot be changed in the Inspector. It holds 77 ids: 1 through 57,
    /// then 100 through 110 and 112 through 120, with no 111. Each of them has a case in
    /// GetResearchData. The order here is the order GetUnlockableResearch returns matches and
    /// UpdateResearch visits records. A new project needs both a case and an entry here before the
    /// bulk methods see it.
    /// </summary>
    [System.NonSerialized] public int[] researchIdList = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10,
                                                           11, 12, 13, 14, 15, 16, 17, 18, 19, 20,
                                                           21, 22, 23, 24, 25, 26, 27, 28, 29, 30,
                                                           31, 32, 33, 34, 35, 36, 37, 38, 39, 40,
                                                           41, 42, 43, 44, 45, 46, 47, 48, 49, 50,
                                                           51, 52, 53, 54, 55, 56, 57,
                                                           100, 101, 102, 103, 104, 105, 106, 107, 108, 109,
                                                           110, 112, 113, 114, 115, 116, 117, 118, 119, 120 };

    /// <summary>
    /// Builds the definition for one id. It switches on the id and fills a new ResearchData through
    /// an object initializer: the constructor receives the id and the initializer sets everything
    /// else. The result is never shared, and ResearchExistsCheck may add a Research to the player's
    /// list as a side effect, so this is not a read-only lookup. The id must have a case, because
    /// data is handed to ResearchExistsCheck, which reads data.id.
    /// </summary>
    public ResearchData GetResearchData(int researchID)
    {
        // Stays null unless a case below matches. Every id listed in researchIdList has a matching
        // case, so the bulk methods always get an object back.
        ResearchData data = null;
        // Used only by cases 27, 28 and 29. Each of those assigns it just before passing it as
        // desc, so C# definite assignment is satisfied without an initial value here.
        string info;

        // Ids 1 to 57 are mostly levelled bonuses whose bonusType names the modifier they feed.
        // Ids 100 to 120 all have maxLevel 1 and either unlock something or add a slot. Within
        // each case, fields missing from the initializer keep the ResearchData defaults.
        switch (researchID)
        {
            // Has the smallest effortRequired in the table at 2000, growing by effortMultPerLevel
            // 1.20 across up to 100 levels. bonusPerLevel 0.05 with ModType.percent matches the 5%
            // written in bonus, so change both together. unlockedByDefault is true and unlockedBy
            // is left at its default, like most early entries.
            case 1:     // mullet gain
                // Resources.Load<Sprite> looks the path up inside the project's Resources folders,
                // without file extension, and returns null when no Sprite exists there. A mistyped
                // path in any case therefore yields a null icon rather than an exception at this
                // point.
                data = new ResearchData(researchID)
                {
                    name = "Excessive Hairyness",
                    bonusType = GlobalModTypes.mullets,
                    maxLevel = 100,
                    icon = Resources.Load<Sprite>("Icons/Resources/mullets"),
                    desc = "Discover the secrets towards harvesting excess mullets from everything",
                    unlockedByDefault = true,

                    mulletEfficiency = 1,
                    oozeEfficiency = 1,
                    woodEfficiency = 1,
                    oreEfficiency = 1,
                    gemsEfficiency = 1,
                    runestonesEfficiency = 1,
                    blueprintsEfficiency = 1,
                    effortRequired = 2000,
                    effortMultPerLevel = 1.20,
                    drainRate = 1,
                    bonus = "5% mullet gain per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.05,
                    completionMessage = "now you get more mullets from everything!"
                };
                break;

            // Cases 1 and 2 are the only entries whose seven efficiency fields are all 1. This one
            // caps at 50 levels, starts at 4500 effort with growth 1.20, and its bonusPerLevel of
            // 0.04 lines up with the 4% stated in the bonus text.
            case 2:     // platinum mullet chance
                data = new ResearchData(researchID)
                {
                    name = "Keen Eye For Shiny Mullets",
                    bonusType = GlobalModTypes.platMulletChance,
                    maxLevel = 50,
                    icon = Resources.Load<Sprite>("Icons/Resources/platinumMullets"),
                    desc = "Better identity the rare platinum mullets hidden among their ordinary golden brethren",
                    unlockedByDefault = true,

                    mulletEfficiency = 1,
                    oozeEfficiency = 1,
                    woodEfficiency = 1,
                    oreEfficiency = 1,
                    gemsEfficiency = 1,
                    runestonesEfficiency = 1,
                    blueprintsEfficiency = 1,
                    effortRequired = 4500,
                    effortMultPerLevel = 1.20,
                    drainRate = 1,
                    bonus = "4% better chance to find platinum mullets per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.04,
                    completionMessage = "now you have a better chance at gettign platinum mullets!"
                };
                break;

            // Caps at 100 levels with 4000 starting effort and the steeper growth factor 1.25. Its
            // efficiencies range from 0.8 on wood and ore up to 1.4 on gems. The icon comes from
            // the Icons/Research folder rather than Icons/Resources as in cases 1 and 2.
            // bonusPerLevel 0.04 matches the 4% in bonus.
            case 3:     // damage
                data = new ResearchData(researchID)
                {
                    name = "Face Punchyness",
                    bonusType = GlobalModTypes.damage,
                    maxLevel = 100,
                    icon = Resources.Load<Sprite>("Icons/Research/punch"),
                    desc = "Learn techniques to better punch enemies in the face, neck, and butt",
                    unlockedByDefault = true,

                    mulletEfficiency = 1.2,
                    oozeEfficiency = 0.9,
                    woodEfficiency = 0.8,
                    oreEfficiency = 0.8,
                    gemsEfficiency = 1.4,
                    runestonesEfficiency = 1.1,
                    blueprintsEfficiency = 1.2,
                    effortRequired = 4000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "4% more face punching (damage) per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.04,
                    completionMessage = "now you can face punch enemies better!"
                };
                break;

            // Caps at 50 levels, starting at 7500 effort with growth 1.3. Ooze sits lowest at 0.6
            // and wood highest at 1.5. The cart sprite path is shared with cases 28, 109 and 110,
            // so replacing that asset changes all four entries.
            case 4:     // expedition speed
                data = new ResearchData(researchID)
                {
                    name = "Expedited Excellent Expeditions",
                    bonusType = GlobalModTypes.expedSpeed,
                    maxLevel = 50,
                    icon = Resources.Load<Sprite>("Icons/Expedition/cart"),
                    desc = "Improve your cart technology for smoother (and faster) expeditions",
                    unlockedByDefault = true,

                    mulletEfficiency = 0.95,
                    oozeEfficiency = 0.6,
                    woodEfficiency = 1.5,
                    oreEfficiency = 1.2,
                    gemsEfficiency = 1.1,
                    runestonesEfficiency = 0.8,
                    blueprintsEfficiency = 1,
                    effortRequired = 7500,
                    effortMultPerLevel = 1.3,
                    drainRate = 1,
                    bonus = "Expedition speed increased by 4% per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.04,
                    completionMessage = "now your expeditions are a little less pathetically slow!"
                };
                break;

            // Shares the 7500 starting effort of case 4 but grows by 1.2 over up to 100 levels.
            // The efficiencies climb from 0.8 on mullets, ooze and wood to 1.4 on blueprints.
            // bonusPerLevel 0.05 matches the 5% in bonus.
            case 5:     // xp boost
                data = new ResearchData(researchID)
                {
                    name = "More better XP gains",
                    bonusType = GlobalModTypes.xp,
                    maxLevel = 100,
                    icon = Resources.Load<Sprite>("Icons/Research/glyph"),
                    desc = "Unlocks the secrets of the Universe to improve XP a tiny bit",
                    unlockedByDefault = true,

                    mulletEfficiency = 0.8,
                    oozeEfficiency = 0.8,
                    woodEfficiency = 0.8,
                    oreEfficiency = 1,
                    gemsEfficiency = 1.2,
                    runestonesEfficiency = 1.25,
                    blueprintsEfficiency = 1.4,
                    effortRequired = 7500,
                    effortMultPerLevel = 1.2,
                    drainRate = 1,
                    bonus = "5% more XP per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.05,
                    completionMessage = "now you get an insignificant amount more XP!"
                };
                break;

            // Caps at 100 levels, 5500 effort, growth 1.20. The icon path Icons/Resources/Research
            // is reused by the research team entries 107 and 108. Mullets carry the lowest
            // efficiency here at 0.75, and runestones and blueprints the highest at 1.2.
            case 6:     // research speed
                data = new ResearchData(researchID)
                {
                    name = "Faster Project Research",
                    bonusType = GlobalModTypes.researchSpeed,
                    maxLevel = 100,
                    icon = Resources.Load<Sprite>("Icons/Resources/Research"),
                    desc = "Increase how fast your 'scientist' turns resources into knowledge.  Such a quack, anyway.",
                    unlockedByDefault = true,

                    mulletEfficiency = 0.75,
                    oozeEfficiency = 0.85,
                    woodEfficiency = 1.0,
                    oreEfficiency = 1.1,
                    gemsEfficiency = 1,
                    runestonesEfficiency = 1.2,
                    blueprintsEfficiency = 1.2,
                    effortRequired = 5500,
                    effortMultPerLevel = 1.20,
                    drainRate = 1,
                    bonus = "5% faster project research per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.05,
                    completionMessage = "now your research projects eat resources for negligible gains faster!"
                };
                break;

            // One of only two entries with a 0.025 step per level; the other is case 9. Here the
            // step matches the 2.5% in bonus. The odd starting effort of 6550 grows by 1.2 across
            // up to 100 levels.
            case 7:     // research efficiency
                data = new ResearchData(researchID)
                {
                    name = "Efficient Research",
                    bonusType = GlobalModTypes.researchEfficiency,
                    maxLevel = 100,
                    icon = Resources.Load<Sprite>("Icons/Upgrades/35-0"),
                    desc = "Improve how much research progress you get per unit of resource... somehow.  Seems made up.",
                    unlockedByDefault = true,

                    mulletEfficiency = 1.1,
                    oozeEfficiency = 0.8,
                    woodEfficiency = 1.2,
                    oreEfficiency = 0.8,
                    gemsEfficiency = 0.9,
                    runestonesEfficiency = 1.25,
                    blueprintsEfficiency = 1,
                    effortRequired = 6550,
                    effortMultPerLevel = 1.2,
                    drainRate = 1,
                    bonus = "Projects gain 2.5% more progress per unit of resource per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.025,
                    completionMessage = "now your research projects get more worthless progress for each resource!"
                };
                break;

            // Caps at 50 levels and starts at 10000 effort with growth 1.3, the same effort pair
            // used by case 9. bonusPerLevel 0.05 matches the 5% in bonus. Mullets and blueprints
            // both carry the top efficiency of 1.2.
            case 8:     // healing speed
                data = new ResearchData(researchID)
                {
                    name = "Better Healing",
                    bonusType = GlobalModTypes.healingSpeed,
                    maxLevel = 50,
                    icon = Resources.Load<Sprite>("Icons/Research/berries"),
                    desc = "Learn how to use local flora to speed up passive healing just a bit... and maybe get a buzz while we're at it.",
                    unlockedByDefault = true,

                    mulletEfficiency = 1.2,
                    oozeEfficiency = 0.85,
                    woodEfficiency = 1.0,
                    oreEfficiency = 0.9,
                    gemsEfficiency = 1.1,
                    runestonesEfficiency = 1.1,
                    blueprintsEfficiency = 1.2,
                    effortRequired = 10000,
                    effortMultPerLevel = 1.3,
                    drainRate = 1,
                    bonus = "5% faster healing per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.05,
                    completionMessage = "now your malingering heroes heal a little faster!"
                };
                break;
            // Caps at 25 levels and reuses case 8's effort figures of 10000 and 1.3. It is the
            // second entry stepping by 0.025 per level. Runestones carry the highest efficiency at
            // 1.2, while mullets and blueprints share the lowest at 0.8.
            case 9:     // res speed
                data = new ResearchData(researchID)
                {
                    name = "Faster Resurrections",
                    bonusType = GlobalModTypes.rezSpeed,
                    maxLevel = 25,
                    icon = Resources.Load<Sprite>("Icons/Status/dead"),
                    desc = "Figure out how to come back to life faster after being mostly dead all day.",
                    unlockedByDefault = true,

                    mulletEfficiency = 0.8,
                    oozeEfficiency = 0.9,
                    woodEfficiency = 1.1,
                    oreEfficiency = 0.95,
                    gemsEfficiency = 1.15,
                    runestonesEfficiency = 1.2,
                    blueprintsEfficiency = 0.8,
                    effortRequired = 10000,
                    effortMultPerLevel = 1.3,
                    drainRate = 1,
                    bonus = "resurrections happen 5% faster per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.025,
                    completionMessage = "now your malingering heroes come back from the dead a little faster!"
                };
                break;
            // Caps at 20 levels with a high starting effort of 30000. Ooze efficiency is 2.0, a
            // value matched elsewhere only by the runestones and blueprints of case 100. The icon
            // is the expedition activity sprite rather than the cart used by case 4.
            case 10:     // more success
                data = new ResearchData(researchID)
                {
                    name = "Unfail Expeditions Morer",
                    bonusType = GlobalModTypes.expedSuccess,
                    maxLevel = 20,
                    icon = Resources.Load<Sprite>("Icons/Activities/expedition"),
                    desc = "Reduce the chances your stupid explorers will fail an expedition will fail by 5%.",
                    unlockedByDefault = true,

                    mulletEfficiency = 0.85,
                    oozeEfficiency = 2.0,
                    woodEfficiency = 1.2,
                    oreEfficiency = 0.7,
                    gemsEfficiency = 0.6,
                    runestonesEfficiency = 0.7,
                    blueprintsEfficiency = 0.8,
                    effortRequired = 30000,
                    effortMultPerLevel = 1.2,
                    drainRate = 1,
                    bonus = "Base expedition success chance increased 10% per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.05,
                    completionMessage = "now your dumb expeditioners will fail less!"
                };
                break;
            // The first entry with unlockedByDefault false. It sets no unlockedBy, so it keeps the
            // ResearchData default and GetUnlockableResearch returns it only for that default
            // type. It caps at 25 levels, 12000 effort, growth 1.25.
            case 11:     // better Heroes
                data = new ResearchData(researchID)
                {
                    name = "More Rarer Heroes",
                    bonusType = GlobalModTypes.heroRarity,
                    maxLevel = 25,
                    icon = Resources.Load<Sprite>("Icons/Bonuses/heroRarity"),
                    desc = "Increase the odds of rare heroes showing up when the tavern refrehses.",
                    unlockedByDefault = false,

                    mulletEfficiency = 0.9,
                    oozeEfficiency = 1.1,
                    woodEfficiency = 1.0,
                    oreEfficiency = 1.05,
                    gemsEfficiency = 1.05,
                    runestonesEfficiency = 1.1,
                    blueprintsEfficiency = 0.9,
                    effortRequired = 12000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "5% better chance increased rarity heroes per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.05,
                    completionMessage = "now you tavern will attract slightly less crappy heroes!"
                };
                break;
            // Locked by default without an unlockedBy, like case 11. It caps at 25 levels and
            // starts at 15000 effort with growth 1.3. Mullets carry the lowest efficiency here at
            // 0.7, and blueprints the highest at 1.2.
            case 12:     // better equip
                data = new ResearchData(researchID)
                {
                    name = "Rare trinkets",
                    bonusType = GlobalModTypes.equipmentRarity,
                    maxLevel = 25,
                    icon = Resources.Load<Sprite>("Icons/Rarity/legendary"),
                    desc = "Increase the chances of finding more rare gear, because crappy gear stinks!",
                    unlockedByDefault = false,

                    mulletEfficiency = 0.7,
                    oozeEfficiency = 0.9,
                    woodEfficiency = 1.0,
                    oreEfficiency = 1.05,
                    gemsEfficiency = 1.1,
                    runestonesEfficiency = 1.15,
                    blueprintsEfficiency = 1.2,
                    effortRequired = 15000,
                    effortMultPerLevel = 1.3,
                    drainRate = 1,
                    bonus = "5% better chance for rarer equipment drops per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.05,
                    completionMessage = "now you'll find less crappy gear!"
                };
                break;
            // Gems efficiency of 0.33 is the lowest value of any efficiency field in the table,
            // while runestones reach 1.40. The entry caps at 50 levels with 16000 effort and
            // growth 1.3. bonusPerLevel 0.02 matches the 2% in bonus.
            case 13:     // dupe chance
                data = new ResearchData(researchID)
                {
                    name = "Item duplicator",
                    bonusType = GlobalModTypes.itemDupeChance,
                    maxLevel = 50,
                    icon = Resources.Load<Sprite>("Icons/Research/Itemdupe"),
                    desc = "Gives a small chance to gain an extra item when you find one.  No one has any idea how this works",
                    unlockedByDefault = false,

                    mulletEfficiency = 0.88,
                    oozeEfficiency = 0.99,
                    woodEfficiency = 1.11,
                    oreEfficiency = 0.95,
                    gemsEfficiency = 0.33,
                    runestonesEfficiency = 1.40,
                    blueprintsEfficiency = 1.0,
                    effortRequired = 16000,
                    effortMultPerLevel = 1.3,
                    drainRate = 1,
                    bonus = "2% chance for drop duplication per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.02,
                    completionMessage = "now if you're lucky you'll get double the useless crap!"
                };
                break;

            // bonusPerLevel 0.10 is the largest step of any ModType.percent entry, and it matches
            // the 10% written in bonus. The entry caps at 25 levels with 7250 effort and growth
            // 1.2. Mullets weigh highest at 1.3.
            case 14:     // map fragments
                data = new ResearchData(researchID)
                {
                    name = "Better Moldy Mapmaking",
                    bonusType = GlobalModTypes.mapFragments,
                    maxLevel = 25,
                    icon = Resources.Load<Sprite>("Icons/Resources/mapFragments"),
                    desc = "Figure out to gain more map fragments of out the piles of moldy paper brought back by your heroes.",
                    unlockedByDefault = true,

                    mulletEfficiency = 1.3,
                    oozeEfficiency = 0.75,
                    woodEfficiency = 1.1,
                    oreEfficiency = 0.85,
                    gemsEfficiency = 1.15,
                    runestonesEfficiency = 1,
                    blueprintsEfficiency = 1.15,
                    effortRequired = 7250,
                    effortMultPerLevel = 1.2,
                    drainRate = 1,
                    bonus = "10% more map fragments per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.10,
                    completionMessage = "now you'll get more pointless scraps of paper!"
                };
                break;

            // Caps at 30 levels and starts at 13000 effort with growth 1.3. bonusPerLevel 0.05
            // matches the 5% in bonus. The berries2 sprite is a separate asset from the berries
            // icon used by case 8.
            case 15:     // ap regen
                data = new ResearchData(researchID)
                {
                    name = "Faster AP regeneration",
                    bonusType = GlobalModTypes.APregenSpeed,
                    maxLevel = 30,
                    icon = Resources.Load<Sprite>("Icons/Research/berries2"),
                    desc = "Learn how to mush these berries into a paste to apply on your armpits which might increase AP regernation... I guess?",
                    unlockedByDefault = true,

                    mulletEfficiency = 1.25,
                    oozeEfficiency = 0.9,
                    woodEfficiency = 1.1,
                    oreEfficiency = 1.0,
                    gemsEfficiency = 1.15,
                    runestonesEfficiency = 0.95,
                    blueprintsEfficiency = 1.1,
                    effortRequired = 13000,
                    effortMultPerLevel = 1.3,
                    drainRate = 1,
                    bonus = "5% faster AP regen per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.05,
                    completionMessage = "now you'll regenerate AP faster and smell worse (if that's possible)!"
                };
                break;

            // The first ModType.flat entry. Here bonusPerLevel 1 is a whole slot per level, as the
            // bonus text says, rather than a fraction. Growth 1.1 is the smallest
            // effortMultPerLevel of any entry allowed more than one level, and the cap of 60
            // levels is high for a flat bonus.
            case 16:     // more equip slots
                data = new ResearchData(researchID)
                {
                    name = "Equipment Hoarder",
                    bonusType = GlobalModTypes.equipmentSlot,
                    maxLevel = 60,
                    icon = Resources.Load<Sprite>("Icons/Research/equipBag"),
                    desc = "Allows you to carry one more piece of junk, er, equipment.",
                    unlockedByDefault = false,

                    mulletEfficiency = 0.8,
                    oozeEfficiency = 1.0,
                    woodEfficiency = 1.1,
                    oreEfficiency = 0.95,
                    gemsEfficiency = 1.1,
                    runestonesEfficiency = 1.05,
                    blueprintsEfficiency = 1.3,
                    effortRequired = 10000,
                    effortMultPerLevel = 1.1,
                    drainRate = 1,
                    bonus = "+1 equipment slot per level",
                    bonusModType = ModType.flat,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 1,
                    completionMessage = "now you can hold another peice of crappy gear!"
                };
                break;
            // Caps at 20 levels but starts at 50000 effort, far above most percent entries.
            // Runestones weigh 1.9 and ore only 0.5. bonusPerLevel 0.05 matches the 5% in bonus.
            case 17:     // auto target
                data = new ResearchData(researchID)
                {
                    name = "Improve auto attack target choices!",
                    bonusType = GlobalModTypes.targetingQuality,
                    maxLevel = 20,
                    icon = Resources.Load<Sprite>("Icons/Research/autoattack"),
                    desc = "Make the automatic targeting of battle less bad and dumb!",
                    unlockedByDefault = true,

                    mulletEfficiency = 0.9,
                    oozeEfficiency = 1.15,
                    woodEfficiency = 0.8,
                    oreEfficiency = 0.5,
                    gemsEfficiency = 1.1,
                    runestonesEfficiency = 1.9,
                    blueprintsEfficiency = 0.8,
                    effortRequired = 50000,
                    effortMultPerLevel = 1.2,
                    drainRate = 1,
                    bonus = "Increase chance of auto target success by 5% per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.05,
                    completionMessage = "now your heroes will attack what you want more often (maybe)!"
                };
                break;
            // Flat +1 per level, capped at 16 levels, with 25000 effort and growth 1.2. The icon
            // is the generic Icons/UI/effect sprite rather than a research-specific one.
            case 18:     // more explore bag space
                data = new ResearchData(researchID)
                {
                    name = "Moar-er Bag Slots",
                    bonusType = GlobalModTypes.exploreBagSlot,
                    maxLevel = 16,
                    icon = Resources.Load<Sprite>("Icons/UI/effect"),
                    desc = "Allows you to carry more different things in your adventure bag.",
                    unlockedByDefault = true,

                    mulletEfficiency = 0.9,
                    oozeEfficiency = 1.1,
                    woodEfficiency = 0.8,
                    oreEfficiency = 1.2,
                    gemsEfficiency = 0.9,
                    runestonesEfficiency = 1.1,
                    blueprintsEfficiency = 1,
                    effortRequired = 25000,
                    effortMultPerLevel = 1.2,
                    drainRate = 1,
                    bonus = "+1 adventure bag slot per level",
                    bonusModType = ModType.flat,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 1,
                    completionMessage = "now you can haul more crappy items along with you while adventuring!"
                };
                break;

            // Flat +1 per level over up to 28 levels, starting at 20000 effort with the mild
            // growth of 1.15. Runestones weigh highest at 1.5 and gems lowest at 0.6.
            case 19:     // more consumable inv space
                data = new ResearchData(researchID)
                {
                    name = "Consumable Slot",
                    bonusType = GlobalModTypes.consumableSlot,
                    maxLevel = 28,
                    icon = Resources.Load<Sprite>("Icons/Research/consumePouch"),
                    desc = "Allows you to carry more different things in your consumable inventory.",
                    unlockedByDefault = true,

                    mulletEfficiency = 0.88,
                    oozeEfficiency = 1.15,
                    woodEfficiency = 0.85,
                    oreEfficiency = 1.1,
                    gemsEfficiency = 0.6,
                    runestonesEfficiency = 1.5,
                    blueprintsEfficiency = 1.1,
                    effortRequired = 20000,
                    effortMultPerLevel = 1.15,
                    drainRate = 1,
                    bonus = "+1 consumable inventory slot per level",
                    bonusModType = ModType.flat,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 1,
                    completionMessage = "now you can hold more different crappy items for no reason you hoarder!"
                };
                break;

            // The third inventory-slot entry after 18 and 19. It is flat +1 per level up to 40
            // levels, with 15000 effort and growth 1.12, the second smallest growth among
            // multi-level entries after case 16.
            case 20:     // more materials space
                data = new ResearchData(researchID)
                {
                    name = "Material Slot",
                    bonusType = GlobalModTypes.materialSlot,
                    maxLevel = 40,
                    icon = Resources.Load<Sprite>("Icons/Research/materialSlot"),
                    desc = "Allows you to carry more different things in your materials inventory.",
                    unlockedByDefault = true,

                    mulletEfficiency = 0.7,
                    oozeEfficiency = 1.25,
                    woodEfficiency = 0.95,
                    oreEfficiency = 1,
                    gemsEfficiency = 0.67,
                    runestonesEfficiency = 1.4,
                    blueprintsEfficiency = 1.2,
                    effortRequired = 15000,
                    effortMultPerLevel = 1.12,
                    drainRate = 1,
                    bonus = "+1 material inventory slot per level",
                    bonusModType = ModType.flat,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 1,
                    completionMessage = "now you can hold more worthless monster drops like a weirdo!"
                };
                break;

            // Caps at 50 levels and starts at 8500 effort with growth 1.2. bonusPerLevel 0.02
            // matches the 2% in bonus. It is unlocked by default, unlike its follow-up, case 22.
            case 21:     // salvage materials boost
                data = new ResearchData(researchID)
                {
                    name = "Superior Salvaging",
                    bonusType = GlobalModTypes.salvageMatsBoost,
                    maxLevel = 50,
                    icon = Resources.Load<Sprite>("Icons/Resources/Amethyst"),
                    desc = "Gives a chance to get more resources when you smash your bad equipment.",
                    unlockedByDefault = true,

                    mulletEfficiency = 1.2,
                    oozeEfficiency = 0.9,
                    woodEfficiency = 0.7,
                    oreEfficiency = 0.9,
                    gemsEfficiency = 1.25,
                    runestonesEfficiency = 1.05,
                    blueprintsEfficiency = 1.1,
                    effortRequired = 8500,
                    effortMultPerLevel = 1.2,
                    drainRate = 1,
                    bonus = "2% chance for +1 of each mat when salvaging per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.02,
                    completionMessage = "now you might get more junk when you break stuff that actually works!"
                };
                break;

            // Locked by default with no unlockedBy set. It caps at 40 levels, starts at 9000
            // effort and grows by 1.22. Gems weigh highest at 1.35 and wood lowest at 0.75.
            // bonusPerLevel 0.02 matches the 2% in bonus.
            case 22:     // salvage tier boost
                data = new ResearchData(researchID)
                {
                    name = "Superiorer Salvaging",
                    bonusType = GlobalModTypes.salvageTierBoost,
                    maxLevel = 40,
                    icon = Resources.Load<Sprite>("Icons/Resources/AquaSlab"),
                    desc = "Gives a chance to get higher tier resources when you smash your bad gear.",
                    unlockedByDefault = false,

                    mulletEfficiency = 1.05,
                    oozeEfficiency = 0.95,
                    woodEfficiency = 0.75,
                    oreEfficiency = 0.8,
                    gemsEfficiency = 1.35,
                    runestonesEfficiency = 1.15,
                    blueprintsEfficiency = 0.9,
                    effortRequired = 9000,
                    effortMultPerLevel = 1.22,
                    drainRate = 1,
                    bonus = "2% chance for an increased tier of materials when salvaging per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.02,
                    completionMessage = "now you might get better junk when you break stuff that actually works!"
                };
                break;

            // Starts a run of three locked-by-default equipment entries whose growth rises by 0.01
            // each: 1.26 here, 1.27 in case 24 and 1.28 in case 25. Its seven efficiency values
            // are identical to case 25. The die sprite is shared with case 24.
            case 23:     // free reroll chance
                data = new ResearchData(researchID)
                {
                    name = "Free Falling... err, Rolling",
                    bonusType = GlobalModTypes.freeRerollChance,
                    maxLevel = 40,
                    icon = Resources.Load<Sprite>("Icons/UI/die"),
                    desc = "Gives a chance to reroll items for free... but you still have to be able to afford it!",
                    unlockedByDefault = false,

                    mulletEfficiency = 1.25,
                    oozeEfficiency = 1.70,
                    woodEfficiency = 0.5,
                    oreEfficiency = 1.5,
                    gemsEfficiency = 0.7,
                    runestonesEfficiency = 1.45,
                    blueprintsEfficiency = 0.8,
                    effortRequired = 10200,
                    effortMultPerLevel = 1.26,
                    drainRate = 1,
                    bonus = "2% chance for an an equipment reroll to be free (and not count for future cost increases!) per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.02,
                    completionMessage = "now you might get free RNG attempts that'll still be bad!"
                };
                break;

            // Caps at 25 levels with 10600 effort and growth 1.27, sitting between cases 23 and
            // 25. Runestones weigh 1.65, ore 1.6 and gems only 0.6. bonusPerLevel 0.03 matches the
            // 3% in bonus.
            case 24:     // better rolls
                data = new ResearchData(researchID)
                {
                    name = "Rerolling Baller",
                    bonusType = GlobalModTypes.rerollStatsBoost,
                    maxLevel = 25,
                    icon = Resources.Load<Sprite>("Icons/UI/die"),
                    desc = "Increases the chances any equipment reroll will be better than average... but still bad.",
                    unlockedByDefault = false,

                    mulletEfficiency = 0.9,
                    oozeEfficiency = 1.5,
                    woodEfficiency = 0.75,
                    oreEfficiency = 1.6,
                    gemsEfficiency = 0.6,
                    runestonesEfficiency = 1.65,
                    blueprintsEfficiency = 1.5,
                    effortRequired = 10600,
                    effortMultPerLevel = 1.27,
                    drainRate = 1,
                    bonus = "3% chance to increase a rerolled stat per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.03,
                    completionMessage = "now equipment might roll even better (but still bad)!"
                };
                break;

            // Copies case 23's efficiency set value for value. It starts at 10602 effort, growth
            // 1.28, up to 30 levels. bonusPerLevel 0.03 matches the 3% in bonus text.
            case 25:     // better upgrades
                data = new ResearchData(researchID)
                {
                    name = "Unmatched Upgrading",
                    bonusType = GlobalModTypes.upgradeBoost,
                    maxLevel = 30,
                    icon = Resources.Load<Sprite>("Icons/UI/blacksmith/upgrade"),
                    desc = "Allows a chance for items to be upgraded by 50% more than a standard upgrade.  This is super bad, FYI.",
                    unlockedByDefault = false,

                    mulletEfficiency = 1.25,
                    oozeEfficiency = 1.70,
                    woodEfficiency = 0.5,
                    oreEfficiency = 1.5,
                    gemsEfficiency = 0.7,
                    runestonesEfficiency = 1.45,
                    blueprintsEfficiency = 0.8,
                    effortRequired = 10602,
                    effortMultPerLevel = 1.28,
                    drainRate = 1,
                    bonus = "3% chance to increase the amount a stat is upgraded per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.03,
                    completionMessage = "now equipment upgrades will be less like sidegrades, amirite?!"
                };
                break;

            // Capped at just 2 levels. Its effortMultPerLevel of 10 is the largest growth factor
            // in the table. The bonus is flat, one slot per level.
            case 26:     // more skill loadout slots
                data = new ResearchData(researchID)
                {
                    name = "Skill Loadout Slot",
                    bonusType = GlobalModTypes.skillLoadoutSlot,
                    maxLevel = 2,
                    icon = Resources.Load<Sprite>("Icons/UI/Prestige"),
                    desc = "Figure out how to have another skill loadout slot for each hero through science!",
                    unlockedByDefault = true,

                    mulletEfficiency = 1.1,
                    oozeEfficiency = 1.1,
                    woodEfficiency = 0.7,
                    oreEfficiency = 1.2,
                    gemsEfficiency = 0.5,
                    runestonesEfficiency = 1.15,
                    blueprintsEfficiency = 1.1,
                    effortRequired = 50000,
                    effortMultPerLevel = 10,
                    drainRate = 1,
                    bonus = "+1 skill loadout slot for all heroes per level",
                    bonusModType = ModType.flat,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 1,
                    completionMessage = "now you can hold another skill loadout that is probably suboptimal for everything!"
                };
                break;

            // Although bonusType is unlock, this entry still sets a flat bonusPerLevel of 1 and
            // allows 4 levels. It starts at 100000 effort with growth 1.3. Its desc comes from
            // info and shortDesc holds the brief label.
            case 27:     // more hybrid talents
                // Only this case, 28 and 29 route desc through info. The same text could be
                // written inline in desc.
                info = "Unlock a hybrid talent node (the ones that straddle the line between archetypes) - these are really good!";
                data = new ResearchData(researchID)
                {
                    name = "Hybrid Talent Node",
                    bonusType = GlobalModTypes.unlock,
                    maxLevel = 4,
                    icon = Resources.Load<Sprite>("Icons/UI/sword2"),
                    desc = info,
                    shortDesc = "Unlock a hybrid talent node",
                    unlockedByDefault = true,

                    mulletEfficiency = 1.02,
                    oozeEfficiency = 1.04,
                    woodEfficiency = 0.75,
                    oreEfficiency = 1.25,
                    gemsEfficiency = 0.7,
                    runestonesEfficiency = 1.25,
                    blueprintsEfficiency = 0.8,
                    effortRequired = 100000,
                    effortMultPerLevel = 1.3,
                    drainRate = 1,
                    bonus = "+1 hybrid talent unlocked per level",
                    bonusModType = ModType.flat,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 1,
                    completionMessage = "now you can unlock and upgrade another questionable 'talent'!"
                };
                break;

            // An unlock entry with up to 3 levels and growth 3. It sets no bonusModType,
            // bonusPerLevelAddOrMult or bonusPerLevel, so those keep the ResearchData defaults.
            // Starting effort is 50000.
            case 28:     // more expedition options
                // Becomes desc below; shortDesc carries the short form shown alongside it.
                info = "Destroy resources to increase by 1 the number of options available when choosing an expedition to undertake.";
                data = new ResearchData(researchID)
                {
                    name = "Paralysis By Analysis",
                    bonusType = GlobalModTypes.unlock,
                    maxLevel = 3,
                    icon = Resources.Load<Sprite>("Icons/Expedition/cart"),
                    desc = info,
                    shortDesc = "+1 available expedition option",
                    unlockedByDefault = true,

                    mulletEfficiency = 1.11,
                    oozeEfficiency = 1.03,
                    woodEfficiency = 0.93,
                    oreEfficiency = 1.05,
                    gemsEfficiency = 1.00,
                    runestonesEfficiency = 0.99,
                    blueprintsEfficiency = 1.08,
                    effortRequired = 50000,
                    effortMultPerLevel = 3,
                    drainRate = 1,
                    bonus = "Additional Available Expedition Option",
                    completionMessage = "now you have more choices when determining which stupid expedition to undertake!"
                };
                break;

            // Same shape as case 28: unlock type, 3 levels, growth 3, no bonus modifier fields.
            // Its starting effort is 33333. The forge sprite is shared with cases 112 and 113.
            case 29:     // more forge queue
                // Read only once, as desc in the initializer that follows.
                info = "Advance anvil technology to increase by 1 the number of things you can queue to craft";
                data = new ResearchData(researchID)
                {
                    name = "All Forge One and One Forge All",
                    bonusType = GlobalModTypes.unlock,
                    maxLevel = 3,
                    icon = Resources.Load<Sprite>("Icons/Buildings/Forge"),
                    desc = info,
                    shortDesc = "+1 forge queue",
                    unlockedByDefault = true,

                    mulletEfficiency = 1.06,
                    oozeEfficiency = 1.05,
                    woodEfficiency = 0.98,
                    oreEfficiency = 1.15,
                    gemsEfficiency = 0.94,
                    runestonesEfficiency = 0.89,
                    blueprintsEfficiency = 1.18,
                    effortRequired = 33333,
                    effortMultPerLevel = 3,
                    drainRate = 1,
                    bonus = "Additional Equipment Forge Queue",
                    completionMessage = "now you can line up more worthless junk to craft (or to crap?)!"
                };
                break;

            // Caps at 100 levels, 9000 effort, growth 1.25. bonusPerLevel 0.02 matches the 2% in
            // bonus. Gems at 1.23 and blueprints at 1.21 carry the heaviest efficiencies.
            case 30:     // damage reduction
                data = new ResearchData(researchID)
                {
                    name = "Cement Jaw",
                    bonusType = GlobalModTypes.damageReduction,
                    maxLevel = 100,
                    icon = Resources.Load<Sprite>("Icons/Battle/defend"),
                    desc = "Infuse your face with cement so you can take a punch better... and maybe be less ugly",
                    unlockedByDefault = true,

                    mulletEfficiency = 1.12,
                    oozeEfficiency = 0.96,
                    woodEfficiency = 0.88,
                    oreEfficiency = 0.94,
                    gemsEfficiency = 1.23,
                    runestonesEfficiency = 1.12,
                    blueprintsEfficiency = 1.21,
                    effortRequired = 9000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "2% damage reduction per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.02,
                    completionMessage = "now you can take punches to the face better!"
                };
                break;

            // Locked by default without an unlockedBy. It caps at 50 levels with 11000 effort and
            // growth 1.25. bonusPerLevel 0.04 matches the 4% in bonus.
            case 31:     // forge speed
                data = new ResearchData(researchID)
                {
                    name = "Forging For Treasure",
                    bonusType = GlobalModTypes.forgeSpeed,
                    maxLevel = 50,
                    icon = Resources.Load<Sprite>("Icons/Upgrades/20-2"),
                    desc = "Speed up your forges so you can be disappointed by the results even faster!",
                    unlockedByDefault = false,

                    mulletEfficiency = 1.14,
                    oozeEfficiency = 0.91,
                    woodEfficiency = 1.17,
                    oreEfficiency = 0.84,
                    gemsEfficiency = 1.13,
                    runestonesEfficiency = 1.03,
                    blueprintsEfficiency = 1.11,
                    effortRequired = 11000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "4% increased forge speed per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.04,
                    completionMessage = "now you can craft crappy stuff faster!"
                };
                break;

            // Caps at 50 levels, 12500 effort, growth 1.25. Ooze weighs 1.64 while every other
            // efficiency stays between 0.94 and 1.09. bonusPerLevel 0.04 matches the 4% in bonus.
            case 32:     // charging speed
                data = new ResearchData(researchID)
                {
                    name = "Ballistic Batteries",
                    bonusType = GlobalModTypes.artifactChargeSpeed,
                    maxLevel = 50,
                    icon = Resources.Load<Sprite>("Icons/UI/artifacts/battery"),
                    desc = "Speed up charging those artifacts so you can get the gainz!",
                    unlockedByDefault = true,

                    mulletEfficiency = 1.06,
                    oozeEfficiency = 1.64,
                    woodEfficiency = 1.09,
                    oreEfficiency = 0.94,
                    gemsEfficiency = 0.98,
                    runestonesEfficiency = 1.06,
                    blueprintsEfficiency = 1.08,
                    effortRequired = 12500,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "4% increased artifact charging speed per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.04,
                    completionMessage = "now you can charge crappy artifacts faster!"
                };
                break;

            // Locked by default with no unlockedBy. The blessing sprite path is shared with cases
            // 34 and 105. It caps at 50 levels, 15000 effort, growth 1.25, and wood weighs most at
            // 1.39.
            case 33:     // blessing duration
                data = new ResearchData(researchID)
                {
                    name = "Boundless Blessings",
                    bonusType = GlobalModTypes.blessingDuration,
                    maxLevel = 50,
                    icon = Resources.Load<Sprite>("Icons/Resources/blessing"),
                    desc = "Make those blessings (and maybe other things) last longer.",
                    unlockedByDefault = false,

                    mulletEfficiency = 0.96,
                    oozeEfficiency = 1.04,
                    woodEfficiency = 1.39,
                    oreEfficiency = 1.01,
                    gemsEfficiency = 0.88,
                    runestonesEfficiency = 0.91,
                    blueprintsEfficiency = 1.01,
                    effortRequired = 15000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "3% increased blessing duration per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.03,
                    completionMessage = "now your crappy blessings last longer!"
                };
                break;

            // Starts at 115000 effort yet moves only 0.01 per level, the smallest percent step, up
            // to 50 levels. It is locked by default without an unlockedBy and shares its icon with
            // case 33.
            case 34:     // blessing boost
                data = new ResearchData(researchID)
                {
                    name = "Big Bada Boom Blessings",
                    bonusType = GlobalModTypes.blessingBoost,
                    maxLevel = 50,
                    icon = Resources.Load<Sprite>("Icons/Resources/blessing"),
                    desc = "Make those blessings have better bonuses because reasons and science!",
                    unlockedByDefault = false,

                    mulletEfficiency = 0.88,
                    oozeEfficiency = 1.14,
                    woodEfficiency = 0.94,
                    oreEfficiency = 1.31,
                    gemsEfficiency = 1.08,
                    runestonesEfficiency = 0.97,
                    blueprintsEfficiency = 0.98,
                    effortRequired = 115000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "1% increased blessing power per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.01,
                    completionMessage = "now your crappy blessings are slightly less crappy!"
                };
                break;

            // Flat one point per level, capped at 5 levels. Growth 2 doubles the effort factor at
            // each step, starting from 20000.
            case 35:    // more expedition upgrade points
                data = new ResearchData(researchID)
                {
                    name = "What's the Points?",
                    bonusType = GlobalModTypes.expedUpgradePoints,
                    maxLevel = 5,
                    icon = Resources.Load<Sprite>("Icons/Expedition/success"),
                    desc = "Give all your expedition teams more upgrade points via random nonsense.",
                    unlockedByDefault = true,

                    mulletEfficiency = 0.92,
                    oozeEfficiency = 1.11,
                    woodEfficiency = 0.97,
                    oreEfficiency = 1.21,
                    gemsEfficiency = 1.18,
                    runestonesEfficiency = 1.07,
                    blueprintsEfficiency = 0.99,
                    effortRequired = 20000,
                    effortMultPerLevel = 2,
                    drainRate = 1,
                    bonus = "1 expedition team upgrade point per level",
                    bonusModType = ModType.flat,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 1,
                    completionMessage = "now you can upgrade your crappy expedition teams more!"
                };
                break;

            // bonusType is GlobalModTypes.formanLearnSpeed as spelled. The entry caps at 25
            // levels, 8500 effort, growth 1.25, and runestones weigh most at 1.37. bonusPerLevel
            // 0.04 matches the 4% in bonus.
            case 36:     // foreman learning
                data = new ResearchData(researchID)
                {
                    name = "Fore Man Group",
                    bonusType = GlobalModTypes.formanLearnSpeed,
                    maxLevel = 25,
                    icon = Resources.Load<Sprite>("Icons/Foremen/0"),
                    desc = "Speed up foreman training by developing a music/sketch comedy act where they don't talk and cover themselves with body paint.",
                    unlockedByDefault = true,

                    mulletEfficiency = 0.95,
                    oozeEfficiency = 1.05,
                    woodEfficiency = 0.99,
                    oreEfficiency = 1.11,
                    gemsEfficiency = 1.08,
                    runestonesEfficiency = 1.37,
                    blueprintsEfficiency = 1.02,
                    effortRequired = 8500,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "4% faster foreman training per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.04,
                    completionMessage = "now your dumb foremen can be less dumb!"
                };
                break;

            // Mullets weigh only 0.65, while ooze through blueprints fall evenly by 0.02 per
            // field, from 1.15 down to 1.05. The entry caps at 25 levels with 9500 effort and
            // growth 1.25.
            case 37:     // feature xp
                data = new ResearchData(researchID)
                {
                    name = "Featured Research",
                    bonusType = GlobalModTypes.featureXP,
                    maxLevel = 25,
                    icon = Resources.Load<Sprite>("Icons/UI/featurexp"),
                    desc = "Increase feature XP gain through featuring this research as a featured research project.",
                    unlockedByDefault = true,

                    mulletEfficiency = 0.65,
                    oozeEfficiency = 1.15,
                    woodEfficiency = 1.13,
                    oreEfficiency = 1.11,
                    gemsEfficiency = 1.09,
                    runestonesEfficiency = 1.07,
                    blueprintsEfficiency = 1.05,
                    effortRequired = 9500,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "4% more feature XP per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.04,
                    completionMessage = "now your features will get less bad faster!"
                };
                break;

            // The efficiencies rise by exactly 0.04 per field from mullets at 0.87 to blueprints
            // at 1.11. The entry is locked by default without an unlockedBy, capped at 25 levels,
            // 13000 effort, growth 1.25.
            case 38:     // study speed
                data = new ResearchData(researchID)
                {
                    name = "Speed Studying",
                    bonusType = GlobalModTypes.studySpeed,
                    maxLevel = 25,
                    icon = Resources.Load<Sprite>("Icons/Library/522"),
                    desc = "Increase study speed through invasive brain implants that may have horrible side effects later.",
                    unlockedByDefault = false,

                    mulletEfficiency = 0.87,
                    oozeEfficiency = 0.91,
                    woodEfficiency = 0.95,
                    oreEfficiency = 0.99,
                    gemsEfficiency = 1.03,
                    runestonesEfficiency = 1.07,
                    blueprintsEfficiency = 1.11,
                    effortRequired = 13000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "4% faster study speed per level",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.04,
                    completionMessage = "now your heroes can get less dumb faster!"
                };
                break;

            // Locked by default with no unlockedBy. It caps at 25 levels, 10000 effort, growth
            // 1.25, and ooze weighs least at 0.82. bonusPerLevel 0.02 matches the 2% in bonus.
            case 39:     // convert cost
                data = new ResearchData(researchID)
                {
                    name = "Explosive Experiments",
                    bonusType = GlobalModTypes.alchConvertCost,
                    maxLevel = 25,
                    icon = Resources.Load<Sprite>("Icons/Research/39"),
                    desc = "Perform experiments to better determine how resources change form to help cheapen the process.",
                    unlockedByDefault = false,

                    mulletEfficiency = 0.91,
                    oozeEfficiency = 0.82,
                    woodEfficiency = 0.98,
                    oreEfficiency = 0.91,
                    gemsEfficiency = 1.13,
                    runestonesEfficiency = 1.01,
                    blueprintsEfficiency = 1.01,
                    effortRequired = 10000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "2% cheaper resource conversion",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.02,
                    completionMessage = "now you can change one worthless thing into another cheaper!"
                };
                break;

            // The efficiencies come in pairs, 0.88, 0.98 and 1.08, then 1.18 for blueprints. The
            // entry is locked by default, capped at 25 levels, 16000 effort, growth 1.25.
            case 40:     // airship dmg
                data = new ResearchData(researchID)
                {
                    name = "Gunning for Number 1",
                    bonusType = GlobalModTypes.airshipDamage,
                    maxLevel = 25,
                    icon = Resources.Load<Sprite>("Icons/Airship/airshipDamage"),
                    desc = "Develop better cannons to help smash those Scientomologist airships floating around out there",
                    unlockedByDefault = false,

                    mulletEfficiency = 0.88,
                    oozeEfficiency = 0.88,
                    woodEfficiency = 0.98,
                    oreEfficiency = 0.98,
                    gemsEfficiency = 1.08,
                    runestonesEfficiency = 1.08,
                    blueprintsEfficiency = 1.18,
                    effortRequired = 16000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "4% more powerful airship guns",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.04,
                    completionMessage = "now you can smash more airship face!"
                };
                break;

            // Flat +1 per level, capped at 10 levels. It is locked by default with no unlockedBy.
            // Blueprints weigh least at 0.67.
            case 41:     // more market equips
                data = new ResearchData(researchID)
                {
                    name = "Swords for Hands",
                    bonusType = GlobalModTypes.marketEquipQty,
                    maxLevel = 10,
                    icon = Resources.Load<Sprite>("Icons/Items/Equipment/52"),
                    desc = "Determine ways to convince the merchant to stock more equipment",
                    unlockedByDefault = false,

                    mulletEfficiency = 0.92,
                    oozeEfficiency = 1.11,
                    woodEfficiency = 0.95,
                    oreEfficiency = 1.01,
                    gemsEfficiency = 1.02,
                    runestonesEfficiency = 0.84,
                    blueprintsEfficiency = 0.67,
                    effortRequired = 18000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "+1 stocked equipment",
                    bonusModType = ModType.flat,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 1,
                    completionMessage = "now you can buy more things you don't need!"
                };
                break;

            // Unlocked by default, capped at 25 levels, 9500 effort, growth 1.3. Its seven
            // efficiency values are identical to those of case 43.
            case 42:     // convert speed
                data = new ResearchData(researchID)
                {
                    name = "Under Pressure",
                    bonusType = GlobalModTypes.alchConvertSpeed,
                    maxLevel = 25,
                    icon = Resources.Load<Sprite>("Icons/Upgrades/51-1"),
                    desc = "Improve the pressure flow within alchemizers to speed up resource conversion",
                    unlockedByDefault = true,

                    mulletEfficiency = 0.89,
                    oozeEfficiency = 0.85,
                    woodEfficiency = 1.01,
                    oreEfficiency = 0.94,
                    gemsEfficiency = 1.08,
                    runestonesEfficiency = 1.03,
                    blueprintsEfficiency = 1.05,
                    effortRequired = 9500,
                    effortMultPerLevel = 1.3,
                    drainRate = 1,
                    bonus = "4% faster resource conversion",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.04,
                    completionMessage = "now you can convert resources to other resources faster!"
                };
                break;

            // The first entry to set unlockedBy, here UnlockType.expedition, so
            // GetUnlockableResearch(UnlockType.expedition) includes it. It reuses case 42's
            // efficiencies with 16000 effort and growth 1.25 over up to 25 levels.
            case 43:     // more vat space
                data = new ResearchData(researchID)
                {
                    name = "V for Vatdetta",
                    bonusType = GlobalModTypes.alchMaxVatCapacity,
                    maxLevel = 25,
                    icon = Resources.Load<Sprite>("Icons/UI/marketplace/alchemy_vat"),
                    desc = "Test the zillions of brands of vats out there to find the biggest ones (where is Consumer Reports when you need them?)",
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.expedition,

                    mulletEfficiency = 0.89,
                    oozeEfficiency = 0.85,
                    woodEfficiency = 1.01,
                    oreEfficiency = 0.94,
                    gemsEfficiency = 1.08,
                    runestonesEfficiency = 1.03,
                    blueprintsEfficiency = 1.05,
                    effortRequired = 16000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "4% larger alchemy vats",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.04,
                    completionMessage = "I like big vats and I cannot lie!"
                };
                break;

            // The only entry unlocked by UnlockType.featureLevel. It is flat at 10 per level, the
            // largest bonusPerLevel in the table, over up to 20 levels with 11000 effort.
            case 44:     // more building space
                data = new ResearchData(researchID)
                {
                    name = "You Should Gnome Better",
                    bonusType = GlobalModTypes.buildingSpace,
                    maxLevel = 20,
                    icon = Resources.Load<Sprite>("Icons/Research/44"),
                    desc = "Figure out how to communicate with the hidden gnomes in the cave so they can help you fit more buildings in here.",
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.featureLevel,

                    mulletEfficiency = 0.99,
                    oozeEfficiency = 0.87,
                    woodEfficiency = 1.21,
                    oreEfficiency = 1.21,
                    gemsEfficiency = 0.88,
                    runestonesEfficiency = 0.91,
                    blueprintsEfficiency = 0.94,
                    effortRequired = 11000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "+10 building space",
                    bonusModType = ModType.flat,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 10,
                    completionMessage = "Now you gnome more about gnomes!"
                };
                break;

            // Unlocked by default with no unlockedBy. It caps at 25 levels with 15000 effort and
            // growth 1.25. Wood and ore weigh most, both at 1.11.
            case 45:     // distill speed
                data = new ResearchData(researchID)
                {
                    name = "Be Silent, Be Distill, Be Silent, Be Distill",
                    bonusType = GlobalModTypes.apothecaryDistillSpeed,
                    maxLevel = 25,
                    icon = Resources.Load<Sprite>("Icons/UI/apothecary/distiller2"),
                    desc = "I guess being silent and being still can help distilling go faster?  That's these tests are for!",
                    unlockedByDefault = true,

                    mulletEfficiency = 0.93,
                    oozeEfficiency = 0.97,
                    woodEfficiency = 1.11,
                    oreEfficiency = 1.11,
                    gemsEfficiency = 0.98,
                    runestonesEfficiency = 0.94,
                    blueprintsEfficiency = 0.96,
                    effortRequired = 15000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "5% distilling speed",
                    bonusModType = ModType.flat,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.05,
                    completionMessage = "Now your distiller is all that!"
                };
                break;

            // Unlocked by UnlockType.expedition. Gems weigh 1.50, the highest efficiency in this
            // entry. It caps at 25 levels, starting at 30000 effort with growth 1.25, and
            // bonusPerLevel 0.02 matches the 2% in bonus.
            case 46:    // infinity portal travel speed
                data = new ResearchData(researchID)
                {
                    name = "These Boots Were Made for Infinity",
                    bonusType = GlobalModTypes.infPortalTravelSpeed,
                    maxLevel = 25,
                    icon = Resources.Load<Sprite>("Icons/Items/Equipment/46"),
                    desc = "Better boots means faster walking means quicker travel means faster portals means further portals means more success means boo friggin yeah!",
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.expedition,

                    mulletEfficiency = 0.86,
                    oozeEfficiency = 0.95,
                    woodEfficiency = 1.02,
                    oreEfficiency = 1.07,
                    gemsEfficiency = 1.50,
                    runestonesEfficiency = 1.09,
                    blueprintsEfficiency = 1.05,
                    effortRequired = 30000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "2% faster infinity portal explore speed",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.02,
                    completionMessage = "Now you can reach inifinity faster!"
                };
                break;

            // The only entry unlocked by UnlockType.infinityPortal. It is flat at 2 talent points
            // per level, the same bonusType and step as case 50, with 32000 effort.
            case 47:    // hero talent points
                data = new ResearchData(researchID)
                {
                    name = "Talent Recorder",
                    bonusType = GlobalModTypes.talentPoints,
                    maxLevel = 25,
                    icon = Resources.Load<Sprite>("Icons/Research/47"),
                    desc = "Force heroes to play 'Hot Cross Buns' on the recorder over and over until either they're more talented, or you've gone insane... or both.",
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.infinityPortal,

                    mulletEfficiency = 0.81,
                    oozeEfficiency = 0.97,
                    woodEfficiency = 1.05,
                    oreEfficiency = 1.09,
                    gemsEfficiency = 1.10,
                    runestonesEfficiency = 1.07,
                    blueprintsEfficiency = 1.01,
                    effortRequired = 32000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "2 hero talent points",
                    bonusModType = ModType.flat,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 2,
                    completionMessage = "Now your heroes are slightly more talented!"
                };
                break;

            // Unlocked by UnlockType.expedition. It caps at 25 levels with 34000 effort and growth
            // 1.25. bonusPerLevel 0.04 matches the 4% in bonus, and mullets weigh least at 0.77.
            case 48:    // faction xp
                data = new ResearchData(researchID)
                {
                    name = "Factionally Insane",
                    bonusType = GlobalModTypes.factionXP,
                    maxLevel = 25,
                    icon = Resources.Load<Sprite>("Icons/UI/factions"),
                    desc = "Conduct experiments to figure how to advance within the ranks of factions more quickly.",
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.expedition,

                    mulletEfficiency = 0.77,
                    oozeEfficiency = 0.95,
                    woodEfficiency = 1.07,
                    oreEfficiency = 1.11,
                    gemsEfficiency = 1.05,
                    runestonesEfficiency = 1.09,
                    blueprintsEfficiency = 1.02,
                    effortRequired = 34000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "4% more faction XP",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.04,
                    completionMessage = "Now you gain faction XP less pathetically slowly"
                };
                break;

            // The only entry unlocked by UnlockType.faction. Its bonusType is researchPower,
            // stepping 0.01 per level up to 25 levels, with 55000 effort.
            case 49:    // research effectiveness
                data = new ResearchData(researchID)
                {
                    name = "Rocks in a Box",
                    bonusType = GlobalModTypes.researchPower,
                    maxLevel = 25,
                    icon = Resources.Load<Sprite>("Icons/Research/49"),
                    desc = "Figure out how to better capture the power of existing research projects to make them even stronger",
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.faction,

                    mulletEfficiency = 0.71,
                    oozeEfficiency = 0.92,
                    woodEfficiency = 1.01,
                    oreEfficiency = 1.10,
                    gemsEfficiency = 1.14,
                    runestonesEfficiency = 1.16,
                    blueprintsEfficiency = 1.18,
                    effortRequired = 55000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "1% more powerful research projects",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.01,
                    completionMessage = "Now your projects suck less"
                };
                break;

            // Shares bonusType talentPoints and a flat 2 per level with case 47, but is unlocked
            // by UnlockType.expedition and starts at 50000 effort. Mullets weigh only 0.66.
            case 50:    // hero talent points
                data = new ResearchData(researchID)
                {
                    name = "Heroes Got Talent",
                    bonusType = GlobalModTypes.talentPoints,
                    maxLevel = 25,
                    icon = Resources.Load<Sprite>("Icons/Research/50"),
                    desc = "Force heroes to audition for 'Heroes Got Talent' - a lame show put on in your fortress to pass the time between toilet cleanings.",
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.expedition,

                    mulletEfficiency = 0.66,
                    oozeEfficiency = 0.95,
                    woodEfficiency = 1.08,
                    oreEfficiency = 1.11,
                    gemsEfficiency = 1.13,
                    runestonesEfficiency = 1.01,
                    blueprintsEfficiency = 1.05,
                    effortRequired = 50000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "2 hero talent points",
                    bonusModType = ModType.flat,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 2,
                    completionMessage = "Now your heroes are slightly more talented!"
                };
                break;

            // Unlocked by UnlockType.expedition. It caps at 15 levels, starts at 60000 effort and
            // grows by 1.3. bonusPerLevel 0.02 matches the 2% in bonus.
            case 51:    // skill cooldown reduction
                data = new ResearchData(researchID)
                {
                    name = "Chill Out",
                    bonusType = GlobalModTypes.skillCooldown,
                    maxLevel = 15,
                    icon = Resources.Load<Sprite>("Icons/Research/51"),
                    desc = "Stuff your heroes into broken refrigerators to see how you can make their skills cool down faster.",
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.expedition,

                    mulletEfficiency = 0.63,
                    oozeEfficiency = 0.98,
                    woodEfficiency = 1.18,
                    oreEfficiency = 1.13,
                    gemsEfficiency = 1.15,
                    runestonesEfficiency = 1.02,
                    blueprintsEfficiency = 1.01,
                    effortRequired = 60000,
                    effortMultPerLevel = 1.3,
                    drainRate = 1,
                    bonus = "2% faster skill cooldowns",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.02,
                    completionMessage = "Now your heroes can use skills again a little bit sooner!"
                };
                break;

            // Unlocked by UnlockType.expedition. It caps at 30 levels with 30000 effort and growth
            // 1.25. bonusPerLevel 0.05 matches the 5% in bonus, and ooze weighs most at 1.19.
            case 52:    // resource capacity increase
                data = new ResearchData(researchID)
                {
                    name = "Efficient Hoarding",
                    bonusType = GlobalModTypes.resourceCap,
                    maxLevel = 30,
                    icon = Resources.Load<Sprite>("Icons/Research/52"),
                    desc = "Determine better ways to jam the resources you have into every nook and cranny of the fortress.",
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.expedition,

                    mulletEfficiency = 0.83,
                    oozeEfficiency = 1.19,
                    woodEfficiency = 1.05,
                    oreEfficiency = 0.98,
                    gemsEfficiency = 1.05,
                    runestonesEfficiency = 1.07,
                    blueprintsEfficiency = 1.02,
                    effortRequired = 30000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "5% higher resource caps",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.05,
                    completionMessage = "Now you can hoard more resources!"
                };
                break;

            // Unlocked by UnlockType.expedition. It caps at 20 levels with 75000 effort and a 0.01
            // step per level. Ooze weighs most at 1.17 and mullets least at 0.73.
            case 53:    // infinity enemy stat growth reduction
                data = new ResearchData(researchID)
                {
                    name = "Weakening Aura",
                    bonusType = GlobalModTypes.infPortalEnemyGrowthRate,
                    maxLevel = 20,
                    icon = Resources.Load<Sprite>("Icons/Research/53"),
                    desc = "Develop crystals that produce a glow that slows the rate in which infinity portal enemies get stronger... somehow... it is all very technical.",
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.expedition,

                    mulletEfficiency = 0.73,
                    oozeEfficiency = 1.17,
                    woodEfficiency = 1.01,
                    oreEfficiency = 0.95,
                    gemsEfficiency = 1.08,
                    runestonesEfficiency = 1.01,
                    blueprintsEfficiency = 1.07,
                    effortRequired = 75000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "1% slower infinity portal enemy stregth growth rate",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.01,
                    completionMessage = "Now infinity enemies get stronger more slowly!"
                };
                break;

            // Unlocked by UnlockType.expedition. It caps at 20 levels with 65000 effort and growth
            // 1.25. Mullets weigh 0.53, the lowest mullet efficiency in the table. bonusPerLevel
            // 0.02 matches the 2% in bonus.
            case 54:    // post-skill recovery time
                data = new ResearchData(researchID)
                {
                    name = "Shock Therapy",
                    bonusType = GlobalModTypes.skillRecovery,
                    maxLevel = 20,
                    icon = Resources.Load<Sprite>("Icons/Research/54"),
                    desc = "Figure out the relationship because giving heroes electric shocks and them taking less time to do something else after using a skill... and not just because it is fun.",
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.expedition,

                    mulletEfficiency = 0.53,
                    oozeEfficiency = 1.09,
                    woodEfficiency = 0.95,
                    oreEfficiency = 1.08,
                    gemsEfficiency = 1.06,
                    runestonesEfficiency = 1.01,
                    blueprintsEfficiency = 0.99,
                    effortRequired = 65000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "2% faster recovery from using skills",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.02,
                    completionMessage = "Now infinity enemies get stronger more slowly!"
                };
                break;

            // The first of the three UnlockType.building entries, 55 through 57. It caps at 25
            // levels with 75000 effort and growth 1.25, and wood weighs most at 1.24.
            case 55:    // garden harvest boost
                data = new ResearchData(researchID)
                {
                    name = "Harvester of Sorrow",
                    bonusType = GlobalModTypes.gardenHarvestAmount,
                    maxLevel = 25,
                    icon = Resources.Load<Sprite>("Icons/Research/55"),
                    desc = "Help Cornholio get bigger plant yields by testing various compounds in dirt using sciencey stuff",
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.building,

                    mulletEfficiency = 0.73,
                    oozeEfficiency = 0.97,
                    woodEfficiency = 1.24,
                    oreEfficiency = 1.01,
                    gemsEfficiency = 0.98,
                    runestonesEfficiency = 1.07,
                    blueprintsEfficiency = 0.95,
                    effortRequired = 75000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "4% larger plant harvests",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.04,
                    completionMessage = "Now you can grow more plants!"
                };
                break;

            // Unlocked by UnlockType.building. Its efficiency values, 80000 effort and growth 1.25
            // are identical to case 57, so tuning one does not affect the other.
            case 56:    // engineering boost
                data = new ResearchData(researchID)
                {
                    name = "Butt-o Engineering",
                    bonusType = GlobalModTypes.gardenEngineeringSpeed,
                    maxLevel = 25,
                    icon = Resources.Load<Sprite>("Icons/UI/Garden/engineering"),
                    desc = "Perform serious testing about how poop and farts help plants mutate and become other plants.  No giggling will be involved, this is serious business.",
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.building,

                    mulletEfficiency = 0.75,
                    oozeEfficiency = 0.95,
                    woodEfficiency = 1.2,
                    oreEfficiency = 1.03,
                    gemsEfficiency = 0.95,
                    runestonesEfficiency = 1.05,
                    blueprintsEfficiency = 0.99,
                    effortRequired = 80000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "4% faster bioengineering",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.04,
                    completionMessage = "Now you can unlock new plants faster!"
                };
                break;

            // The last levelled id; researchIdList jumps from 57 to 100 after it. It matches case
            // 56 in efficiencies and effort but feeds gardenReplantTime.
            case 57:    // inactive growth reduction
                data = new ResearchData(researchID)
                {
                    name = "Digging Up Downtime",
                    bonusType = GlobalModTypes.gardenReplantTime,
                    maxLevel = 25,
                    icon = Resources.Load<Sprite>("Icons/Research/57"),
                    desc = "Perform experiments to determine better ways to regrow plants and cycle plots to new plants so it can be done faster.  It is a complicated process, we are not sure why though.",
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.building,

                    mulletEfficiency = 0.75,
                    oozeEfficiency = 0.95,
                    woodEfficiency = 1.2,
                    oreEfficiency = 1.03,
                    gemsEfficiency = 0.95,
                    runestonesEfficiency = 1.05,
                    blueprintsEfficiency = 0.99,
                    effortRequired = 80000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "4% faster regrewing/new plant soil prep speed",
                    bonusModType = ModType.percent,
                    bonusPerLevelAddOrMult = MultPercentType.additive,
                    bonusPerLevel = 0.04,
                    completionMessage = "Now you can unlock new plants faster!"
                };
                break;

            // Begins the single-level ids. effortMultPerLevel is 1 and no bonus modifier fields
            // are set, so these keep the ResearchData defaults. Runestones and blueprints both
            // weigh 2, the joint highest efficiency in the table.
            case 100:    // reveal architectnodrome
                data = new ResearchData(researchID)
                {
                    name = "Unlock the Architectnodrome",
                    bonusType = GlobalModTypes.unlock,
                    maxLevel = 1,
                    icon = Resources.Load<Sprite>("Icons/Buildings/architectnodrome"),
                    desc = "Unlocks the architectnodrome building where you can produce blueprints.  This seems pretty obvious, durrrrr.",
                    shortDesc = "Unlock the Architectnodrome",
                    unlockedByDefault = true,

                    mulletEfficiency = 0.8,
                    oozeEfficiency = 1.2,
                    woodEfficiency = 0.8,
                    oreEfficiency = 1.2,
                    gemsEfficiency = 1.5,
                    runestonesEfficiency = 2,
                    blueprintsEfficiency = 2,
                    effortRequired = 50000,
                    effortMultPerLevel = 1,
                    drainRate = 1,
                    bonus = "The building becomes available, duh",
                    completionMessage = "now you can build the architectnodrome and get more made up resources!"
                };
                break;

            // A single-level unlock at 80000 effort, unlocked by default. Runestones weigh 1.8.
            // Like case 100, it sets shortDesc and leaves bonusModType and bonusPerLevel at their
            // defaults.
            case 101:    // reveal ritual site
                data = new ResearchData(researchID)
                {
                    name = "Ritual Expedition",
                    bonusType = GlobalModTypes.unlock,
                    maxLevel = 1,
                    icon = Resources.Load<Sprite>("Icons/Expedition/ritualSite"),
                    desc = "Unlocks a new expedition - scoping out a Scientomologist ritual site for leftover stuffs",
                    shortDesc = "Unlock the ritual site expedition type",
                    unlockedByDefault = true,

                    mulletEfficiency = 0.9,
                    oozeEfficiency = 1,
                    woodEfficiency = 0.9,
                    oreEfficiency = 1.25,
                    gemsEfficiency = 1.3,
                    runestonesEfficiency = 1.8,
                    blueprintsEfficiency = 1.2,
                    effortRequired = 80000,
                    effortMultPerLevel = 1,
                    drainRate = 1,
                    bonus = "The expedition becomes available, sheesh, schools these days",
                    completionMessage = "now you can go and pick up scientomologist trash!"
                };
                break;

            // A single-level unlock at 95000 effort. It is locked by default and sets no
            // unlockedBy, so it keeps the ResearchData default for GetUnlockableResearch.
            case 102:    // reveal event ruins
                data = new ResearchData(researchID)
                {
                    name = "Ruins Expedition",
                    bonusType = GlobalModTypes.unlock,
                    maxLevel = 1,
                    icon = Resources.Load<Sprite>("Icons/Expedition/ruins"),
                    desc = "Unlocks a new expedition - checking out spooky ruins for loot",
                    shortDesc = "Unlock the ruins expedition type",
                    unlockedByDefault = false,

                    mulletEfficiency = 1.2,
                    oozeEfficiency = 0.8,
                    woodEfficiency = 1.1,
                    oreEfficiency = 1.35,
                    gemsEfficiency = 1.1,
                    runestonesEfficiency = 1.2,
                    blueprintsEfficiency = 0.9,
                    effortRequired = 95000,
                    effortMultPerLevel = 1,
                    drainRate = 1,
                    bonus = "The expedition becomes available... for me to poop on",
                    completionMessage = "now you can go to broken down places looking in rubble for nice stuff (why?)!"
                };
                break;

            // Uses bonusType skillSlot rather than unlock and sets no shortDesc, unlike the unlock
            // entries around it. It starts at 500000 effort and carries growth 1.2 despite its
            // single level.
            case 103:    // more skill slots
                data = new ResearchData(researchID)
                {
                    name = "Equip moar skillz!",
                    bonusType = GlobalModTypes.skillSlot,
                    maxLevel = 1,
                    icon = Resources.Load<Sprite>("Icons/Skills/2"),
                    desc = "Allow your heroes to equip another skill.  Stronk!",
                    unlockedByDefault = false,

                    mulletEfficiency = 0.8,
                    oozeEfficiency = 1.1,
                    woodEfficiency = 0.9,
                    oreEfficiency = 0.8,
                    gemsEfficiency = 1.4,
                    runestonesEfficiency = 1.3,
                    blueprintsEfficiency = 1.2,
                    effortRequired = 500000,
                    effortMultPerLevel = 1.2,
                    drainRate = 1,
                    bonus = "Unlock another skill slot",
                    completionMessage = "now your unskilled heroes can use another skill they are unskilled at!"
                };
                break;
            // A single-level unlock at 400000 effort, unlocked by default. Like case 103 it keeps
            // growth 1.2, while wood and gems weigh most at 1.2.
            case 104:    // more research projects
                data = new ResearchData(researchID)
                {
                    name = "Unlock more research projects!",
                    bonusType = GlobalModTypes.unlock,
                    maxLevel = 1,
                    icon = Resources.Load<Sprite>("Icons/Research/t_118"),
                    desc = "Discover three more advanced research projects to, uh, research.",
                    shortDesc = "Unlock 3 more research projects",
                    unlockedByDefault = true,

                    mulletEfficiency = 0.7,
                    oozeEfficiency = 1.1,
                    woodEfficiency = 1.2,
                    oreEfficiency = 1,
                    gemsEfficiency = 1.2,
                    runestonesEfficiency = 0.9,
                    blueprintsEfficiency = 0.9,
                    effortRequired = 400000,
                    effortMultPerLevel = 1.2,
                    drainRate = 1,
                    bonus = "Unlock three more research projects",
                    completionMessage = "now you can research more projects becasue of your research (seems pointless)!"
                };
                break;
            // bonusType blessingSlot with no shortDesc. It is locked by default without an
            // unlockedBy, at 800000 effort, and reuses the blessing icon of cases 33 and 34.
            case 105:    // more blessing slot
                data = new ResearchData(researchID)
                {
                    name = "Another Active Blessing Slot!",
                    bonusType = GlobalModTypes.blessingSlot,
                    maxLevel = 1,
                    icon = Resources.Load<Sprite>("Icons/Resources/blessing"),
                    desc = "Figure out how to have another blessing active at once through bath salts and chemtrails",
                    unlockedByDefault = false,

                    mulletEfficiency = 0.6,
                    oozeEfficiency = 1.15,
                    woodEfficiency = 1.1,
                    oreEfficiency = 0.9,
                    gemsEfficiency = 1.25,
                    runestonesEfficiency = 1.1,
                    blueprintsEfficiency = 1.2,
                    effortRequired = 800000,
                    effortMultPerLevel = 1,
                    drainRate = 1,
                    bonus = "Additional Blessing Slot",
                    completionMessage = "this is great because you really need to be more blessed!"
                };
                break;
            // bonusType offeringSlot with no shortDesc. It is locked by default without an
            // unlockedBy and starts at 2000000 effort. Runestones weigh least at 0.6.
            case 106:    // more offering options
                data = new ResearchData(researchID)
                {
                    name = "Another Offering Option!",
                    bonusType = GlobalModTypes.offeringSlot,
                    maxLevel = 1,
                    icon = Resources.Load<Sprite>("Icons/UI/Blessings/offering"),
                    desc = "Convince the OMEGA MULLET to want some additional stuff for different blessings",
                    unlockedByDefault = false,

                    mulletEfficiency = 0.69,
                    oozeEfficiency = 1.17,
                    woodEfficiency = 1.05,
                    oreEfficiency = 0.95,
                    gemsEfficiency = 1.15,
                    runestonesEfficiency = 0.6,
                    blueprintsEfficiency = 1.25,
                    effortRequired = 2000000,
                    effortMultPerLevel = 1,
                    drainRate = 1,
                    bonus = "Additional Offering Option",
                    completionMessage = "this is great because you really need to be more blessed!"
                };
                break;
            // The first of two research team unlocks, paired with case 108. It is unlocked by
            // default at 200000 effort and reuses the Icons/Resources/Research sprite of case 6.
            case 107:    // more research teams
                data = new ResearchData(researchID)
                {
                    name = "Research Teamwork Makes the Project Dreamwork",
                    bonusType = GlobalModTypes.unlock,
                    maxLevel = 1,
                    icon = Resources.Load<Sprite>("Icons/Resources/Research"),
                    desc = "Research how to have another team to do more research",
                    shortDesc = "+1 Research Team",
                    unlockedByDefault = true,

                    mulletEfficiency = 1.24,
                    oozeEfficiency = 1.04,
                    woodEfficiency = 0.97,
                    oreEfficiency = 0.93,
                    gemsEfficiency = 0.91,
                    runestonesEfficiency = 1.1,
                    blueprintsEfficiency = 1,
                    effortRequired = 200000,
                    effortMultPerLevel = 1,
                    drainRate = 1,
                    bonus = "Additional Research Team",
                    completionMessage = "now you can research more projects becasue you have a new team!"
                };
                break;
            // Shares the +1 Research Team shortDesc with case 107, but is locked by default with
            // no unlockedBy. Its 5000000 effortRequired is the largest in the table.
            case 108:    // more research teams
                data = new ResearchData(researchID)
                {
                    name = "Let's Get All Teamy Up In Here!",
                    bonusType = GlobalModTypes.unlock,
                    maxLevel = 1,
                    icon = Resources.Load<Sprite>("Icons/Resources/Research"),
                    desc = "Research how to have another team to do more research",
                    shortDesc = "+1 Research Team",
                    unlockedByDefault = false,

                    mulletEfficiency = 0.8,
                    oozeEfficiency = 1.14,
                    woodEfficiency = 0.95,
                    oreEfficiency = 1.2,
                    gemsEfficiency = 1.1,
                    runestonesEfficiency = 1.5,
                    blueprintsEfficiency = 1.01,
                    effortRequired = 5000000,
                    effortMultPerLevel = 1,
                    drainRate = 1,
                    bonus = "Additional Research Team",
                    completionMessage = "now you can research more projects becasue you have a new team!"
                };
                break;
            // The first of two expedition team unlocks, paired with case 110. It is unlocked by
            // default at 125000 effort, and blueprints weigh most at 1.42.
            case 109:    // more expedition teams
                data = new ResearchData(researchID)
                {
                    name = "Can't Spell Team Without ME!",
                    bonusType = GlobalModTypes.unlock,
                    maxLevel = 1,
                    icon = Resources.Load<Sprite>("Icons/Expedition/cart"),
                    desc = "Figure out how to build another cart and convince a team to go hike to the butt end of the world for worthless junk.",
                    shortDesc = "+1 Expedition Team",
                    unlockedByDefault = true,

                    mulletEfficiency = 0.96,
                    oozeEfficiency = 1.02,
                    woodEfficiency = 0.95,
                    oreEfficiency = 1.08,
                    gemsEfficiency = 1.05,
                    runestonesEfficiency = 0.9,
                    blueprintsEfficiency = 1.42,
                    effortRequired = 125000,
                    effortMultPerLevel = 1,
                    drainRate = 1,
                    bonus = "Additional Expedition Team",
                    completionMessage = "now you can send more teams to dumb places for worthless rewards!"
                };
                break;
            // Same shortDesc as case 109, but locked by default without an unlockedBy, at 800000
            // effort. Runestones weigh least at 0.8.
            case 110:    // more expedition teams
                data = new ResearchData(researchID)
                {
                    name = "Team Recreation Makes the Dream Recreation",
                    bonusType = GlobalModTypes.unlock,
                    maxLevel = 1,
                    icon = Resources.Load<Sprite>("Icons/Expedition/cart"),
                    desc = "Figure out how to build another cart and convince a team to go hike to the armpit of the world for worthless junk.",
                    shortDesc = "+1 Expedition Team",
                    unlockedByDefault = false,

                    mulletEfficiency = 0.76,
                    oozeEfficiency = 1.09,
                    woodEfficiency = 0.91,
                    oreEfficiency = 1.18,
                    gemsEfficiency = 1.09,
                    runestonesEfficiency = 0.8,
                    blueprintsEfficiency = 1.32,
                    effortRequired = 800000,
                    effortMultPerLevel = 1,
                    drainRate = 1,
                    bonus = "Additional Expedition Team",
                    completionMessage = "now you can send more teams to dumb places for worthless rewards!"
                };
                break;
            // The switch has no case 111, in step with researchIdList. This entry starts the forge
            // pair with case 113: locked by default, 80000 effort, runestones 1.33.
            case 112:    // more forges
                data = new ResearchData(researchID)
                {
                    name = "Forging Ahead... Or Maybe Behind",
                    bonusType = GlobalModTypes.unlock,
                    maxLevel = 1,
                    icon = Resources.Load<Sprite>("Icons/Buildings/Forge"),
                    desc = "Increase blacksmith forges by 1, so you can craft an additional thing simultaneously.",
                    shortDesc = "+1 Blacksmith Forge",
                    unlockedByDefault = false,

                    mulletEfficiency = 1.13,
                    oozeEfficiency = 1.09,
                    woodEfficiency = 1.03,
                    oreEfficiency = 1.01,
                    gemsEfficiency = 0.94,
                    runestonesEfficiency = 1.33,
                    blueprintsEfficiency = 1.28,
                    effortRequired = 80000,
                    effortMultPerLevel = 1,
                    drainRate = 1,
                    bonus = "Additional Blacksmith Forge",
                    completionMessage = "now you can make things that you are just going to salvage right away even faster!"
                };
                break;
            // The second +1 Blacksmith Forge unlock. It is locked by default without an unlockedBy
            // and starts at 450000 effort.
            case 113:    // more forges
                data = new ResearchData(researchID)
                {
                    name = "Forging What No One Has Forged Before",
                    bonusType = GlobalModTypes.unlock,
                    maxLevel = 1,
                    icon = Resources.Load<Sprite>("Icons/Buildings/Forge"),
                    desc = "Increase blacksmith forges by 1, so you can craft an additional worthless thing simultaneously.",
                    shortDesc = "+1 Blacksmith Forge",
                    unlockedByDefault = false,

                    mulletEfficiency = 0.83,
                    oozeEfficiency = 0.99,
                    woodEfficiency = 1.13,
                    oreEfficiency = 1,
                    gemsEfficiency = 1.11,
                    runestonesEfficiency = 1.12,
                    blueprintsEfficiency = 1.04,
                    effortRequired = 450000,
                    effortMultPerLevel = 1,
                    drainRate = 1,
                    bonus = "Additional Blacksmith Forge",
                    completionMessage = "now you can make things that you are just going to salvage right away even faster!"
                };
                break;
            // A single-level unlock at 90000 effort, unlocked by default. Its charger sprite path
            // is used by no other entry here.
            case 114:    // more chargers
                data = new ResearchData(researchID)
                {
                    name = "Charge It Like It's Hot!",
                    bonusType = GlobalModTypes.unlock,
                    maxLevel = 1,
                    icon = Resources.Load<Sprite>("Icons/UI/artifacts/chargerIcon"),
                    desc = "Increase artifact charging stations by 1 using forbidden hot charging technology.",
                    shortDesc = "+1 Artifact Charger",
                    unlockedByDefault = true,

                    mulletEfficiency = 1.12,
                    oozeEfficiency = 1.08,
                    woodEfficiency = 1.03,
                    oreEfficiency = 0.98,
                    gemsEfficiency = 0.93,
                    runestonesEfficiency = 1.2,
                    blueprintsEfficiency = 0.99,
                    effortRequired = 90000,
                    effortMultPerLevel = 1,
                    drainRate = 1,
                    bonus = "Additional Artifact Charger",
                    completionMessage = "now you can charge an additional artifact that is pointless anyway!"
                };
                break;
            // The first of two hero slot unlocks, paired with case 116. It is unlocked by default
            // at 1000000 effort, with growth 1.25 despite its single level.
            case 115:    // more hero slots
                data = new ResearchData(researchID)
                {
                    name = "Heroes For Days",
                    bonusType = GlobalModTypes.unlock,
                    maxLevel = 1,
                    icon = Resources.Load<Sprite>("Icons/Resources/Hero"),
                    desc = "Figure out some advanced bed technology that lets you stuff one more hero into your barracks",
                    shortDesc = "+1 Hero Slot",
                    unlockedByDefault = true,

                    mulletEfficiency = 0.85,
                    oozeEfficiency = 0.88,
                    woodEfficiency = 0.91,
                    oreEfficiency = 0.94,
                    gemsEfficiency = 1.05,
                    runestonesEfficiency = 1.09,
                    blueprintsEfficiency = 1.13,
                    effortRequired = 1000000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "Unlock a new hero slot",
                    completionMessage = "now you can have one more dumb hero!"
                };
                break;
            // Locked by default with no unlockedBy, at 4000000 effort, the second largest in the
            // table. Its efficiency values are identical to case 117.
            case 116:    // more hero slots
                data = new ResearchData(researchID)
                {
                    name = "Heroes For Weeks",
                    bonusType = GlobalModTypes.unlock,
                    maxLevel = 1,
                    icon = Resources.Load<Sprite>("Icons/Resources/Hero"),
                    desc = "Use science to find a way to jam another hero into your barracks... and maybe reduce the stench in there somehow.",
                    shortDesc = "+1 Hero Slot",
                    unlockedByDefault = false,

                    mulletEfficiency = 0.8,
                    oozeEfficiency = 0.83,
                    woodEfficiency = 0.86,
                    oreEfficiency = 0.91,
                    gemsEfficiency = 1.08,
                    runestonesEfficiency = 1.12,
                    blueprintsEfficiency = 1.16,
                    effortRequired = 4000000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "Unlock a new hero slot",
                    completionMessage = "now you can have one more dumb hero!"
                };
                break;
            // Unlocked by default at 525000 effort. It copies case 116's efficiency set exactly
            // and carries growth 1.25 on a single level.
            case 117:    // unlock artifact expedition
                data = new ResearchData(researchID)
                {
                    name = "Desperately Seeking Artifacts",
                    bonusType = GlobalModTypes.unlock,
                    maxLevel = 1,
                    icon = Resources.Load<Sprite>("Icons/Expedition/artifact"),
                    desc = "Develop a sensor to find artifacts out in the world so you can send your expeditions out to retreive them.",
                    shortDesc = "Unlock Artifact Expeditions",
                    unlockedByDefault = true,

                    mulletEfficiency = 0.8,
                    oozeEfficiency = 0.83,
                    woodEfficiency = 0.86,
                    oreEfficiency = 0.91,
                    gemsEfficiency = 1.08,
                    runestonesEfficiency = 1.12,
                    blueprintsEfficiency = 1.16,
                    effortRequired = 525000,
                    effortMultPerLevel = 1.25,
                    drainRate = 1,
                    bonus = "Unlock artifact expeditions",
                    completionMessage = "now you can fruitlessly hunt for artifacts!"
                };
                break;
            // A single-level unlock at 88000 effort with growth 1, unlocked by default. Blueprints
            // weigh most at 1.18.
            case 118:    // more alchemizers
                data = new ResearchData(researchID)
                {
                    name = "Wiser Alchemizer",
                    bonusType = GlobalModTypes.unlock,
                    maxLevel = 1,
                    icon = Resources.Load<Sprite>("Icons/UI/marketplace/alchemizer"),
                    desc = "Experiment with alchemizer technology, reverse engineering them to create another one",
                    shortDesc = "+1 Alchemizer",
                    unlockedByDefault = true,

                    mulletEfficiency = 1.05,
                    oozeEfficiency = 1.02,
                    woodEfficiency = 1.07,
                    oreEfficiency = 0.94,
                    gemsEfficiency = 0.91,
                    runestonesEfficiency = 1.13,
                    blueprintsEfficiency = 1.18,
                    effortRequired = 88000,
                    effortMultPerLevel = 1,
                    drainRate = 1,
                    bonus = "Additional Alchemizer",
                    completionMessage = "now you can turn more resources into other resources!"
                };
                break;
            // Unlocked by UnlockType.expedition, and one of only two single-level ids to set
            // unlockedBy; the other is case 120. Starting effort is 135000.
            case 119:    // more distillers
                data = new ResearchData(researchID)
                {
                    name = "For Those About to Distill",
                    bonusType = GlobalModTypes.unlock,
                    maxLevel = 1,
                    icon = Resources.Load<Sprite>("Icons/UI/apothecary/distiller"),
                    desc = "Figure out the inner workings of distillers, allowing for the construction of an additional unit",
                    shortDesc = "+1 Distiller",
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.expedition,

                    mulletEfficiency = 0.77,
                    oozeEfficiency = 1.06,
                    woodEfficiency = 1.01,
                    oreEfficiency = 1.21,
                    gemsEfficiency = 0.99,
                    runestonesEfficiency = 1.04,
                    blueprintsEfficiency = 1.08,
                    effortRequired = 135000,
                    effortMultPerLevel = 1,
                    drainRate = 1,
                    bonus = "Additional Distiller",
                    completionMessage = "now you can turn more consumables into other consumables!"
                };
                break;
            // The last id in researchIdList. It is unlocked by UnlockType.expedition and starts at
            // 1000000 effort. shortDesc and bonus both say "Unlock a new faction".
            case 120:    // more factions
                data = new ResearchData(researchID)
                {
                    name = "Just a Faction Outside",
                    bonusType = GlobalModTypes.unlock,
                    maxLevel = 1,
                    icon = Resources.Load<Sprite>("Icons/Factions/8"),
                    desc = "Figure out how to contact a new faction that is pretty obsessed with research and is not easy to reach as a result",
                    shortDesc = "Unlock a new faction",
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.expedition,

                    mulletEfficiency = 0.76,
                    oozeEfficiency = 1.16,
                    woodEfficiency = 1.11,
                    oreEfficiency = 1.11,
                    gemsEfficiency = 0.97,
                    runestonesEfficiency = 1.05,
                    blueprintsEfficiency = 1.01,
                    effortRequired = 1000000,
                    effortMultPerLevel = 1,
                    drainRate = 1,
                    bonus = "Unlock a new faction",
                    completionMessage = "now you can disappoint another group of people!"
                };
                break;
        }

        // Runs on every lookup, including those made by GetUnlockableResearch and UpdateResearch.
        // Reading a definition therefore also makes sure the player holds a Research record for
        // it. data must be non-null here because its id is read first.
        ResearchExistsCheck(data);
        
        // A new object on every call. Changing it does not change what later calls return, since
        // each call builds its ResearchData again from the case.
        return data;
    }

    /// <summary>
    /// Returns, in researchIdList order, every definition whose unlockedBy equals unlockType. To
    /// find them it builds all 77 definitions, loading each icon, and through GetResearchData it
    /// may add player Research records. Entries that never set unlockedBy keep the ResearchData
    /// default and match only when unlockType is that default. Example: UnlockType.building yields
    /// cases 55, 56 and 57, and UnlockType.faction yields only case 49.
    /// </summary>
    public List<ResearchData> GetUnlockableResearch(UnlockType unlockType)
    {
        // Returned as is when nothing matches, so callers get an empty list, never null.
        List<ResearchData> unlockable = new List<ResearchData>();
        foreach(var res in researchIdList)
        {
            // Every id in the list has a case, so data is non-null. The call may also append to
            // GM.player.research.
            ResearchData data = GetResearchData(res);

            // Each definition carries one unlockedBy value and each id is listed once, so a
            // project appears in the result at most once.
            if (data.unlockedBy == unlockType)
            {
                unlockable.Add(data);
            }

        }
        return unlockable;
    }

    /// <summary>
    /// Adds a Research built from data to the player when GM.player.GetResearch returns null for
    /// data.id. A record that is found is left unchanged here; UpdateResearch is the path that
    /// calls UpdateBonus on existing records. data must not be null.
    /// </summary>
    public void ResearchExistsCheck(ResearchData data)
    {
        Research playerRes = GM.player.GetResearch(data.id);

        // Null is the only case that adds anything. A found record is neither replaced nor
        // refreshed.
        if (playerRes == null)
        {
            // The new record takes its starting state from the definition passed in.
            playerRes = new Research(data);
            // Appended to the end of the player's research list.
            GM.player.research.Add(playerRes);
        }
    }

    /// <summary>
    /// Brings the player's records in line with the current table. For each id in researchIdList it
    /// builds the definition again, then either adds a new Research or passes the fresh data to
    /// UpdateBonus on the existing record. Only ids in researchIdList are visited; records for
    /// other ids are not touched.
    /// </summary>
    public void UpdateResearch()
    {
        foreach (var res in researchIdList)
        {
            // This call already runs ResearchExistsCheck, which may add a record keyed on data.id
            // before the lookup below.
            ResearchData data = GetResearchData(res);
            // Looks up by the list id res, whereas ResearchExistsCheck looked up by data.id.
            Research playerRes = GM.player.GetResearch(res);

            // Repeats ResearchExistsCheck's add. A record created in this branch does not get
            // UpdateBonus in the same pass; only records that already existed at the lookup are
            // refreshed.
            if (playerRes == null)
            {
                playerRes = new Research(data);
                // Appended to the player's list, just as in ResearchExistsCheck.
                GM.player.research.Add(playerRes);
            }
            else playerRes.UpdateBonus(data);

        }
    }
}

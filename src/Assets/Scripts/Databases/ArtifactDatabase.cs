/*
 * Holds the fixed catalogue of artifacts. A static factory builds the full definition of any one
 * artifact on request, and an instance method filters the whole catalogue by how artifacts are
 * unlocked. GetArtifactData switches on an integer id and fills a fresh ArtifactData with text, an
 * icon loaded from Resources, bonus and charge tuning values and a list of UpgradeCost entries,
 * one per level, then returns it. Ids without a case are logged and yield null.
 * GetUnlockableArtifacts walks artifactIdList, builds each listed artifact through GetArtifactData
 * and keeps the ones whose unlockedBy equals the requested type. The id array and the switch must
 * stay in step, because the array is the only enumeration of the catalogue and the switch is the
 * only source of its data.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A MonoBehaviour so it can sit on a scene object and give GetUnlockableArtifacts an instance to
/// read artifactIdList from. GetArtifactData is static and needs no instance. artifactIdList is
/// marked NonSerialized, so Unity does not save it with the scene or show it in the inspector, and
/// its field initializer is the only source of its values. It lists 35 ids in ascending order, and
/// each one has a matching case in GetArtifactData.
/// </summary>
public class ArtifactDatabase : MonoBehaviour
{
    // you can hard code these as there will not be modding or reskinning
    // this is not data that will change

    /// <summary>
    /// This is a very important array
    /// If you add a new block to the GetArtifactData method,
    /// make sure to add the Id to this array
    /// If you do not, then the game will not know how to handle it (this is the list it reads from
    /// when it loads up)
    /// </summary>
    [System.NonSerialized]
    public int[] artifactIdList = new int[]
    {
        90,94,100,101,102,103,105,110,112,115,116,
        119,120,121,122,123,124,134,135,136,141,150,151,155,160,172,181,182,
        190,200,209,210,211,220,250
    };

    /// <summary>
    /// Allocates a new ArtifactData on every call, along with its UpgradeCost objects, and calls
    /// Resources.Load for the icon each time, so repeated lookups repeat that work. If no sprite
    /// exists at the path, Resources.Load returns null and the icon field is left null. Every
    /// artifact here sets both bonusIncreaseMethod and chargeIncreaseMethod to
    /// IncreaseType.additive and decayRate to 0. No entry in this catalogue uses another increase
    /// method or a nonzero decay.
    /// </summary>
    public static ArtifactData GetArtifactData(int id)
    {
        // The ids are sparse, running from 90 to 250 with gaps, so the switch is a lookup and not
        // an index. Each case sets the id field to its own case value and loads its icon from
        // Icons/Artifacts/ followed by that same number. A new artifact needs a case, a sprite of
        // that name under a Resources folder, and its id added to artifactIdList.
        switch (id)
        {
            // Mullet-gain multiplier, unlocked from the start. It has the widest level range among
            // the byDefault artifacts: maxLevel is 12, with eleven cost entries numbered 2 through
            // 12. For every artifact in this switch, the cost entries run from 2 up to maxLevel
            // with no gaps. The numbers passed to UpgradeCost follow the same numbering as the
            // existing "lvl 2" notes beside chargeForFirstLevel.
            case 90:
                // Wild Warthoggy Bank of Ballerness
                ArtifactData data90 = new ArtifactData()
                {
                    id = 90,
                    name = "Wild Warthoggy Bank of Ballerness",
                    desc = "This magical money container increases your mullet gain form all sources, of course.",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/90"),
                    bonusType = GlobalModTypes.mullets,
                    baseBonus = 1.02,
                    upgradeDisplayType = UpgradeDisplayType.xMultiplier,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.02,
                    decayRate = 0,
                    chargeForFirstLevel = 4, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 4,
                    maxLevel = 12, // lvl 100 total
                    unlockedBy = UnlockType.byDefault
                };

                // Before it is returned, each UpgradeCost is filled with AddResourceCost and
                // AddItemCost calls and then appended to data90.upgradeCosts. This relies on
                // ArtifactData supplying a non-null upgradeCosts list at construction. Level 2
                // asks for mullets only.
                UpgradeCost upgWild2 = new UpgradeCost(2);
                upgWild2.AddResourceCost(new Resource(ResourceType.mullets, 5000));
                data90.upgradeCosts.Add(upgWild2);

                // PlatinumMullets join the cost from level 3, at 5. From there they rise by
                // exactly 5 per level, reaching 50 at level 12.
                UpgradeCost upgWild3 = new UpgradeCost(3);
                upgWild3.AddResourceCost(new Resource(ResourceType.mullets, 10000));
                upgWild3.AddResourceCost(new Resource(ResourceType.platinumMullets, 5));
                data90.upgradeCosts.Add(upgWild3);

                // Mullets climb from 25000 here in steps of 25000 through level 11 (200000). Level
                // 12 then jumps by 50000 to 250000. Before this, the track is 5000 at level 2 and
                // 10000 at level 3.
                UpgradeCost upgWild4 = new UpgradeCost(4);
                upgWild4.AddResourceCost(new Resource(ResourceType.mullets, 25000));
                upgWild4.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                data90.upgradeCosts.Add(upgWild4);

                UpgradeCost upgWild5 = new UpgradeCost(5);
                upgWild5.AddResourceCost(new Resource(ResourceType.mullets, 50000));
                upgWild5.AddResourceCost(new Resource(ResourceType.platinumMullets, 15));
                data90.upgradeCosts.Add(upgWild5);

                UpgradeCost upgWild6 = new UpgradeCost(6);
                upgWild6.AddResourceCost(new Resource(ResourceType.mullets, 75000));
                upgWild6.AddResourceCost(new Resource(ResourceType.platinumMullets, 20));
                data90.upgradeCosts.Add(upgWild6);

                // Item costs appear from level 7. Every item here uses the four-argument Item
                // constructor with Rarity.common. Each item id serves two consecutive levels,
                // asking 2 at the first and 5 at the second: 410 at levels 7–8, 411 at 9–10 and
                // 412 at 11–12.
                UpgradeCost upgWild7 = new UpgradeCost(7);
                upgWild7.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgWild7.AddResourceCost(new Resource(ResourceType.platinumMullets, 25));
                upgWild7.AddItemCost(new Item(410, 1, Rarity.common, 2));
                data90.upgradeCosts.Add(upgWild7);

                UpgradeCost upgWild8 = new UpgradeCost(8);
                upgWild8.AddResourceCost(new Resource(ResourceType.mullets, 125000));
                upgWild8.AddResourceCost(new Resource(ResourceType.platinumMullets, 30));
                upgWild8.AddItemCost(new Item(410, 1, Rarity.common, 5));
                data90.upgradeCosts.Add(upgWild8);

                UpgradeCost upgWild9 = new UpgradeCost(9);
                upgWild9.AddResourceCost(new Resource(ResourceType.mullets, 150000));
                upgWild9.AddResourceCost(new Resource(ResourceType.platinumMullets, 35));
                upgWild9.AddItemCost(new Item(411, 1, Rarity.common, 2));
                data90.upgradeCosts.Add(upgWild9);

                UpgradeCost upgWild10 = new UpgradeCost(10);
                upgWild10.AddResourceCost(new Resource(ResourceType.mullets, 175000));
                upgWild10.AddResourceCost(new Resource(ResourceType.platinumMullets, 40));
                upgWild10.AddItemCost(new Item(411, 1, Rarity.common, 5));
                data90.upgradeCosts.Add(upgWild10);

                UpgradeCost upgWild11 = new UpgradeCost(11);
                upgWild11.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upgWild11.AddResourceCost(new Resource(ResourceType.platinumMullets, 45));
                upgWild11.AddItemCost(new Item(412, 1, Rarity.common, 2));
                data90.upgradeCosts.Add(upgWild11);

                // Level 12 is the final entry, matching maxLevel 12. Its cost is 250000 mullets,
                // 50 platinumMullets and 5 of item 412.
                UpgradeCost upgWild12 = new UpgradeCost(12);
                upgWild12.AddResourceCost(new Resource(ResourceType.mullets, 250000));
                upgWild12.AddResourceCost(new Resource(ResourceType.platinumMullets, 50));
                upgWild12.AddItemCost(new Item(412, 1, Rarity.common, 5));
                data90.upgradeCosts.Add(upgWild12);

                // Hands the finished data to the caller. The object is new for this call, so
                // changes a caller makes to it do not affect later lookups of id 90.
                return data90;
            // Raises the material slot count with a flat display, starting at 2 and adding
            // perLevelIncrease 2. It is unlocked by default and has cost entries for levels 2–10.
            // Compared with the other default artifacts, it starts charging at 8, the highest
            // chargeForFirstLevel among them.
            case 94:
                // Six Demon Bag
                ArtifactData data94 = new ArtifactData()
                {
                    id = 94,
                    name = "Six Demon Bag",
                    desc = "This bag makes it so you can store more materials in your inventory.  Don't worry, these are " +
                    "nice demons that just want to help.  They don't eat materials to power up to take over the Universe or anything.",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/94"),
                    bonusType = GlobalModTypes.materialSlot,
                    baseBonus = 2,
                    upgradeDisplayType = UpgradeDisplayType.flat,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 2,
                    decayRate = 0,
                    chargeForFirstLevel = 8, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 6, // scales up quickly
                    maxLevel = 10, // lvl 65 total
                    unlockedBy = UnlockType.byDefault
                };

                // Levels 2–4 are the only levels of this artifact with an item cost. All three use
                // the two-argument Item constructor, new Item(id, count). Mullets go 10000, 20000,
                // 30000 across these levels, and the item count grows from 5 to 10 at level 4.
                UpgradeCost upg2 = new UpgradeCost(2);
                upg2.AddResourceCost(new Resource(ResourceType.mullets, 10000));
                upg2.AddItemCost(new Item(2000, 5));
                data94.upgradeCosts.Add(upg2);

                UpgradeCost upg3 = new UpgradeCost(3);
                upg3.AddResourceCost(new Resource(ResourceType.mullets, 20000));
                upg3.AddItemCost(new Item(2001, 5));
                data94.upgradeCosts.Add(upg3);

                UpgradeCost upg4 = new UpgradeCost(4);
                upg4.AddResourceCost(new Resource(ResourceType.mullets, 30000));
                upg4.AddItemCost(new Item(2014, 10));
                data94.upgradeCosts.Add(upg4);

                // From level 5 the item costs stop. Each level pairs mullets with one or two other
                // resources, and the mullet track runs 50000, 75000, 100000, 150000, 200000,
                // 300000 across levels 5–10.
                UpgradeCost upg5 = new UpgradeCost(5);
                upg5.AddResourceCost(new Resource(ResourceType.mullets, 50000));
                upg5.AddResourceCost(new Resource(ResourceType.wood, 5000));
                data94.upgradeCosts.Add(upg5);

                UpgradeCost upg6 = new UpgradeCost(6);
                upg6.AddResourceCost(new Resource(ResourceType.mullets, 75000));
                upg6.AddResourceCost(new Resource(ResourceType.wood, 10000));
                upg6.AddResourceCost(new Resource(ResourceType.Kraptonite, 50));
                data94.upgradeCosts.Add(upg6);

                // Levels 7–10 each pair a bulk resource with a smaller amount of a rarer one. They
                // are ore 10000 with turds 15, gems 10000 with mapFragments 50, runestones 10000
                // with marketplaceCredits 500, and blueprints 20000 with redprints 15.
                UpgradeCost upg7 = new UpgradeCost(7);
                upg7.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upg7.AddResourceCost(new Resource(ResourceType.ore, 10000));
                upg7.AddResourceCost( new Resource(ResourceType.turds, 15));    
                data94.upgradeCosts.Add(upg7);

                UpgradeCost upg8 = new UpgradeCost(8);
                upg8.AddResourceCost(new Resource(ResourceType.mullets, 150000));
                upg8.AddResourceCost(new Resource(ResourceType.gems, 10000));
                upg8.AddResourceCost(new Resource(ResourceType.mapFragments, 50));
                data94.upgradeCosts.Add(upg8);

                UpgradeCost upg9 = new UpgradeCost(9);
                upg9.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upg9.AddResourceCost(new Resource(ResourceType.runestones, 10000));
                upg9.AddResourceCost(new Resource(ResourceType.marketplaceCredits, 500));
                data94.upgradeCosts.Add(upg9);
                
                // Level 10 is the last entry, matching maxLevel 10. It is the only level here
                // where the bulk resource reaches 20000.
                UpgradeCost upg10 = new UpgradeCost(10);
                upg10.AddResourceCost(new Resource(ResourceType.mullets, 300000));
                upg10.AddResourceCost(new Resource(ResourceType.blueprints, 20000));
                upg10.AddResourceCost(new Resource(ResourceType.redprints, 15));
                data94.upgradeCosts.Add(upg10);

                // Returns the Six Demon Bag definition with nine cost entries.
                return data94;
            // Damage multiplier, unlocked by default, starting at 1.04 with perLevelIncrease 0.04.
            // It has nine cost entries, for levels 2–10.
            case 100:
                // Jade Jar of Beast Blood
                ArtifactData data100 = new ArtifactData()
                {
                    id = 100,
                    name = "Jade Jar of Beast Blood",
                    desc = "This strange jar is leaking some sort of freaky blood and yet never gets empty.  You can tell that just being around it makes you able to smash stuff better.",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/100"),
                    bonusType = GlobalModTypes.damage,
                    baseBonus = 1.04,
                    upgradeDisplayType = UpgradeDisplayType.xMultiplier,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.04,
                    decayRate = 0,
                    chargeForFirstLevel = 5, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 6, // scales up quickly
                    maxLevel = 10, // lvl 55 total
                    unlockedBy = UnlockType.byDefault
                };

                // Levels 2–4 ask for mullets alone. Across all nine levels the mullet track is
                // 10000, 25000, 50000, 75000, 100000, 150000, 200000, 300000, 500000.
                UpgradeCost upgJJ2 = new UpgradeCost(2);
                upgJJ2.AddResourceCost(new Resource(ResourceType.mullets, 10000));
                data100.upgradeCosts.Add(upgJJ2);

                UpgradeCost upgJJ3 = new UpgradeCost(3);
                upgJJ3.AddResourceCost(new Resource(ResourceType.mullets, 25000));
                data100.upgradeCosts.Add(upgJJ3);

                UpgradeCost upgJJ4 = new UpgradeCost(4);
                upgJJ4.AddResourceCost(new Resource(ResourceType.mullets, 50000));
                data100.upgradeCosts.Add(upgJJ4);

                // Level 5 adds the first non-mullet resource, wood at 10000. Every later level
                // doubles that bulk figure to 20000, but moves it to a different resource each
                // time.
                UpgradeCost upgJJ5 = new UpgradeCost(5);
                upgJJ5.AddResourceCost(new Resource(ResourceType.mullets, 75000));
                upgJJ5.AddResourceCost(new Resource(ResourceType.wood, 10000));
                data100.upgradeCosts.Add(upgJJ5);

                // Levels 6–10 each pair a bulk resource at 20000 with 5 of a rarer resource: wood
                // with possessedLogs, ore with brimstone, gems with soulStone, runestones with
                // irradiatedRunestones, and blueprints with redprints.
                UpgradeCost upgJJ6 = new UpgradeCost(6);
                upgJJ6.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgJJ6.AddResourceCost(new Resource(ResourceType.wood, 20000));
                upgJJ6.AddResourceCost(new Resource(ResourceType.possessedLogs, 5));
                data100.upgradeCosts.Add(upgJJ6);

                UpgradeCost upgJJ7 = new UpgradeCost(7);
                upgJJ7.AddResourceCost(new Resource(ResourceType.mullets, 150000));
                upgJJ7.AddResourceCost(new Resource(ResourceType.ore, 20000));
                upgJJ7.AddResourceCost(new Resource(ResourceType.brimstone, 5));
                data100.upgradeCosts.Add(upgJJ7);

                UpgradeCost upgJJ8 = new UpgradeCost(8);
                upgJJ8.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upgJJ8.AddResourceCost(new Resource(ResourceType.gems, 20000));
                upgJJ8.AddResourceCost(new Resource(ResourceType.soulStone, 5));
                data100.upgradeCosts.Add(upgJJ8);

                UpgradeCost upgJJ9 = new UpgradeCost(9);
                upgJJ9.AddResourceCost(new Resource(ResourceType.mullets, 300000));
                upgJJ9.AddResourceCost(new Resource(ResourceType.runestones, 20000));
                upgJJ9.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 5));
                data100.upgradeCosts.Add(upgJJ9);
                
                UpgradeCost upgJJ10 = new UpgradeCost(10);
                upgJJ10.AddResourceCost(new Resource(ResourceType.mullets, 500000));
                upgJJ10.AddResourceCost(new Resource(ResourceType.blueprints, 20000));
                upgJJ10.AddResourceCost(new Resource(ResourceType.redprints, 5));
                data100.upgradeCosts.Add(upgJJ10);

                // Returns the jar definition. This artifact has no item costs at any level.
                return data100;
            // Damage reduction against regular attacks, shown as reduxPercent and unlocked through
            // expeditions. Its tuning fields and its whole cost table are matched level for level
            // by case 102 below. Changing the numbers here leaves 102 unchanged, and the reverse
            // is also true.
            case 101:
                // Curious Creepy Celtic Chimpanzee Crest
                ArtifactData data101 = new ArtifactData()
                {
                    id = 101,
                    name = "Curious Creepy Celtic Chimpanzee Crest",
                    desc = "This crest exudes an aura of protection, like the creepy chimpanzee on it will chuck poop at " +
                    "anything that tries to damage you... so you get damaged less, but only by regular attacks!",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/101"),
                    bonusType = GlobalModTypes.damageReduction,
                    baseBonus = 1.05,
                    upgradeDisplayType = UpgradeDisplayType.reduxPercent,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.025,
                    decayRate = 0,
                    chargeForFirstLevel = 6, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 8,
                    maxLevel = 10, // lvl 55 total
                    unlockedBy = UnlockType.expedition
                };

                // Mullets grow 25000, 50000, 100000, 150000, 200000, 250000, 300000, 400000,
                // 600000 over levels 2–10. Levels 2 and 3 cost mullets alone.
                UpgradeCost upgCC2 = new UpgradeCost(2);
                upgCC2.AddResourceCost(new Resource(ResourceType.mullets, 25000));
                data101.upgradeCosts.Add(upgCC2);

                UpgradeCost upgCC3 = new UpgradeCost(3);
                upgCC3.AddResourceCost(new Resource(ResourceType.mullets, 50000));
                data101.upgradeCosts.Add(upgCC3);

                // Levels 4–6 each add one bulk resource at 5000, in the order wood, ore, gems.
                // Level 6 also brings in platinumMullets at 5.
                UpgradeCost upgCC4 = new UpgradeCost(4);
                upgCC4.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgCC4.AddResourceCost(new Resource(ResourceType.wood, 5000));
                data101.upgradeCosts.Add(upgCC4);

                UpgradeCost upgCC5 = new UpgradeCost(5);
                upgCC5.AddResourceCost(new Resource(ResourceType.mullets, 150000));
                upgCC5.AddResourceCost(new Resource(ResourceType.ore, 5000));
                data101.upgradeCosts.Add(upgCC5);

                UpgradeCost upgCC6 = new UpgradeCost(6);
                upgCC6.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upgCC6.AddResourceCost(new Resource(ResourceType.gems, 5000));
                upgCC6.AddResourceCost(new Resource(ResourceType.platinumMullets, 5));
                data101.upgradeCosts.Add(upgCC6);

                // PlatinumMullets rise by 5 per level across levels 6–9: 5, 10, 15, 20. Levels 7
                // and 8 each add 10 of one rarer resource, possessedLogs and then brimstone.
                UpgradeCost upgCC7 = new UpgradeCost(7);
                upgCC7.AddResourceCost(new Resource(ResourceType.mullets, 250000));
                upgCC7.AddResourceCost(new Resource(ResourceType.runestones, 5000));
                upgCC7.AddResourceCost(new Resource(ResourceType.possessedLogs, 10));
                upgCC7.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                data101.upgradeCosts.Add(upgCC7);

                UpgradeCost upgCC8 = new UpgradeCost(8);
                upgCC8.AddResourceCost(new Resource(ResourceType.mullets, 300000));
                upgCC8.AddResourceCost(new Resource(ResourceType.blueprints, 5000));
                upgCC8.AddResourceCost(new Resource(ResourceType.brimstone, 10));
                upgCC8.AddResourceCost(new Resource(ResourceType.platinumMullets, 15));
                data101.upgradeCosts.Add(upgCC8);

                // Level 9 is the heaviest bulk cost in this table. It asks for wood, ore and gems
                // at 100000 each, along with soulStone 10.
                UpgradeCost upgCC9 = new UpgradeCost(9);
                upgCC9.AddResourceCost(new Resource(ResourceType.mullets, 400000));
                upgCC9.AddResourceCost(new Resource(ResourceType.wood, 100000));
                upgCC9.AddResourceCost(new Resource(ResourceType.ore, 100000));
                upgCC9.AddResourceCost(new Resource(ResourceType.gems, 100000));
                upgCC9.AddResourceCost(new Resource(ResourceType.soulStone, 10));
                upgCC9.AddResourceCost(new Resource(ResourceType.platinumMullets, 20));
                data101.upgradeCosts.Add(upgCC9);
                
                // Level 10 asks for runestones and blueprints at 50000 each, plus redprints 5, on
                // top of 600000 mullets.
                UpgradeCost upgCC10 = new UpgradeCost(10);
                upgCC10.AddResourceCost(new Resource(ResourceType.mullets, 600000));
                upgCC10.AddResourceCost(new Resource(ResourceType.runestones, 50000));
                upgCC10.AddResourceCost(new Resource(ResourceType.blueprints, 50000));
                upgCC10.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgCC10.AddResourceCost(new Resource(ResourceType.redprints, 5));
                upgCC10.AddResourceCost(new Resource(ResourceType.platinumMullets, 25));
                data101.upgradeCosts.Add(upgCC10);

                // Returns the crest definition with nine cost entries.
                return data101;
            // Damage reduction against skills, shown as reduxPercent and unlocked through
            // expeditions. Apart from its id, text, icon and bonusType, every field and cost here
            // equals case 101.
            case 102:
                // Mysterious Mutant Mayan Monkey Medallion
                ArtifactData data102 = new ArtifactData()
                {
                    id = 102,
                    name = "Mysterious Mutant Mayan Monkey Medallion",
                    desc = "This medallion exudes an aura of protection, like the mutant monkey on it will chuck poop at " +
                    "anything that tries to damage you... so you get damaged less, but only by skills!",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/102"),
                    bonusType = GlobalModTypes.skillDamageReduction,
                    baseBonus = 1.05,
                    upgradeDisplayType = UpgradeDisplayType.reduxPercent,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.025,
                    decayRate = 0,
                    chargeForFirstLevel = 6, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 8,
                    maxLevel = 10, // lvl 5 total
                    unlockedBy = UnlockType.expedition
                };

                // The mullet track matches case 101: 25000 rising to 600000 by level 10, with the
                // first two levels costing mullets alone.
                UpgradeCost upgMM2 = new UpgradeCost(2);
                upgMM2.AddResourceCost(new Resource(ResourceType.mullets, 25000));
                data102.upgradeCosts.Add(upgMM2);

                UpgradeCost upgMM3 = new UpgradeCost(3);
                upgMM3.AddResourceCost(new Resource(ResourceType.mullets, 50000));
                data102.upgradeCosts.Add(upgMM3);

                UpgradeCost upgMM4 = new UpgradeCost(4);
                upgMM4.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgMM4.AddResourceCost(new Resource(ResourceType.wood, 5000));
                data102.upgradeCosts.Add(upgMM4);

                UpgradeCost upgMM5 = new UpgradeCost(5);
                upgMM5.AddResourceCost(new Resource(ResourceType.mullets, 150000));
                upgMM5.AddResourceCost(new Resource(ResourceType.ore, 5000));
                data102.upgradeCosts.Add(upgMM5);

                // As in case 101, platinumMullets start at level 6 at 5 and rise by 5 per level
                // through level 9.
                UpgradeCost upgMM6 = new UpgradeCost(6);
                upgMM6.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upgMM6.AddResourceCost(new Resource(ResourceType.gems, 5000));
                upgMM6.AddResourceCost(new Resource(ResourceType.platinumMullets, 5));
                data102.upgradeCosts.Add(upgMM6);

                UpgradeCost upgMM7 = new UpgradeCost(7);
                upgMM7.AddResourceCost(new Resource(ResourceType.mullets, 250000));
                upgMM7.AddResourceCost(new Resource(ResourceType.runestones, 5000));
                upgMM7.AddResourceCost(new Resource(ResourceType.possessedLogs, 10));
                upgMM7.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                data102.upgradeCosts.Add(upgMM7);

                UpgradeCost upgMM8 = new UpgradeCost(8);
                upgMM8.AddResourceCost(new Resource(ResourceType.mullets, 300000));
                upgMM8.AddResourceCost(new Resource(ResourceType.blueprints, 5000));
                upgMM8.AddResourceCost(new Resource(ResourceType.brimstone, 10));
                upgMM8.AddResourceCost(new Resource(ResourceType.platinumMullets, 15));
                data102.upgradeCosts.Add(upgMM8);

                // Level 9 asks for 100000 each of wood, ore and gems, plus soulStone 10. These are
                // the same figures as the crest.
                UpgradeCost upgMM9 = new UpgradeCost(9);
                upgMM9.AddResourceCost(new Resource(ResourceType.mullets, 400000));
                upgMM9.AddResourceCost(new Resource(ResourceType.wood, 100000));
                upgMM9.AddResourceCost(new Resource(ResourceType.ore, 100000));
                upgMM9.AddResourceCost(new Resource(ResourceType.gems, 100000));
                upgMM9.AddResourceCost(new Resource(ResourceType.soulStone, 10));
                upgMM9.AddResourceCost(new Resource(ResourceType.platinumMullets, 20));
                data102.upgradeCosts.Add(upgMM9);
                
                UpgradeCost upgMM10 = new UpgradeCost(10);
                upgMM10.AddResourceCost(new Resource(ResourceType.mullets, 600000));
                upgMM10.AddResourceCost(new Resource(ResourceType.runestones, 50000));
                upgMM10.AddResourceCost(new Resource(ResourceType.blueprints, 50000));
                upgMM10.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgMM10.AddResourceCost(new Resource(ResourceType.redprints, 5));
                upgMM10.AddResourceCost(new Resource(ResourceType.platinumMullets, 25));
                data102.upgradeCosts.Add(upgMM10);

                // Returns the medallion definition with nine cost entries.
                return data102;
            // Multiplier named formanLearnSpeed, unlocked by default. It has the longest cost
            // table in this catalogue: maxLevel 16, with fifteen entries for levels 2–16. Mullets
            // are asked only at level 2. Every later level pairs one other resource with
            // platinumMullets.
            case 103:
                // Divine Scroll of Training
                ArtifactData data103 = new ArtifactData()
                {
                    id = 103,
                    name = "Divine Scroll of Training",
                    desc = "This magical scroll will infuse the minds of your foremen with super smartness to help them train faster",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/103"),
                    bonusType = GlobalModTypes.formanLearnSpeed,
                    baseBonus = 1.04,
                    upgradeDisplayType = UpgradeDisplayType.xMultiplier,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.04,
                    decayRate = 0,
                    chargeForFirstLevel = 6, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 6, 
                    maxLevel = 16, // lvl 100 total (gets smaller effect because it is stronger)
                    unlockedBy = UnlockType.byDefault
                };

                // PlatinumMullets rise by 5 per level from 5 at level 2 to 65 at level 14. Levels
                // 15 and 16 ask for 65 and 75.
                UpgradeCost upgDSOT2 = new UpgradeCost(2);
                upgDSOT2.AddResourceCost(new Resource(ResourceType.mullets, 5000));
                upgDSOT2.AddResourceCost(new Resource(ResourceType.platinumMullets, 5));
                data103.upgradeCosts.Add(upgDSOT2);

                // Levels 3–8 each ask for 5000 of one common resource, in the order wood, ore,
                // gems, ooze, runestones, blueprints. No resource repeats within this run.
                UpgradeCost upgDSOT3 = new UpgradeCost(3);
                upgDSOT3.AddResourceCost(new Resource(ResourceType.wood, 5000));
                upgDSOT3.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                data103.upgradeCosts.Add(upgDSOT3);

                UpgradeCost upgDSOT4 = new UpgradeCost(4);
                upgDSOT4.AddResourceCost(new Resource(ResourceType.ore, 5000));
                upgDSOT4.AddResourceCost(new Resource(ResourceType.platinumMullets, 15));
                data103.upgradeCosts.Add(upgDSOT4);

                UpgradeCost upgDSOT5 = new UpgradeCost(5);
                upgDSOT5.AddResourceCost(new Resource(ResourceType.gems, 5000));
                upgDSOT5.AddResourceCost(new Resource(ResourceType.platinumMullets, 20));
                data103.upgradeCosts.Add(upgDSOT5);

                UpgradeCost upgDSOT6 = new UpgradeCost(6);
                upgDSOT6.AddResourceCost(new Resource(ResourceType.ooze, 5000));
                upgDSOT6.AddResourceCost(new Resource(ResourceType.platinumMullets, 25));
                data103.upgradeCosts.Add(upgDSOT6);

                UpgradeCost upgDSOT7 = new UpgradeCost(7);
                upgDSOT7.AddResourceCost(new Resource(ResourceType.runestones, 5000));
                upgDSOT7.AddResourceCost(new Resource(ResourceType.platinumMullets, 30));
                data103.upgradeCosts.Add(upgDSOT7);

                UpgradeCost upgDSOT8 = new UpgradeCost(8);
                upgDSOT8.AddResourceCost(new Resource(ResourceType.blueprints, 5000));
                upgDSOT8.AddResourceCost(new Resource(ResourceType.platinumMullets, 35));
                data103.upgradeCosts.Add(upgDSOT8);

                // From level 9 the second resource switches to rarer types at 500 each:
                // possessedLogs, brimstone, soulStone, vileOoze, irradiatedRunestones, redprints,
                // turds and cubicTurdconia, through level 16.
                UpgradeCost upgDSOT9 = new UpgradeCost(9);
                upgDSOT9.AddResourceCost(new Resource(ResourceType.possessedLogs, 500));
                upgDSOT9.AddResourceCost(new Resource(ResourceType.platinumMullets, 40));
                data103.upgradeCosts.Add(upgDSOT9);
                
                UpgradeCost upgDSOT10 = new UpgradeCost(10);
                upgDSOT10.AddResourceCost(new Resource(ResourceType.brimstone, 500));
                upgDSOT10.AddResourceCost(new Resource(ResourceType.platinumMullets, 45));
                data103.upgradeCosts.Add(upgDSOT10);

                UpgradeCost upgDSOT11 = new UpgradeCost(11);
                upgDSOT11.AddResourceCost(new Resource(ResourceType.soulStone, 500));
                upgDSOT11.AddResourceCost(new Resource(ResourceType.platinumMullets, 50));
                data103.upgradeCosts.Add(upgDSOT11);

                UpgradeCost upgDSOT12 = new UpgradeCost(12);
                upgDSOT12.AddResourceCost(new Resource(ResourceType.vileOoze, 500));
                upgDSOT12.AddResourceCost(new Resource(ResourceType.platinumMullets, 55));
                data103.upgradeCosts.Add(upgDSOT12);

                UpgradeCost upgDSOT13 = new UpgradeCost(13);
                upgDSOT13.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 500));
                upgDSOT13.AddResourceCost(new Resource(ResourceType.platinumMullets, 60));
                data103.upgradeCosts.Add(upgDSOT13);

                UpgradeCost upgDSOT14 = new UpgradeCost(14);
                upgDSOT14.AddResourceCost(new Resource(ResourceType.redprints, 500));
                upgDSOT14.AddResourceCost(new Resource(ResourceType.platinumMullets, 65));
                data103.upgradeCosts.Add(upgDSOT14);

                UpgradeCost upgDSOT15 = new UpgradeCost(15);
                upgDSOT15.AddResourceCost(new Resource(ResourceType.turds, 500));
                upgDSOT15.AddResourceCost(new Resource(ResourceType.platinumMullets, 65));
                data103.upgradeCosts.Add(upgDSOT15);

                // Level 16 is the final entry and matches maxLevel 16.
                UpgradeCost upgDSOT16 = new UpgradeCost(16);
                upgDSOT16.AddResourceCost(new Resource(ResourceType.cubicTurdconia, 500));
                upgDSOT16.AddResourceCost(new Resource(ResourceType.platinumMullets, 75));
                data103.upgradeCosts.Add(upgDSOT16);

                // Returns the scroll definition with fifteen cost entries.
                return data103;
            // Tavern hero refresh rate multiplier, unlocked by default. maxLevel is 5, so there
            // are four cost entries, for levels 2–5.
            case 105:
                // Hooch of the Apocalypse
                ArtifactData data105 = new ArtifactData()
                {
                    id = 105,
                    name = "Hooch of the Apocalypse",
                    desc = "This legendary hooch is so powerful that it draws heroes from far and wide causing the tavern to refresh heroes more often.",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/105"),
                    bonusType = GlobalModTypes.hireHeroRefreshRate,
                    baseBonus = 1.05,
                    upgradeDisplayType = UpgradeDisplayType.xMultiplier,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.05,
                    decayRate = 0,
                    chargeForFirstLevel = 5, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 10, 
                    maxLevel = 5, // lvl 25 total
                    unlockedBy = UnlockType.byDefault
                };

                // Mullets run 15000, 25000, 75000, 200000. Each step is a larger jump than the one
                // before.
                UpgradeCost upgHotH2 = new UpgradeCost(2);
                upgHotH2.AddResourceCost(new Resource(ResourceType.mullets, 15000));
                data105.upgradeCosts.Add(upgHotH2);

                UpgradeCost upgHotH3 = new UpgradeCost(3);
                upgHotH3.AddResourceCost(new Resource(ResourceType.mullets, 25000));
                upgHotH3.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                data105.upgradeCosts.Add(upgHotH3);

                // Levels 4 and 5 switch the second resource from platinumMullets to vileOoze, at
                // 10 and then 20.
                UpgradeCost upgHotH4 = new UpgradeCost(4);
                upgHotH4.AddResourceCost(new Resource(ResourceType.mullets, 75000));
                upgHotH4.AddResourceCost(new Resource(ResourceType.vileOoze, 10));
                data105.upgradeCosts.Add(upgHotH4);

                // Level 5 is the only level with item costs. It asks for 10 each of items 2001 and
                // 2002 through the four-argument constructor, with 0 as the second argument.
                UpgradeCost upgHotH5 = new UpgradeCost(5);
                upgHotH5.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upgHotH5.AddResourceCost(new Resource(ResourceType.vileOoze, 20));
                upgHotH5.AddItemCost(new Item(2001, 0, Rarity.common, 10));
                upgHotH5.AddItemCost(new Item(2002, 0, Rarity.common, 10));
                data105.upgradeCosts.Add(upgHotH5);
                
                // Returns the hooch definition with four cost entries.
                return data105;
            // Construction speed multiplier, unlocked from the overworld. Its perLevelIncrease of
            // 0.025 is half the 0.05 offset of its baseBonus. Its charge settings (10 to start,
            // plus 15) are among the lower ones of the five-level artifacts.
            case 110:
                // Legendary Brick of Building
                ArtifactData data110 = new ArtifactData()
                {
                    id = 110,
                    name = "Legendary Brick of Building",
                    desc = "This thing just makes building so easy, like parts of the building just snap together like " +
                    "magic which speeds up construction time in the fortress.",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/110"),
                    bonusType = GlobalModTypes.buildBoost,
                    baseBonus = 1.05,
                    upgradeDisplayType = UpgradeDisplayType.xMultiplier,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.025,
                    decayRate = 0,
                    chargeForFirstLevel = 10, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 15, 
                    maxLevel = 5, // lvl 25 total
                    unlockedBy = UnlockType.overworld
                };

                // Level 2 asks for mullets alone. Levels 3 and 4 add ooze 5000 and then
                // irradiatedRunestones 25, with mullets doubling each time: 25000, 50000, 100000.
                UpgradeCost upgLBoB2 = new UpgradeCost(2);
                upgLBoB2.AddResourceCost(new Resource(ResourceType.mullets, 25000));
                data110.upgradeCosts.Add(upgLBoB2);

                UpgradeCost upgLBoB3 = new UpgradeCost(3);
                upgLBoB3.AddResourceCost(new Resource(ResourceType.mullets, 50000));
                upgLBoB3.AddResourceCost(new Resource(ResourceType.ooze, 5000));
                data110.upgradeCosts.Add(upgLBoB3);

                UpgradeCost upgLBoB4 = new UpgradeCost(4);
                upgLBoB4.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgLBoB4.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 25));
                data110.upgradeCosts.Add(upgLBoB4);

                // Level 5 is the costliest step. It asks for 250000 mullets and redprints 25, plus
                // 10 each of four consecutive item ids, 2003 through 2006.
                UpgradeCost upgLBoB5 = new UpgradeCost(5);
                upgLBoB5.AddResourceCost(new Resource(ResourceType.mullets, 250000));
                upgLBoB5.AddResourceCost(new Resource(ResourceType.redprints, 25));
                upgLBoB5.AddItemCost(new Item(2003, 0, Rarity.common, 10));
                upgLBoB5.AddItemCost(new Item(2004, 0, Rarity.common, 10));
                upgLBoB5.AddItemCost(new Item(2005, 0, Rarity.common, 10));
                upgLBoB5.AddItemCost(new Item(2006, 0, Rarity.common, 10));
                data110.upgradeCosts.Add(upgLBoB5);
                
                // Returns the brick definition with four cost entries.
                return data110;
            // Adds flat building space, starting at 20 and adding perLevelIncrease 20. It is the
            // only artifact here unlocked by UnlockType.infinityPortal. maxLevel 5 gives cost
            // entries for levels 2–5.
            case 112:
                // MC (Master Construction) Hammer
                ArtifactData data112 = new ArtifactData()
                {
                    id = 112,
                    name = "MC (Master Construction) Hammer",
                    desc = "This very hip hammer will hop out of your hand if you rap it on a hard surface... because you can't " +
                    "touch it... and it helps your foremen fit more buildings into your cave.",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/112"),
                    bonusType = GlobalModTypes.buildingSpace,
                    baseBonus = 20,
                    upgradeDisplayType = UpgradeDisplayType.flat,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 20,
                    decayRate = 0,
                    chargeForFirstLevel = 15, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 16, 
                    maxLevel = 5, // lvl 25 total
                    unlockedBy = UnlockType.infinityPortal
                };

                // Across levels 2–5 each resource grows linearly by its level 2 amount. Mullets
                // run 30000, 60000, 90000, 120000. Wood steps by 5000, ore by 3000, Kraptonite by
                // 100 and turds by 25.
                UpgradeCost upgMCH2 = new UpgradeCost(2);
                upgMCH2.AddResourceCost(new Resource(ResourceType.mullets, 30000));
                upgMCH2.AddResourceCost(new Resource(ResourceType.wood, 5000));
                upgMCH2.AddResourceCost(new Resource(ResourceType.ore, 3000));
                upgMCH2.AddResourceCost(new Resource(ResourceType.Kraptonite, 100));
                upgMCH2.AddResourceCost(new Resource(ResourceType.turds, 25));
                data112.upgradeCosts.Add(upgMCH2);

                UpgradeCost upgMCH3 = new UpgradeCost(3);
                upgMCH3.AddResourceCost(new Resource(ResourceType.mullets, 60000));
                upgMCH3.AddResourceCost(new Resource(ResourceType.wood, 10000));
                upgMCH3.AddResourceCost(new Resource(ResourceType.ore, 6000));
                upgMCH3.AddResourceCost(new Resource(ResourceType.Kraptonite, 200));
                upgMCH3.AddResourceCost(new Resource(ResourceType.turds, 50));
                data112.upgradeCosts.Add(upgMCH3);

                // Level 4 adds item 2069 ×10. Level 5 doubles it to ×20 and also adds
                // cubicTurdconia 10, the only cubicTurdconia cost for this artifact.
                UpgradeCost upgMCH4 = new UpgradeCost(4);
                upgMCH4.AddResourceCost(new Resource(ResourceType.mullets, 90000));
                upgMCH4.AddResourceCost(new Resource(ResourceType.wood, 15000));
                upgMCH4.AddResourceCost(new Resource(ResourceType.ore, 9000));
                upgMCH4.AddResourceCost(new Resource(ResourceType.Kraptonite, 300));
                upgMCH4.AddResourceCost(new Resource(ResourceType.turds, 75));
                upgMCH4.AddItemCost(new Item(2069, 0, Rarity.common, 10));
                data112.upgradeCosts.Add(upgMCH4);

                UpgradeCost upgMCH5 = new UpgradeCost(5);
                upgMCH5.AddResourceCost(new Resource(ResourceType.mullets, 120000));
                upgMCH5.AddResourceCost(new Resource(ResourceType.wood, 20000));
                upgMCH5.AddResourceCost(new Resource(ResourceType.ore, 12000));
                upgMCH5.AddResourceCost(new Resource(ResourceType.Kraptonite, 400));
                upgMCH5.AddResourceCost(new Resource(ResourceType.turds, 100));
                upgMCH5.AddResourceCost(new Resource(ResourceType.cubicTurdconia, 10));
                upgMCH5.AddItemCost(new Item(2069, 0, Rarity.common, 20));
                data112.upgradeCosts.Add(upgMCH5);
                
                // Returns the hammer definition with four cost entries.
                return data112;
            // Speeds up artifact charging itself. It is unlocked from a secret area, and its
            // maxLevel of 6 gives five cost entries, for levels 2–6.
            case 115:
                // Regal Recharging Ruby
                ArtifactData data115 = new ArtifactData()
                {
                    id = 115,
                    name = "Regal Recharging Ruby",
                    desc = "A strange gem that causes energy to enter into artifacts at a faster rate, so they charge faster and can be upgraded sooner!",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/115"),
                    bonusType = GlobalModTypes.artifactChargeSpeed,
                    baseBonus = 1.05,
                    upgradeDisplayType = UpgradeDisplayType.xMultiplier,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.05,
                    decayRate = 0,
                    chargeForFirstLevel = 20, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 25, 
                    maxLevel = 6, // lvl 30 total
                    unlockedBy = UnlockType.secretArea
                };

                // PlatinumMullets here are small and grow by 2 per level: 2, 4, 6, 8, 10. Mullets
                // go 50000, 125000, 250000, 500000, 750000.
                UpgradeCost upgRR2 = new UpgradeCost(2);
                upgRR2.AddResourceCost(new Resource(ResourceType.mullets, 50000));
                upgRR2.AddResourceCost(new Resource(ResourceType.platinumMullets, 2));
                data115.upgradeCosts.Add(upgRR2);

                // Gems enter at level 3 at 10000 and then run 20000, 50000, 75000. SoulStone joins
                // at level 4 at 25, then rises to 100 and 150.
                UpgradeCost upgRR3 = new UpgradeCost(3);
                upgRR3.AddResourceCost(new Resource(ResourceType.mullets, 125000));
                upgRR3.AddResourceCost(new Resource(ResourceType.ooze, 10000));
                upgRR3.AddResourceCost(new Resource(ResourceType.gems, 10000));
                upgRR3.AddResourceCost(new Resource(ResourceType.platinumMullets, 4));
                data115.upgradeCosts.Add(upgRR3);

                UpgradeCost upgRR4 = new UpgradeCost(4);
                upgRR4.AddResourceCost(new Resource(ResourceType.mullets, 250000));
                upgRR4.AddResourceCost(new Resource(ResourceType.gems, 20000));
                upgRR4.AddResourceCost(new Resource(ResourceType.soulStone, 25));
                upgRR4.AddResourceCost(new Resource(ResourceType.platinumMullets, 6));
                data115.upgradeCosts.Add(upgRR4);

                // Levels 5 and 6 each add one item through the four-argument constructor: 2010 ×15
                // at level 5, then 2007 ×20 at level 6.
                UpgradeCost upgRR5 = new UpgradeCost(5);
                upgRR5.AddResourceCost(new Resource(ResourceType.mullets, 500000));
                upgRR5.AddResourceCost(new Resource(ResourceType.gems, 50000));
                upgRR5.AddResourceCost(new Resource(ResourceType.soulStone, 100));
                upgRR5.AddResourceCost(new Resource(ResourceType.platinumMullets, 8));
                upgRR5.AddItemCost(new Item(2010, 0, Rarity.common, 15));
                data115.upgradeCosts.Add(upgRR5);

                UpgradeCost upgRR6 = new UpgradeCost(6);
                upgRR6.AddResourceCost(new Resource(ResourceType.mullets, 750000));
                upgRR6.AddResourceCost(new Resource(ResourceType.gems, 75000));
                upgRR6.AddResourceCost(new Resource(ResourceType.soulStone, 150));
                upgRR6.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgRR6.AddItemCost(new Item(2007, 0, Rarity.common, 20));
                data115.upgradeCosts.Add(upgRR6);
                
                // Returns the ruby definition with five cost entries.
                return data115;
            // Reduces artifact upgrade costs, shown as reduxPercent and unlocked through
            // expeditions. It starts at 1.05, but its perLevelIncrease is 0.04, unlike the 0.05
            // step of most artifacts with that base.
            case 116:
                // Powerstone
                ArtifactData data116 = new ArtifactData()
                {
                    id = 116,
                    name = "Powerstone",
                    desc = "A sweet Dreamcast fighting game, wait, wrong Powerstone.  This is a stone... that has power... to " +
                    "reduce artifact upgrade costs.",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/116"),
                    bonusType = GlobalModTypes.artifactUpgCost,
                    baseBonus = 1.05,
                    upgradeDisplayType = UpgradeDisplayType.reduxPercent,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.04,
                    decayRate = 0,
                    chargeForFirstLevel = 25, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 30, 
                    maxLevel = 5, // lvl 25 total
                    unlockedBy = UnlockType.expedition
                };

                // Mullets go 75000, 250000, 500000, 1000000. Level 5 here is the only cost in this
                // catalogue that reaches one million apart from the top levels of cases 124 and
                // 250. PlatinumMullets rise by 5, from 10 to 25.
                UpgradeCost upgPS2 = new UpgradeCost(2);
                upgPS2.AddResourceCost(new Resource(ResourceType.mullets, 75000));
                upgPS2.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                data116.upgradeCosts.Add(upgPS2);

                UpgradeCost upgPS3 = new UpgradeCost(3);
                upgPS3.AddResourceCost(new Resource(ResourceType.mullets, 250000));
                upgPS3.AddResourceCost(new Resource(ResourceType.wood, 20000));
                upgPS3.AddResourceCost(new Resource(ResourceType.ore, 20000));
                upgPS3.AddResourceCost(new Resource(ResourceType.platinumMullets, 15));
                data116.upgradeCosts.Add(upgPS3);

                UpgradeCost upgPS4 = new UpgradeCost(4);
                upgPS4.AddResourceCost(new Resource(ResourceType.mullets, 500000));
                upgPS4.AddResourceCost(new Resource(ResourceType.gems, 30000));
                upgPS4.AddResourceCost(new Resource(ResourceType.brimstone, 25));
                upgPS4.AddResourceCost(new Resource(ResourceType.platinumMullets, 20));
                data116.upgradeCosts.Add(upgPS4);

                // Level 5 adds item 2014 ×20 between its resource calls. Within each UpgradeCost,
                // resource and item costs are built through separate Add methods.
                UpgradeCost upgPS5 = new UpgradeCost(5);
                upgPS5.AddResourceCost(new Resource(ResourceType.mullets, 1000000));
                upgPS5.AddResourceCost(new Resource(ResourceType.gems, 50000));
                upgPS5.AddResourceCost(new Resource(ResourceType.soulStone, 100));
                upgPS5.AddItemCost(new Item(2014, 0, Rarity.common, 20));
                upgPS5.AddResourceCost(new Resource(ResourceType.platinumMullets, 25));
                data116.upgradeCosts.Add(upgPS5);
                
                // Returns the powerstone definition with four cost entries.
                return data116;
            // Ooze-gain multiplier with baseBonus 1.1 and perLevelIncrease 0.05. Cases 120 and 121
            // use the same tuning. It is unlocked through expeditions and has cost entries for
            // levels 2–10.
            case 119:
                // Oddly Oozing Orb of Bowling
                ArtifactData data119 = new ArtifactData()
                {
                    id = 119,
                    name = "Oddly Oozing Orb of Bowling",
                    desc = "This bowling ball absorbed so much oil over time that it now exudes an aura of ooze and increases your ooze gain",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/119"),
                    bonusType = GlobalModTypes.ooze,
                    baseBonus = 1.1,
                    upgradeDisplayType = UpgradeDisplayType.xMultiplier,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.05,
                    decayRate = 0,
                    chargeForFirstLevel = 15, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 25, 
                    maxLevel = 10, // lvl 55 total
                    unlockedBy = UnlockType.expedition
                };

                // Item 2501 is asked at every level, and its count equals the level number: 2 at
                // level 2 up to 10 at level 10. VileOoze is 5 at level 2 and rises by 5 per level
                // to 40 at level 9, then 50 at level 10.
                UpgradeCost upgOOB2 = new UpgradeCost(2);
                upgOOB2.AddResourceCost(new Resource(ResourceType.mullets, 50000));
                upgOOB2.AddResourceCost(new Resource(ResourceType.ooze, 2500));
                upgOOB2.AddResourceCost(new Resource(ResourceType.vileOoze, 5));
                upgOOB2.AddItemCost(new Item(2501, 0, Rarity.common, 2));
                data119.upgradeCosts.Add(upgOOB2);

                UpgradeCost upgOOB3 = new UpgradeCost(3);
                upgOOB3.AddResourceCost(new Resource(ResourceType.mullets, 75000));
                upgOOB3.AddResourceCost(new Resource(ResourceType.ooze, 5000));
                upgOOB3.AddResourceCost(new Resource(ResourceType.vileOoze, 10));
                upgOOB3.AddItemCost(new Item(2501, 0, Rarity.common, 3));
                data119.upgradeCosts.Add(upgOOB3);

                // PlatinumMullets join at level 4, and from there the count equals the level
                // number, ending at 10 at level 10. Ooze runs 2500, 5000, 7500, 10000, 12500,
                // 15000, 20000, 25000, 40000 across levels 2–10.
                UpgradeCost upgOOB4 = new UpgradeCost(4);
                upgOOB4.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgOOB4.AddResourceCost(new Resource(ResourceType.ooze, 7500));
                upgOOB4.AddResourceCost(new Resource(ResourceType.vileOoze, 15));
                upgOOB4.AddResourceCost(new Resource(ResourceType.platinumMullets, 4));
                upgOOB4.AddItemCost(new Item(2501, 0, Rarity.common, 4));
                data119.upgradeCosts.Add(upgOOB4);

                UpgradeCost upgOOB5 = new UpgradeCost(5);
                upgOOB5.AddResourceCost(new Resource(ResourceType.mullets, 150000));
                upgOOB5.AddResourceCost(new Resource(ResourceType.ooze, 10000));
                upgOOB5.AddResourceCost(new Resource(ResourceType.vileOoze, 20));
                upgOOB5.AddResourceCost(new Resource(ResourceType.platinumMullets, 5));
                upgOOB5.AddItemCost(new Item(2501, 0, Rarity.common, 5));
                data119.upgradeCosts.Add(upgOOB5);

                UpgradeCost upgOOB6 = new UpgradeCost(6);
                upgOOB6.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upgOOB6.AddResourceCost(new Resource(ResourceType.ooze, 12500));
                upgOOB6.AddResourceCost(new Resource(ResourceType.vileOoze, 25));
                upgOOB6.AddResourceCost(new Resource(ResourceType.platinumMullets, 6));
                upgOOB6.AddItemCost(new Item(2501, 0, Rarity.common, 6));
                data119.upgradeCosts.Add(upgOOB6);

                UpgradeCost upgOOB7 = new UpgradeCost(7);
                upgOOB7.AddResourceCost(new Resource(ResourceType.mullets, 300000));
                upgOOB7.AddResourceCost(new Resource(ResourceType.ooze, 15000));
                upgOOB7.AddResourceCost(new Resource(ResourceType.vileOoze, 30));
                upgOOB7.AddResourceCost(new Resource(ResourceType.platinumMullets, 7));
                upgOOB7.AddItemCost(new Item(2501, 0, Rarity.common, 7));
                data119.upgradeCosts.Add(upgOOB7);

                UpgradeCost upgOOB8 = new UpgradeCost(8);
                upgOOB8.AddResourceCost(new Resource(ResourceType.mullets, 400000));
                upgOOB8.AddResourceCost(new Resource(ResourceType.ooze, 20000));
                upgOOB8.AddResourceCost(new Resource(ResourceType.vileOoze, 35));
                upgOOB8.AddResourceCost(new Resource(ResourceType.platinumMullets, 8));
                upgOOB8.AddItemCost(new Item(2501, 0, Rarity.common, 8));
                data119.upgradeCosts.Add(upgOOB8);

                UpgradeCost upgOOB9 = new UpgradeCost(9);
                upgOOB9.AddResourceCost(new Resource(ResourceType.mullets, 500000));
                upgOOB9.AddResourceCost(new Resource(ResourceType.ooze, 25000));
                upgOOB9.AddResourceCost(new Resource(ResourceType.vileOoze, 40));
                upgOOB9.AddResourceCost(new Resource(ResourceType.platinumMullets, 9));
                upgOOB9.AddItemCost(new Item(2501, 0, Rarity.common, 9));
                data119.upgradeCosts.Add(upgOOB9);

                // Level 10 is the last entry. Its mullet cost of 750000 matches the top level of
                // cases 120 and 121.
                UpgradeCost upgOOB10 = new UpgradeCost(10);
                upgOOB10.AddResourceCost(new Resource(ResourceType.mullets, 750000));
                upgOOB10.AddResourceCost(new Resource(ResourceType.ooze, 40000));
                upgOOB10.AddResourceCost(new Resource(ResourceType.vileOoze, 50));
                upgOOB10.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgOOB10.AddItemCost(new Item(2501, 0, Rarity.common, 10));
                data119.upgradeCosts.Add(upgOOB10);
                
                // Returns the orb definition with nine cost entries.
                return data119;
            // Wood-gain multiplier, tuned the same as case 119: baseBonus 1.1, step 0.05, charge
            // 15 plus 25, and maxLevel 10. It is unlocked through expeditions.
            case 120:
                // LOG from BLAMMO!
                ArtifactData data120 = new ArtifactData()
                {
                    id = 120,
                    name = "LOG from BLAMMO!",
                    desc = "It's Log, it's Log, it's big it's heavy it's wood.  It's log, it's log, it's better than bad, it's good.",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/120"),
                    bonusType = GlobalModTypes.wood,
                    baseBonus = 1.1,
                    upgradeDisplayType = UpgradeDisplayType.xMultiplier,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.05,
                    decayRate = 0,
                    chargeForFirstLevel = 15, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 25, 
                    maxLevel = 10, // lvl 55 total
                    unlockedBy = UnlockType.expedition
                };

                // Mullets follow the same track as case 119: 50000, 75000, 100000, 150000, 200000,
                // 300000, 400000, 500000, 750000. Wood runs 5000, 7500, 10000, 15000, 20000,
                // 30000, 40000, 50000, 75000.
                UpgradeCost upgLOG2 = new UpgradeCost(2);
                upgLOG2.AddResourceCost(new Resource(ResourceType.mullets, 50000));
                upgLOG2.AddResourceCost(new Resource(ResourceType.wood, 5000));
                upgLOG2.AddResourceCost(new Resource(ResourceType.possessedLogs, 10));
                upgLOG2.AddItemCost(new Item(2024, 0, Rarity.common, 2));
                data120.upgradeCosts.Add(upgLOG2);

                UpgradeCost upgLOG3 = new UpgradeCost(3);
                upgLOG3.AddResourceCost(new Resource(ResourceType.mullets, 75000));
                upgLOG3.AddResourceCost(new Resource(ResourceType.wood, 7500));
                upgLOG3.AddResourceCost(new Resource(ResourceType.possessedLogs, 20));
                upgLOG3.AddItemCost(new Item(2024, 0, Rarity.common, 3));
                data120.upgradeCosts.Add(upgLOG3);

                // PlatinumMullets start at level 4, with the count equal to the level.
                // PossessedLogs run 10, 20, 30, then 50, and from there rise by 10 to 100.
                UpgradeCost upgLOG4 = new UpgradeCost(4);
                upgLOG4.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgLOG4.AddResourceCost(new Resource(ResourceType.wood, 10000));
                upgLOG4.AddResourceCost(new Resource(ResourceType.possessedLogs, 30));
                upgLOG4.AddResourceCost(new Resource(ResourceType.platinumMullets, 4));
                upgLOG4.AddItemCost(new Item(2024, 0, Rarity.common, 4));
                data120.upgradeCosts.Add(upgLOG4);

                // The item switches from 2024 (levels 2–4) to 2025 (levels 5–10). In both runs the
                // count equals the level number.
                UpgradeCost upgLOG5 = new UpgradeCost(5);
                upgLOG5.AddResourceCost(new Resource(ResourceType.mullets, 150000));
                upgLOG5.AddResourceCost(new Resource(ResourceType.wood, 15000));
                upgLOG5.AddResourceCost(new Resource(ResourceType.possessedLogs, 50));
                upgLOG5.AddResourceCost(new Resource(ResourceType.platinumMullets, 5));
                upgLOG5.AddItemCost(new Item(2025, 0, Rarity.common, 5));
                data120.upgradeCosts.Add(upgLOG5);

                UpgradeCost upgLOG6 = new UpgradeCost(6);
                upgLOG6.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upgLOG6.AddResourceCost(new Resource(ResourceType.wood, 20000));
                upgLOG6.AddResourceCost(new Resource(ResourceType.possessedLogs, 60));
                upgLOG6.AddResourceCost(new Resource(ResourceType.platinumMullets, 6));
                upgLOG6.AddItemCost(new Item(2025, 0, Rarity.common, 6));
                data120.upgradeCosts.Add(upgLOG6);

                UpgradeCost upgLOG7 = new UpgradeCost(7);
                upgLOG7.AddResourceCost(new Resource(ResourceType.mullets, 300000));
                upgLOG7.AddResourceCost(new Resource(ResourceType.wood, 30000));
                upgLOG7.AddResourceCost(new Resource(ResourceType.possessedLogs, 70));
                upgLOG7.AddResourceCost(new Resource(ResourceType.platinumMullets, 7));
                upgLOG7.AddItemCost(new Item(2025, 0, Rarity.common, 7));
                data120.upgradeCosts.Add(upgLOG7);

                UpgradeCost upgLOG8 = new UpgradeCost(8);
                upgLOG8.AddResourceCost(new Resource(ResourceType.mullets, 400000));
                upgLOG8.AddResourceCost(new Resource(ResourceType.wood, 40000));
                upgLOG8.AddResourceCost(new Resource(ResourceType.possessedLogs, 80));
                upgLOG8.AddResourceCost(new Resource(ResourceType.platinumMullets, 8));
                upgLOG8.AddItemCost(new Item(2025, 0, Rarity.common, 8));
                data120.upgradeCosts.Add(upgLOG8);

                UpgradeCost upgLOG9 = new UpgradeCost(9);
                upgLOG9.AddResourceCost(new Resource(ResourceType.mullets, 500000));
                upgLOG9.AddResourceCost(new Resource(ResourceType.wood, 50000));
                upgLOG9.AddResourceCost(new Resource(ResourceType.possessedLogs, 90));
                upgLOG9.AddResourceCost(new Resource(ResourceType.platinumMullets, 9));
                upgLOG9.AddItemCost(new Item(2025, 0, Rarity.common, 9));
                data120.upgradeCosts.Add(upgLOG9);

                UpgradeCost upgLOG10 = new UpgradeCost(10);
                upgLOG10.AddResourceCost(new Resource(ResourceType.mullets, 750000));
                upgLOG10.AddResourceCost(new Resource(ResourceType.wood, 75000));
                upgLOG10.AddResourceCost(new Resource(ResourceType.possessedLogs, 100));
                upgLOG10.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgLOG10.AddItemCost(new Item(2025, 0, Rarity.common, 10));
                data120.upgradeCosts.Add(upgLOG10);
                
                // Returns the log definition with nine cost entries.
                return data120;
            // Ore-gain multiplier, tuned the same as cases 119 and 120, but unlocked through
            // UnlockType.tunnel and not through expeditions.
            case 121:
                // Rock of Ages
                ArtifactData data121 = new ArtifactData()
                {
                    id = 121,
                    name = "Rock of Ages",
                    desc = "A mysterious rock that if you hold it up to your ear, you'll hear the electronic screeching of " +
                    "a non-hearing wild spotted cat... also it increases your ore gain.",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/121"),
                    bonusType = GlobalModTypes.ore,
                    baseBonus = 1.1,
                    upgradeDisplayType = UpgradeDisplayType.xMultiplier,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.05,
                    decayRate = 0,
                    chargeForFirstLevel = 15, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 25, 
                    maxLevel = 10, // lvl 55 total
                    unlockedBy = UnlockType.tunnel
                };

                // Ore repeats the wood amounts of case 120: 5000 at level 2 up to 75000 at level
                // 10. Brimstone repeats its possessedLogs track, 10 up to 100.
                UpgradeCost upgROA2 = new UpgradeCost(2);
                upgROA2.AddResourceCost(new Resource(ResourceType.mullets, 50000));
                upgROA2.AddResourceCost(new Resource(ResourceType.ore, 5000));
                upgROA2.AddResourceCost(new Resource(ResourceType.brimstone, 10));
                upgROA2.AddItemCost(new Item(2027, 0, Rarity.common, 2));
                data121.upgradeCosts.Add(upgROA2);

                UpgradeCost upgROA3 = new UpgradeCost(3);
                upgROA3.AddResourceCost(new Resource(ResourceType.mullets, 75000));
                upgROA3.AddResourceCost(new Resource(ResourceType.ore, 7500));
                upgROA3.AddResourceCost(new Resource(ResourceType.brimstone, 20));
                upgROA3.AddItemCost(new Item(2027, 0, Rarity.common, 3));
                data121.upgradeCosts.Add(upgROA3);

                UpgradeCost upgROA4 = new UpgradeCost(4);
                upgROA4.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgROA4.AddResourceCost(new Resource(ResourceType.ore, 10000));
                upgROA4.AddResourceCost(new Resource(ResourceType.brimstone, 30));
                upgROA4.AddResourceCost(new Resource(ResourceType.platinumMullets, 4));
                upgROA4.AddItemCost(new Item(2027, 0, Rarity.common, 4));
                data121.upgradeCosts.Add(upgROA4);

                // The item id changes every few levels. 2027 is asked at levels 2–4 and 2060 at
                // 5–6, each with the count equal to the level.
                UpgradeCost upgROA5 = new UpgradeCost(5);
                upgROA5.AddResourceCost(new Resource(ResourceType.mullets, 150000));
                upgROA5.AddResourceCost(new Resource(ResourceType.ore, 15000));
                upgROA5.AddResourceCost(new Resource(ResourceType.brimstone, 50));
                upgROA5.AddResourceCost(new Resource(ResourceType.platinumMullets, 5));
                upgROA5.AddItemCost(new Item(2060, 0, Rarity.common, 5));
                data121.upgradeCosts.Add(upgROA5);

                UpgradeCost upgROA6 = new UpgradeCost(6);
                upgROA6.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upgROA6.AddResourceCost(new Resource(ResourceType.ore, 20000));
                upgROA6.AddResourceCost(new Resource(ResourceType.brimstone, 60));
                upgROA6.AddResourceCost(new Resource(ResourceType.platinumMullets, 6));
                upgROA6.AddItemCost(new Item(2060, 0, Rarity.common, 6));
                data121.upgradeCosts.Add(upgROA6);

                // Item 2063 covers levels 7–8, with the count again equal to the level. At levels
                // 9–10 the item becomes 2516, with counts 4 and 5, below the level number.
                UpgradeCost upgROA7 = new UpgradeCost(7);
                upgROA7.AddResourceCost(new Resource(ResourceType.mullets, 300000));
                upgROA7.AddResourceCost(new Resource(ResourceType.ore, 30000));
                upgROA7.AddResourceCost(new Resource(ResourceType.brimstone, 70));
                upgROA7.AddResourceCost(new Resource(ResourceType.platinumMullets, 7));
                upgROA7.AddItemCost(new Item(2063, 0, Rarity.common, 7));
                data121.upgradeCosts.Add(upgROA7);

                UpgradeCost upgROA8 = new UpgradeCost(8);
                upgROA8.AddResourceCost(new Resource(ResourceType.mullets, 400000));
                upgROA8.AddResourceCost(new Resource(ResourceType.ore, 40000));
                upgROA8.AddResourceCost(new Resource(ResourceType.brimstone, 80));
                upgROA8.AddResourceCost(new Resource(ResourceType.platinumMullets, 8));
                upgROA8.AddItemCost(new Item(2063, 0, Rarity.common, 8));
                data121.upgradeCosts.Add(upgROA8);

                UpgradeCost upgROA9 = new UpgradeCost(9);
                upgROA9.AddResourceCost(new Resource(ResourceType.mullets, 500000));
                upgROA9.AddResourceCost(new Resource(ResourceType.ore, 50000));
                upgROA9.AddResourceCost(new Resource(ResourceType.brimstone, 90));
                upgROA9.AddResourceCost(new Resource(ResourceType.platinumMullets, 9));
                upgROA9.AddItemCost(new Item(2516, 0, Rarity.common, 4));
                data121.upgradeCosts.Add(upgROA9);

                UpgradeCost upgROA10 = new UpgradeCost(10);
                upgROA10.AddResourceCost(new Resource(ResourceType.mullets, 750000));
                upgROA10.AddResourceCost(new Resource(ResourceType.ore, 75000));
                upgROA10.AddResourceCost(new Resource(ResourceType.brimstone, 100));
                upgROA10.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgROA10.AddItemCost(new Item(2516, 0, Rarity.common, 5));
                data121.upgradeCosts.Add(upgROA10);
                
                // Returns the rock definition with nine cost entries.
                return data121;
            // Gem-gain multiplier, unlocked by tunnel. Its charge figures (20, plus 26) are
            // slightly above those of the other 1.1-base gain artifacts.
            case 122:
                // Gem of Paradise
                ArtifactData data122 = new ArtifactData()
                {
                    id = 122,
                    name = "Gem of Paradise",
                    desc = "Tap this gem for 1 mana of any color... and just by sitting there it increases your gem gain... neat.",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/122"),
                    bonusType = GlobalModTypes.gems,
                    baseBonus = 1.1,
                    upgradeDisplayType = UpgradeDisplayType.xMultiplier,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.05,
                    decayRate = 0,
                    chargeForFirstLevel = 20, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 26, 
                    maxLevel = 10, // lvl 55 total
                    unlockedBy = UnlockType.tunnel
                };

                // Gems rise by 2000 per level from 2000 to 10000 at level 6, then by 5000 to 30000
                // at level 10. SoulStone runs 5, 10, 15, and from level 5 rises by 10 per level
                // from 25 to 75.
                UpgradeCost upgGoP2 = new UpgradeCost(2);
                upgGoP2.AddResourceCost(new Resource(ResourceType.mullets, 50000));
                upgGoP2.AddResourceCost(new Resource(ResourceType.gems, 2000));
                upgGoP2.AddResourceCost(new Resource(ResourceType.soulStone, 5));
                upgGoP2.AddItemCost(new Item(2037, 0, Rarity.common, 2));
                data122.upgradeCosts.Add(upgGoP2);

                UpgradeCost upgGoP3 = new UpgradeCost(3);
                upgGoP3.AddResourceCost(new Resource(ResourceType.mullets, 75000));
                upgGoP3.AddResourceCost(new Resource(ResourceType.gems, 4000));
                upgGoP3.AddResourceCost(new Resource(ResourceType.soulStone, 10));
                upgGoP3.AddItemCost(new Item(2037, 0, Rarity.common, 3));
                data122.upgradeCosts.Add(upgGoP3);

                // PlatinumMullets start at level 4 with the count equal to the level. The item
                // changes in pairs of levels: 2037 (2, 3), 2503 (2, 3), 2506 (3, 4), 2510 (4, 5).
                UpgradeCost upgGoP4 = new UpgradeCost(4);
                upgGoP4.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgGoP4.AddResourceCost(new Resource(ResourceType.gems, 6000));
                upgGoP4.AddResourceCost(new Resource(ResourceType.soulStone, 15));
                upgGoP4.AddResourceCost(new Resource(ResourceType.platinumMullets, 4));
                upgGoP4.AddItemCost(new Item(2503, 0, Rarity.common, 2));
                data122.upgradeCosts.Add(upgGoP4);

                UpgradeCost upgGoP5 = new UpgradeCost(5);
                upgGoP5.AddResourceCost(new Resource(ResourceType.mullets, 150000));
                upgGoP5.AddResourceCost(new Resource(ResourceType.gems, 8000));
                upgGoP5.AddResourceCost(new Resource(ResourceType.soulStone, 25));
                upgGoP5.AddResourceCost(new Resource(ResourceType.platinumMullets, 5));
                upgGoP5.AddItemCost(new Item(2503, 0, Rarity.common, 3));
                data122.upgradeCosts.Add(upgGoP5);

                UpgradeCost upgGoP6 = new UpgradeCost(6);
                upgGoP6.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upgGoP6.AddResourceCost(new Resource(ResourceType.gems, 10000));
                upgGoP6.AddResourceCost(new Resource(ResourceType.soulStone, 35));
                upgGoP6.AddResourceCost(new Resource(ResourceType.platinumMullets, 6));
                upgGoP6.AddItemCost(new Item(2506, 0, Rarity.common, 3));
                data122.upgradeCosts.Add(upgGoP6);

                UpgradeCost upgGoP7 = new UpgradeCost(7);
                upgGoP7.AddResourceCost(new Resource(ResourceType.mullets, 300000));
                upgGoP7.AddResourceCost(new Resource(ResourceType.gems, 15000));
                upgGoP7.AddResourceCost(new Resource(ResourceType.soulStone, 45));
                upgGoP7.AddResourceCost(new Resource(ResourceType.platinumMullets, 7));
                upgGoP7.AddItemCost(new Item(2506, 0, Rarity.common, 4));
                data122.upgradeCosts.Add(upgGoP7);

                UpgradeCost upgGoP8 = new UpgradeCost(8);
                upgGoP8.AddResourceCost(new Resource(ResourceType.mullets, 400000));
                upgGoP8.AddResourceCost(new Resource(ResourceType.gems, 20000));
                upgGoP8.AddResourceCost(new Resource(ResourceType.soulStone, 55));
                upgGoP8.AddResourceCost(new Resource(ResourceType.platinumMullets, 8));
                upgGoP8.AddItemCost(new Item(2510, 0, Rarity.common, 4));
                data122.upgradeCosts.Add(upgGoP8);

                UpgradeCost upgGoP9 = new UpgradeCost(9);
                upgGoP9.AddResourceCost(new Resource(ResourceType.mullets, 500000));
                upgGoP9.AddResourceCost(new Resource(ResourceType.gems, 25000));
                upgGoP9.AddResourceCost(new Resource(ResourceType.soulStone, 65));
                upgGoP9.AddResourceCost(new Resource(ResourceType.platinumMullets, 9));
                upgGoP9.AddItemCost(new Item(2510, 0, Rarity.common, 5));
                data122.upgradeCosts.Add(upgGoP9);

                // Level 10 drops the paired-item pattern and asks for a single item, 2033 ×10.
                UpgradeCost upgGoP10 = new UpgradeCost(10);
                upgGoP10.AddResourceCost(new Resource(ResourceType.mullets, 750000));
                upgGoP10.AddResourceCost(new Resource(ResourceType.gems, 30000));
                upgGoP10.AddResourceCost(new Resource(ResourceType.soulStone, 75));
                upgGoP10.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgGoP10.AddItemCost(new Item(2033, 0, Rarity.common, 10));
                data122.upgradeCosts.Add(upgGoP10);
                
                // Returns the gem definition with nine cost entries.
                return data122;
            // Runestone-gain multiplier. It is unlocked by UnlockType.undecided, so
            // GetUnlockableArtifacts returns it only when a caller asks for undecided.
            case 123:
                // Mysterious Eye
                ArtifactData data123 = new ArtifactData()
                {
                    id = 123,
                    name = "Mysterious Eye",
                    desc = "This thing is creepy, but it lets your gathers see the strange energy around the runegate " +
                    "better, leading to more runestones acquired",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/123"),
                    bonusType = GlobalModTypes.runestones,
                    baseBonus = 1.1,
                    upgradeDisplayType = UpgradeDisplayType.xMultiplier,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.05,
                    decayRate = 0,
                    chargeForFirstLevel = 22, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 27, 
                    maxLevel = 10, // lvl 55 total
                    unlockedBy = UnlockType.undecided // undecided because not sure I am adding runegate
                };

                // Mullets run 75000, 100000, 150000, 200000, 250000, 350000, 500000, 600000,
                // 900000. Runestones match the gem amounts of case 122, from 2000 to 30000.
                UpgradeCost upgME2 = new UpgradeCost(2);
                upgME2.AddResourceCost(new Resource(ResourceType.mullets, 75000));
                upgME2.AddResourceCost(new Resource(ResourceType.runestones, 2000));
                upgME2.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 5));
                upgME2.AddItemCost(new Item(2018, 0, Rarity.common, 2));
                data123.upgradeCosts.Add(upgME2);

                UpgradeCost upgME3 = new UpgradeCost(3);
                upgME3.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgME3.AddResourceCost(new Resource(ResourceType.runestones, 4000));
                upgME3.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 10));
                upgME3.AddItemCost(new Item(2018, 0, Rarity.common, 3));
                data123.upgradeCosts.Add(upgME3);

                // IrradiatedRunestones follow the soulStone pattern of case 122: 5, 10, 15, then
                // 25 rising by 10 to 75. PlatinumMullets again start at level 4, equal to the
                // level.
                UpgradeCost upgME4 = new UpgradeCost(4);
                upgME4.AddResourceCost(new Resource(ResourceType.mullets, 150000));
                upgME4.AddResourceCost(new Resource(ResourceType.runestones, 6000));
                upgME4.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 15));
                upgME4.AddResourceCost(new Resource(ResourceType.platinumMullets, 4));
                upgME4.AddItemCost(new Item(2018, 0, Rarity.common, 4));
                data123.upgradeCosts.Add(upgME4);

                UpgradeCost upgME5 = new UpgradeCost(5);
                upgME5.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upgME5.AddResourceCost(new Resource(ResourceType.runestones, 8000));
                upgME5.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 25));
                upgME5.AddResourceCost(new Resource(ResourceType.platinumMullets, 5));
                upgME5.AddItemCost(new Item(2018, 0, Rarity.common, 5));
                data123.upgradeCosts.Add(upgME5);

                // The item changes from 2018 (levels 2–5) to 2079 (levels 6–9), in both cases with
                // the count equal to the level. Level 10 asks for item 2513 ×5.
                UpgradeCost upgME6 = new UpgradeCost(6);
                upgME6.AddResourceCost(new Resource(ResourceType.mullets, 250000));
                upgME6.AddResourceCost(new Resource(ResourceType.runestones, 10000));
                upgME6.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 35));
                upgME6.AddResourceCost(new Resource(ResourceType.platinumMullets, 6));
                upgME6.AddItemCost(new Item(2079, 0, Rarity.common, 6));
                data123.upgradeCosts.Add(upgME6);

                UpgradeCost upgME7 = new UpgradeCost(7);
                upgME7.AddResourceCost(new Resource(ResourceType.mullets, 350000));
                upgME7.AddResourceCost(new Resource(ResourceType.runestones, 15000));
                upgME7.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 45));
                upgME7.AddResourceCost(new Resource(ResourceType.platinumMullets, 7));
                upgME7.AddItemCost(new Item(2079, 0, Rarity.common, 7));
                data123.upgradeCosts.Add(upgME7);

                UpgradeCost upgME8 = new UpgradeCost(8);
                upgME8.AddResourceCost(new Resource(ResourceType.mullets, 500000));
                upgME8.AddResourceCost(new Resource(ResourceType.runestones, 20000));
                upgME8.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 55));
                upgME8.AddResourceCost(new Resource(ResourceType.platinumMullets, 8));
                upgME8.AddItemCost(new Item(2079, 0, Rarity.common, 8));
                data123.upgradeCosts.Add(upgME8);

                UpgradeCost upgME9 = new UpgradeCost(9);
                upgME9.AddResourceCost(new Resource(ResourceType.mullets, 600000));
                upgME9.AddResourceCost(new Resource(ResourceType.runestones, 25000));
                upgME9.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 65));
                upgME9.AddResourceCost(new Resource(ResourceType.platinumMullets, 9));
                upgME9.AddItemCost(new Item(2079, 0, Rarity.common, 9));
                data123.upgradeCosts.Add(upgME9);

                UpgradeCost upgME10 = new UpgradeCost(10);
                upgME10.AddResourceCost(new Resource(ResourceType.mullets, 900000));
                upgME10.AddResourceCost(new Resource(ResourceType.runestones, 30000));
                upgME10.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 75));
                upgME10.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgME10.AddItemCost(new Item(2513, 0, Rarity.common, 5));
                data123.upgradeCosts.Add(upgME10);
                
                // Returns the eye definition with nine cost entries.
                return data123;
            // Blueprint-gain multiplier. It is the only artifact here unlocked by
            // UnlockType.faction, and its charge figures (22, plus 27) are the same as case 123.
            case 124:
                // Blue Prince Book
                ArtifactData data124 = new ArtifactData()
                {
                    id = 124,
                    name = "Blue Prince Book",
                    desc = "This punny book will help the Blue Man Group perform Blue Prince, or maybe create more blueprints, one or the other.",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/124"),
                    bonusType = GlobalModTypes.blueprints,
                    baseBonus = 1.1,
                    upgradeDisplayType = UpgradeDisplayType.xMultiplier,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.05,
                    decayRate = 0,
                    chargeForFirstLevel = 22, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 27, 
                    maxLevel = 10, // lvl 55 total
                    unlockedBy = UnlockType.faction
                };

                // Item 2077 is the only item cost, asked at all nine levels, with the count equal
                // to the level number. Mullets rise by 100000 per level from 100000 to 800000,
                // then reach 1000000 at level 10.
                UpgradeCost upgBPB2 = new UpgradeCost(2);
                upgBPB2.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgBPB2.AddResourceCost(new Resource(ResourceType.blueprints, 2000));
                upgBPB2.AddResourceCost(new Resource(ResourceType.redprints, 5));
                upgBPB2.AddItemCost(new Item(2077, 0, Rarity.common, 2));
                data124.upgradeCosts.Add(upgBPB2);

                UpgradeCost upgBPB3 = new UpgradeCost(3);
                upgBPB3.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upgBPB3.AddResourceCost(new Resource(ResourceType.blueprints, 4000));
                upgBPB3.AddResourceCost(new Resource(ResourceType.redprints, 10));
                upgBPB3.AddItemCost(new Item(2077, 0, Rarity.common, 3));
                data124.upgradeCosts.Add(upgBPB3);

                // Redprints run 5, 10, 15, then 25 rising by 10 to 75. Blueprints match the
                // runestone amounts of case 123. PlatinumMullets start at level 4, equal to the
                // level.
                UpgradeCost upgBPB4 = new UpgradeCost(4);
                upgBPB4.AddResourceCost(new Resource(ResourceType.mullets, 300000));
                upgBPB4.AddResourceCost(new Resource(ResourceType.blueprints, 6000));
                upgBPB4.AddResourceCost(new Resource(ResourceType.redprints, 15));
                upgBPB4.AddResourceCost(new Resource(ResourceType.platinumMullets, 4));
                upgBPB4.AddItemCost(new Item(2077, 0, Rarity.common, 4));
                data124.upgradeCosts.Add(upgBPB4);

                UpgradeCost upgBPB5 = new UpgradeCost(5);
                upgBPB5.AddResourceCost(new Resource(ResourceType.mullets, 400000));
                upgBPB5.AddResourceCost(new Resource(ResourceType.blueprints, 8000));
                upgBPB5.AddResourceCost(new Resource(ResourceType.redprints, 25));
                upgBPB5.AddResourceCost(new Resource(ResourceType.platinumMullets, 5));
                upgBPB5.AddItemCost(new Item(2077, 0, Rarity.common, 5));
                data124.upgradeCosts.Add(upgBPB5);

                UpgradeCost upgBPB6 = new UpgradeCost(6);
                upgBPB6.AddResourceCost(new Resource(ResourceType.mullets, 500000));
                upgBPB6.AddResourceCost(new Resource(ResourceType.blueprints, 10000));
                upgBPB6.AddResourceCost(new Resource(ResourceType.redprints, 35));
                upgBPB6.AddResourceCost(new Resource(ResourceType.platinumMullets, 6));
                upgBPB6.AddItemCost(new Item(2077, 0, Rarity.common, 6));
                data124.upgradeCosts.Add(upgBPB6);

                UpgradeCost upgBPB7 = new UpgradeCost(7);
                upgBPB7.AddResourceCost(new Resource(ResourceType.mullets, 600000));
                upgBPB7.AddResourceCost(new Resource(ResourceType.blueprints, 15000));
                upgBPB7.AddResourceCost(new Resource(ResourceType.redprints, 45));
                upgBPB7.AddResourceCost(new Resource(ResourceType.platinumMullets, 7));
                upgBPB7.AddItemCost(new Item(2077, 0, Rarity.common, 7));
                data124.upgradeCosts.Add(upgBPB7);

                UpgradeCost upgBPB8 = new UpgradeCost(8);
                upgBPB8.AddResourceCost(new Resource(ResourceType.mullets, 700000));
                upgBPB8.AddResourceCost(new Resource(ResourceType.blueprints, 20000));
                upgBPB8.AddResourceCost(new Resource(ResourceType.redprints, 55));
                upgBPB8.AddResourceCost(new Resource(ResourceType.platinumMullets, 8));
                upgBPB8.AddItemCost(new Item(2077, 0, Rarity.common, 8));
                data124.upgradeCosts.Add(upgBPB8);

                UpgradeCost upgBPB9 = new UpgradeCost(9);
                upgBPB9.AddResourceCost(new Resource(ResourceType.mullets, 800000));
                upgBPB9.AddResourceCost(new Resource(ResourceType.blueprints, 25000));
                upgBPB9.AddResourceCost(new Resource(ResourceType.redprints, 65));
                upgBPB9.AddResourceCost(new Resource(ResourceType.platinumMullets, 9));
                upgBPB9.AddItemCost(new Item(2077, 0, Rarity.common, 9));
                data124.upgradeCosts.Add(upgBPB9);

                UpgradeCost upgBPB10 = new UpgradeCost(10);
                upgBPB10.AddResourceCost(new Resource(ResourceType.mullets, 1000000));
                upgBPB10.AddResourceCost(new Resource(ResourceType.blueprints, 30000));
                upgBPB10.AddResourceCost(new Resource(ResourceType.redprints, 75));
                upgBPB10.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgBPB10.AddItemCost(new Item(2077, 0, Rarity.common, 10));
                data124.upgradeCosts.Add(upgBPB10);
                
                // Returns the book definition with nine cost entries.
                return data124;
            // Forge speed multiplier, unlocked through expeditions. Its charge grows by the same
            // 20 it starts with.
            case 134:
                // Unlike most cases, this one has no name comment above its initializer. The name
                // field below is the only label for this block.
                ArtifactData data134 = new ArtifactData()
                {
                    id = 134,
                    name = "Andy the Anvil",
                    desc = "This sentient anvil holds secrets to speeding up the forging process.",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/134"),
                    bonusType = GlobalModTypes.forgeSpeed,
                    baseBonus = 1.05,
                    upgradeDisplayType = UpgradeDisplayType.xMultiplier,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.05,
                    decayRate = 0,
                    chargeForFirstLevel = 20, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 20, 
                    maxLevel = 10, // lvl 55 total
                    unlockedBy = UnlockType.expedition
                };

                // Each level adds one new resource type at 10, while the types added earlier each
                // grow by 10. Kraptonite starts at level 2, Amethyst at 3, AquaSlab at 4 and
                // LivingJade at 5.
                UpgradeCost upgAA2 = new UpgradeCost(2);
                upgAA2.AddResourceCost(new Resource(ResourceType.mullets, 50000));
                upgAA2.AddResourceCost(new Resource(ResourceType.platinumMullets, 5));
                upgAA2.AddResourceCost(new Resource(ResourceType.Kraptonite, 10));
                data134.upgradeCosts.Add(upgAA2);

                UpgradeCost upgAA3 = new UpgradeCost(3);
                upgAA3.AddResourceCost(new Resource(ResourceType.mullets, 75000));
                upgAA3.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgAA3.AddResourceCost(new Resource(ResourceType.Kraptonite, 20));
                upgAA3.AddResourceCost(new Resource(ResourceType.Amethyst, 10));
                data134.upgradeCosts.Add(upgAA3);

                UpgradeCost upgAA4 = new UpgradeCost(4);
                upgAA4.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgAA4.AddResourceCost(new Resource(ResourceType.platinumMullets, 15));
                upgAA4.AddResourceCost(new Resource(ResourceType.Kraptonite, 30));
                upgAA4.AddResourceCost(new Resource(ResourceType.Amethyst, 20));
                upgAA4.AddResourceCost(new Resource(ResourceType.AquaSlab, 10));
                data134.upgradeCosts.Add(upgAA4);

                UpgradeCost upgAA5 = new UpgradeCost(5);
                upgAA5.AddResourceCost(new Resource(ResourceType.mullets, 125000));
                upgAA5.AddResourceCost(new Resource(ResourceType.platinumMullets, 20));
                upgAA5.AddResourceCost(new Resource(ResourceType.Kraptonite, 40));
                upgAA5.AddResourceCost(new Resource(ResourceType.Amethyst, 30));
                upgAA5.AddResourceCost(new Resource(ResourceType.AquaSlab, 20));
                upgAA5.AddResourceCost(new Resource(ResourceType.LivingJade, 10));
                data134.upgradeCosts.Add(upgAA5);

                // The pattern continues with TopazOre at level 6, SiliceousSchist at 7,
                // OrangeSapphire at 8, Lazulite at 9 and FireDiamond at 10. Mullets rise by 25000
                // per level from 50000 to 250000.
                UpgradeCost upgAA6 = new UpgradeCost(6);
                upgAA6.AddResourceCost(new Resource(ResourceType.mullets, 150000));
                upgAA6.AddResourceCost(new Resource(ResourceType.platinumMullets, 25));
                upgAA6.AddResourceCost(new Resource(ResourceType.Kraptonite, 50));
                upgAA6.AddResourceCost(new Resource(ResourceType.Amethyst, 40));
                upgAA6.AddResourceCost(new Resource(ResourceType.AquaSlab, 30));
                upgAA6.AddResourceCost(new Resource(ResourceType.LivingJade, 20));
                upgAA6.AddResourceCost(new Resource(ResourceType.TopazOre, 10));
                data134.upgradeCosts.Add(upgAA6);

                UpgradeCost upgAA7 = new UpgradeCost(7);
                upgAA7.AddResourceCost(new Resource(ResourceType.mullets, 175000));
                upgAA7.AddResourceCost(new Resource(ResourceType.platinumMullets, 30));
                upgAA7.AddResourceCost(new Resource(ResourceType.Kraptonite, 60));
                upgAA7.AddResourceCost(new Resource(ResourceType.Amethyst, 50));
                upgAA7.AddResourceCost(new Resource(ResourceType.AquaSlab, 40));
                upgAA7.AddResourceCost(new Resource(ResourceType.LivingJade, 30));
                upgAA7.AddResourceCost(new Resource(ResourceType.TopazOre, 20));
                upgAA7.AddResourceCost(new Resource(ResourceType.SiliceousSchist, 10));
                data134.upgradeCosts.Add(upgAA7);

                UpgradeCost upgAA8 = new UpgradeCost(8);
                upgAA8.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upgAA8.AddResourceCost(new Resource(ResourceType.platinumMullets, 35));
                upgAA8.AddResourceCost(new Resource(ResourceType.Kraptonite, 70));
                upgAA8.AddResourceCost(new Resource(ResourceType.Amethyst, 60));
                upgAA8.AddResourceCost(new Resource(ResourceType.AquaSlab, 50));
                upgAA8.AddResourceCost(new Resource(ResourceType.LivingJade, 40));
                upgAA8.AddResourceCost(new Resource(ResourceType.TopazOre, 30));
                upgAA8.AddResourceCost(new Resource(ResourceType.SiliceousSchist, 20));
                upgAA8.AddResourceCost(new Resource(ResourceType.OrangeSapphire, 10));
                data134.upgradeCosts.Add(upgAA8);

                // PlatinumMullets rise by 5 per level from 5 at level 2 to 40 at level 9, then
                // reach 50 at level 10.
                UpgradeCost upgAA9 = new UpgradeCost(9);
                upgAA9.AddResourceCost(new Resource(ResourceType.mullets, 225000));
                upgAA9.AddResourceCost(new Resource(ResourceType.platinumMullets, 40));
                upgAA9.AddResourceCost(new Resource(ResourceType.Kraptonite, 80));
                upgAA9.AddResourceCost(new Resource(ResourceType.Amethyst, 70));
                upgAA9.AddResourceCost(new Resource(ResourceType.AquaSlab, 60));
                upgAA9.AddResourceCost(new Resource(ResourceType.LivingJade, 50));
                upgAA9.AddResourceCost(new Resource(ResourceType.TopazOre, 40));
                upgAA9.AddResourceCost(new Resource(ResourceType.SiliceousSchist, 30));
                upgAA9.AddResourceCost(new Resource(ResourceType.OrangeSapphire, 20));
                upgAA9.AddResourceCost(new Resource(ResourceType.Lazulite, 10));
                data134.upgradeCosts.Add(upgAA9);

                UpgradeCost upgAA10 = new UpgradeCost(10);
                upgAA10.AddResourceCost(new Resource(ResourceType.mullets, 250000));
                upgAA10.AddResourceCost(new Resource(ResourceType.platinumMullets, 50));
                upgAA10.AddResourceCost(new Resource(ResourceType.Amethyst, 80));
                upgAA10.AddResourceCost(new Resource(ResourceType.AquaSlab, 70));
                upgAA10.AddResourceCost(new Resource(ResourceType.LivingJade, 60));
                upgAA10.AddResourceCost(new Resource(ResourceType.TopazOre, 50));
                upgAA10.AddResourceCost(new Resource(ResourceType.SiliceousSchist, 40));
                upgAA10.AddResourceCost(new Resource(ResourceType.OrangeSapphire, 30));
                upgAA10.AddResourceCost(new Resource(ResourceType.Lazulite, 20));
                upgAA10.AddResourceCost(new Resource(ResourceType.FireDiamond, 10));
                data134.upgradeCosts.Add(upgAA10);
                
                // Returns the anvil definition with nine cost entries.
                return data134;
            // Like case 172, this uses GlobalModTypes.unlock with baseBonus 1 and perLevelIncrease
            // 0.25, but displays as flat where 172 uses percent. It is unlocked by undecided, as
            // is case 136.
            case 135:
                // The four cost entries below (levels 2–5) match the first four levels of case 134
                // item for item.
                ArtifactData data135 = new ArtifactData()
                {
                    id = 135,
                    name = "Hammer of the Mods",
                    desc = "Normally this is used to ban people from Discord servers, but in this case, when fully charged " +
                    "it will give you another forge slot.",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/135"),
                     bonusType = GlobalModTypes.unlock,
                    baseBonus = 1,
                    upgradeDisplayType = UpgradeDisplayType.flat,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.25,
                    decayRate = 0,
                    chargeForFirstLevel = 25, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 25, 
                    maxLevel = 5, // lvl 25 total
                    unlockedBy = UnlockType.undecided // forge artifacts not decided yet
                };

                // Costs grow the same way as case 134. Each level adds one new resource at 10,
                // older ones grow by 10, and mullets rise by 25000 per level.
                UpgradeCost upgHotM2 = new UpgradeCost(2);
                upgHotM2.AddResourceCost(new Resource(ResourceType.mullets, 50000));
                upgHotM2.AddResourceCost(new Resource(ResourceType.platinumMullets, 5));
                upgHotM2.AddResourceCost(new Resource(ResourceType.Kraptonite, 10));
                data135.upgradeCosts.Add(upgHotM2);

                UpgradeCost upgHotM3 = new UpgradeCost(3);
                upgHotM3.AddResourceCost(new Resource(ResourceType.mullets, 75000));
                upgHotM3.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgHotM3.AddResourceCost(new Resource(ResourceType.Kraptonite, 20));
                upgHotM3.AddResourceCost(new Resource(ResourceType.Amethyst, 10));
                data135.upgradeCosts.Add(upgHotM3);

                UpgradeCost upgHotM4 = new UpgradeCost(4);
                upgHotM4.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgHotM4.AddResourceCost(new Resource(ResourceType.platinumMullets, 15));
                upgHotM4.AddResourceCost(new Resource(ResourceType.Kraptonite, 30));
                upgHotM4.AddResourceCost(new Resource(ResourceType.Amethyst, 20));
                upgHotM4.AddResourceCost(new Resource(ResourceType.AquaSlab, 10));
                data135.upgradeCosts.Add(upgHotM4);

                UpgradeCost upgHotM5 = new UpgradeCost(5);
                upgHotM5.AddResourceCost(new Resource(ResourceType.mullets, 125000));
                upgHotM5.AddResourceCost(new Resource(ResourceType.platinumMullets, 20));
                upgHotM5.AddResourceCost(new Resource(ResourceType.Kraptonite, 40));
                upgHotM5.AddResourceCost(new Resource(ResourceType.Amethyst, 30));
                upgHotM5.AddResourceCost(new Resource(ResourceType.AquaSlab, 20));
                upgHotM5.AddResourceCost(new Resource(ResourceType.LivingJade, 10));
                data135.upgradeCosts.Add(upgHotM5);
                
                // Returns the hammer definition with four cost entries.
                return data135;
            // Adds flat blacksmith crafting queues, starting at 0. It is the only baseBonus of 0
            // in this catalogue, and it adds 1 per level. maxLevel 4 gives only three cost
            // entries, the fewest of any artifact here.
            case 136:
                // Unlocked by undecided, so only a request for that type returns it. Its three
                // cost levels copy the first three levels of cases 134 and 135.
                ArtifactData data136 = new ArtifactData()
                {
                    id = 136,
                    name = "The Bucket of Lists",
                    desc = "A strange bucket that allows to make a bucket list of equipment to craft... or rather, queue up " +
                    "additional equipment to craft",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/136"),
                    bonusType = GlobalModTypes.blacksmithCraftingQueues,
                    baseBonus = 0,
                    upgradeDisplayType = UpgradeDisplayType.flat,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 1,
                    decayRate = 0,
                    chargeForFirstLevel = 25, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 25, 
                    maxLevel = 4, // lvl 25 total
                    unlockedBy = UnlockType.undecided // forge artifacts not decided yet
                };

                // Levels 2–4 repeat the anvil pattern: mullets 50000, 75000, 100000,
                // platinumMullets 5, 10, 15, and one new resource type at 10 per level.
                UpgradeCost upgBoL2 = new UpgradeCost(2);
                upgBoL2.AddResourceCost(new Resource(ResourceType.mullets, 50000));
                upgBoL2.AddResourceCost(new Resource(ResourceType.platinumMullets, 5));
                upgBoL2.AddResourceCost(new Resource(ResourceType.Kraptonite, 10));
                data136.upgradeCosts.Add(upgBoL2);

                UpgradeCost upgBoL3 = new UpgradeCost(3);
                upgBoL3.AddResourceCost(new Resource(ResourceType.mullets, 75000));
                upgBoL3.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgBoL3.AddResourceCost(new Resource(ResourceType.Kraptonite, 20));
                upgBoL3.AddResourceCost(new Resource(ResourceType.Amethyst, 10));
                data136.upgradeCosts.Add(upgBoL3);

                UpgradeCost upgBoL4 = new UpgradeCost(4);
                upgBoL4.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgBoL4.AddResourceCost(new Resource(ResourceType.platinumMullets, 15));
                upgBoL4.AddResourceCost(new Resource(ResourceType.Kraptonite, 30));
                upgBoL4.AddResourceCost(new Resource(ResourceType.Amethyst, 20));
                upgBoL4.AddResourceCost(new Resource(ResourceType.AquaSlab, 10));
                data136.upgradeCosts.Add(upgBoL4);
                
                // Returns the bucket definition with three cost entries.
                return data136;
            // Worker effectiveness multiplier, unlocked from the overworld, with charge 25 plus
            // 25.
            case 141:
                ArtifactData data141 = new ArtifactData()
                {
                    id = 141,
                    name = "Welsh Spring",
                    desc = "This smelly soap really gets those workers ready to work ever harder, but not smarter.",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/141"),
                    bonusType = GlobalModTypes.workerEffectiveness,
                    baseBonus = 1.05,
                    upgradeDisplayType = UpgradeDisplayType.xMultiplier,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.05,
                    decayRate = 0,
                    chargeForFirstLevel = 25, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 25, 
                    maxLevel = 10, // lvl 55 total
                    unlockedBy = UnlockType.overworld
                };

                // Mullets rise by 25000 per level from 50000 to 225000, then reach 250000 at level
                // 10. Ooze rises by 250 from 250 to 2000, then 2500. VileOoze rises by 2 from 2 to
                // 16, then 20.
                UpgradeCost upgWS2 = new UpgradeCost(2);
                upgWS2.AddResourceCost(new Resource(ResourceType.mullets, 50000));
                upgWS2.AddResourceCost(new Resource(ResourceType.platinumMullets, 5));
                upgWS2.AddResourceCost(new Resource(ResourceType.ooze, 250));
                upgWS2.AddResourceCost(new Resource(ResourceType.vileOoze, 2));
                upgWS2.AddItemCost(new Item(2008, 0, Rarity.common, 2));
                data141.upgradeCosts.Add(upgWS2);

                // Wood and possessedLogs join at level 3. Wood rises by 2500 from 5000 to 20000,
                // then 25000. PossessedLogs go 5, 10, then 20 rising by 10 to 60, and jump to 100
                // at level 10.
                UpgradeCost upgWS3 = new UpgradeCost(3);
                upgWS3.AddResourceCost(new Resource(ResourceType.mullets, 75000));
                upgWS3.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgWS3.AddResourceCost(new Resource(ResourceType.ooze, 500));
                upgWS3.AddResourceCost(new Resource(ResourceType.vileOoze, 4));
                upgWS3.AddResourceCost(new Resource(ResourceType.wood, 5000));
                upgWS3.AddResourceCost(new Resource(ResourceType.possessedLogs, 5));
                upgWS3.AddItemCost(new Item(2008, 0, Rarity.common, 3));
                data141.upgradeCosts.Add(upgWS3);

                UpgradeCost upgWS4 = new UpgradeCost(4);
                upgWS4.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgWS4.AddResourceCost(new Resource(ResourceType.platinumMullets, 15));
                upgWS4.AddResourceCost(new Resource(ResourceType.ooze, 750));
                upgWS4.AddResourceCost(new Resource(ResourceType.vileOoze, 6));
                upgWS4.AddResourceCost(new Resource(ResourceType.wood, 7500));
                upgWS4.AddResourceCost(new Resource(ResourceType.possessedLogs, 10));
                upgWS4.AddItemCost(new Item(2008, 0, Rarity.common, 4));
                data141.upgradeCosts.Add(upgWS4);

                UpgradeCost upgWS5 = new UpgradeCost(5);
                upgWS5.AddResourceCost(new Resource(ResourceType.mullets, 125000));
                upgWS5.AddResourceCost(new Resource(ResourceType.platinumMullets, 20));
                upgWS5.AddResourceCost(new Resource(ResourceType.ooze, 1000));
                upgWS5.AddResourceCost(new Resource(ResourceType.vileOoze, 8));
                upgWS5.AddResourceCost(new Resource(ResourceType.wood, 10000));
                upgWS5.AddResourceCost(new Resource(ResourceType.possessedLogs, 20));
                upgWS5.AddItemCost(new Item(2008, 0, Rarity.common, 5));
                data141.upgradeCosts.Add(upgWS5);

                // The item changes three times. Item 2008 is asked at levels 2–5 with the count
                // equal to the level, then 2502 ×3 at level 6, then 2045 at levels 7–10 with
                // counts 4 to 7.
                UpgradeCost upgWS6 = new UpgradeCost(6);
                upgWS6.AddResourceCost(new Resource(ResourceType.mullets, 150000));
                upgWS6.AddResourceCost(new Resource(ResourceType.platinumMullets, 25));
                upgWS6.AddResourceCost(new Resource(ResourceType.ooze, 1250));
                upgWS6.AddResourceCost(new Resource(ResourceType.vileOoze, 10));
                upgWS6.AddResourceCost(new Resource(ResourceType.wood, 12500));
                upgWS6.AddResourceCost(new Resource(ResourceType.possessedLogs, 30));
                upgWS6.AddItemCost(new Item(2502, 0, Rarity.common, 3));
                data141.upgradeCosts.Add(upgWS6);

                UpgradeCost upgWS7 = new UpgradeCost(7);
                upgWS7.AddResourceCost(new Resource(ResourceType.mullets, 175000));
                upgWS7.AddResourceCost(new Resource(ResourceType.platinumMullets, 30));
                upgWS7.AddResourceCost(new Resource(ResourceType.ooze, 1500));
                upgWS7.AddResourceCost(new Resource(ResourceType.vileOoze, 12));
                upgWS7.AddResourceCost(new Resource(ResourceType.wood, 15000));
                upgWS7.AddResourceCost(new Resource(ResourceType.possessedLogs, 40));
                upgWS7.AddItemCost(new Item(2045, 0, Rarity.common, 4));
                data141.upgradeCosts.Add(upgWS7);

                UpgradeCost upgWS8 = new UpgradeCost(8);
                upgWS8.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upgWS8.AddResourceCost(new Resource(ResourceType.platinumMullets, 35));
                upgWS8.AddResourceCost(new Resource(ResourceType.ooze, 1750));
                upgWS8.AddResourceCost(new Resource(ResourceType.vileOoze, 14));
                upgWS8.AddResourceCost(new Resource(ResourceType.wood, 17500));
                upgWS8.AddResourceCost(new Resource(ResourceType.possessedLogs, 50));
                upgWS8.AddItemCost(new Item(2045, 0, Rarity.common, 5));
                data141.upgradeCosts.Add(upgWS8);

                UpgradeCost upgWS9 = new UpgradeCost(9);
                upgWS9.AddResourceCost(new Resource(ResourceType.mullets, 225000));
                upgWS9.AddResourceCost(new Resource(ResourceType.platinumMullets, 40));
                upgWS9.AddResourceCost(new Resource(ResourceType.ooze, 2000));
                upgWS9.AddResourceCost(new Resource(ResourceType.vileOoze, 16));
                upgWS9.AddResourceCost(new Resource(ResourceType.wood, 20000));
                upgWS9.AddResourceCost(new Resource(ResourceType.possessedLogs, 60));
                upgWS9.AddItemCost(new Item(2045, 0, Rarity.common, 6));
                data141.upgradeCosts.Add(upgWS9);

                UpgradeCost upgWS10 = new UpgradeCost(10);
                upgWS10.AddResourceCost(new Resource(ResourceType.mullets, 250000));
                upgWS10.AddResourceCost(new Resource(ResourceType.platinumMullets, 50));
                upgWS10.AddResourceCost(new Resource(ResourceType.ooze, 2500));
                upgWS10.AddResourceCost(new Resource(ResourceType.vileOoze, 20));
                upgWS10.AddResourceCost(new Resource(ResourceType.wood, 25000));
                upgWS10.AddResourceCost(new Resource(ResourceType.possessedLogs, 100));
                upgWS10.AddItemCost(new Item(2045, 0, Rarity.common, 7));
                data141.upgradeCosts.Add(upgWS10);
                
                // Returns the Welsh Spring definition with nine cost entries.
                return data141;

            // Secret map discovery chance multiplier, unlocked through expeditions. maxLevel 12
            // gives eleven cost entries, for levels 2–12.
            case 150:

                // Mystical Map in a Basic Bland Bottle
                ArtifactData data150 = new ArtifactData()
                {
                    id = 150,
                    name = "Mystical Map in a Basic Bland Bottle",
                    desc = "This map is not the map to anywhere, but through its power, you can map to anywhere.  Uh, what?",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/150"),
                    bonusType = GlobalModTypes.secretMapDiscoveryChance,
                    baseBonus = 1.05,
                    upgradeDisplayType = UpgradeDisplayType.xMultiplier,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.05,
                    decayRate = 0,
                    chargeForFirstLevel = 20, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 15, 
                    maxLevel = 12, // lvl 55 total
                    unlockedBy = UnlockType.expedition
                };

                // Each level asks for exactly one item alongside mullets and platinumMullets. Item
                // counts go 5, 10, 10, 12, 12, 14, 14, 16, 16, 20, 20.
                UpgradeCost upgREV2 = new UpgradeCost(2);
                upgREV2.AddResourceCost(new Resource(ResourceType.mullets, 25000));
                upgREV2.AddResourceCost(new Resource(ResourceType.platinumMullets, 5));
                upgREV2.AddItemCost(new Item(241, 0, Rarity.common, 5)); // RiverStones
                data150.upgradeCosts.Add(upgREV2);

                UpgradeCost upgREV3 = new UpgradeCost(3);
                upgREV3.AddResourceCost(new Resource(ResourceType.mullets, 50000));
                upgREV3.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgREV3.AddItemCost(new Item(251, 0, Rarity.common, 10)); // Elm hollows stuff
                data150.upgradeCosts.Add(upgREV3);

                UpgradeCost upgREV4 = new UpgradeCost(4);
                upgREV4.AddResourceCost(new Resource(ResourceType.mullets, 75000));
                upgREV4.AddResourceCost(new Resource(ResourceType.platinumMullets, 15));
                upgREV4.AddItemCost(new Item(261, 0, Rarity.common, 10)); // Alpine Spire stuff
                data150.upgradeCosts.Add(upgREV4);

                // Mullets rise by 25000 from 25000 to 250000 at level 11, and platinumMullets by 5
                // from 5 to 50. Level 12 repeats both amounts.
                UpgradeCost upgREV5 = new UpgradeCost(5);
                upgREV5.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgREV5.AddResourceCost(new Resource(ResourceType.platinumMullets, 20));
                upgREV5.AddItemCost(new Item(301, 0, Rarity.common, 12)); // Floating isles tier 1
                data150.upgradeCosts.Add(upgREV5);

                UpgradeCost upgREV6 = new UpgradeCost(6);
                upgREV6.AddResourceCost(new Resource(ResourceType.mullets, 125000));
                upgREV6.AddResourceCost(new Resource(ResourceType.platinumMullets, 25));
                upgREV6.AddItemCost(new Item(311, 0, Rarity.common, 12)); // Floating isles tier 2
                data150.upgradeCosts.Add(upgREV6);

                UpgradeCost upgREV7 = new UpgradeCost(7);
                upgREV7.AddResourceCost(new Resource(ResourceType.mullets, 150000));
                upgREV7.AddResourceCost(new Resource(ResourceType.platinumMullets, 30));
                upgREV7.AddItemCost(new Item(302, 0, Rarity.common, 14)); // Floating isles tier 1
                data150.upgradeCosts.Add(upgREV7);

                UpgradeCost upgREV8 = new UpgradeCost(8);
                upgREV8.AddResourceCost(new Resource(ResourceType.mullets, 175000));
                upgREV8.AddResourceCost(new Resource(ResourceType.platinumMullets, 35));
                upgREV8.AddItemCost(new Item(312, 0, Rarity.common, 14)); // Floating isles tier 2
                data150.upgradeCosts.Add(upgREV8);

                UpgradeCost upgREV9 = new UpgradeCost(9);
                upgREV9.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upgREV9.AddResourceCost(new Resource(ResourceType.platinumMullets, 40));
                upgREV9.AddItemCost(new Item(303, 0, Rarity.common, 16)); // Floating isles tier 3
                data150.upgradeCosts.Add(upgREV9);

                UpgradeCost upgREV10 = new UpgradeCost(10);
                upgREV10.AddResourceCost(new Resource(ResourceType.mullets, 225000));
                upgREV10.AddResourceCost(new Resource(ResourceType.platinumMullets, 45));
                upgREV10.AddItemCost(new Item(313, 0, Rarity.common, 16)); // Floating isles tier 4
                data150.upgradeCosts.Add(upgREV10);
                
                // Levels 11 and 12 ask for 20 of their item, the largest count in this table.
                UpgradeCost upgREV11 = new UpgradeCost(11);
                upgREV11.AddResourceCost(new Resource(ResourceType.mullets, 250000));
                upgREV11.AddResourceCost(new Resource(ResourceType.platinumMullets, 50));
                upgREV11.AddItemCost(new Item(304, 0, Rarity.common, 20)); // Floating isles tier 1
                data150.upgradeCosts.Add(upgREV11);
                
                UpgradeCost upgREV12 = new UpgradeCost(12);
                upgREV12.AddResourceCost(new Resource(ResourceType.mullets, 250000));
                upgREV12.AddResourceCost(new Resource(ResourceType.platinumMullets, 50));
                upgREV12.AddItemCost(new Item(314, 0, Rarity.common, 20)); // Floating isles tier 4
                data150.upgradeCosts.Add(upgREV12);


                // Returns the map definition with eleven cost entries.
                return data150;
            // Secret area travel speed multiplier, with baseBonus 1.04 and step 0.04. It is
            // unlocked through expeditions.
            case 151:
                // Contrary Clog of Covert Conveyance
                ArtifactData data151 = new ArtifactData()
                {
                    id = 151,
                    name = "Contrary Clog of Covert Conveyance",
                    desc = "This bizarre enchanted shoe will help you travel faster in secret areas, but nowhere else, weirdly",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/151"),
                    bonusType = GlobalModTypes.secretMapTravelSpeed,
                    baseBonus = 1.04,
                    upgradeDisplayType = UpgradeDisplayType.xMultiplier,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.04,
                    decayRate = 0,
                    chargeForFirstLevel = 25, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 25, 
                    maxLevel = 10, // lvl 55 total
                    unlockedBy = UnlockType.expedition
                };

                // Mullets rise by 50000 per level from 50000 to 400000, then reach 500000.
                // PlatinumMullets rise by 5 from 5 to 40, then 50. Level 2 starts with vileOoze
                // and possessedLogs at 5 each.
                UpgradeCost upgCCC2 = new UpgradeCost(2);
                upgCCC2.AddResourceCost(new Resource(ResourceType.mullets, 50000));
                upgCCC2.AddResourceCost(new Resource(ResourceType.platinumMullets, 5));
                upgCCC2.AddResourceCost(new Resource(ResourceType.vileOoze, 5));
                upgCCC2.AddResourceCost(new Resource(ResourceType.possessedLogs, 5));
                data151.upgradeCosts.Add(upgCCC2);

                // Levels 3–7 each add one more rare resource at 5 without raising the earlier
                // ones. The order is brimstone, soulStone, irradiatedRunestones, redprints,
                // cubicTurdconia.
                UpgradeCost upgCCC3 = new UpgradeCost(3);
                upgCCC3.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgCCC3.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgCCC3.AddResourceCost(new Resource(ResourceType.vileOoze, 5));
                upgCCC3.AddResourceCost(new Resource(ResourceType.possessedLogs, 5));
                upgCCC3.AddResourceCost(new Resource(ResourceType.brimstone, 5));
                data151.upgradeCosts.Add(upgCCC3);
                
                UpgradeCost upgCCC4 = new UpgradeCost(4);
                upgCCC4.AddResourceCost(new Resource(ResourceType.mullets, 150000));
                upgCCC4.AddResourceCost(new Resource(ResourceType.platinumMullets, 15));
                upgCCC4.AddResourceCost(new Resource(ResourceType.vileOoze, 5));
                upgCCC4.AddResourceCost(new Resource(ResourceType.possessedLogs, 5));
                upgCCC4.AddResourceCost(new Resource(ResourceType.brimstone, 5));
                upgCCC4.AddResourceCost(new Resource(ResourceType.soulStone, 5));
                data151.upgradeCosts.Add(upgCCC4);

                UpgradeCost upgCCC5 = new UpgradeCost(5);
                upgCCC5.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upgCCC5.AddResourceCost(new Resource(ResourceType.platinumMullets, 20));
                upgCCC5.AddResourceCost(new Resource(ResourceType.vileOoze, 5));
                upgCCC5.AddResourceCost(new Resource(ResourceType.possessedLogs, 5));
                upgCCC5.AddResourceCost(new Resource(ResourceType.brimstone, 5));
                upgCCC5.AddResourceCost(new Resource(ResourceType.soulStone, 5));
                upgCCC5.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 5));
                data151.upgradeCosts.Add(upgCCC5);

                UpgradeCost upgCCC6 = new UpgradeCost(6);
                upgCCC6.AddResourceCost(new Resource(ResourceType.mullets, 250000));
                upgCCC6.AddResourceCost(new Resource(ResourceType.platinumMullets, 25));
                upgCCC6.AddResourceCost(new Resource(ResourceType.vileOoze, 5));
                upgCCC6.AddResourceCost(new Resource(ResourceType.possessedLogs, 5));
                upgCCC6.AddResourceCost(new Resource(ResourceType.brimstone, 5));
                upgCCC6.AddResourceCost(new Resource(ResourceType.soulStone, 5));
                upgCCC6.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 5));
                upgCCC6.AddResourceCost(new Resource(ResourceType.redprints, 5));
                data151.upgradeCosts.Add(upgCCC6);

                UpgradeCost upgCCC7 = new UpgradeCost(7);
                upgCCC7.AddResourceCost(new Resource(ResourceType.mullets, 300000));
                upgCCC7.AddResourceCost(new Resource(ResourceType.platinumMullets, 30));
                upgCCC7.AddResourceCost(new Resource(ResourceType.vileOoze, 5));
                upgCCC7.AddResourceCost(new Resource(ResourceType.possessedLogs, 5));
                upgCCC7.AddResourceCost(new Resource(ResourceType.brimstone, 5));
                upgCCC7.AddResourceCost(new Resource(ResourceType.soulStone, 5));
                upgCCC7.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 5));
                upgCCC7.AddResourceCost(new Resource(ResourceType.redprints, 5));
                upgCCC7.AddResourceCost(new Resource(ResourceType.cubicTurdconia, 5));
                data151.upgradeCosts.Add(upgCCC7);

                // Level 8 adds turds at 50. Level 8 is the first level here where a cost amount
                // other than mullets or platinumMullets exceeds 5.
                UpgradeCost upgCCC8 = new UpgradeCost(8);
                upgCCC8.AddResourceCost(new Resource(ResourceType.mullets, 350000));
                upgCCC8.AddResourceCost(new Resource(ResourceType.platinumMullets, 35));
                upgCCC8.AddResourceCost(new Resource(ResourceType.vileOoze, 5));
                upgCCC8.AddResourceCost(new Resource(ResourceType.possessedLogs, 5));
                upgCCC8.AddResourceCost(new Resource(ResourceType.brimstone, 5));
                upgCCC8.AddResourceCost(new Resource(ResourceType.soulStone, 5));
                upgCCC8.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 5));
                upgCCC8.AddResourceCost(new Resource(ResourceType.redprints, 5));
                upgCCC8.AddResourceCost(new Resource(ResourceType.cubicTurdconia, 5));
                upgCCC8.AddResourceCost(new Resource(ResourceType.turds, 50));
                data151.upgradeCosts.Add(upgCCC8);

                // Levels 9 and 10 raise every rare resource together, to 7 and then 10, and raise
                // turds to 75 and then 100.
                UpgradeCost upgCCC9 = new UpgradeCost(9);
                upgCCC9.AddResourceCost(new Resource(ResourceType.mullets, 400000));
                upgCCC9.AddResourceCost(new Resource(ResourceType.platinumMullets, 40));
                upgCCC9.AddResourceCost(new Resource(ResourceType.vileOoze, 7));
                upgCCC9.AddResourceCost(new Resource(ResourceType.possessedLogs, 7));
                upgCCC9.AddResourceCost(new Resource(ResourceType.brimstone, 7));
                upgCCC9.AddResourceCost(new Resource(ResourceType.soulStone, 7));
                upgCCC9.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 7));
                upgCCC9.AddResourceCost(new Resource(ResourceType.redprints, 7));
                upgCCC9.AddResourceCost(new Resource(ResourceType.cubicTurdconia, 7));
                upgCCC9.AddResourceCost(new Resource(ResourceType.turds, 75));
                data151.upgradeCosts.Add(upgCCC9);
                
                UpgradeCost upgCCC10 = new UpgradeCost(10);
                upgCCC10.AddResourceCost(new Resource(ResourceType.mullets, 500000));
                upgCCC10.AddResourceCost(new Resource(ResourceType.platinumMullets, 50));
                upgCCC10.AddResourceCost(new Resource(ResourceType.vileOoze, 10));
                upgCCC10.AddResourceCost(new Resource(ResourceType.possessedLogs, 10));
                upgCCC10.AddResourceCost(new Resource(ResourceType.brimstone, 10));
                upgCCC10.AddResourceCost(new Resource(ResourceType.soulStone, 10));
                upgCCC10.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 10));
                upgCCC10.AddResourceCost(new Resource(ResourceType.redprints, 10));
                upgCCC10.AddResourceCost(new Resource(ResourceType.cubicTurdconia, 10));
                upgCCC10.AddResourceCost(new Resource(ResourceType.turds, 100));
                data151.upgradeCosts.Add(upgCCC10);
                
                // Returns the clog definition with nine cost entries.
                return data151;

            
            // Speeds up alchemy conversion. It is unlocked by tunnel and starts charging at 24,
            // the same figure it adds per level.
            case 155:
                ArtifactData data155 = new ArtifactData()
                {
                    id = 155,
                    name = "Amazing Alchemist Aorb",
                    desc = "A mysterious (a)orb that mysteriously speeds up the process of turning one resource into another, which is a mysterious process.",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/155"),
                    bonusType = GlobalModTypes.alchConvertSpeed,
                    baseBonus = 1.05,
                    upgradeDisplayType = UpgradeDisplayType.xMultiplier,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.05,
                    decayRate = 0,
                    chargeForFirstLevel = 24, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 24, 
                    maxLevel = 10, // lvl 55 total
                    unlockedBy = UnlockType.tunnel
                };

                // PlatinumMullets stay at 10 at every level of this artifact. It is the only cost
                // table here where they do not grow.
                UpgradeCost upgAAO2 = new UpgradeCost(2);
                upgAAO2.AddResourceCost(new Resource(ResourceType.mullets, 25000));
                upgAAO2.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgAAO2.AddResourceCost(new Resource(ResourceType.vileOoze, 5));
                upgAAO2.AddResourceCost(new Resource(ResourceType.possessedLogs, 5));
                data155.upgradeCosts.Add(upgAAO2);

                // Each level through 6 adds one new rare type, ending with redprints. The per-type
                // amount rises by 1 per level, from 5 at level 2 to 10 at level 7, and stays at 10
                // after that.
                UpgradeCost upgAAO3 = new UpgradeCost(3);
                upgAAO3.AddResourceCost(new Resource(ResourceType.mullets, 50000));
                upgAAO3.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgAAO3.AddResourceCost(new Resource(ResourceType.vileOoze, 6));
                upgAAO3.AddResourceCost(new Resource(ResourceType.possessedLogs, 6));
                upgAAO3.AddResourceCost(new Resource(ResourceType.brimstone, 6));
                data155.upgradeCosts.Add(upgAAO3);
                
                UpgradeCost upgAAO4 = new UpgradeCost(4);
                upgAAO4.AddResourceCost(new Resource(ResourceType.mullets, 75000));
                upgAAO4.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgAAO4.AddResourceCost(new Resource(ResourceType.vileOoze, 7));
                upgAAO4.AddResourceCost(new Resource(ResourceType.possessedLogs, 7));
                upgAAO4.AddResourceCost(new Resource(ResourceType.brimstone, 7));
                upgAAO4.AddResourceCost(new Resource(ResourceType.soulStone, 7));
                data155.upgradeCosts.Add(upgAAO4);

                UpgradeCost upgAAO5 = new UpgradeCost(5);
                upgAAO5.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgAAO5.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgAAO5.AddResourceCost(new Resource(ResourceType.vileOoze, 8));
                upgAAO5.AddResourceCost(new Resource(ResourceType.possessedLogs, 8));
                upgAAO5.AddResourceCost(new Resource(ResourceType.brimstone, 8));
                upgAAO5.AddResourceCost(new Resource(ResourceType.soulStone, 8));
                upgAAO5.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 8));
                data155.upgradeCosts.Add(upgAAO5);

                UpgradeCost upgAAO6 = new UpgradeCost(6);
                upgAAO6.AddResourceCost(new Resource(ResourceType.mullets, 125000));
                upgAAO6.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgAAO6.AddResourceCost(new Resource(ResourceType.vileOoze, 9));
                upgAAO6.AddResourceCost(new Resource(ResourceType.possessedLogs, 9));
                upgAAO6.AddResourceCost(new Resource(ResourceType.brimstone, 9));
                upgAAO6.AddResourceCost(new Resource(ResourceType.soulStone, 9));
                upgAAO6.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 9));
                upgAAO6.AddResourceCost(new Resource(ResourceType.redprints, 9));
                data155.upgradeCosts.Add(upgAAO6);

                UpgradeCost upgAAO7 = new UpgradeCost(7);
                upgAAO7.AddResourceCost(new Resource(ResourceType.mullets, 150000));
                upgAAO7.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgAAO7.AddResourceCost(new Resource(ResourceType.vileOoze, 10));
                upgAAO7.AddResourceCost(new Resource(ResourceType.possessedLogs, 10));
                upgAAO7.AddResourceCost(new Resource(ResourceType.brimstone, 10));
                upgAAO7.AddResourceCost(new Resource(ResourceType.soulStone, 10));
                upgAAO7.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 10));
                upgAAO7.AddResourceCost(new Resource(ResourceType.redprints, 10));
                data155.upgradeCosts.Add(upgAAO7);

                // Turds join at level 8 at a fixed 50. CubicTurdconia follow at level 9 with 5 and
                // reach 10 at level 10. Mullets rise by 25000 from 25000 to 200000, then 250000.
                UpgradeCost upgAAO8 = new UpgradeCost(8);
                upgAAO8.AddResourceCost(new Resource(ResourceType.mullets, 175000));
                upgAAO8.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgAAO8.AddResourceCost(new Resource(ResourceType.vileOoze, 10));
                upgAAO8.AddResourceCost(new Resource(ResourceType.possessedLogs, 10));
                upgAAO8.AddResourceCost(new Resource(ResourceType.brimstone, 10));
                upgAAO8.AddResourceCost(new Resource(ResourceType.soulStone, 10));
                upgAAO8.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 10));
                upgAAO8.AddResourceCost(new Resource(ResourceType.redprints, 10));
                upgAAO8.AddResourceCost(new Resource(ResourceType.turds, 50));
                data155.upgradeCosts.Add(upgAAO8);

                UpgradeCost upgAAO9 = new UpgradeCost(9);
                upgAAO9.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upgAAO9.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgAAO9.AddResourceCost(new Resource(ResourceType.vileOoze, 10));
                upgAAO9.AddResourceCost(new Resource(ResourceType.possessedLogs, 10));
                upgAAO9.AddResourceCost(new Resource(ResourceType.brimstone, 10));
                upgAAO9.AddResourceCost(new Resource(ResourceType.soulStone, 10));
                upgAAO9.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 10));
                upgAAO9.AddResourceCost(new Resource(ResourceType.redprints, 10));
                upgAAO9.AddResourceCost(new Resource(ResourceType.turds, 50));
                upgAAO9.AddResourceCost(new Resource(ResourceType.cubicTurdconia, 5));
                data155.upgradeCosts.Add(upgAAO9);
                
                UpgradeCost upgAAO10 = new UpgradeCost(10);
                upgAAO10.AddResourceCost(new Resource(ResourceType.mullets, 250000));
                upgAAO10.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgAAO10.AddResourceCost(new Resource(ResourceType.vileOoze, 10));
                upgAAO10.AddResourceCost(new Resource(ResourceType.possessedLogs, 10));
                upgAAO10.AddResourceCost(new Resource(ResourceType.brimstone, 10));
                upgAAO10.AddResourceCost(new Resource(ResourceType.soulStone, 10));
                upgAAO10.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 10));
                upgAAO10.AddResourceCost(new Resource(ResourceType.redprints, 10));
                upgAAO10.AddResourceCost(new Resource(ResourceType.turds, 50));
                upgAAO10.AddResourceCost(new Resource(ResourceType.cubicTurdconia, 10));
                data155.upgradeCosts.Add(upgAAO10);
                
                // Returns the alchemist orb definition with nine cost entries.
                return data155;

            // Grants flat expedition upgrade points, starting at 2 and adding perLevelIncrease 2.
            // It is unlocked by tunnel and starts charging at 30, the highest first charge apart
            // from case 172.
            case 160:
                ArtifactData data160 = new ArtifactData()
                {
                    id = 160,
                    name = "Traditional Traveling Talisman",
                    desc = "A token that allows expedition teams extra points to upgrade themselves for their travels, " +
                    "just as one would expect were one expecting such a thing.",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/160"),
                    bonusType = GlobalModTypes.expedUpgradePoints,
                    baseBonus = 2,
                    upgradeDisplayType = UpgradeDisplayType.flat,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 2, 
                    decayRate = 0, 
                    chargeForFirstLevel = 30, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 25, 
                    maxLevel = 5, // lvl 33 total
                    unlockedBy = UnlockType.tunnel
                };

                // Each level asks for one item, with counts 2, 3, 4, 5, through the four-argument
                // constructor with 0 as its second argument. Mullets rise by 50000 from 100000,
                // and platinumMullets by 5 from 10.
                UpgradeCost upgTTT2 = new UpgradeCost(2);
                upgTTT2.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgTTT2.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgTTT2.AddItemCost(new Item(410, 0, Rarity.common, 2));    // Cosmic Soap
                data160.upgradeCosts.Add(upgTTT2);

                UpgradeCost upgTTT3 = new UpgradeCost(3);
                upgTTT3.AddResourceCost(new Resource(ResourceType.mullets, 150000));
                upgTTT3.AddResourceCost(new Resource(ResourceType.platinumMullets, 15));
                upgTTT3.AddItemCost(new Item(417, 0, Rarity.common, 3));    // Cosmic Chowder
                data160.upgradeCosts.Add(upgTTT3);

                // Levels 4 and 5 add cubicTurdconia at 10 and then 15. Level 5 also asks for 100
                // turds.
                UpgradeCost upgTTT4 = new UpgradeCost(4);
                upgTTT4.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upgTTT4.AddResourceCost(new Resource(ResourceType.platinumMullets, 20));
                upgTTT4.AddResourceCost(new Resource(ResourceType.cubicTurdconia, 10));
                upgTTT4.AddItemCost(new Item(411, 0, Rarity.common, 4));    // Whipped Starlite Cream
                data160.upgradeCosts.Add(upgTTT4);

                UpgradeCost upgTTT5 = new UpgradeCost(5);
                upgTTT5.AddResourceCost(new Resource(ResourceType.mullets, 250000));
                upgTTT5.AddResourceCost(new Resource(ResourceType.platinumMullets, 25));
                upgTTT5.AddResourceCost(new Resource(ResourceType.turds, 100));
                upgTTT5.AddResourceCost(new Resource(ResourceType.cubicTurdconia, 15));
                upgTTT5.AddItemCost(new Item(418, 0, Rarity.common, 5));    // Chedd Schedd
                data160.upgradeCosts.Add(upgTTT5);

                // Returns the talisman definition with four cost entries.
                return data160;
            // Uses GlobalModTypes.unlock with a percent display, baseBonus 1 and perLevelIncrease
            // 0.25. It is unlocked from a secret area, and its chargeForFirstLevel of 50 is the
            // highest in the catalogue.
            case 172:
                // Orb of Containment
                ArtifactData data172 = new ArtifactData()
                {
                    id = 172,
                    name = "Orb of Containment",
                    desc = "A magical orb that has some sort of power inside.  Perhaps by charging it up you can open it and unlock whatever power that is.",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/172"),
                    bonusType = GlobalModTypes.unlock,
                    baseBonus = 1,
                    upgradeDisplayType = UpgradeDisplayType.percent,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.25,
                    decayRate = 0,
                    chargeForFirstLevel = 50, 
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 25, 
                    maxLevel = 5, // lvl 105 total
                    unlockedBy = UnlockType.secretArea
                };

                // The resource costs at levels 2–5 match case 160 exactly. Only the item differs:
                // here it is 2509, built with the two-argument constructor at counts 5, 10, 15,
                // 20.
                UpgradeCost upgCoO2 = new UpgradeCost(2);
                upgCoO2.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgCoO2.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgCoO2.AddItemCost(new Item(2509, 5)); // Whorled Jade
                data172.upgradeCosts.Add(upgCoO2);
                
                UpgradeCost upgCoO3 = new UpgradeCost(3);
                upgCoO3.AddResourceCost(new Resource(ResourceType.mullets, 150000));
                upgCoO3.AddResourceCost(new Resource(ResourceType.platinumMullets, 15));
                upgCoO3.AddItemCost(new Item(2509, 10)); // Whorled Jade
                data172.upgradeCosts.Add(upgCoO3);

                UpgradeCost upgCoO4 = new UpgradeCost(4);
                upgCoO4.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upgCoO4.AddResourceCost(new Resource(ResourceType.platinumMullets, 20));
                upgCoO4.AddResourceCost(new Resource(ResourceType.cubicTurdconia, 10));
                upgCoO4.AddItemCost(new Item(2509, 15)); // Whorled Jade
                data172.upgradeCosts.Add(upgCoO4);

                UpgradeCost upgCoO5 = new UpgradeCost(5);
                upgCoO5.AddResourceCost(new Resource(ResourceType.mullets, 250000));
                upgCoO5.AddResourceCost(new Resource(ResourceType.platinumMullets, 25));
                upgCoO5.AddResourceCost(new Resource(ResourceType.turds, 100));
                upgCoO5.AddResourceCost(new Resource(ResourceType.cubicTurdconia, 15));
                upgCoO5.AddItemCost(new Item(2509, 20)); // Whorled Jade
                data172.upgradeCosts.Add(upgCoO5);
                
                // Returns the containment orb definition with four cost entries.
                return data172;

            // Blessing boost multiplier with the smallest base (1.01) and step (0.014) in this
            // catalogue. It is unlocked by building.
            case 181:
                // Gleaming Gorilla Blessing Boosting Bulwark
                ArtifactData data181 = new ArtifactData()
                {
                    id = 181,
                    name = "Gleaming Gorilla Blessing Boosting Bulwark",
                    desc = "This shield is completely imbued with the potent power of mullets and causes your blessings to be more powerful as a result",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/181"),
                    bonusType = GlobalModTypes.blessingBoost,
                    baseBonus = 1.01,
                    upgradeDisplayType = UpgradeDisplayType.xMultiplier,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.014,
                    decayRate = 0,
                    chargeForFirstLevel = 18, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 15, 
                    maxLevel = 10, // lvl 109 total
                    unlockedBy = UnlockType.building
                };

                // Every level asks for exactly one item, count 1, and the Rarity argument changes
                // the requirement. Item 40 is asked at common, uncommon and rare across levels
                // 2–4.
                UpgradeCost upgGGBBB2 = new UpgradeCost(2);
                upgGGBBB2.AddResourceCost(new Resource(ResourceType.mullets, 50000));
                upgGGBBB2.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgGGBBB2.AddItemCost(new Item(40,0,Rarity.common,1)); // End
                data181.upgradeCosts.Add(upgGGBBB2);

                UpgradeCost upgGGBBB3 = new UpgradeCost(3);
                upgGGBBB3.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgGGBBB3.AddResourceCost(new Resource(ResourceType.platinumMullets, 15));
                upgGGBBB3.AddItemCost(new Item(40,0,Rarity.uncommon,1)); // End
                data181.upgradeCosts.Add(upgGGBBB3);

                UpgradeCost upgGGBBB4 = new UpgradeCost(4);
                upgGGBBB4.AddResourceCost(new Resource(ResourceType.mullets, 150000));
                upgGGBBB4.AddResourceCost(new Resource(ResourceType.platinumMullets, 20));
                upgGGBBB4.AddItemCost(new Item(40,0,Rarity.rare,1)); // End
                data181.upgradeCosts.Add(upgGGBBB4);

                // Items 50 and 51 are asked at common for levels 5–6, then again at uncommon for
                // levels 7–8. Mullets rise by 50000 from 50000 to 400000, then 500000.
                // PlatinumMullets rise by 5 from 10 to 50.
                UpgradeCost upgGGBBB5 = new UpgradeCost(5);
                upgGGBBB5.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upgGGBBB5.AddResourceCost(new Resource(ResourceType.platinumMullets, 25));
                upgGGBBB5.AddItemCost(new Item(50,0,Rarity.common,1)); // Pinion
                data181.upgradeCosts.Add(upgGGBBB5);

                UpgradeCost upgGGBBB6 = new UpgradeCost(6);
                upgGGBBB6.AddResourceCost(new Resource(ResourceType.mullets, 250000));
                upgGGBBB6.AddResourceCost(new Resource(ResourceType.platinumMullets, 30));
                upgGGBBB6.AddItemCost(new Item(51,0,Rarity.common,1)); // Pinion
                data181.upgradeCosts.Add(upgGGBBB6);

                UpgradeCost upgGGBBB7 = new UpgradeCost(7);
                upgGGBBB7.AddResourceCost(new Resource(ResourceType.mullets, 300000));
                upgGGBBB7.AddResourceCost(new Resource(ResourceType.platinumMullets, 35));
                upgGGBBB7.AddItemCost(new Item(50,0,Rarity.uncommon,1)); // Pinion
                data181.upgradeCosts.Add(upgGGBBB7);

                UpgradeCost upgGGBBB8 = new UpgradeCost(8);
                upgGGBBB8.AddResourceCost(new Resource(ResourceType.mullets, 350000));
                upgGGBBB8.AddResourceCost(new Resource(ResourceType.platinumMullets, 40));
                upgGGBBB8.AddItemCost(new Item(51,0,Rarity.uncommon,1)); // Pinion
                data181.upgradeCosts.Add(upgGGBBB8);

                // The last two levels switch to items 61 and 62, both at uncommon.
                UpgradeCost upgGGBBB9 = new UpgradeCost(9);
                upgGGBBB9.AddResourceCost(new Resource(ResourceType.mullets, 400000));
                upgGGBBB9.AddResourceCost(new Resource(ResourceType.platinumMullets, 45));
                upgGGBBB9.AddItemCost(new Item(61,0,Rarity.uncommon,1)); // snipe
                data181.upgradeCosts.Add(upgGGBBB9);

                UpgradeCost upgGGBBB10 = new UpgradeCost(10);
                upgGGBBB10.AddResourceCost(new Resource(ResourceType.mullets, 500000));
                upgGGBBB10.AddResourceCost(new Resource(ResourceType.platinumMullets, 50));
                upgGGBBB10.AddItemCost(new Item(62,0,Rarity.uncommon,1)); // snipe
                data181.upgradeCosts.Add(upgGGBBB10);

                // Returns the bulwark definition with nine cost entries.
                return data181;
            // Blessing cost reduction, shown as reduxPercent and unlocked by building, with charge
            // 20 plus 18.
            case 182:
                // Treacherous Teapot of Woe
                ArtifactData data182 = new ArtifactData()
                {
                    id = 182,
                    name = "Treacherous Teapot of Woe",
                    desc = "This pleasant fancy teapot makes your blessings cost less, which is nice, especially after several auto-renews...",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/182"),
                    bonusType = GlobalModTypes.blessingCostRedux,
                    baseBonus = 1.05,
                    upgradeDisplayType = UpgradeDisplayType.reduxPercent,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.05,
                    decayRate = 0,
                    chargeForFirstLevel = 20, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 18, 
                    maxLevel = 10, // lvl 55 total
                    unlockedBy = UnlockType.building
                };

                // Each of levels 2–8 pairs mullets and platinumMullets with 500 of one rare
                // resource, in the order possessedLogs, brimstone, soulStone,
                // irradiatedRunestones, redprints, turds, vileOoze.
                UpgradeCost upgTTW2 = new UpgradeCost(2);
                upgTTW2.AddResourceCost(new Resource(ResourceType.mullets, 50000));
                upgTTW2.AddResourceCost(new Resource(ResourceType.possessedLogs, 500));
                upgTTW2.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                data182.upgradeCosts.Add(upgTTW2);

                UpgradeCost upgTTW3 = new UpgradeCost(3);
                upgTTW3.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgTTW3.AddResourceCost(new Resource(ResourceType.brimstone, 500));
                upgTTW3.AddResourceCost(new Resource(ResourceType.platinumMullets, 20));
                data182.upgradeCosts.Add(upgTTW3);

                UpgradeCost upgTTW4 = new UpgradeCost(4);
                upgTTW4.AddResourceCost(new Resource(ResourceType.mullets, 150000));
                upgTTW4.AddResourceCost(new Resource(ResourceType.soulStone, 500));
                upgTTW4.AddResourceCost(new Resource(ResourceType.platinumMullets, 30));
                data182.upgradeCosts.Add(upgTTW4);

                UpgradeCost upgTTW5 = new UpgradeCost(5);
                upgTTW5.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upgTTW5.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 500));
                upgTTW5.AddResourceCost(new Resource(ResourceType.platinumMullets, 40));
                data182.upgradeCosts.Add(upgTTW5);

                UpgradeCost upgTTW6 = new UpgradeCost(6);
                upgTTW6.AddResourceCost(new Resource(ResourceType.mullets, 250000));
                upgTTW6.AddResourceCost(new Resource(ResourceType.redprints, 500));
                upgTTW6.AddResourceCost(new Resource(ResourceType.platinumMullets, 50));
                data182.upgradeCosts.Add(upgTTW6);

                UpgradeCost upgTTW7 = new UpgradeCost(7);
                upgTTW7.AddResourceCost(new Resource(ResourceType.mullets, 300000));
                upgTTW7.AddResourceCost(new Resource(ResourceType.turds, 500));
                upgTTW7.AddResourceCost(new Resource(ResourceType.platinumMullets, 60));
                data182.upgradeCosts.Add(upgTTW7);

                // PlatinumMullets rise by 10 per level from 10 to 80 at level 9, then 100 at level
                // 10. Mullets rise by 50000 from 50000 to 400000, then 500000.
                UpgradeCost upgTTW8 = new UpgradeCost(8);
                upgTTW8.AddResourceCost(new Resource(ResourceType.mullets, 350000));
                upgTTW8.AddResourceCost(new Resource(ResourceType.vileOoze, 500));
                upgTTW8.AddResourceCost(new Resource(ResourceType.platinumMullets, 70));
                data182.upgradeCosts.Add(upgTTW8);

                // Level 9 switches to cubicTurdconia at 50. Level 10 combines possessedLogs 500,
                // brimstone 500 and cubicTurdconia 50.
                UpgradeCost upgTTW9 = new UpgradeCost(9);
                upgTTW9.AddResourceCost(new Resource(ResourceType.mullets, 400000));
                upgTTW9.AddResourceCost(new Resource(ResourceType.cubicTurdconia, 50));
                upgTTW9.AddResourceCost(new Resource(ResourceType.platinumMullets, 80));
                data182.upgradeCosts.Add(upgTTW9);

                UpgradeCost upgTTW10 = new UpgradeCost(10);
                upgTTW10.AddResourceCost(new Resource(ResourceType.mullets, 500000));
                upgTTW10.AddResourceCost(new Resource(ResourceType.possessedLogs, 500));
                upgTTW10.AddResourceCost(new Resource(ResourceType.brimstone, 500));
                upgTTW10.AddResourceCost(new Resource(ResourceType.cubicTurdconia, 50));
                upgTTW10.AddResourceCost(new Resource(ResourceType.platinumMullets, 100));
                data182.upgradeCosts.Add(upgTTW10);
                
                // Returns the teapot definition with nine cost entries.
                return data182;

            // Combat XP multiplier. Its step of 0.1 equals the 0.1 offset of its baseBonus 1.1. It
            // is unlocked by building.
            case 190:
                // The Eye of Agamoron
                ArtifactData data190 = new ArtifactData()
                {
                    id = 190,
                    name = "The Eye of Agamoron",
                    desc = "This powerful talisman (should it maybe be talisperson these days?) increases combat XP gain for all heroes",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/190"),
                    bonusType = GlobalModTypes.xp,
                    baseBonus = 1.1,
                    upgradeDisplayType = UpgradeDisplayType.xMultiplier,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.1,
                    decayRate = 0,
                    chargeForFirstLevel = 18, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 12, 
                    maxLevel = 10, // lvl 55 total
                    unlockedBy = UnlockType.building
                };

                // Every level asks for the same seven common resources: mullets, ooze, wood, ore,
                // gems, runestones and blueprints. The amounts grow level by level, and
                // platinumMullets rise by 10 from 10 to 80, then 100.
                UpgradeCost upgTEOA2 = new UpgradeCost(2);
                upgTEOA2.AddResourceCost(new Resource(ResourceType.mullets, 25000));
                upgTEOA2.AddResourceCost(new Resource(ResourceType.ooze, 100));
                upgTEOA2.AddResourceCost(new Resource(ResourceType.wood, 250));
                upgTEOA2.AddResourceCost(new Resource(ResourceType.ore, 200));
                upgTEOA2.AddResourceCost(new Resource(ResourceType.gems, 150));
                upgTEOA2.AddResourceCost(new Resource(ResourceType.runestones, 100));
                upgTEOA2.AddResourceCost(new Resource(ResourceType.blueprints, 50));
                upgTEOA2.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                data190.upgradeCosts.Add(upgTEOA2);
                
                UpgradeCost upgTEOA3 = new UpgradeCost(3);
                upgTEOA3.AddResourceCost(new Resource(ResourceType.mullets, 50000));
                upgTEOA3.AddResourceCost(new Resource(ResourceType.ooze, 500));
                upgTEOA3.AddResourceCost(new Resource(ResourceType.wood, 2000));
                upgTEOA3.AddResourceCost(new Resource(ResourceType.ore, 1000));
                upgTEOA3.AddResourceCost(new Resource(ResourceType.gems, 500));
                upgTEOA3.AddResourceCost(new Resource(ResourceType.runestones, 200));
                upgTEOA3.AddResourceCost(new Resource(ResourceType.blueprints, 100));
                upgTEOA3.AddResourceCost(new Resource(ResourceType.platinumMullets, 20));
                data190.upgradeCosts.Add(upgTEOA3);

                // From level 4, each level also asks for 20 of one rarer resource, a different one
                // each time: turds, possessedLogs, brimstone, soulStone, irradiatedRunestones,
                // redprints, cubicTurdconia.
                UpgradeCost upgTEOA4 = new UpgradeCost(4);
                upgTEOA4.AddResourceCost(new Resource(ResourceType.mullets, 75000));
                upgTEOA4.AddResourceCost(new Resource(ResourceType.ooze, 750));
                upgTEOA4.AddResourceCost(new Resource(ResourceType.wood, 5000));
                upgTEOA4.AddResourceCost(new Resource(ResourceType.ore, 2000));
                upgTEOA4.AddResourceCost(new Resource(ResourceType.gems, 1000));
                upgTEOA4.AddResourceCost(new Resource(ResourceType.runestones, 500));
                upgTEOA4.AddResourceCost(new Resource(ResourceType.blueprints, 200));
                upgTEOA4.AddResourceCost(new Resource(ResourceType.turds, 20));
                upgTEOA4.AddResourceCost(new Resource(ResourceType.platinumMullets, 30));
                data190.upgradeCosts.Add(upgTEOA4);

                UpgradeCost upgTEOA5 = new UpgradeCost(5);
                upgTEOA5.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgTEOA5.AddResourceCost(new Resource(ResourceType.ooze, 1000));
                upgTEOA5.AddResourceCost(new Resource(ResourceType.wood, 10000));
                upgTEOA5.AddResourceCost(new Resource(ResourceType.ore, 5000));
                upgTEOA5.AddResourceCost(new Resource(ResourceType.gems, 2000));
                upgTEOA5.AddResourceCost(new Resource(ResourceType.runestones, 1000));
                upgTEOA5.AddResourceCost(new Resource(ResourceType.blueprints, 400));
                upgTEOA5.AddResourceCost(new Resource(ResourceType.possessedLogs, 20));
                upgTEOA5.AddResourceCost(new Resource(ResourceType.platinumMullets, 40));
                data190.upgradeCosts.Add(upgTEOA5);

                UpgradeCost upgTEOA6 = new UpgradeCost(6);
                upgTEOA6.AddResourceCost(new Resource(ResourceType.mullets, 125000));
                upgTEOA6.AddResourceCost(new Resource(ResourceType.ooze, 1200));
                upgTEOA6.AddResourceCost(new Resource(ResourceType.wood, 12000));
                upgTEOA6.AddResourceCost(new Resource(ResourceType.ore, 8000));
                upgTEOA6.AddResourceCost(new Resource(ResourceType.gems, 3000));
                upgTEOA6.AddResourceCost(new Resource(ResourceType.runestones, 1500));
                upgTEOA6.AddResourceCost(new Resource(ResourceType.blueprints, 600));
                upgTEOA6.AddResourceCost(new Resource(ResourceType.brimstone, 20));
                upgTEOA6.AddResourceCost(new Resource(ResourceType.platinumMullets, 50));
                data190.upgradeCosts.Add(upgTEOA6);

                UpgradeCost upgTEOA7 = new UpgradeCost(7);
                upgTEOA7.AddResourceCost(new Resource(ResourceType.mullets, 150000));
                upgTEOA7.AddResourceCost(new Resource(ResourceType.ooze, 1500));
                upgTEOA7.AddResourceCost(new Resource(ResourceType.wood, 15000));
                upgTEOA7.AddResourceCost(new Resource(ResourceType.ore, 10000));
                upgTEOA7.AddResourceCost(new Resource(ResourceType.gems, 5000));
                upgTEOA7.AddResourceCost(new Resource(ResourceType.runestones, 2000));
                upgTEOA7.AddResourceCost(new Resource(ResourceType.blueprints, 1000));
                upgTEOA7.AddResourceCost(new Resource(ResourceType.soulStone, 20));
                upgTEOA7.AddResourceCost(new Resource(ResourceType.platinumMullets, 60));
                data190.upgradeCosts.Add(upgTEOA7);

                UpgradeCost upgTEOA8 = new UpgradeCost(8);
                upgTEOA8.AddResourceCost(new Resource(ResourceType.mullets, 175000));
                upgTEOA8.AddResourceCost(new Resource(ResourceType.ooze, 2000));
                upgTEOA8.AddResourceCost(new Resource(ResourceType.wood, 20000));
                upgTEOA8.AddResourceCost(new Resource(ResourceType.ore, 15000));
                upgTEOA8.AddResourceCost(new Resource(ResourceType.gems, 8000));
                upgTEOA8.AddResourceCost(new Resource(ResourceType.runestones, 3000));
                upgTEOA8.AddResourceCost(new Resource(ResourceType.blueprints, 1500));
                upgTEOA8.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 20));
                upgTEOA8.AddResourceCost(new Resource(ResourceType.platinumMullets, 70));
                data190.upgradeCosts.Add(upgTEOA8);

                UpgradeCost upgTEOA9 = new UpgradeCost(9);
                upgTEOA9.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upgTEOA9.AddResourceCost(new Resource(ResourceType.ooze, 2500));
                upgTEOA9.AddResourceCost(new Resource(ResourceType.wood, 25000));
                upgTEOA9.AddResourceCost(new Resource(ResourceType.ore, 20000));
                upgTEOA9.AddResourceCost(new Resource(ResourceType.gems, 10000));
                upgTEOA9.AddResourceCost(new Resource(ResourceType.runestones, 4000));
                upgTEOA9.AddResourceCost(new Resource(ResourceType.blueprints, 2000));
                upgTEOA9.AddResourceCost(new Resource(ResourceType.redprints, 20));
                upgTEOA9.AddResourceCost(new Resource(ResourceType.platinumMullets, 80));
                data190.upgradeCosts.Add(upgTEOA9);

                // Mullets rise by 25000 from 25000 to 200000, then 250000 at level 10. Blueprints
                // grow from 50 at level 2 to 2500 at level 10.
                UpgradeCost upgTEOA10 = new UpgradeCost(10);
                upgTEOA10.AddResourceCost(new Resource(ResourceType.mullets, 250000));
                upgTEOA10.AddResourceCost(new Resource(ResourceType.ooze, 3000));
                upgTEOA10.AddResourceCost(new Resource(ResourceType.wood, 30000));
                upgTEOA10.AddResourceCost(new Resource(ResourceType.ore, 24000));
                upgTEOA10.AddResourceCost(new Resource(ResourceType.gems, 12000));
                upgTEOA10.AddResourceCost(new Resource(ResourceType.runestones, 5000));
                upgTEOA10.AddResourceCost(new Resource(ResourceType.blueprints, 2500));
                upgTEOA10.AddResourceCost(new Resource(ResourceType.cubicTurdconia, 20));
                upgTEOA10.AddResourceCost(new Resource(ResourceType.platinumMullets, 100));
                data190.upgradeCosts.Add(upgTEOA10);
                
                // Returns the eye definition with nine cost entries.
                return data190;
            // Grants flat talent points, starting at 5 and adding perLevelIncrease 5. It is
            // unlocked through expeditions.
            case 200:
                // Cynical Lute of the Cataclysm
                ArtifactData data200 = new ArtifactData()
                {
                    id = 200,
                    name = "Cynical Lute of the Cataclysm",
                    desc = "Despite the name, this lute is rather pleasant and embues all heroes around it with some extra talent... points",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/200"),
                    bonusType = GlobalModTypes.talentPoints,
                    baseBonus = 5,
                    upgradeDisplayType = UpgradeDisplayType.flat,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 5,
                    decayRate = 0,
                    chargeForFirstLevel = 18, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 12, 
                    maxLevel = 10, // lvl 55 total
                    unlockedBy = UnlockType.expedition
                };

                // Ooze is exactly one hundredth of the mullet cost at every level. For example,
                // 30000 mullets with 300 ooze at level 2, and 270000 with 2700 at level 10.
                // Mullets rise by 30000 per level.
                UpgradeCost upgCLotC2 = new UpgradeCost(2);
                upgCLotC2.AddResourceCost(new Resource(ResourceType.mullets, 30000));
                upgCLotC2.AddResourceCost(new Resource(ResourceType.ooze, 300));
                data200.upgradeCosts.Add(upgCLotC2);

                // PlatinumMullets are absent at level 2. From level 3 they start at 5 and rise by
                // 5 per level to 40.
                UpgradeCost upgCLotC3 = new UpgradeCost(3);
                upgCLotC3.AddResourceCost(new Resource(ResourceType.mullets, 60000));
                upgCLotC3.AddResourceCost(new Resource(ResourceType.platinumMullets, 5));
                upgCLotC3.AddResourceCost(new Resource(ResourceType.ooze, 600));
                data200.upgradeCosts.Add(upgCLotC3);

                UpgradeCost upgCLotC4 = new UpgradeCost(4);
                upgCLotC4.AddResourceCost(new Resource(ResourceType.mullets, 90000));
                upgCLotC4.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgCLotC4.AddResourceCost(new Resource(ResourceType.ooze, 900));
                data200.upgradeCosts.Add(upgCLotC4);

                UpgradeCost upgCLotC5 = new UpgradeCost(5);
                upgCLotC5.AddResourceCost(new Resource(ResourceType.mullets, 120000));
                upgCLotC5.AddResourceCost(new Resource(ResourceType.platinumMullets, 15));
                upgCLotC5.AddResourceCost(new Resource(ResourceType.ooze, 1200));
                data200.upgradeCosts.Add(upgCLotC5);

                // Items start at level 6: 2011 at 5 and then 10, followed by 2042 at 10, 15 and 20
                // for levels 8–10.
                UpgradeCost upgCLotC6 = new UpgradeCost(6);
                upgCLotC6.AddResourceCost(new Resource(ResourceType.mullets, 150000));
                upgCLotC6.AddResourceCost(new Resource(ResourceType.platinumMullets, 20));
                upgCLotC6.AddResourceCost(new Resource(ResourceType.ooze, 1500));
                upgCLotC6.AddItemCost(new Item(2011, 1, Rarity.common, 5)); // Tears of Parenting
                data200.upgradeCosts.Add(upgCLotC6);

                UpgradeCost upgCLotC7 = new UpgradeCost(7);
                upgCLotC7.AddResourceCost(new Resource(ResourceType.mullets, 180000));
                upgCLotC7.AddResourceCost(new Resource(ResourceType.platinumMullets, 25));
                upgCLotC7.AddResourceCost(new Resource(ResourceType.ooze, 1800));
                upgCLotC7.AddItemCost(new Item(2011, 1, Rarity.common, 10)); // Tears of Parenting
                data200.upgradeCosts.Add(upgCLotC7);

                UpgradeCost upgCLotC8 = new UpgradeCost(8);
                upgCLotC8.AddResourceCost(new Resource(ResourceType.mullets, 210000));
                upgCLotC8.AddResourceCost(new Resource(ResourceType.platinumMullets, 30));
                upgCLotC8.AddResourceCost(new Resource(ResourceType.ooze, 2100));
                upgCLotC8.AddItemCost(new Item(2042, 1, Rarity.common, 10)); // Atomic Brush
                data200.upgradeCosts.Add(upgCLotC8);

                UpgradeCost upgCLotC9 = new UpgradeCost(9);
                upgCLotC9.AddResourceCost(new Resource(ResourceType.mullets, 240000));
                upgCLotC9.AddResourceCost(new Resource(ResourceType.platinumMullets, 35));
                upgCLotC9.AddResourceCost(new Resource(ResourceType.ooze, 2400));
                upgCLotC9.AddItemCost(new Item(2042, 1, Rarity.common, 15)); // Atomic Brush
                data200.upgradeCosts.Add(upgCLotC9);

                UpgradeCost upgCLotC10 = new UpgradeCost(10);
                upgCLotC10.AddResourceCost(new Resource(ResourceType.mullets, 270000));
                upgCLotC10.AddResourceCost(new Resource(ResourceType.platinumMullets, 40));
                upgCLotC10.AddResourceCost(new Resource(ResourceType.ooze, 2700));
                upgCLotC10.AddItemCost(new Item(2042, 1, Rarity.common, 20)); // Atomic Brush
                data200.upgradeCosts.Add(upgCLotC10);
                
                // Returns the lute definition with nine cost entries.
                return data200;
            // Equipment rarity multiplier, unlocked by building. Its charge figures of 10 plus 10
            // are the lowest among the ten-level artifacts here.
            case 209:
                ArtifactData data209 = new ArtifactData()
                {
                    id = 209,
                    name = "Silver Signet of the Spiked Stallion",
                    desc = "This coin is so rare that it increases the rarity of everything around it for miles... but only once, and only when something is first found",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/209"),
                    bonusType = GlobalModTypes.equipmentRarity,
                    baseBonus = 1.05,
                    upgradeDisplayType = UpgradeDisplayType.xMultiplier,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.05,
                    decayRate = 0,
                    chargeForFirstLevel = 10, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 10, 
                    maxLevel = 10, // lvl 55 total
                    unlockedBy = UnlockType.building
                };

                // VileOoze stays at 5 at every level. From level 3, each level adds a new rare
                // type at 10, and the earlier ones grow by 5 per level.
                UpgradeCost upgSSotSS2 = new UpgradeCost(2);
                upgSSotSS2.AddResourceCost(new Resource(ResourceType.mullets, 40000));
                upgSSotSS2.AddResourceCost(new Resource(ResourceType.vileOoze, 5));
                upgSSotSS2.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                data209.upgradeCosts.Add(upgSSotSS2);

                // The types are added in the order possessedLogs (3), brimstone (4), soulStone
                // (5), irradiatedRunestones (6), redprints (7), turds (8), cubicTurdconia (9).
                UpgradeCost upgSSotSS3 = new UpgradeCost(3);
                upgSSotSS3.AddResourceCost(new Resource(ResourceType.mullets, 80000));
                upgSSotSS3.AddResourceCost(new Resource(ResourceType.vileOoze, 5));
                upgSSotSS3.AddResourceCost(new Resource(ResourceType.possessedLogs, 10));
                upgSSotSS3.AddResourceCost(new Resource(ResourceType.platinumMullets, 15));
                data209.upgradeCosts.Add(upgSSotSS3);

                UpgradeCost upgSSotSS4 = new UpgradeCost(4);
                upgSSotSS4.AddResourceCost(new Resource(ResourceType.mullets, 120000));
                upgSSotSS4.AddResourceCost(new Resource(ResourceType.vileOoze, 5));
                upgSSotSS4.AddResourceCost(new Resource(ResourceType.possessedLogs, 15));
                upgSSotSS4.AddResourceCost(new Resource(ResourceType.brimstone, 10));
                upgSSotSS4.AddResourceCost(new Resource(ResourceType.platinumMullets, 20));
                data209.upgradeCosts.Add(upgSSotSS4);

                UpgradeCost upgSSotSS5 = new UpgradeCost(5);
                upgSSotSS5.AddResourceCost(new Resource(ResourceType.mullets, 160000));
                upgSSotSS5.AddResourceCost(new Resource(ResourceType.vileOoze, 5));
                upgSSotSS5.AddResourceCost(new Resource(ResourceType.possessedLogs, 20));
                upgSSotSS5.AddResourceCost(new Resource(ResourceType.brimstone, 15));
                upgSSotSS5.AddResourceCost(new Resource(ResourceType.soulStone, 10));
                upgSSotSS5.AddResourceCost(new Resource(ResourceType.platinumMullets, 25));
                data209.upgradeCosts.Add(upgSSotSS5);

                UpgradeCost upgSSotSS6 = new UpgradeCost(6);
                upgSSotSS6.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upgSSotSS6.AddResourceCost(new Resource(ResourceType.vileOoze, 5));
                upgSSotSS6.AddResourceCost(new Resource(ResourceType.possessedLogs, 25));
                upgSSotSS6.AddResourceCost(new Resource(ResourceType.brimstone, 20));
                upgSSotSS6.AddResourceCost(new Resource(ResourceType.soulStone, 15));
                upgSSotSS6.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 10));
                upgSSotSS6.AddResourceCost(new Resource(ResourceType.platinumMullets, 30));
                data209.upgradeCosts.Add(upgSSotSS6);

                // Mullets rise by 40000 from 40000 to 200000 at level 6. Level 7 keeps 200000, and
                // levels 8–10 go 240000, 280000, 320000. PlatinumMullets rise by 5 from 10 to 50.
                UpgradeCost upgSSotSS7 = new UpgradeCost(7);
                upgSSotSS7.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upgSSotSS7.AddResourceCost(new Resource(ResourceType.vileOoze, 5));
                upgSSotSS7.AddResourceCost(new Resource(ResourceType.possessedLogs, 30));
                upgSSotSS7.AddResourceCost(new Resource(ResourceType.brimstone, 25));
                upgSSotSS7.AddResourceCost(new Resource(ResourceType.soulStone, 20));
                upgSSotSS7.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 15));
                upgSSotSS7.AddResourceCost(new Resource(ResourceType.redprints, 10));
                upgSSotSS7.AddResourceCost(new Resource(ResourceType.platinumMullets, 35));
                data209.upgradeCosts.Add(upgSSotSS7);

                UpgradeCost upgSSotSS8 = new UpgradeCost(8);
                upgSSotSS8.AddResourceCost(new Resource(ResourceType.mullets, 240000));
                upgSSotSS8.AddResourceCost(new Resource(ResourceType.vileOoze, 5));
                upgSSotSS8.AddResourceCost(new Resource(ResourceType.possessedLogs, 35));
                upgSSotSS8.AddResourceCost(new Resource(ResourceType.brimstone, 30));
                upgSSotSS8.AddResourceCost(new Resource(ResourceType.soulStone, 25));
                upgSSotSS8.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 20));
                upgSSotSS8.AddResourceCost(new Resource(ResourceType.redprints, 15));
                upgSSotSS8.AddResourceCost(new Resource(ResourceType.turds, 10));
                upgSSotSS8.AddResourceCost(new Resource(ResourceType.platinumMullets, 40));
                data209.upgradeCosts.Add(upgSSotSS8);

                UpgradeCost upgSSotSS9 = new UpgradeCost(9);
                upgSSotSS9.AddResourceCost(new Resource(ResourceType.mullets, 280000));
                upgSSotSS9.AddResourceCost(new Resource(ResourceType.vileOoze, 5));
                upgSSotSS9.AddResourceCost(new Resource(ResourceType.possessedLogs, 40));
                upgSSotSS9.AddResourceCost(new Resource(ResourceType.brimstone, 35));
                upgSSotSS9.AddResourceCost(new Resource(ResourceType.soulStone, 30));
                upgSSotSS9.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 25));
                upgSSotSS9.AddResourceCost(new Resource(ResourceType.redprints, 20));
                upgSSotSS9.AddResourceCost(new Resource(ResourceType.turds, 15));
                upgSSotSS9.AddResourceCost(new Resource(ResourceType.cubicTurdconia, 10));
                upgSSotSS9.AddResourceCost(new Resource(ResourceType.platinumMullets, 45));
                data209.upgradeCosts.Add(upgSSotSS9);

                UpgradeCost upgSSotSS10 = new UpgradeCost(10);
                upgSSotSS10.AddResourceCost(new Resource(ResourceType.mullets, 320000));
                upgSSotSS10.AddResourceCost(new Resource(ResourceType.vileOoze, 5));
                upgSSotSS10.AddResourceCost(new Resource(ResourceType.possessedLogs, 45));
                upgSSotSS10.AddResourceCost(new Resource(ResourceType.brimstone, 40));
                upgSSotSS10.AddResourceCost(new Resource(ResourceType.soulStone, 35));
                upgSSotSS10.AddResourceCost(new Resource(ResourceType.irradiatedRunestones, 30));
                upgSSotSS10.AddResourceCost(new Resource(ResourceType.redprints, 25));
                upgSSotSS10.AddResourceCost(new Resource(ResourceType.turds, 20));
                upgSSotSS10.AddResourceCost(new Resource(ResourceType.cubicTurdconia, 15));
                upgSSotSS10.AddResourceCost(new Resource(ResourceType.platinumMullets, 50));
                data209.upgradeCosts.Add(upgSSotSS10);

                // Returns the signet definition with nine cost entries.
                return data209;
            // Drop rate multiplier, unlocked by building, with the same charge figures as case
            // 209.
            case 210:
                // Charmed Coin of the Serendipitous Stag
                ArtifactData data210 = new ArtifactData()
                {
                    id = 210,
                    name = "Charmed Coin of the Serendipitous Stag",
                    desc = "This coin is imbued with pure luck and causes your enemies to get butterfingers and just drop their best stuff more often",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/210"),
                    bonusType = GlobalModTypes.dropRate,
                    baseBonus = 1.05,
                    upgradeDisplayType = UpgradeDisplayType.xMultiplier,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.05,
                    decayRate = 0,
                    chargeForFirstLevel = 10, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 10, 
                    maxLevel = 10, // lvl 55 total
                    unlockedBy = UnlockType.building
                };

                // Level 2 asks for one item. Levels 3–9 each ask for three different item ids at
                // an equal count: 10 for levels 3–5, 15 for 6–8 and 20 for level 9. No item id
                // repeats within this table.
                UpgradeCost upgCCotSS2 = new UpgradeCost(2);
                upgCCotSS2.AddResourceCost(new Resource(ResourceType.mullets, 50000));
                upgCCotSS2.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgCCotSS2.AddItemCost(new Item(2000,1, Rarity.common, 10));
                data210.upgradeCosts.Add(upgCCotSS2);

                UpgradeCost upgCCotSS3 = new UpgradeCost(3);
                upgCCotSS3.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgCCotSS3.AddResourceCost(new Resource(ResourceType.platinumMullets, 20));
                upgCCotSS3.AddItemCost(new Item(2001,1, Rarity.common, 10));
                upgCCotSS3.AddItemCost(new Item(2002,1, Rarity.common, 10));
                upgCCotSS3.AddItemCost(new Item(2003,1, Rarity.common, 10));
                data210.upgradeCosts.Add(upgCCotSS3);

                UpgradeCost upgCCotSS4 = new UpgradeCost(4);
                // Mullets rise by 50000 from 50000 to 400000, then 500000. PlatinumMullets go 10,
                // 20, 30, 40, 45, 50, 60, 75, 100.
                upgCCotSS4.AddResourceCost(new Resource(ResourceType.mullets, 150000));
                upgCCotSS4.AddResourceCost(new Resource(ResourceType.platinumMullets, 30));
                upgCCotSS4.AddItemCost(new Item(2004,1, Rarity.common, 10));
                upgCCotSS4.AddItemCost(new Item(2005,1, Rarity.common, 10));
                upgCCotSS4.AddItemCost(new Item(2006,1, Rarity.common, 10));
                data210.upgradeCosts.Add(upgCCotSS4);

                UpgradeCost upgCCotSS5 = new UpgradeCost(5);
                upgCCotSS5.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upgCCotSS5.AddResourceCost(new Resource(ResourceType.platinumMullets, 40));
                upgCCotSS5.AddItemCost(new Item(2007,1, Rarity.common, 10));
                upgCCotSS5.AddItemCost(new Item(2010,1, Rarity.common, 10));
                upgCCotSS5.AddItemCost(new Item(2014,1, Rarity.common, 10));
                data210.upgradeCosts.Add(upgCCotSS5);

                UpgradeCost upgCCotSS6 = new UpgradeCost(6);
                upgCCotSS6.AddResourceCost(new Resource(ResourceType.mullets, 250000));
                upgCCotSS6.AddResourceCost(new Resource(ResourceType.platinumMullets, 45));
                upgCCotSS6.AddItemCost(new Item(2018,1, Rarity.common, 15));
                upgCCotSS6.AddItemCost(new Item(2024,1, Rarity.common, 15));
                upgCCotSS6.AddItemCost(new Item(2027,1, Rarity.common, 15));
                data210.upgradeCosts.Add(upgCCotSS6);

                UpgradeCost upgCCotSS7 = new UpgradeCost(7);
                upgCCotSS7.AddResourceCost(new Resource(ResourceType.mullets, 300000));
                upgCCotSS7.AddResourceCost(new Resource(ResourceType.platinumMullets, 50));
                upgCCotSS7.AddItemCost(new Item(2028,1, Rarity.common, 15));
                upgCCotSS7.AddItemCost(new Item(2037,1, Rarity.common, 15));
                upgCCotSS7.AddItemCost(new Item(2040,1, Rarity.common, 15));
                data210.upgradeCosts.Add(upgCCotSS7);

                UpgradeCost upgCCotSS8 = new UpgradeCost(8);
                upgCCotSS8.AddResourceCost(new Resource(ResourceType.mullets, 350000));
                upgCCotSS8.AddResourceCost(new Resource(ResourceType.platinumMullets, 60));
                upgCCotSS8.AddItemCost(new Item(2045,1, Rarity.common, 15));
                upgCCotSS8.AddItemCost(new Item(2046,1, Rarity.common, 15));
                upgCCotSS8.AddItemCost(new Item(2063,1, Rarity.common, 15));
                data210.upgradeCosts.Add(upgCCotSS8);

                UpgradeCost upgCCotSS9 = new UpgradeCost(9);
                upgCCotSS9.AddResourceCost(new Resource(ResourceType.mullets, 400000));
                upgCCotSS9.AddResourceCost(new Resource(ResourceType.platinumMullets, 75));
                upgCCotSS9.AddItemCost(new Item(2078,1, Rarity.common, 20));
                upgCCotSS9.AddItemCost(new Item(2079,1, Rarity.common, 20));
                upgCCotSS9.AddItemCost(new Item(2085,1, Rarity.common, 20));
                data210.upgradeCosts.Add(upgCCotSS9);

                // Level 10 asks for four consecutive item ids, 2503 to 2506, at 5 each. It is the
                // smallest item count since level 2.
                UpgradeCost upgCCotSS10 = new UpgradeCost(10);
                upgCCotSS10.AddResourceCost(new Resource(ResourceType.mullets, 500000));
                upgCCotSS10.AddResourceCost(new Resource(ResourceType.platinumMullets, 100));
                upgCCotSS10.AddItemCost(new Item(2503,1, Rarity.common, 5));
                upgCCotSS10.AddItemCost(new Item(2504,1, Rarity.common, 5));
                upgCCotSS10.AddItemCost(new Item(2505,1, Rarity.common, 5));
                upgCCotSS10.AddItemCost(new Item(2506,1, Rarity.common, 5));
                data210.upgradeCosts.Add(upgCCotSS10);

                // Returns the coin definition with nine cost entries.
                return data210;
            
            // Resurrection speed multiplier, unlocked through expeditions.
            case 211:
                // Vile Vat of Slimy Skulls
                ArtifactData data211 = new ArtifactData()
                {
                    id = 211,
                    name = "Vile Vat of Slimy Skulls",
                    desc = "This uber gross testiment to death actually makes you come back to life more quickly.",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/211"),
                    bonusType = GlobalModTypes.rezSpeed,
                    baseBonus = 1.05,
                    upgradeDisplayType = UpgradeDisplayType.xMultiplier,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.05,
                    decayRate = 0,
                    chargeForFirstLevel = 20, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 15, 
                    maxLevel = 10, // lvl 55 total
                    unlockedBy = UnlockType.expedition
                };

                // Mullets rise by 20000 per level from 20000 to 180000. Ooze is exactly one
                // hundredth of that at every level, 200 to 1800.
                UpgradeCost upgVVOSS2 = new UpgradeCost(2);
                upgVVOSS2.AddResourceCost(new Resource(ResourceType.mullets, 20000));
                upgVVOSS2.AddResourceCost(new Resource(ResourceType.ooze, 200));
                upgVVOSS2.AddResourceCost(new Resource(ResourceType.turds, 5));
                data211.upgradeCosts.Add(upgVVOSS2);

                // Turds rise by 5 from 5 to 40 at level 9, then 50 at level 10. PlatinumMullets
                // start at level 3 at 5 and rise by 5 to 40.
                UpgradeCost upgVVOSS3 = new UpgradeCost(3);
                upgVVOSS3.AddResourceCost(new Resource(ResourceType.mullets, 40000));
                upgVVOSS3.AddResourceCost(new Resource(ResourceType.platinumMullets, 5));
                upgVVOSS3.AddResourceCost(new Resource(ResourceType.ooze, 400));
                upgVVOSS3.AddResourceCost(new Resource(ResourceType.turds, 10));
                data211.upgradeCosts.Add(upgVVOSS3);

                UpgradeCost upgVVOSS4 = new UpgradeCost(4);
                upgVVOSS4.AddResourceCost(new Resource(ResourceType.mullets, 60000));
                upgVVOSS4.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgVVOSS4.AddResourceCost(new Resource(ResourceType.ooze, 600));
                upgVVOSS4.AddResourceCost(new Resource(ResourceType.turds, 15));
                data211.upgradeCosts.Add(upgVVOSS4);

                UpgradeCost upgVVOSS5 = new UpgradeCost(5);
                upgVVOSS5.AddResourceCost(new Resource(ResourceType.mullets, 80000));
                upgVVOSS5.AddResourceCost(new Resource(ResourceType.platinumMullets, 15));
                upgVVOSS5.AddResourceCost(new Resource(ResourceType.ooze, 800));
                upgVVOSS5.AddResourceCost(new Resource(ResourceType.turds, 20));
                data211.upgradeCosts.Add(upgVVOSS5);

                // Item 2520 joins at level 6 at 2 and rises by 2 per level to 10 at level 10.
                UpgradeCost upgVVOSS6 = new UpgradeCost(6);
                upgVVOSS6.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgVVOSS6.AddResourceCost(new Resource(ResourceType.platinumMullets, 20));
                upgVVOSS6.AddResourceCost(new Resource(ResourceType.ooze, 1000));
                upgVVOSS6.AddResourceCost(new Resource(ResourceType.turds, 25));
                upgVVOSS6.AddItemCost(new Item(2520, 1, Rarity.common, 2)); // scrolls
                data211.upgradeCosts.Add(upgVVOSS6);

                UpgradeCost upgVVOSS7 = new UpgradeCost(7);
                upgVVOSS7.AddResourceCost(new Resource(ResourceType.mullets, 120000));
                upgVVOSS7.AddResourceCost(new Resource(ResourceType.platinumMullets, 25));
                upgVVOSS7.AddResourceCost(new Resource(ResourceType.ooze, 1200));
                upgVVOSS7.AddResourceCost(new Resource(ResourceType.turds, 30));
                upgVVOSS7.AddItemCost(new Item(2520, 1, Rarity.common, 4)); // scrolls
                data211.upgradeCosts.Add(upgVVOSS7);

                UpgradeCost upgVVOSS8 = new UpgradeCost(8);
                upgVVOSS8.AddResourceCost(new Resource(ResourceType.mullets, 140000));
                upgVVOSS8.AddResourceCost(new Resource(ResourceType.platinumMullets, 30));
                upgVVOSS8.AddResourceCost(new Resource(ResourceType.ooze, 1400));
                upgVVOSS8.AddResourceCost(new Resource(ResourceType.turds, 35));
                upgVVOSS8.AddItemCost(new Item(2520, 1, Rarity.common, 6)); // scrolls
                data211.upgradeCosts.Add(upgVVOSS8);

                UpgradeCost upgVVOSS9 = new UpgradeCost(9);
                upgVVOSS9.AddResourceCost(new Resource(ResourceType.mullets, 160000));
                upgVVOSS9.AddResourceCost(new Resource(ResourceType.platinumMullets, 35));
                upgVVOSS9.AddResourceCost(new Resource(ResourceType.ooze, 1600));
                upgVVOSS9.AddResourceCost(new Resource(ResourceType.turds, 40));
                upgVVOSS9.AddItemCost(new Item(2520, 1, Rarity.common, 8)); // scrolls
                data211.upgradeCosts.Add(upgVVOSS9);

                UpgradeCost upgVVOSS10 = new UpgradeCost(10);
                upgVVOSS10.AddResourceCost(new Resource(ResourceType.mullets, 180000));
                upgVVOSS10.AddResourceCost(new Resource(ResourceType.platinumMullets, 40));
                upgVVOSS10.AddResourceCost(new Resource(ResourceType.ooze, 1800));
                upgVVOSS10.AddResourceCost(new Resource(ResourceType.turds, 50));
                upgVVOSS10.AddItemCost(new Item(2520, 1, Rarity.common, 10)); // scrolls
                data211.upgradeCosts.Add(upgVVOSS10);

                // Returns the vat definition with nine cost entries.
                return data211;
            // Study speed multiplier, unlocked by tunnel.
            case 220:
                // Energy Bar of Eternity
                ArtifactData data220 = new ArtifactData()
                {
                    id = 220,
                    name = "Energy Bar of Eternity",
                    desc = "Just being around this energy bar gives your heroes the added focus and energy to study like crazy.  Sounds like a dumb infomercial but it is true!",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/220"),
                    bonusType = GlobalModTypes.studySpeed,
                    baseBonus = 1.05,
                    upgradeDisplayType = UpgradeDisplayType.xMultiplier,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.05,
                    decayRate = 0,
                    chargeForFirstLevel = 20, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 25, 
                    maxLevel = 10, // lvl 55 total
                    unlockedBy = UnlockType.tunnel
                };

                // Mullets rise by 75000 from 75000 to 600000, then 750000. PlatinumMullets rise by
                // 10 from 10 to 80, then 100.
                UpgradeCost upgEOE2 = new UpgradeCost(2);
                upgEOE2.AddResourceCost(new Resource(ResourceType.mullets, 75000));
                upgEOE2.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                upgEOE2.AddItemCost(new Item(2007,1,Rarity.common,10));
                upgEOE2.AddItemCost(new Item(2008,1,Rarity.common,10));
                upgEOE2.AddItemCost(new Item(2009,1,Rarity.common,10));
                data220.upgradeCosts.Add(upgEOE2);

                // Levels 2–5 each ask for three item ids at an equal count, growing 10, 15, 20,
                // 25.
                UpgradeCost upgEOE3 = new UpgradeCost(3);
                upgEOE3.AddResourceCost(new Resource(ResourceType.mullets, 150000));
                upgEOE3.AddResourceCost(new Resource(ResourceType.platinumMullets, 20));
                upgEOE3.AddItemCost(new Item(2013,1,Rarity.common,15));
                upgEOE3.AddItemCost(new Item(2024,1,Rarity.common,15));
                upgEOE3.AddItemCost(new Item(2025,1,Rarity.common,15));
                data220.upgradeCosts.Add(upgEOE3);

                UpgradeCost upgEOE4 = new UpgradeCost(4);
                upgEOE4.AddResourceCost(new Resource(ResourceType.mullets, 225000));
                upgEOE4.AddResourceCost(new Resource(ResourceType.platinumMullets, 30));
                upgEOE4.AddItemCost(new Item(2037,1,Rarity.common,20));
                upgEOE4.AddItemCost(new Item(2038,1,Rarity.common,20));
                upgEOE4.AddItemCost(new Item(2039,1,Rarity.common,20));
                data220.upgradeCosts.Add(upgEOE4);

                UpgradeCost upgEOE5 = new UpgradeCost(5);
                upgEOE5.AddResourceCost(new Resource(ResourceType.mullets, 300000));
                upgEOE5.AddResourceCost(new Resource(ResourceType.platinumMullets, 40));
                upgEOE5.AddItemCost(new Item(2045,1,Rarity.common,25));
                upgEOE5.AddItemCost(new Item(2061,1,Rarity.common,25));
                upgEOE5.AddItemCost(new Item(2073,1,Rarity.common,25));
                data220.upgradeCosts.Add(upgEOE5);

                // From level 6 each level asks for two items: 30 each at level 6, then 10 each
                // through level 9. Level 10 asks for 2 of item 2900 and 1 of item 2901.
                UpgradeCost upgEOE6 = new UpgradeCost(6);
                upgEOE6.AddResourceCost(new Resource(ResourceType.mullets, 375000));
                upgEOE6.AddResourceCost(new Resource(ResourceType.platinumMullets, 50));
                upgEOE6.AddItemCost(new Item(2075,1,Rarity.common,30));
                upgEOE6.AddItemCost(new Item(2085,1,Rarity.common,30));
                data220.upgradeCosts.Add(upgEOE6);

                UpgradeCost upgEOE7 = new UpgradeCost(7);
                upgEOE7.AddResourceCost(new Resource(ResourceType.mullets, 450000));
                upgEOE7.AddResourceCost(new Resource(ResourceType.platinumMullets, 60));
                upgEOE7.AddItemCost(new Item(2502,1,Rarity.common,10));
                upgEOE7.AddItemCost(new Item(2503,1,Rarity.common,10));
                data220.upgradeCosts.Add(upgEOE7);

                UpgradeCost upgEOE8 = new UpgradeCost(8);
                upgEOE8.AddResourceCost(new Resource(ResourceType.mullets, 525000));
                upgEOE8.AddResourceCost(new Resource(ResourceType.platinumMullets, 70));
                upgEOE8.AddItemCost(new Item(2506,1,Rarity.common,10));
                upgEOE8.AddItemCost(new Item(2510,1,Rarity.common,10));
                data220.upgradeCosts.Add(upgEOE8);

                UpgradeCost upgEOE9 = new UpgradeCost(9);
                upgEOE9.AddResourceCost(new Resource(ResourceType.mullets, 600000));
                upgEOE9.AddResourceCost(new Resource(ResourceType.platinumMullets, 80));
                upgEOE9.AddItemCost(new Item(2511,1,Rarity.common,10));
                upgEOE9.AddItemCost(new Item(2515,1,Rarity.common,10));
                data220.upgradeCosts.Add(upgEOE9);

                UpgradeCost upgEOE10 = new UpgradeCost(10);
                upgEOE10.AddResourceCost(new Resource(ResourceType.mullets, 750000));
                upgEOE10.AddResourceCost(new Resource(ResourceType.platinumMullets, 100));
                upgEOE10.AddItemCost(new Item(2900,1,Rarity.common,2));
                upgEOE10.AddItemCost(new Item(2901,1,Rarity.common,1));
                data220.upgradeCosts.Add(upgEOE10);
                
                // Returns the energy bar definition with nine cost entries.
                return data220;
            // Airship XP multiplier with step 0.1. It is unlocked by building, with charge 25 plus
            // 20.
            case 250:
                // Like cases 134, 135, 136, 141, 155, 160 and 209, this case has no name comment
                // above its initializer.
                ArtifactData data250 = new ArtifactData()
                {
                    id = 250,
                    name = "Wings of the Valkyrye",
                    desc = "These magical wings seem to be made of bread, but they still inexplicably boost your heroes' airship XP gain",
                    icon = Resources.Load<Sprite>("Icons/Artifacts/250"),
                    bonusType = GlobalModTypes.airshipXP,
                    baseBonus = 1.1,
                    upgradeDisplayType = UpgradeDisplayType.xMultiplier,
                    bonusIncreaseMethod = IncreaseType.additive,
                    perLevelIncrease = 0.1,
                    decayRate = 0,
                    chargeForFirstLevel = 25, // lvl 2
                    chargeIncreaseMethod = IncreaseType.additive,
                    chargeIncreaseAmount = 20, 
                    maxLevel = 10, // lvl 55 total
                    unlockedBy = UnlockType.building
                };

                // Each level through 7 adds one new resource at 50, while the earlier ones grow by
                // 25 per level. The order is sprockets (2), sproings (3), canvas (4), floatstones
                // (5), powerSpheres (6), focusingLens (7).
                UpgradeCost upgWOTV2 = new UpgradeCost(2);
                upgWOTV2.AddResourceCost(new Resource(ResourceType.mullets, 100000));
                upgWOTV2.AddResourceCost(new Resource(ResourceType.sprockets, 50));
                upgWOTV2.AddResourceCost(new Resource(ResourceType.platinumMullets, 10));
                data250.upgradeCosts.Add(upgWOTV2);

                UpgradeCost upgWOTV3 = new UpgradeCost(3);
                upgWOTV3.AddResourceCost(new Resource(ResourceType.mullets, 200000));
                upgWOTV3.AddResourceCost(new Resource(ResourceType.sprockets, 75));
                upgWOTV3.AddResourceCost(new Resource(ResourceType.sproings, 50));
                upgWOTV3.AddResourceCost(new Resource(ResourceType.platinumMullets, 15));
                data250.upgradeCosts.Add(upgWOTV3);

                UpgradeCost upgWOTV4 = new UpgradeCost(4);
                upgWOTV4.AddResourceCost(new Resource(ResourceType.mullets, 300000));
                upgWOTV4.AddResourceCost(new Resource(ResourceType.sprockets, 100));
                upgWOTV4.AddResourceCost(new Resource(ResourceType.sproings, 75));
                upgWOTV4.AddResourceCost(new Resource(ResourceType.canvas, 50));
                upgWOTV4.AddResourceCost(new Resource(ResourceType.platinumMullets, 20));
                data250.upgradeCosts.Add(upgWOTV4);

                UpgradeCost upgWOTV5 = new UpgradeCost(5);
                upgWOTV5.AddResourceCost(new Resource(ResourceType.mullets, 400000));
                upgWOTV5.AddResourceCost(new Resource(ResourceType.sprockets, 125));
                upgWOTV5.AddResourceCost(new Resource(ResourceType.sproings, 100));
                upgWOTV5.AddResourceCost(new Resource(ResourceType.canvas, 75));
                upgWOTV5.AddResourceCost(new Resource(ResourceType.floatstones, 50));
                upgWOTV5.AddResourceCost(new Resource(ResourceType.platinumMullets, 25));
                data250.upgradeCosts.Add(upgWOTV5);

                UpgradeCost upgWOTV6 = new UpgradeCost(6);
                upgWOTV6.AddResourceCost(new Resource(ResourceType.mullets, 500000));
                upgWOTV6.AddResourceCost(new Resource(ResourceType.sprockets, 150));
                upgWOTV6.AddResourceCost(new Resource(ResourceType.sproings, 125));
                upgWOTV6.AddResourceCost(new Resource(ResourceType.canvas, 100));
                upgWOTV6.AddResourceCost(new Resource(ResourceType.floatstones, 75));
                upgWOTV6.AddResourceCost(new Resource(ResourceType.powerSpheres, 50));
                upgWOTV6.AddResourceCost(new Resource(ResourceType.platinumMullets, 30));
                data250.upgradeCosts.Add(upgWOTV6);

                UpgradeCost upgWOTV7 = new UpgradeCost(7);
                upgWOTV7.AddResourceCost(new Resource(ResourceType.mullets, 600000));
                upgWOTV7.AddResourceCost(new Resource(ResourceType.sprockets, 175));
                upgWOTV7.AddResourceCost(new Resource(ResourceType.sproings, 150));
                upgWOTV7.AddResourceCost(new Resource(ResourceType.canvas, 125));
                upgWOTV7.AddResourceCost(new Resource(ResourceType.floatstones, 100));
                upgWOTV7.AddResourceCost(new Resource(ResourceType.powerSpheres, 75));
                upgWOTV7.AddResourceCost(new Resource(ResourceType.focusingLens, 50));
                upgWOTV7.AddResourceCost(new Resource(ResourceType.platinumMullets, 40));
                data250.upgradeCosts.Add(upgWOTV7);

                // Levels 8–10 add no new type and keep growing the existing six by 25 each.
                // Sprockets reach 250 at level 10.
                UpgradeCost upgWOTV8 = new UpgradeCost(8);
                upgWOTV8.AddResourceCost(new Resource(ResourceType.mullets, 700000));
                upgWOTV8.AddResourceCost(new Resource(ResourceType.sprockets, 200));
                upgWOTV8.AddResourceCost(new Resource(ResourceType.sproings, 175));
                upgWOTV8.AddResourceCost(new Resource(ResourceType.canvas, 150));
                upgWOTV8.AddResourceCost(new Resource(ResourceType.floatstones, 125));
                upgWOTV8.AddResourceCost(new Resource(ResourceType.powerSpheres, 100));
                upgWOTV8.AddResourceCost(new Resource(ResourceType.focusingLens, 75));
                upgWOTV8.AddResourceCost(new Resource(ResourceType.platinumMullets, 45));
                data250.upgradeCosts.Add(upgWOTV8);

                UpgradeCost upgWOTV9 = new UpgradeCost(9);
                upgWOTV9.AddResourceCost(new Resource(ResourceType.mullets, 800000));
                upgWOTV9.AddResourceCost(new Resource(ResourceType.sprockets, 225));
                upgWOTV9.AddResourceCost(new Resource(ResourceType.sproings, 200));
                upgWOTV9.AddResourceCost(new Resource(ResourceType.canvas, 175));
                upgWOTV9.AddResourceCost(new Resource(ResourceType.floatstones, 150));
                upgWOTV9.AddResourceCost(new Resource(ResourceType.powerSpheres, 125));
                upgWOTV9.AddResourceCost(new Resource(ResourceType.focusingLens, 100));
                upgWOTV9.AddResourceCost(new Resource(ResourceType.platinumMullets, 50));
                data250.upgradeCosts.Add(upgWOTV9);

                // Mullets rise by 100000 from 100000 to 800000, then 1000000. PlatinumMullets go
                // 10, 15, 20, 25, 30, 40, 45, 50, 75.
                UpgradeCost upgWOTV10 = new UpgradeCost(10);
                upgWOTV10.AddResourceCost(new Resource(ResourceType.mullets, 1000000));
                upgWOTV10.AddResourceCost(new Resource(ResourceType.sprockets, 250));
                upgWOTV10.AddResourceCost(new Resource(ResourceType.sproings, 225));
                upgWOTV10.AddResourceCost(new Resource(ResourceType.canvas, 200));
                upgWOTV10.AddResourceCost(new Resource(ResourceType.floatstones, 175));
                upgWOTV10.AddResourceCost(new Resource(ResourceType.powerSpheres, 150));
                upgWOTV10.AddResourceCost(new Resource(ResourceType.focusingLens, 125));
                upgWOTV10.AddResourceCost(new Resource(ResourceType.platinumMullets, 75));
                data250.upgradeCosts.Add(upgWOTV10);

                // Returns the wings definition with nine cost entries.
                return data250;
            // Reached for any id without a case, including negative numbers and the gaps between
            // listed ids. It logs once per miss and returns null, so callers that take ids from
            // outside artifactIdList must check for null.
            default:
                Debug.Log("Looks like I am returning null");
                return null;
        }
        
    }

    /// <summary>
    /// Returns the artifacts whose unlockedBy equals unlockType, in artifactIdList order. Every
    /// call builds all 35 artifacts, so the sprite loads and object allocation happen for the ones
    /// that are then dropped. For example, UnlockType.byDefault yields ids 90, 94, 100, 103 and
    /// 105, and UnlockType.faction yields only 124. A type that no artifact uses gives an empty
    /// list, never null.
    /// </summary>
    public List<ArtifactData> GetUnlockableArtifacts(UnlockType unlockType)
    {
        // A new list on each call, so callers may add to it or clear it without affecting other
        // calls.
        List<ArtifactData> unlockables = new List<ArtifactData>();
         // loop through id list, only add if are unlockable
        foreach(int id in artifactIdList)
        {
            // The result is read directly in the next step without a null check. This works
            // because every id in artifactIdList has a case in GetArtifactData. An id added to the
            // list without a case would produce null here, and reading unlockedBy would then throw
            // a NullReferenceException.
            ArtifactData data = GetArtifactData(id);
            // A plain enum equality test. UnlockType.expedition matches ten artifacts (101, 102,
            // 116, 119, 120, 134, 150, 151, 200, 211), building matches six, tunnel five and
            // undecided three.
            if(data.unlockedBy == unlockType)
            {
                // Each ArtifactData added here is the instance just built, so it is not shared
                // with any other call.
                unlockables.Add(data);
            }
        }
        // Returns the filtered list, which is empty when no listed artifact uses unlockType.
        return unlockables;
    }
} // end of ArtifactDatabase

/*
 * Rebuilds the building catalogue in fortress.buildingData from fixed tables each time
 * BuildBuildingDatabase runs. NewBuilding, or Producer, which wraps it, creates a BuildingData and
 * adds it to the list. It also stores that building's two cost resources, base cost and base
 * construction time in fields. Every Upgrade and Stars call after it attaches to that current
 * building and is priced from those fields through Cost. The order of calls therefore matters: an
 * upgrade listed before its building's NewBuilding would attach to, and be priced like, the
 * previous building.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Fills Fortress.buildingData.
// Upgrade 5 is construction (level 1) and then renovation "stars": reaching star n unlocks upgrade n-1, so a building
// has stars up to its highest upgrade id + 1. Upgrades 0-4 are only those the code reads. An upgrade is worth its base
// effect at level 1 (construction sets upgrade 0 to level 1, a star sets the next one to level 1); UpgradeCost level L
// (L >= 2) is the price and the increase for reaching level L. Costs are in two resources, the second at half the amount.
public partial class BuildingDatabase : MonoBehaviour
{
    public BuildingDatabase() {
    }

    /// <summary>
    /// State for the building being defined. NewBuilding sets all of these, and Upgrade, Stars,
    /// NewUpgrade and Cost read them until the next NewBuilding call replaces them.
    /// </summary>
    private BuildingData building;
    private ResourceType costA, costB;
    private double baseCost;
    private float baseTime;

    public void BuildBuildingDatabase()
    {
        // Clearing first means a second call rebuilds the list instead of adding a duplicate of
        // every building.
        fortress.buildingData.Clear();

        // PRODUCERS: id, name, resource, seconds per production cycle, cost resources, base cost, construction seconds, upgrade 4
        Producer(1, "Mullet Farm", ResourceType.mullets, 8, ResourceType.mullets, ResourceType.ooze, 40, 60,
            "Ooze Press", "Battles give more ooze");
        // Producer prices come from the base cost. The Mullet Farm above is built (star level 1)
        // for ceil(40) = 40 mullets and ceil(40 / 2) = 20 ooze, taking 60 seconds.
        Producer(2, "Sawmill", ResourceType.wood, 12, ResourceType.mullets, ResourceType.ooze, 120, 120,
            "Power Tools", "Everything is built faster");
        Producer(3, "Quarry", ResourceType.ore, 16, ResourceType.wood, ResourceType.mullets, 150, 240,
            "Foreman HQ", "Construction costs less and foremen train faster");
        Producer(4, "Gem Mine", ResourceType.gems, 24, ResourceType.ore, ResourceType.wood, 200, 480,
            "Oozeracion", "Chance for a battle to also give basic resources");
        // Passing null for upgrade 4 makes Producer stop after upgrades 0 to 3 and call Stars(4),
        // so this building has one star fewer than the other producers.
        Producer(5, "Runestone Gate", ResourceType.runestones, 36, ResourceType.gems, ResourceType.ore, 250, 900,
            null, null);
        Producer(6, "Architectnodrome", ResourceType.blueprints, 60, ResourceType.runestones, ResourceType.gems, 300, 1800,
            "Research Papers", "More XP for every feature");

        // PASSIVE: id, name, description, type, resource made (none), cost resources, base cost, construction seconds; then its upgrades:
        // id, name, description, base effect, increase type, increase per level, display, max level
        NewBuilding(10, "Tavern", "Heroes come here to drink and to be hired.", BuildingType.Passive, ResourceType.none, ResourceType.wood, ResourceType.none, 80, 30);
        // The Tavern's second cost resource is none, so Cost charges wood only. Level 1 of this
        // upgrade (id 0): mult = 1.6^0 * 1 = 1, so it costs ceil(80 * 0.5) = 40 wood and takes 30
        // * 0.25 = 7.5 seconds.
        Upgrade(0, "Bigger Crowd", "Heroes for hire at each refresh", 3, IncreaseType.linear, 1, UpgradeDisplayType.integer, 5);
        Upgrade(1, "Better Clientele", "Rarity of the heroes who show up", 0, IncreaseType.linear, 1, UpgradeDisplayType.integer, 5);
        // The 0.9 is stored as the increaseAmount of every level's UpgradeCost, like the increase
        // argument of every other Upgrade call.
        Upgrade(2, "Faster Turnover", "Time until new heroes show up", 3600, IncreaseType.multiplicative, 0.9, UpgradeDisplayType.time, 10);
        Upgrade(3, "Talent Scouts", "Better odds of rare heroes", 0.05, IncreaseType.linear, 0.05, UpgradeDisplayType.xMultiplier, 10);
        Upgrade(4, "Staff Training", "Hired heroes start with better stats", 0.05, IncreaseType.linear, 0.05, UpgradeDisplayType.xMultiplier, 10);
        // The Tavern's star 2 costs 80 * 4 = 320 wood and takes 30 * 2 = 60 seconds. Star 5 costs
        // 80 * 64 = 5120 wood and takes 480 seconds.
        Stars(5);

        NewBuilding(15, "Portal Room", "The portalogist makes maps and opens portals to new areas.", BuildingType.Passive, ResourceType.none, ResourceType.mullets, ResourceType.ooze, 150, 600);
        Upgrade(0, "Better Compasses", "Chance to unlock a new map", 0.05, IncreaseType.linear, 0.05, UpgradeDisplayType.xMultiplier, 10);
        Upgrade(1, "Cheaper Ink", "Map fragments needed to unlock a map", 0.95, IncreaseType.multiplicative, 0.95, UpgradeDisplayType.percent, 10);
        Upgrade(2, "Spy Drones", "Travel faster through secret areas", 0.05, IncreaseType.linear, 0.05, UpgradeDisplayType.xMultiplier, 10);
        Upgrade(3, "Portal Discount", "Map fragments needed to enter an infinity portal", 0.95, IncreaseType.multiplicative, 0.95, UpgradeDisplayType.percent, 10);
        Upgrade(4, "Nullifying Machine", "Enemies in infinity portals grow stronger more slowly", 1.05, IncreaseType.multiplicative, 1.05, UpgradeDisplayType.percent, 10);
        Stars(5);

        NewBuilding(20, "Forge", "The blacksmith salvages, rerolls, upgrades and crafts equipment.", BuildingType.Passive, ResourceType.none, ResourceType.ore, ResourceType.wood, 200, 900);
        Upgrade(0, "Apprentices", "More blacksmith XP", 0.1, IncreaseType.linear, 0.1, UpgradeDisplayType.xMultiplier, 10);
        Upgrade(1, "Recipe Books", "Unlocks new craft recipes at levels 2 to 5", 1, IncreaseType.linear, 1, UpgradeDisplayType.integer, 5);
        Upgrade(2, "Quality Forge", "Crafted equipment is more likely to be rare", 0.05, IncreaseType.linear, 0.05, UpgradeDisplayType.xMultiplier, 10);
        Upgrade(3, "Thrifty Smithing", "Blacksmith work costs less", 0.05, IncreaseType.linear, 0.05, UpgradeDisplayType.xMultiplier, 10);
        Upgrade(4, "Artifact Scraper", "Enemies drop more items", 0.05, IncreaseType.linear, 0.05, UpgradeDisplayType.xMultiplier, 10);
        Stars(5);

        NewBuilding(25, "Artifactory", "Stores and charges artifacts.", BuildingType.Passive, ResourceType.none, ResourceType.gems, ResourceType.ore, 300, 1200);
        Upgrade(0, "Charging Coils", "Artifacts charge faster", 0.1, IncreaseType.linear, 0.1, UpgradeDisplayType.xMultiplier, 10);
        Upgrade(1, "Polishing Kits", "Artifact upgrades cost less", 1.05, IncreaseType.linear, 0.05, UpgradeDisplayType.percent, 10);
        Upgrade(2, "More Chargers", "Charge one more artifact at a time", 1, IncreaseType.linear, 1, UpgradeDisplayType.integer, 5);
        Upgrade(3, "Relic Hunting", "Finds a new artifact at levels 2 to 6", 1, IncreaseType.linear, 1, UpgradeDisplayType.integer, 6);
        Upgrade(4, "Power Lenses", "Artifacts are more powerful", 0.05, IncreaseType.linear, 0.05, UpgradeDisplayType.xMultiplier, 10);
        Stars(5);

        NewBuilding(30, "Explorer's Guild", "Sends teams out on expeditions.", BuildingType.Passive, ResourceType.none, ResourceType.wood, ResourceType.gems, 1000, 1800);
        Upgrade(0, "Notice Board", "More expeditions to choose from", 1, IncreaseType.linear, 1, UpgradeDisplayType.integer, 10);
        Upgrade(1, "Recruiting", "Unlocks another expedition team", 1, IncreaseType.linear, 1, UpgradeDisplayType.integer, 9);
        Upgrade(2, "Team Training", "More upgrade points for each expedition team", 1, IncreaseType.linear, 1, UpgradeDisplayType.integer, 10);
        // Only upgrades 0 to 2 exist here, so Stars(3) keeps the star count at the highest upgrade
        // id plus one.
        Stars(3);

        NewBuilding(35, "Lab", "Research teams study new bonuses here.", BuildingType.Passive, ResourceType.none, ResourceType.runestones, ResourceType.gems, 800, 2400);
        Upgrade(0, "Better Beakers", "Research is more efficient", 0.05, IncreaseType.linear, 0.05, UpgradeDisplayType.xMultiplier, 10);
        Upgrade(1, "Faster Centrifuges", "Research goes faster", 0.05, IncreaseType.linear, 0.05, UpgradeDisplayType.xMultiplier, 10);
        Upgrade(2, "Inspiration", "Chance for a team to get two hours of progress at once", 0.02, IncreaseType.linear, 0.02, UpgradeDisplayType.percent, 10);
        Upgrade(3, "New Studies", "Unlocks new research at levels 1 to 5", 1, IncreaseType.linear, 1, UpgradeDisplayType.integer, 5);
        Upgrade(4, "Peer Review", "Research bonuses are stronger", 0.05, IncreaseType.linear, 0.05, UpgradeDisplayType.xMultiplier, 10);
        Stars(5);

        NewBuilding(40, "OMEGA Mullet Shrine", "Grants blessings in return for offerings.", BuildingType.Passive, ResourceType.none, ResourceType.gems, ResourceType.runestones, 2000, 3000);
        Upgrade(0, "More Altars", "One more blessing slot", 1, IncreaseType.linear, 1, UpgradeDisplayType.integer, 5);
        Upgrade(1, "Longer Prayers", "Blessings last longer", 0.1, IncreaseType.linear, 0.1, UpgradeDisplayType.xMultiplier, 10);
        Upgrade(2, "Devotion", "Rewards at levels 3, 5, 6, 7, 9 and 10", 1, IncreaseType.linear, 1, UpgradeDisplayType.integer, 10);
        Upgrade(3, "Exclusivity", "Better kinds of blessings are offered", 1, IncreaseType.linear, 1, UpgradeDisplayType.integer, 5);
        Upgrade(4, "Holy Power", "Blessings are stronger", 0.05, IncreaseType.linear, 0.05, UpgradeDisplayType.xMultiplier, 10);
        Stars(5);

        NewBuilding(45, "Library", "Heroes study books here.", BuildingType.Passive, ResourceType.none, ResourceType.blueprints, ResourceType.runestones, 1500, 3600);
        Upgrade(0, "More Shelves", "Two new books at levels 2, 3 and 4", 1, IncreaseType.linear, 1, UpgradeDisplayType.integer, 4);
        Upgrade(1, "Reading Lamps", "Study goes faster", 0.05, IncreaseType.linear, 0.05, UpgradeDisplayType.xMultiplier, 10);
        Upgrade(2, "Librarians", "Workers help studying more", 0.05, IncreaseType.linear, 0.05, UpgradeDisplayType.xMultiplier, 10);
        Upgrade(3, "Eureka", "Chance for a burst of study progress", 0.02, IncreaseType.linear, 0.02, UpgradeDisplayType.percent, 10);
        Upgrade(4, "Annotations", "Books give bigger bonuses", 0.05, IncreaseType.linear, 0.05, UpgradeDisplayType.xMultiplier, 10);
        Stars(5);

        NewBuilding(48, "Garden", "Grows plants and bioengineers new ones.", BuildingType.Passive, ResourceType.none, ResourceType.wood, ResourceType.blueprints, 20000, 3600);
        Upgrade(0, "More Plots", "Unlocks another garden plot", 1, IncreaseType.linear, 1, UpgradeDisplayType.integer, 10);
        Upgrade(1, "Gene Splicer", "Bioengineering goes faster", 1.1, IncreaseType.linear, 0.1, UpgradeDisplayType.xMultiplier, 10);
        Upgrade(2, "Fertilizer", "Bigger harvests", 1.1, IncreaseType.linear, 0.1, UpgradeDisplayType.xMultiplier, 10);
        Upgrade(3, "Better Hoes", "Faster replanting and preparing", 1.1, IncreaseType.linear, 0.1, UpgradeDisplayType.xMultiplier, 10);
        Upgrade(4, "Compost", "A harvest also gives back some of the previous plant", 0.05, IncreaseType.linear, 0.05, UpgradeDisplayType.percent, 10);
        Stars(5);

        NewBuilding(51, "Marketplace", "Houses the alchemist, the apothecary and the bazaar.", BuildingType.Passive, ResourceType.none, ResourceType.mullets, ResourceType.ooze, 300, 600);
        Upgrade(0, "Bigger Vats", "Alchemy converts faster", 0.05, IncreaseType.linear, 0.05, UpgradeDisplayType.xMultiplier, 10);
        // Unlike the multiplicative 0.95 discounts elsewhere, this one is linear with a negative
        // increase of -0.05 per level.
        Upgrade(1, "Cheap Reagents", "Alchemy conversions cost less", 0.95, IncreaseType.linear, -0.05, UpgradeDisplayType.percent, 10);
        Upgrade(2, "Indolence Tank", "Bonus bazaar upgrade points", 1, IncreaseType.linear, 1, UpgradeDisplayType.integer, 10);
        // Three upgrades, so three stars.
        Stars(3);

        NewBuilding(55, "Barracks", "Room for more heroes.", BuildingType.Passive, ResourceType.none, ResourceType.mullets, ResourceType.wood, 500, 900);
        Upgrade(0, "More Beds", "Room for one more hero", 1, IncreaseType.linear, 1, UpgradeDisplayType.integer, 5);
        Upgrade(1, "Meet and Greet", "Hiring heroes costs less", 0.95, IncreaseType.multiplicative, 0.95, UpgradeDisplayType.percent, 10);
        Upgrade(2, "Guild Hall", "Heroes gain more activity XP", 0.05, IncreaseType.linear, 0.05, UpgradeDisplayType.xMultiplier, 10);
        Stars(3);

        // Upgrade 1 is the cap on every resource (Resource.Gain reads it even before it is unlocked).
        NewBuilding(60, "Storage Shed", "Storage for items and resources.", BuildingType.Passive, ResourceType.none, ResourceType.wood, ResourceType.ore, 800, 1800);
        Upgrade(0, "Bigger Stacks", "Maximum stack size of items", 10, IncreaseType.linear, 5, UpgradeDisplayType.integer, 10);
        // Upgrade id 1 is priced with the factor 1 + 0.25 * 1 = 1.25 on both cost and time, the
        // same as every other upgrade with id 1.
        Upgrade(1, "Resource Vault", "Maximum amount of each resource", 1e8, IncreaseType.multiplicative, 10, UpgradeDisplayType.integer, 10);
        Upgrade(2, "Equipment Racks", "More equipment slots", 2, IncreaseType.linear, 2, UpgradeDisplayType.integer, 10);
        Upgrade(3, "Bigger Bags", "More adventure bag slots", 1, IncreaseType.linear, 1, UpgradeDisplayType.integer, 10);
        Upgrade(4, "Shelving", "More consumable and material slots", 1, IncreaseType.linear, 1, UpgradeDisplayType.integer, 10);
        Stars(5);

        // Upgrade 0 = class level cap (classUpgradeAnchors.levelOfClasses), 1 = class XP bonus (bonusClassXP), 2 = talent points.
        NewBuilding(65, "Training Hall", "Heroes train their classes and skills here.", BuildingType.Passive, ResourceType.none, ResourceType.blueprints, ResourceType.runestones, 2000, 3600);
        Upgrade(0, "Advanced Classes", "Highest class level heroes can reach", 10, IncreaseType.linear, 5, UpgradeDisplayType.integer, 10);
        Upgrade(1, "Tutors", "More class XP", 0.1, IncreaseType.linear, 0.1, UpgradeDisplayType.xMultiplier, 10);
        Upgrade(2, "Senior Class Job Center", "Extra talent points for every hero", 1, IncreaseType.linear, 1, UpgradeDisplayType.integer, 10);
        Stars(3);

        // SPECIAL: generates a worker every day (a bit faster for each upgrade level).
        NewBuilding(500, "Foreman Quarters", "Houses workers. A new worker shows up every day.", BuildingType.Special, ResourceType.none, ResourceType.wood, ResourceType.ore, 600, 600);
        // A base effect of 0 means the first level adds nothing beyond the base. Later levels
        // carry an increase of 2.
        Upgrade(0, "Bunk Beds", "Room for more workers", 0, IncreaseType.linear, 2, UpgradeDisplayType.integer, 10);
        // 86400 seconds is one day. Each level's cost entry carries 0.985 as its increase.
        Upgrade(1, "Recruiting Posters", "Time until a new worker shows up", 86400, IncreaseType.multiplicative, 0.985, UpgradeDisplayType.time, 10);
        // The Foreman Quarters has two upgrades, so it gets two stars.
        Stars(2);
    }

    /// <summary>
    /// Starts a new building. Everything passed here, except what goes into BuildingData, is held
    /// in fields only for the Upgrade and Stars calls that follow.
    /// </summary>
    private void NewBuilding(int id, string name, string desc, BuildingType type, ResourceType produced, ResourceType costA, ResourceType costB, double baseCost, float baseTime)
    {
        // BuildingData gets only identity and type. Prices are applied per upgrade level by Cost,
        // not stored on the building.
        building = new BuildingData(id) { buildingName = name, buildingDesc = desc, buildingType = type, resourceProduced = produced };
        fortress.buildingData.Add(building);
        this.costA = costA;
        this.costB = costB;
        this.baseCost = baseCost;
        this.baseTime = baseTime;
    }

    // Producers: 0 amount per cycle, 1 seconds per cycle, 2 chance of the rare resource, 3 chance to double, 4 the building's own bonus.
    private void Producer(int id, string name, ResourceType produced, double seconds, ResourceType costA, ResourceType costB, double baseCost, float baseTime, string upgrade4, string upgrade4Desc)
    {
        // The description is built from the enum's name: ResourceType.wood yields "Produces
        // wood.".
        NewBuilding(id, name, "Produces " + produced + ".", BuildingType.Producer, produced, costA, costB, baseCost, baseTime);
        Upgrade(0, "Production Amount", produced + " made each cycle", 1, IncreaseType.linear, 1, UpgradeDisplayType.integer, 25);
        // The seconds argument is the base cycle time, so each producer's speed upgrade starts at
        // its own cycle length.
        Upgrade(1, "Production Speed", "Seconds per production cycle", seconds, IncreaseType.multiplicative, 0.92, UpgradeDisplayType.time, 20);
        Upgrade(2, "Rare Finds", "Chance to make the rare resource instead", 0.005, IncreaseType.linear, 0.005, UpgradeDisplayType.percent, 10);
        Upgrade(3, "Double Up", "Chance to make twice as much", 0.02, IncreaseType.linear, 0.02, UpgradeDisplayType.percent, 10);
        // Without a fourth upgrade the renovation track ends at star 4, which keeps stars equal to
        // the highest upgrade id (3) plus one.
        if (upgrade4 == null)
        {
            Stars(4);
            return;
        }
        Upgrade(4, upgrade4, upgrade4Desc, 0.05, IncreaseType.linear, 0.05, UpgradeDisplayType.xMultiplier, 10);
        Stars(5);
    }

    /// <summary>
    /// Adds one UpgradeCost for each level from 1 to maxLevel. Every level needs 1 space, and the
    /// same increase is stored on each level.
    /// </summary>
    private void Upgrade(int id, string name, string desc, double baseEffect, IncreaseType increaseType, double increase, UpgradeDisplayType display, int maxLevel)
    {
        BuildingUpgradeData upgrade = NewUpgrade(id, name, desc, baseEffect, increaseType, display, maxLevel);
        for (int level = 1; level <= maxLevel; level++)
        {
            // The price grows by 1.6x per level, and higher upgrade ids cost 25% more per id step.
            // Example, Mullet Farm upgrade 0, level 3: mult = 2.56, so Cost gets 1.28. That gives
            // ceil(40 * 1.28) = 52 mullets and ceil(51.2 / 2) = 26 ooze.
            double mult = Math.Pow(1.6, level - 1) * (1 + 0.25 * id);
            // Time grows by only 1.4x per level from a quarter of the construction time. For the
            // same example, 60 * 0.25 * 1.96 = 29.4 seconds.
            upgrade.AddUpgradeCost(Cost(level, 0.5 * mult, 1, baseTime * 0.25f * (float)(Math.Pow(1.4, level - 1) * (1 + 0.25 * id)), increase));
        }
    }

    // Upgrade 5: level 1 builds the building, levels 2 to maxStars renovate it.
    private void Stars(int maxStars)
    {
        // Stars always use upgrade id 5 with a base effect of 1, so construction and renovations
        // share one upgrade whose level is the star count.
        BuildingUpgradeData upgrade = NewUpgrade(5, "Renovation", "Construct the building, then renovate it to unlock its next upgrade", 1, IncreaseType.linear, UpgradeDisplayType.integer, maxStars);
        // Construction costs exactly the base cost (and half of it in the second resource), takes
        // the base time and needs 5 space. That is more space than any later level uses.
        upgrade.AddUpgradeCost(Cost(1, 1, 5, baseTime, 1));
        for (int level = 2; level <= maxStars; level++)
        {
            // Renovation to star L costs 4^(L-1) times the base cost and takes 2^(L-1) times the
            // base time, needing 2 space. Mullet Farm star 5: 40 * 256 = 10240 mullets, 5120 ooze,
            // 60 * 16 = 960 seconds.
            upgrade.AddUpgradeCost(Cost(level, Math.Pow(4, level - 1), 2, baseTime * (float)Math.Pow(2, level - 1), 1));
        }
    }

    private BuildingUpgradeData NewUpgrade(int id, string name, string desc, double baseEffect, IncreaseType increaseType, UpgradeDisplayType display, int maxLevel)
    {
        // The icon path combines building id and upgrade id: the Tavern's upgrade 0 loads
        // "Icons/Upgrades/10-0". If no sprite is found there, Resources.Load returns null.
        string icon = "Icons/Upgrades/" + building.id + "-" + id;
        // The same description and the same sprite are used for both the upgrade and its effect.
        BuildingUpgradeData upgrade = new BuildingUpgradeData
        {
            upgradeID = id, upgradeName = name, upgradeDesc = desc, upgradeEffectDesc = desc,
            effectAmountBase = baseEffect, increaseType = increaseType, upgradeDisplayType = display, maxLevel = maxLevel,
            upgradeImage = Resources.Load<Sprite>(icon), upgradeEffectImage = Resources.Load<Sprite>(icon)
        };
        // Attaches to whichever building NewBuilding created last, so at least one NewBuilding
        // call must come before any Upgrade or Stars call.
        building.AddBuildingUpgradeData(upgrade);
        return upgrade;
    }

    private UpgradeCost Cost(int level, double costMult, double space, float seconds, double increase)
    {
        // Space, time and increase are set per level here. Resource amounts are added below from
        // the current building's fields.
        UpgradeCost cost = new UpgradeCost(level) { spaceUsed = space, timeToComplete = seconds, increaseAmount = increase };
        // Math.Ceiling rounds up, so a fractional price such as 51.2 becomes 52 and no cost rounds
        // down to zero.
        cost.AddResourceCost(new Resource(costA, Math.Ceiling(baseCost * costMult)));
        // Buildings whose second resource is none, like the Tavern, get a single-resource cost.
        if (costB != ResourceType.none)
        {
            // The second resource is half of the unrounded amount, rounded up separately: 51.2 / 2
            // = 25.6 becomes 26, not half of 52.
            cost.AddResourceCost(new Resource(costB, Math.Ceiling(baseCost * costMult / 2)));
        }
        return cost;
    }
}

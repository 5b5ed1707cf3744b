/*
 * Tracks one hero activity's level and experience, and supplies its display text and the game
 * feature it belongs to. GainExp raises the level one step at a time against a threshold that
 * keeps growing, and GetLevelBonusMult turns the level into a bonus whose increments shrink.
 * OozeCollecting is a per-tick payout that reads the level from the hero passed in rather than
 * from this object, and pays ooze or occasionally vile ooze through the player. ShowTooltip joins
 * three text lookups, and those lookups and the feature mapping all switch on the activity field.
 * A new Activities value therefore needs a case in each switch, or it gets placeholder text and
 * the general activities feature.
 */
using System;
using UnityEngine;

/// <summary>
/// Marked [Serializable], and every field is public, so a serializer stores the whole state shown
/// below.
/// </summary>
[Serializable]
public class Activity
{
    /// <summary>
    /// Which activity this record tracks; all three text lookups and GetRequiredFeatureForActivity
    /// switch on this value.
    /// </summary>
    public Activities activity;
    /// <summary>
    /// Starts at 1 through the Activities constructor; both the title tiers and GetLevelBonusMult
    /// read it.
    /// </summary>
    public int level;
    /// <summary>
    /// exp is cumulative and is not reset on level-up. expNext is the total exp needed for the next
    /// level, and expLast is the threshold just passed, so the current level spans expLast to
    /// expNext.
    /// </summary>
    public double exp, expNext, expLast;

    /// <summary>
    /// Leaves every field at its default: level 0, all exp 0, and activity at the enum's zero
    /// value. Use the Activities overload to get the starting values.
    /// </summary>
    public Activity()
    {

    }

    /// <summary>
    /// Starts a fresh activity at level 1, with 150 total exp needed to reach level 2.
    /// </summary>
    public Activity(Activities act)
    {
        activity = act;
        level = 1;
        exp = 0;
        expLast = 0;
        expNext = 150;
    }

    /// <summary>
    /// Adds exp and levels up at most once per call, even when amount crosses several thresholds.
    /// If exp is still at or past expNext afterwards, a later call with any amount, even zero,
    /// levels again. Returns true only when a level was gained.
    /// </summary>
    public bool GainExp(double amount)
    {        
        exp += amount;
        // Reaching the threshold exactly counts: at level 1, a total of exactly 150 levels up.
        if (exp >= expNext)
        {
            level++;
            expLast = expNext;
            // The level is raised first, so the growth term uses the new level. From the start,
            // passing 150 gives level 2, expLast 150 and expNext 150 + 2^1.5 * 220 ≈ 150 + 622 =
            // 772.
            expNext += (Math.Pow(level, 1.5)) * 220;            
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Grants the ooze one hero collects over duration. The level comes from
    /// hero.GetActivityProgress rather than from this instance, so the result does not depend on
    /// which Activity object the call is made on.
    /// </summary>
    public void OozeCollecting(GameManager GM, Hero hero, float duration)
    {
        // Heroes doing anything else return here, and the player's resources are left untouched.
        if (hero.activity != Activities.oozeCollecting)
            return;

        // Base yield is level * duration / 360. A level-3 collector over a duration of 120 yields
        // 3 * 120 / 360 = 1.0.
        double amount = (hero.GetActivityProgress(Activities.oozeCollecting).level * duration) / 360.0f;
        // The passive's value is added as a fraction on top; a value of 0.25 turns 1.0 into 1.25.
        if (hero.passiveAbility.passiveType == HeroPassiveType.oozeCollectBoost)
            amount *= 1.0f + hero.passiveAbility.value;

        // Rolls against 2.5% scaled by the player's rare-resource multiplier. With a multiplier of
        // 1, about one roll in forty pays vile ooze. If the product exceeds 1, a roll between 0
        // and 1 always falls below it. Exactly one of the two resources is granted per call.
        if (CustomFunctions.GetRandomNumber(0, 1)
            < 0.025 * GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.rareResourceChance, GM).calcMultValue)
        {
            // Vile ooze pays a fifth of the computed amount, and no regular ooze is granted on
            // that tick.
            GM.player.GainResource(ResourceType.vileOoze, amount / 5, GM, false, false);
        }
        else
        {
            GM.player.GainResource(ResourceType.ooze, amount, GM, false, false);
        }
    }

    /// <summary>
    /// Sums a geometric series. Level 1 gives 0.04, level 2 adds 0.04 * 0.94 for 0.0776, and level
    /// 3 reaches about 0.1129. Each level adds 6% less than the one before, so the total approaches
    /// 0.04 / 0.06 ≈ 0.667 without reaching it. A level of 0 or below returns 0.
    /// </summary>
    public double GetLevelBonusMult()
    {
        // inc is the step for the current level and shrinks by 6% after each one.
        double inc = 0.04;
        double sum = 0;
        for (int i = 0; i < level; i++)
        {
            sum += inc;
            inc *= 0.94;
        }
        return sum;
    }

    /// <summary>
    /// Builds a rich-text tooltip. The first line holds the activity name in bold, underlined
    /// size-16 text with the level; the level title and the description follow on separate lines.
    /// isButton appends a click hint after a blank line.
    /// </summary>
    public string ShowTooltip(bool isButton = false)
    {
        string head = ReturnActivityName();
        string title = ReturnActivityTitle();
        string desc = ReturnActivityDesc();

        // The level shown and the title tier both come from this instance's level field, so they
        // always agree.
        string tip = "<b><u><size=16>" + head + "</size></u></b> - Level " + level + "\n" + title + "\n" + desc;

        if (isButton)
            tip += "\n\nClick to change this hero's activity";

        return tip;
    }

    /// <summary>
    /// Maps the activity to its display verb; any Activities value without a case shows placeholder
    /// text.
    /// </summary>
    public string ReturnActivityName()
    {
        string actName = "";

        // Several display names differ from the enum names: forge shows as Blacksmithing, and maps
        // as Portal Polishing.
        switch (activity)
        {
            case Activities.alchemy:
                actName = "Alchemizing";
                break;
            case Activities.apothecary:
                actName = "Potioneering";
                break;
            case Activities.artifacts:
                actName = "Artificing";
                break;
            case Activities.blessing:
                actName = "Blessing";
                break;
            case Activities.build:
                actName = "Building";
                break;
            case Activities.forge:
                actName = "Blacksmithing";
                break;
            case Activities.expedition:
                actName = "Expeditioning";
                break;
            case Activities.explore:
                actName = "Adventuring";
                break;
            case Activities.garden:
                actName = "Gardening";
                break;
            case Activities.gather:
                actName = "Gathering";
                break;
            case Activities.idle:
                actName = "Idling";
                break;
            case Activities.maps:                
                actName = "Portal Polishing";
                break;
            case Activities.oozeCollecting:
                actName = "Ooze Collecting";
                break;
            case Activities.research:
                actName = "Researching";
                break;
            case Activities.sail:
                actName = "Sailing";
                break;
            case Activities.study:
                actName = "Studying";
                break;
            case Activities.tavern:
                actName = "Tavernkeeping";
                break;
            default:
                actName = "Need description";
                break;
        }

        return actName;
    }

    /// <summary>
    /// Picks a title from seven level tiers shared by all activities: 1–2, 3–4, 5–6, 7–8, 9–10,
    /// 11–15, and 16 up. For example, alchemy at level 9 gets the fifth title. Every branch
    /// returns, so no case needs a break. Levels of 0 or below land in the first tier.
    /// </summary>
    public string ReturnActivityTitle()
    {
        switch (activity)
        {
            case Activities.alchemy:
                if (level <= 2)
                    return "Alchemy Idiot";
                else if (level <= 4)
                    return "Aspiring Alchemist";
                else if (level <= 6)
                    return "Dabbling Alchemist";
                else if (level <= 8)
                    return "Adequate Alchemist";
                else if (level <= 10)
                    return "Crafty Alchemist";
                else if (level <= 15)
                    return "Astounding Alchemist";
                else
                    return "Alchemy Genius";
            case Activities.apothecary:
                if (level <= 2)
                    return "Potion Spiller";
                else if (level <= 4)
                    return "Potion Taster";
                else if (level <= 6)
                    return "Potion Mixer";
                else if (level <= 8)
                    return "Potion Dabbler";
                else if (level <= 10)
                    return "Potion Designer";
                else if (level <= 15)
                    return "Precocious Potioneer";
                else
                    return "Potion Prodigy";
            case Activities.artifacts:
                if (level <= 2)
                    return "Artifact Polisher";
                else if (level <= 4)
                    return "Alright Artifactician";
                else if (level <= 6)
                    return "Automonous Artifactician";
                else if (level <= 8)
                    return "Adept Artifactician";
                else if (level <= 10)
                    return "Artful Artifactician";
                else if (level <= 15)
                    return "Amazing Artifactician";
                else
                    return "Awesome Artifactician";
            case Activities.blessing:
                if (level <= 2)
                    return "Shrine Altar Boy";
                else if (level <= 4)
                    return "Shrine Acolyte";
                else if (level <= 6)
                    return "Shrine Priest";
                else if (level <= 8)
                    return "Shrine Vicar";
                else if (level <= 10)
                    return "Shrine Bishop";
                else if (level <= 15)
                    return "Shrine Cardinal";
                else
                    return "Shrine Pope";
            case Activities.build:
                if (level <= 2)
                    return "Construction Errand Boy";
                else if (level <= 4)
                    return "Construction Lackey";
                else if (level <= 6)
                    return "Construction Amatuer";
                else if (level <= 8)
                    return "Proficient Constructioneer";
                else if (level <= 10)
                    return "Construction Adept";
                else if (level <= 15)
                    return "Construction Savant";
                else
                    return "Construction Virtuoso";
            case Activities.expedition:
                if (level <= 2)
                    return "Gets Lost Guy";
                else if (level <= 4)
                    return "Wandering Weenie";
                else if (level <= 6)
                    return "Special Scout";
                else if (level <= 8)
                    return "Decent Discoverer";
                else if (level <= 10)
                    return "Master Meanderer";
                else if (level <= 15)
                    return "Genius Galavanter";
                else
                    return "World Traveler";
            case Activities.explore:
                if (level <= 2)
                    return "Stumbler Bumbler";
                else if (level <= 4)
                    return "Monster Slapper";
                else if (level <= 6)
                    return "Monster Smasher";
                else if (level <= 8)
                    return "Monster Crusher";
                else if (level <= 10)
                    return "Monster Masher";
                else if (level <= 15)
                    return "Monster Annihilator";
                else
                    return "Monster Exterminator";
            case Activities.forge:
                if (level <= 2)
                    return "Ore Hauler";
                else if (level <= 4)
                    return "Bumbling Blacksmither";
                else if (level <= 6)
                    return "Decent Blacksmither";
                else if (level <= 8)
                    return "Proficient Blacksmither";
                else if (level <= 10)
                    return "Skilled Blacksmither";
                else if (level <= 15)
                    return "Master Blacksmither";
                else
                    return "Superlative Blacksmither";
            case Activities.garden:
                if (level <= 2)
                    return "Brown Thumb";
                else if (level <= 4)
                    return "Light Green Thumb";
                else if (level <= 6)
                    return "Goodish Gardener";
                else if (level <= 8)
                    return "Great Gardener";
                else if (level <= 10)
                    return "Green Thumb";
                else if (level <= 15)
                    return "Greenest Thumb";
                else
                    return "Godly Gardener";
            case Activities.gather:
                if (level <= 2)
                    return "Mullet Untangler";
                else if (level <= 4)
                    return "Wood Chopper";
                else if (level <= 6)
                    return "Ore Hauler";
                else if (level <= 8)
                    return "Gem Gatherer";
                else if (level <= 10)
                    return "Runestone Revealer";
                else if (level <= 15)
                    return "Blueprint Bagger";
                else
                    return "Resource Amasser";
            case Activities.idle:
                if (level <= 2)
                    return "Idling Idiot";
                else if (level <= 4)
                    return "Stupid Sluggard";
                else if (level <= 6)
                    return "Power Procrastinator";
                else if (level <= 8)
                    return "Incognito Idler";
                else if (level <= 10)
                    return "Capable Couch Potato";
                else if (level <= 15)
                    return "Stupendous Slacker";
                else
                    return "Magnificent Malingerer";
            case Activities.maps:
                if (level <= 2)
                    return "Map Doodler";
                else if (level <= 4)
                    return "Map Scribbler";
                else if (level <= 6)
                    return "Map Drawer";
                else if (level <= 8)
                    return "Map Artist";
                else if (level <= 10)
                    return "Marvelous Mapmaker";
                else if (level <= 15)
                    return "Map Maestro";
                else
                    return "Master Mapmaker";
            case Activities.oozeCollecting:
                if (level <= 2)
                    return "Ooze Hunter";
                else if (level <= 4)
                    return "Ooze Finder";
                else if (level <= 6)
                    return "Ooze Gatherer";
                // Reached only when the level is above 6, since every earlier branch returns.
                if (level <= 8)
                    return "Ooze Collector";
                else if (level <= 10)
                    return "Ooze Accumulator";
                else if (level <= 15)
                    return "Ooze Connoisseur";
                else
                    return "Ooze Authority";
            case Activities.research:
                if (level <= 2)
                    return "Lab Liability";
                else if (level <= 4)
                    return "Rookie Researcher";
                else if (level <= 6)
                    return "Regular Researcher";
                else if (level <= 8)
                    return "Reliable Researcher";
                else if (level <= 10)
                    return "Rocking Researcher";
                else if (level <= 15)
                    return "Righteous Researcher";
                else
                    return "Crackerjack Researcher";
            case Activities.sail:
                if (level <= 2)
                    return "Stupid Swab";
                else if (level <= 4)
                    return "Mediocre Mate";
                else if (level <= 6)
                    return "Bothersome Boatswain";
                else if (level <= 8)
                    return "Quality Quatermaster";
                else if (level <= 10)
                    return "Sailing Savant";
                else if (level <= 15)
                    return "Pirate Prince";
                else
                    return "Pirate King/Queen";
            case Activities.study:
                if (level <= 2)
                    return "Studying Stooge";
                else if (level <= 4)
                    return "Average Analyst";
                else if (level <= 6)
                    return "Interested Inquisitor";
                else if (level <= 8)
                    return "Passable Professor";
                else if (level <= 10)
                    return "Super Scholar";
                else if (level <= 15)
                    return "Luminous Learner";
                else
                    return "Stupendous Student";
            case Activities.tavern:
                if (level <= 2)
                    return "Scullery Maid";
                else if (level <= 4)
                    return "Tavern Wench";
                else if (level <= 6)
                    return "Wait Staff";
                else if (level <= 8)
                    return "Decent Barkeep";
                else if (level <= 10)
                    return "Shift Lead";
                else if (level <= 15)
                    return "Tavern Manager";
                else
                    return "Franchisee";
            // Unlisted activities get the same placeholder as ReturnActivityName.
            default:
                return "Need description";
        }
    }

    /// <summary>
    /// Returns an effect summary, then a blank line and an italic flavor line. The effects named
    /// here are text only and are not applied by this class.
    /// </summary>
    public string ReturnActivityDesc()
    {
        string desc;

        switch (activity)
        {
            case Activities.alchemy:
                desc = "Increases resource conversion speed.  Increases alchemy feature XP gain.\n\n" +
                    "<i>Alchemy is nonsense and standing around should not help it go faster, but here we are.</i>";
                break;
            case Activities.apothecary:
                desc = "Increases brew and distill speed.  Increases apothecary feature XP gain.\n\n" +
                    "<i>Making potions is more demanding and requires more skill than you'd think.</i>";
                break;
            case Activities.artifacts:
                desc = "Increases charging speed and artifact power.  Increases artifact feature XP gain.\n\n" +
                    "<i>Dusting a bunch of weird junk is boring, but someone has to do it.</i>";
                break;
            case Activities.blessing:
                desc = "Increases the duration and bonus size of blessings.  Increases blessing feature XP gain.\n\n" +
                    "<i>Combing the OMEGA mullet's long flowing locks and sweeping the shrine area is strangley mollifying.</i>";
                break;
            case Activities.build:
                desc = "Speeds up construction and upgrading of buildings.  Increases fortress feature XP gain.\n\n" +
                    "<i>Fetching bricks, measuring once, and cutting twice is all in a days work.</i>";
                break;
            case Activities.forge:
                desc = "Speeds up crafting time and improves crafting results.  Increases blacksmith feature XP gain.\n\n" +
                    "<i>Lugging coal for the forge and polishing his favorite anvil is exhausting work.</i>";
                break;
            case Activities.expedition:
                desc = "Shortens exepdition duration and improves results.  Increases expedition feature XP gain.\n\n" +
                    "<i>Planning routes without a GPS is painful, and packing carts and wagons by hand is worse.</i>";
                break;
            case Activities.explore:
                desc = "Wanders around fighting monsters and discovering loot.  The best way to gain character XP.\n\n" +
                    "<i>It is way more walking around with nothing happening than anything else.</i>";
                break;
            case Activities.garden:
                desc = "Increases plant yield and decreases replant and crop cycle time.  Increases garden feature XP gain.\n\n" +
                    "<i>Using hoes in the dark has never been so much fun.</i>";
                break;
            case Activities.gather:
                desc = "Decreases the time it takes each producer building to generate resources.  Increases fortress feature XP gain.\n\n" +
                    "<i>Pushing wheelbarrows around full of mullets, wood, ore, and such is brutal.</i>";
                break;
            case Activities.idle:
                desc = "Sitting around doing a whole bunch of nothing.  Also does exactly jack squat.\n\n" +
                    "<i>Someone could get used to this life of luxury... well, except for the rats and slugs.</i>";
                break;
            case Activities.maps:
                desc = "Decreases the fragment cost of maps and increases special map odds.\n\n" +
                    "<i>Who knew that making maps was such an intricate business?</i>";
                break;
            case Activities.oozeCollecting:
                desc = "Wanders around the fortress scraping (sometimes vile) ooze off the floors, walls, ceilings, sleeping people, just about everything, really.\n\n" +
                    "<i>So much ooze everywhere, where does it come from, where does it go?  I wish I knew the secret of the ooze.</i>";
                break;
            case Activities.research:
                desc = "Speeds up research and reduces the amount of resources needed to complete it.  Increases research feature XP gain\n\n" +
                    "<i>Running around and fetching obscure texts to help prove theories that result in discoveries is unsung work.</i>";
                break;
            case Activities.sail:
                desc = "TBD - not sure what sailing is going to do.\n\n" +
                    "<i>LOL, wut?.</i>";
                break;
            case Activities.study:
                desc = "Increases study speed for all heroes.  Increases library feature XP gain.\n\n" +
                    "<i>Sit around in a library all day and you end up reading a lot... and can help other people I guess.</i>";
                break;
            case Activities.tavern:
                desc = "Reduces the time between hero refreshes and increases the chances of better heroes showing up.\n\n" +
                    "<i>Waiting tables and fetching (and drinking) ale is honest work.</i>";
                break;
            default:
                desc = "Missing Desc!";
                break;
        }

        return desc;
    }

    /// <summary>
    /// Maps the activity to the game feature it belongs to. Several activities share a feature:
    /// build, gather and tavern all map to fortress, and idle maps to explore. Anything unlisted
    /// maps to the general activities feature.
    /// </summary>
    public Feature GetRequiredFeatureForActivity()
    {
        Feature actType;

        // Unlike the title lookup, each case here only assigns a value, and the method returns
        // once after the switch.
        switch (activity)
        {
            case Activities.alchemy:
                actType = Feature.alchemy;
                break;
            case Activities.apothecary:
                actType = Feature.apothecary;
                break;
            case Activities.artifacts:
                actType = Feature.artifacts;
                break;
            case Activities.blessing:
                actType = Feature.blessings;
                break;
            case Activities.build:
                actType = Feature.fortress;
                break;
            case Activities.forge:
                actType = Feature.blacksmith;
                break;
            case Activities.expedition:
                actType = Feature.expedition;
                break;
            case Activities.explore:
                actType = Feature.explore;
                break;
            case Activities.garden:
                actType = Feature.garden;
                break;
            case Activities.gather:
                actType = Feature.fortress;
                break;
            case Activities.idle:
                actType = Feature.explore;
                break;
            case Activities.maps:
                actType = Feature.cartographer;
                break;
            case Activities.oozeCollecting:
                actType = Feature.infinityPortals;
                break;
            case Activities.research:
                actType = Feature.research;
                break;
            case Activities.sail:
                actType = Feature.airships;
                break;
            case Activities.study:
                actType = Feature.library;
                break;
            case Activities.tavern:
                actType = Feature.fortress;
                break;
            default:
                actType = Feature.activities;
                break;
        }
        return actType;
    }
}

/*
 * Maintains the game's tiered achievements. BuildCheeveDB fills GM.achievementData with every
 * achievement group and its ordered tiers. CheckCheevProgress takes one group id, finds the
 * player's first unfinished tier in that group, and compares a value read from game state against
 * that tier's threshold. When the tier completes, the method calls itself again, so one call can
 * claim several tiers in a row. UpdateCheevePage shows the groups whose feature is unlocked,
 * twelve at a time, in scene slots, and refreshes the "completed/total" text. Start must collect
 * the slots, and BuildCheeveDB must run before SetupOnStartup, because the page count is taken
 * from the number of groups.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using System;
using UnityEngine.UI;

/// <summary>
/// Scene component that links the achievement definitions, the player's achievement progress and
/// the achievements panel UI. The other methods read from game systems and the player through GM.
/// </summary>
public class AchievementManager : MonoBehaviour
{
    /// <summary>
    /// Every lookup goes through this reference: group definitions in GM.achievementData, the
    /// player's achievement groups, metrics, managers and the main canvas. It must be assigned
    /// before any method other than Start runs.
    /// </summary>
    public GameManager GM;
    /// <summary>
    /// Shows the text built by GetCheevCounts as completed over total, for example "12/40" when 12
    /// of 40 player tiers have a nonzero completed value.
    /// </summary>
    public TextMeshProUGUI cheevCountText;
    /// <summary>
    /// Parent object whose AchievementSlot children become the twelve visible cells of one page.
    /// </summary>
    public Transform achievementsBox;
    /// <summary>
    /// Start replaces whatever the inspector held with the slots found under achievementsBox.
    /// UpdateCheevePage indexes entries 0 through 11, so at least twelve slots must be found.
    /// </summary>
    public AchievementSlot[] achievementSlots;
    /// <summary>
    /// The spawned popup must carry a Fade component with a fadingText and at least one entry in
    /// extraFadingImages, because CheevPopup reads both without checks.
    /// </summary>
    public GameObject cheevPopupPrefab;

    /// <summary>
    /// Passed to CustomFunctions.SetUpPageButtons together with the one-based current page and the
    /// page count.
    /// </summary>
    public GameObject pageButtonContainer;
    /// <summary>
    /// Zero-based page index. UpdateCheevePage multiplies it by 12 to find how many visible groups
    /// to skip, and the page buttons receive it plus one.
    /// </summary>
    public int currentPage;
    /// <summary>
    /// Set only in SetupOnStartup from the total number of groups. ChangePage and UpdateCheevePage
    /// reuse it without recomputing it.
    /// </summary>
    public int numPages;

    /// <summary>
    /// Both counters are reset and recounted on every GetCheevCounts call, so they reflect the
    /// player's data at the moment of the last call and are not kept up to date in between.
    /// </summary>
    public int totalCheevs;
    public int completedCheevs;

    void Start()
    {
        // GetComponentsInChildren without the includeInactive flag finds only active slots. This
        // runs before UpdateCheevePage hides any of them, and hierarchy order decides which slot
        // shows which group.
        achievementSlots = achievementsBox.GetComponentsInChildren<AchievementSlot>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// One-time setup after the group list has been built. It works out the page count, draws the
    /// page buttons for the current page and refreshes the counter text. It does not fill the
    /// slots; UpdateCheevePage does that.
    /// </summary>
    public void SetupOnStartup()
    {
        //calculate pages
        float rawPNumber = (float)GM.achievementData.Count / 12;
        // The float division keeps the remainder so that Math.Ceiling can round any partial page
        // up. For example, the 38 groups added by BuildCheeveDB give 38 / 12 = 3.17, which becomes
        // 4 pages. An empty list gives 0 pages.
        numPages = Convert.ToInt32(Math.Ceiling(rawPNumber));

        // The buttons take a one-based page number, while currentPage stays zero-based for the
        // slot arithmetic.
        CustomFunctions.SetUpPageButtons(pageButtonContainer, currentPage + 1, numPages);
        // Without this call the counter text would stay at its scene default until the first
        // progress check or page change.
        GetCheevCounts();
    }

    /// <summary>
    /// Called with a zero-based page index. It stores the index, redraws the page buttons, then
    /// refills the slots. The index is not compared with numPages; a page past the last visible
    /// group simply shows twelve hidden slots.
    /// </summary>
    public void ChangePage(int pageNum)
    {
        currentPage = pageNum;

        CustomFunctions.SetUpPageButtons(pageButtonContainer, currentPage + 1, numPages);

        // Must come after currentPage is set, because UpdateCheevePage reads currentPage to choose
        // which groups to skip.
        UpdateCheevePage();
    }

    /// <summary>
    /// Evaluates one group against live game state. The group's current tier is its first tier with
    /// completed equal to 0. The measured value for that group is compared with the tier's
    /// valueRequired (and valueRequired2 where used), completion is attempted, and the tier's
    /// progress bar is updated. The method then recurses to try the next tier. manualCheckValue is
    /// read only by group 1510; for any other group it is ignored.
    /// </summary>
    public void CheckCheevProgress(int id, double manualCheckValue = 0)
    {
        // Looks up the static definition for the id. The player's own group for that definition
        // comes from GM.player.GetAchievement, which receives both the definition and GM.
        AchievementGroupData data = GM.GetAchievementData(id);
        AchievementGroup cheevGroup = GM.player.GetAchievement(data, GM);

        // Returns null once every tier of the group has a nonzero completed value. That null ends
        // both the work and the recursion below.
        Achievement currentCheev = SetCurrentCheev(cheevGroup);

        //every cheev in the group is already complete
        if (currentCheev == null)
        {
            // This early return also skips UpdateCheevePage, so checking a finished group leaves
            // the panel and counter untouched.
            return;
        }

        // Indexes the definition list by the tier number, so tier numbers must equal list
        // positions. BuildCheeveDB numbers the tiers 0, 1, 2 and so on in insertion order to keep
        // that true.
        AchievementData currentData = data.achievementData[currentCheev.tier];
        // Set only by Complete's return value. It decides whether the recursive re-check after the
        // switch runs.
        bool claimCheev = false;

        // Each case reads one measurement, calls Complete when the threshold is met, and always
        // sets the progress bar. A group id with no case leaves claimCheev false, so only the page
        // redraw happens.
        switch (data.groupId)
        {
            case 1: //all play and no work
                // gameTimer is compared as a raw number against a threshold that BuildCheeveDB
                // builds with CustomFunctions.ReturnTimeInSeconds, so both sides must be in
                // seconds.
                if (GM.player.gameTimer >= currentData.valueRequired)
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                //approx: 24 hours in day * 60 min in an hour * 60 seconds in a minute = 86,400 seconds in a day
                currentCheev.SetCompletionPercentage(GM.player.gameTimer, currentData.valueRequired);
                break;
            case 5: //A Hairy Happenstance
                // gainedAllTime is used rather than the current amount, so spending mullets never
                // lowers progress. The comparison stays in double because these thresholds reach
                // 1,000,000,000,000,000, far past the int range.
                double currentResTotal = GM.player.GetResource(ResourceType.mullets).gainedAllTime;

                if (currentResTotal >= currentData.valueRequired)
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(currentResTotal, currentData.valueRequired);
                break;
            case 50://Kill'em All
                // Convert.ToInt32 rounds the metric to the nearest whole number and throws
                // OverflowException if it exceeds the int range. The largest threshold in this
                // group is 10,000,000.
                int killsCount = Convert.ToInt32(GM.player.metrics.GetMetricValue(MetricType.kills));

                if (killsCount >= Convert.ToInt32(currentData.valueRequired))
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(killsCount, currentData.valueRequired);
                break;
            case 505://Uncommonly Rare Legends
                // Only the last hero in the list is examined, so this check fits being run right
                // after a hire. With an empty hero list the index would be -1 and the lookup would
                // throw.
                List<Hero> checkHeroes = GM.player.heroes;
                Hero latestHero = checkHeroes[checkHeroes.Count - 1];

                // The rarity enum is compared by its integer value. Thresholds 1 through 7 in
                // BuildCheeveDB mean "this rarity or higher". For example, a hero whose rarity
                // casts to 3 completes thresholds 1, 2 and 3 across successive recursive passes.
                if ((int)latestHero.heroRarity >= Convert.ToInt32(currentData.valueRequired))
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(0, currentData.valueRequired);
                break;
            case 510://Level it Like its Hot
                // Tracks the highest hero level seen, to feed the progress bar when no hero
                // qualifies yet.
                int hButHotHero = 0;
                foreach (Hero hero in GM.player.heroes)
                {
                    if (hero.level > hButHotHero)
                    {
                        hButHotHero = hero.level;
                    }

                    // Any single hero at or above the required level completes the tier.
                    if (hero.level >= Convert.ToInt32(currentData.valueRequired))
                    {
                        claimCheev = currentCheev.Complete(GM, currentData, this);
                        // This break leaves only the foreach loop. The switch still reaches the
                        // progress update and its own break. Heroes after the qualifying one are
                        // not scanned, so the bar shows the highest level among the heroes
                        // examined so far.
                        break;
                    }
                }
                currentCheev.SetCompletionPercentage(hButHotHero, currentData.valueRequired);
                break;
            case 600://It's Good to Have Hobbies
                // For this group, valueRequired is the activity level and valueRequired2 is how
                // many activities one hero needs at that level. For example, tier 0 asks for level
                // 10 on 2 activities.
                int hobbiesNeeded = Convert.ToInt32(currentData.valueRequired);
                int hobbyCountNeeded = Convert.ToInt32(currentData.valueRequired2);

                int hobbiesGotten = 0;

                foreach (Hero hero in GM.player.heroes)
                {
                    // The count is replaced for each hero, not summed, because the goal is several
                    // activities on the same hero.
                    hobbiesGotten = hero.GetActivityCountAboveLevel(hobbiesNeeded);
                    if (hobbiesGotten >= hobbyCountNeeded)
                    {
                        claimCheev = currentCheev.Complete(GM, currentData, this);
                        break;
                    }
                }

                // The bar uses valueRequired2, the activity count, as its maximum. After the loop,
                // hobbiesGotten holds the count of the qualifying hero, or else that of the last
                // hero scanned, or 0 with no heroes.
                currentCheev.SetCompletionPercentage(hobbiesGotten, currentData.valueRequired2);
                break;
            case 1050://Again and Again and Again
                // Asks the explore manager for the highest completion count on any single
                // overworld map, matching the "same map" wording of the tier descriptions.
                int currentOWCompleteAmount = GM.exploreManager.GetHighestMapCompletions(MapType.overworld);

                if (currentOWCompleteAmount >= Convert.ToInt32(currentData.valueRequired))
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(currentOWCompleteAmount, currentData.valueRequired);
                break;
            case 1060://Dirty Dungeon Depths
                // Same measure as group 1050, restricted to dungeon maps.
                int currentDungeonCompleteAmount = GM.exploreManager.GetHighestMapCompletions(MapType.dungeon);

                if (currentDungeonCompleteAmount >= Convert.ToInt32(currentData.valueRequired))
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(currentDungeonCompleteAmount, currentData.valueRequired);
                break;
            case 1070://Secret Land Secrets
                // Same measure again, restricted to hidden maps. This group's descriptions call
                // them secret maps.
                int currentSecretCompleteAmount = GM.exploreManager.GetHighestMapCompletions(MapType.hidden);

                if (currentSecretCompleteAmount >= Convert.ToInt32(currentData.valueRequired))
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(currentSecretCompleteAmount, currentData.valueRequired);
                break;
            case 1500://Probing Infinity
                // The furthest infinity-portal wave reached, compared as an integer with wave
                // thresholds from 2 up to 60.
                int portalWaveReachCount = GM.exploreManager.GetFurthestInfinityWave();

                if (portalWaveReachCount >= Convert.ToInt32(currentData.valueRequired))
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(portalWaveReachCount, currentData.valueRequired);
                break;
            case 1510://Enduring Infinity
                // This group has no stored measurement. The caller must supply the value in
                // seconds, matching thresholds such as 300 for five minutes. A call without the
                // argument compares 0, so it never completes a tier and draws the bar at zero.
                if (manualCheckValue >= currentData.valueRequired)
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(manualCheckValue, currentData.valueRequired);
                break;
            case 2100://You're Just a User
                // Reads the itemsUsed metric through the same rounding Convert.ToInt32 conversion
                // as the kills check.
                int itemsUsedCount = Convert.ToInt32(GM.player.metrics.GetMetricValue(MetricType.itemsUsed));

                if (itemsUsedCount >= Convert.ToInt32(currentData.valueRequired))
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(itemsUsedCount, currentData.valueRequired);
                break;
            case 2200://Fart Collector
                // Counts inventory items whose use effect is ItemUseEffect.weaken. Every rarity
                // counts together, as the descriptions say.
                int farterCount = GM.inventoryScript.GetItemTypeCount(ItemUseEffect.weaken);

                if (farterCount >= Convert.ToInt32(currentData.valueRequired))
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(farterCount, currentData.valueRequired);
                break;
            case 2300://Madonna, Material Girl
                // The number of entries in the materials inventory list is the measure, so each
                // entry counts once regardless of quantity.
                int materialsOwned = GM.player.materialsInventory.Count;

                if (materialsOwned >= Convert.ToInt32(currentData.valueRequired))
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(materialsOwned, currentData.valueRequired);
                break;
            case 3500://Love It or List It
                // The fortress reports how many buildings are at five stars. The thresholds run
                // from 1 to 27.
                int legitFiveStars = GM.fortress.GetNumberOf5StarBuildings();

                if (legitFiveStars >= Convert.ToInt32(currentData.valueRequired))
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(legitFiveStars, currentData.valueRequired);
                break;
            case 4050://Conversion Therapy
                // The sum of converted resources reported by the alchemist. The true argument is
                // passed through unchanged.
                double convertedRes = GM.player.alchemist.GetResourceConversionSum(true);

                if (convertedRes >= currentData.valueRequired)
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(convertedRes, currentData.valueRequired);
                break;
            case 5010://Salvage the Situation
                // This group reads progress stored on the player's achievement itself rather than
                // querying a game system. Whatever code raises completionProgress must call this
                // method afterwards for a tier to complete. Every tier's threshold is 100.
                if (currentCheev.completionProgress >= currentData.valueRequired)
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(currentCheev.completionProgress, currentData.valueRequired);
                break;
            case 5100://Rerolling with the homies
                // The blacksmith's total reroll count. The int converts implicitly to double for
                // the comparison, so no Convert call is needed.
                int rerollCount = GM.blacksmithManager.GetRerollTotalCount();
                if (rerollCount >= currentData.valueRequired)
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(rerollCount, currentData.valueRequired);
                break;
            case 5140://Extra Credit
                // Uses the current credit balance, which can go negative, so spending lowers
                // progress here, unlike the all-time mullet check.
                double currentCredit = GM.player.GetResource(ResourceType.marketplaceCredits).amount;

                if (currentCredit >= currentData.valueRequired)
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }

                // Clamping happens after the completion check and only affects the bar, so a debt
                // shows as 0% instead of a negative fill.
                if (currentCredit < 0)
                {
                    currentCredit = 0;
                }

                currentCheev.SetCompletionPercentage(currentCredit, currentData.valueRequired);
                break;
            // The braces give currentDebt its own scope inside the switch section.
            case 5150://I Like Big Debts
                {
                    double currentDebt = GM.player.GetResource(ResourceType.marketplaceCredits).amount;
                    // Thresholds here are negative (-1 down to -25,000), so the test is "at or
                    // below". For example, a balance of -150 completes -1, -10 and -100 across
                    // recursive passes, then stops at -1000.
                    if (currentDebt <= currentData.valueRequired)
                    {
                        claimCheev = currentCheev.Complete(GM, currentData, this);
                    }

                    if (currentDebt < 0)
                    {
                        // Both values are made positive so the bar fills as debt grows. For a
                        // balance of -150 against -1000, it shows 150 of 1000.
                        currentCheev.SetCompletionPercentage(Math.Abs(currentDebt), Math.Abs(currentData.valueRequired));
                    }
                    else
                    {
                        // With no debt the bar is forced to 0 out of 1, which avoids comparing
                        // against a negative maximum.
                        currentCheev.SetCompletionPercentage(0, 1);
                    }

                    break;
                }
            case 5160://I Hoarded Before it was Cool
                // GetBoughtItemCount is asked for consumables only, matching the "buy from the
                // apothecary" tiers.
                double consumablesBought = GM.player.GetBoughtItemCount(GM, ItemType.consumable);

                if (consumablesBought >= currentData.valueRequired)
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(consumablesBought, currentData.valueRequired);
                break;
            case 5190://Can't have too much Storage
                // The number of consumables currently held in apothecary storage. Taking items out
                // can lower this value between checks.
                double numConsumables = GM.player.apothecary.HowManyInStorage();

                if (numConsumables >= currentData.valueRequired)
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(numConsumables, currentData.valueRequired);
                break;
            case 5210://Concentration Nation
                // Distilled item count with the true flag. The tiers describe it as concentrated
                // consumables.
                double numConcentrated = GM.player.GetDistilledItemCount(GM, true);

                if (numConcentrated >= currentData.valueRequired)
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(numConcentrated, currentData.valueRequired);
                break;
            case 5230://Good to the last drop
                // Total brewed items reported for the player. The thresholds run from 50 up to
                // 10,000.
                double numBrewed = GM.player.GetBrewedItemCount(GM);
                
                if (numBrewed >= currentData.valueRequired)
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(numBrewed, currentData.valueRequired);
                break;
            case 6010://Artifact or Artifiction
                // Sum of all artifact levels, compared as an integer with thresholds from 10 up to
                // 150.
                int totalArtifactLevel = GM.artifactManager.GetTotalArtifactLevels();

                if (totalArtifactLevel >= Convert.ToInt32(currentData.valueRequired))
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(totalArtifactLevel, currentData.valueRequired);
                break;
            case 6050://Artifact Maximalist
                // Count of artifacts at their maximum level, with thresholds from 1 up to 100.
                int numMaxed = GM.artifactManager.GetTotalMaxedArtifacts();

                if (numMaxed >= Convert.ToInt32(currentData.valueRequired))
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(numMaxed, currentData.valueRequired);
                break;
            case 7050://These Boots Were Made For Stumbling
                // Total expedition travel distance kept as a double, so fractional distances count
                // toward thresholds from 2,000 up to 10,000,000.
                double distanceCount = GM.expeditionManager.GetTotalTravelDistance();

                if (distanceCount >= currentData.valueRequired)
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(distanceCount, currentData.valueRequired);
                break;
            case 7100://Fail It 'til You Don't Fail it
                // Total failed expeditions. The last tier needs 1,000.
                int expedFailed = GM.expeditionManager.GetTotalExpedFailures();

                if (expedFailed >= Convert.ToInt32(currentData.valueRequired))
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(expedFailed, currentData.valueRequired);
                break;
            case 8050://Consumer Culture
                // The largest amount of resources consumed by a single research, not a running
                // total. Many small researches therefore never advance this group.
                double consumed = GM.researchManager.GetMostAmountOfConsumedResources();

                if (consumed >= currentData.valueRequired)
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }

                currentCheev.SetCompletionPercentage(consumed, currentData.valueRequired);
                break;
            case 9050://Bless or be Blessed
                // Reads the count metric stored on the blessings feature rather than on the
                // player's general metrics.
                int blessingCount = Convert.ToInt32(GM.player.GetFeature(Feature.blessings).metrics.GetMetricValue(MetricType.count));

                if (blessingCount >= Convert.ToInt32(currentData.valueRequired))
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(blessingCount, currentData.valueRequired);
                break;
            case 10050://Study Buddies
                // Passes 1 to the library manager and compares the returned book count with
                // thresholds from 1 up to 36.
                int currentBooks = GM.libraryManager.GetAccountBookCompletion(1);

                if (currentBooks >= Convert.ToInt32(currentData.valueRequired))
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(currentBooks, currentData.valueRequired);
                break;
            case 11050://Unbeleafable!
                // Total number of garden harvests, with thresholds from 1 up to 20,000.
                int totalHarvests = GM.player.garden.GetTotalHarvests();

                if (totalHarvests >= Convert.ToInt32(currentData.valueRequired))
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(totalHarvests, currentData.valueRequired);
                break;
            case 11060://I Like Big Beets and I Cannot Lie
                // Largest single harvest kept as a double. The thresholds run from 100 up to
                // 10,000.
                double highestPlayerHarvest = GM.player.garden.GetBiggestHarvest();

                if (highestPlayerHarvest >= currentData.valueRequired)
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(highestPlayerHarvest, currentData.valueRequired);
                break;
            case 11070://Trowel and Error
                // Most plant kinds obtained from one plot. Convert.ToInt16 is enough because the
                // thresholds here stop at 30.
                int plantSpecies = GM.player.garden.GetMostPlantsFromOnePlot();

                if (plantSpecies >= Convert.ToInt16(currentData.valueRequired))
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(plantSpecies, currentData.valueRequired);
                break;
            case 11100://Romaine Calm and Bioengineer Plants
                // The highest unlocked plant number is compared with plant numbers that
                // BuildCheeveDB also uses to name the plant in each description, from 2 up to 30.
                if (GM.player.garden.highestUnlockedPlant >= Convert.ToInt16(currentData.valueRequired))
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(GM.player.garden.highestUnlockedPlant, currentData.valueRequired);
                break;
            case 100090://Wherever I May Roam
                // Total roamer clicks from the player's metrics, rounded to an int before
                // comparing.
                int roamerClicks = Convert.ToInt32(GM.player.metrics.GetMetricValue(MetricType.roamers));
                if (roamerClicks >= Convert.ToInt32(currentData.valueRequired))
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(roamerClicks, currentData.valueRequired);
                break;
            case 100100://Not this Again!!
                // Reads the roamerStreak metric, the longest run the tiers describe. Thresholds
                // run from 7 to 25.
                int roamerStreak = Convert.ToInt32(GM.player.metrics.GetMetricValue(MetricType.roamerStreak));
                if (roamerStreak >= Convert.ToInt32(currentData.valueRequired))
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(roamerStreak, currentData.valueRequired);
                break;
            case 999999://Cheeving for Cheevs
                // Recounts first so completedCheevs includes every tier claimed so far, this
                // group's own earlier tiers included.
                GetCheevCounts();

                if (completedCheevs >= Convert.ToInt32(currentData.valueRequired))
                {
                    claimCheev = currentCheev.Complete(GM, currentData, this);
                }
                currentCheev.SetCompletionPercentage(completedCheevs, currentData.valueRequired);
                break;
        }

        if (claimCheev)
        {
            // Re-evaluates the same group, now with its next unfinished tier, and passes
            // manualCheckValue along. This claims every tier the current value already meets. For
            // example, a play time of four days claims the 1-day and 3-day tiers in one call.
            // Recursion ends when a pass does not claim or no tier is left.
            CheckCheevProgress(id, manualCheckValue);
            // Runs after the deeper recursive calls return, so the counter text ends up matching
            // all tiers claimed in the chain.
            GetCheevCounts();
        }

        // Runs once per level of recursion. The deepest call redraws first and each outer call
        // redraws again with the same data.
        UpdateCheevePage();
    }

    /// <summary>
    /// Spawns one achievement notification under the main canvas, sets its text and icon, and
    /// starts its fade. It is not called from this component's other methods.
    /// </summary>
    public void CheevPopup(AchievementData currentData)
    {
        Vector3 spawnPos = new Vector3(0f, 0f, 1f);
        // The prefab is instantiated without a parent first, then moved onto the canvas.
        GameObject newWarn = Instantiate(cheevPopupPrefab, spawnPos, Quaternion.identity);
        // Passing false keeps the transform's local values, so the popup takes the spawn
        // coordinates relative to the canvas instead of keeping a world position.
        newWarn.transform.SetParent(GM.mainCanvas.transform, false);//spawn on the canvas
        Fade cheevePopUp = newWarn.GetComponent<Fade>();
        cheevePopUp.fadingText.text = currentData.description;
        // The fade receives GM, true, a name, and the two timing values 3 and 1.5, all passed
        // straight to Fade.StartFade.
        cheevePopUp.StartFade(GM, true, "cheevePopupBox", 3f, 1.5f);

        // The icon path is built from the group id. For example, group 50 loads
        // "icons/UI/cheevs/50" from a Resources folder. Resources.Load returns null when no sprite
        // exists at that path.
        cheevePopUp.extraFadingImages[0].sprite = Resources.Load<Sprite>("icons/UI/cheevs/" + currentData.groupId);
        // Set to white, which leaves the sprite untinted at full alpha.
        cheevePopUp.extraFadingImages[0].color = Color.white;
    }

    /// <summary>
    /// Counts every tier in every group the player holds, whether or not its feature is unlocked.
    /// It then writes the completed/total text. Group 999999 relies on completedCheevs for its
    /// measurement.
    /// </summary>
    public void GetCheevCounts()
    {
        totalCheevs = 0;
        completedCheevs = 0;

        foreach (AchievementGroup group in GM.player.achievements)
        {
            foreach (Achievement cheev in group.achievements)
            {
                // Any positive completed value counts as done, matching SetCurrentCheev, which
                // treats only 0 as unfinished.
                if (cheev.completed > 0)
                {
                    completedCheevs++;
                }
                totalCheevs++;
            }
        }

        // With no player groups this shows "0/0".
        cheevCountText.text = completedCheevs.ToString() + "/" + totalCheevs.ToString();
    }

    /// <summary>
    /// Returns the first tier in list order whose completed value is 0. Tiers are therefore worked
    /// through in the order they are stored, even if a later tier is already complete.
    /// </summary>
    public Achievement SetCurrentCheev(AchievementGroup group)
    {
        foreach (Achievement cheev in group.achievements)
        {
            if (cheev.completed == 0)
            {
                return cheev;
            }
        }

        // Null signals a fully completed group. CheckCheevProgress relies on it to stop.
        return null;
    }

    /// <summary>
    /// Fills up to twelve slots for the current page, walking GM.achievementData in list order.
    /// Groups whose required feature is locked are neither shown nor counted, so page boundaries
    /// move as features unlock. Unused slots are hidden, then the counter text is refreshed.
    /// </summary>
    public void UpdateCheevePage()
    {
        // For example, page index 1 skips the first 12 visible groups.
        int cheevsToPass = currentPage * 12;

        int cheevsChecked = 0;//counts up the cheevs we've checked

        // Both the display condition and the hide loop below are capped at 12, the slot count one
        // page uses.
        int cheevsAdded = 0;//counts up to 12, as we can only show 12 on 1 page
        foreach (AchievementGroupData data in GM.achievementData)
        {
            // The check uses cheevsChecked before it is incremented below. On page index 1, the
            // thirteenth unlocked group (checked count 12) is the first one shown.
            if (cheevsChecked >= cheevsToPass && cheevsAdded < 12 && GM.player.GetFeature(data.featureRequired).unlocked)
            {
                // Slots hidden by an earlier page with fewer groups are made active again before
                // loading.
                achievementSlots[cheevsAdded].gameObject.SetActive(true);
                achievementSlots[cheevsAdded].LoadAchievement(data);
                cheevsAdded++;
            }
            // Only unlocked groups advance the counter, so locked groups never take up a place on
            // any page.
            if (GM.player.GetFeature(data.featureRequired).unlocked)
            {
                cheevsChecked++;
            }
        }

        // Hides every slot from the first unused index to 11. A last page with 2 visible groups
        // hides slots 2 through 11.
        for (int i = cheevsAdded; i < 12; i++)
        {
            achievementSlots[i].gameObject.SetActive(false);
        }
        // Placed last so every page change also refreshes the completed/total text.
        GetCheevCounts();
    }

    /// <summary>
    /// Appends every group definition, with its tiers, to GM.achievementData. The list order here
    /// is the panel's display order, not group id order. Nothing clears the list first, so calling
    /// this twice would duplicate every group. PlantData must be ready before this runs, because
    /// descriptions for group 11100 are built from it.
    /// </summary>
    public void BuildCheeveDB()
    {
        // Each group takes an id that CheckCheevProgress switches on, a display name, a flag, and
        // the Feature that UpdateCheevePage requires to be unlocked before the group is shown.
        AchievementGroupData cheeve1 = new AchievementGroupData(1, "All Play and No Work", false, Feature.achievements);
        // The second argument is the tier number and must equal its position in the list. The
        // fifth is the threshold that CheckCheevProgress reads as valueRequired. Here
        // CustomFunctions.ReturnTimeInSeconds converts whole days so it can be compared with the
        // player's gameTimer.
        cheeve1.achievementData.Add(new AchievementData(cheeve1.groupId, 0, "Play for 1 day", 1, CustomFunctions.ReturnTimeInSeconds(1, 0, 0, 0), 0, GlobalModTypes.none, 0, ""));
        cheeve1.achievementData.Add(new AchievementData(cheeve1.groupId, 1, "Play for 3 days", 1, CustomFunctions.ReturnTimeInSeconds(3, 0, 0, 0), 0, GlobalModTypes.none, 0, ""));
        cheeve1.achievementData.Add(new AchievementData(cheeve1.groupId, 2, "Play for 7 days", 2, CustomFunctions.ReturnTimeInSeconds(7, 0, 0, 0), 0, GlobalModTypes.none, 0, ""));
        cheeve1.achievementData.Add(new AchievementData(cheeve1.groupId, 3, "Play for 15 days", 2, CustomFunctions.ReturnTimeInSeconds(15, 0, 0, 0), 0, GlobalModTypes.none, 0, ""));
        cheeve1.achievementData.Add(new AchievementData(cheeve1.groupId, 4, "Play for 30 days", 5, CustomFunctions.ReturnTimeInSeconds(30, 0, 0, 0), 0, GlobalModTypes.none, 0, ""));
        cheeve1.achievementData.Add(new AchievementData(cheeve1.groupId, 5, "Play for 60 days", 5, CustomFunctions.ReturnTimeInSeconds(60, 0, 0, 0), 0, GlobalModTypes.none, 0, ""));
        cheeve1.achievementData.Add(new AchievementData(cheeve1.groupId, 6, "Play for 100 days", 10, CustomFunctions.ReturnTimeInSeconds(100, 0, 0, 0), 0, GlobalModTypes.none, 0, ""));
        cheeve1.achievementData.Add(new AchievementData(cheeve1.groupId, 7, "Play for 200 days", 10, CustomFunctions.ReturnTimeInSeconds(200, 0, 0, 0), 0, GlobalModTypes.none, 0, ""));
        // Longer spans are still written in days: 365 for a year, 547 for eighteen months, 730 and
        // 1095 for two and three years.
        cheeve1.achievementData.Add(new AchievementData(cheeve1.groupId, 8, "Play for 1 year", 20, CustomFunctions.ReturnTimeInSeconds(365, 0, 0, 0), 0, GlobalModTypes.none, 0, ""));
        cheeve1.achievementData.Add(new AchievementData(cheeve1.groupId, 9, "Play for 18 months", 20, CustomFunctions.ReturnTimeInSeconds(547, 0, 0, 0), 0, GlobalModTypes.none, 0, ""));
        cheeve1.achievementData.Add(new AchievementData(cheeve1.groupId, 10, "Play for 2 years", 50, CustomFunctions.ReturnTimeInSeconds(730, 0, 0, 0), 0, GlobalModTypes.none, 0, ""));
        cheeve1.achievementData.Add(new AchievementData(cheeve1.groupId, 11, "Play for 3 years", 100, CustomFunctions.ReturnTimeInSeconds(1095, 0, 0, 0), 0, GlobalModTypes.none, 0, ""));
        // Adding the group after all its tiers are in place keeps each group complete whenever it
        // sits in the list.
        GM.achievementData.Add(cheeve1);

        // Thresholds grow tenfold per tier and are compared in double by CheckCheevProgress, which
        // is why the values above the int range are accepted.
        AchievementGroupData cheeve2 = new AchievementGroupData(5, "A Hairy Happenstance", false, Feature.achievements);
        cheeve2.achievementData.Add(new AchievementData(cheeve2.groupId, 0, "Gain 10,000 mullets all-time", 1, 10000, 0, GlobalModTypes.none, 0, ""));
        cheeve2.achievementData.Add(new AchievementData(cheeve2.groupId, 1, "Gain 100,000 mullets all-time", 2, 100000, 0, GlobalModTypes.none, 0, ""));
        cheeve2.achievementData.Add(new AchievementData(cheeve2.groupId, 2, "Gain 1 million mullets all-time", 3, 1000000, 0, GlobalModTypes.none, 0, ""));
        cheeve2.achievementData.Add(new AchievementData(cheeve2.groupId, 3, "Gain 10 million mullets all-time", 5, 10000000, 0, GlobalModTypes.none, 0, ""));
        cheeve2.achievementData.Add(new AchievementData(cheeve2.groupId, 4, "Gain 100 million mullets all-time", 10, 100000000, 0, GlobalModTypes.none, 0, ""));
        cheeve2.achievementData.Add(new AchievementData(cheeve2.groupId, 5, "Gain 1 billion mullets all-time", 20, 1000000000, 0, GlobalModTypes.none, 0, ""));
        // From here on the literals exceed int.MaxValue, so C# types them as long.
        cheeve2.achievementData.Add(new AchievementData(cheeve2.groupId, 6, "Gain 10 billion mullets all-time", 25, 10000000000, 0, GlobalModTypes.none, 0, ""));
        cheeve2.achievementData.Add(new AchievementData(cheeve2.groupId, 7, "Gain 100 billion mullets all-time", 50, 100000000000, 0, GlobalModTypes.none, 0, ""));
        cheeve2.achievementData.Add(new AchievementData(cheeve2.groupId, 8, "Gain 1 trillion mullets all-time", 100, 1000000000000, 0, GlobalModTypes.none, 0, ""));
        cheeve2.achievementData.Add(new AchievementData(cheeve2.groupId, 9, "Gain 10 trillion mullets all-time", 100, 10000000000000, 0, GlobalModTypes.none, 0, ""));
        cheeve2.achievementData.Add(new AchievementData(cheeve2.groupId, 10, "Gain 100 trillion mullets all-time", 200, 100000000000000, 0, GlobalModTypes.none, 0, ""));
        cheeve2.achievementData.Add(new AchievementData(cheeve2.groupId, 11, "Gain 1 quadrillion mullets all-time", 500, 1000000000000000, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve2);

        // Kill thresholds stay below the int range, as required by the Convert.ToInt32 comparison
        // in CheckCheevProgress.
        AchievementGroupData cheeve3 = new AchievementGroupData(50, "Kill 'em All", false, Feature.achievements);
        cheeve3.achievementData.Add(new AchievementData(cheeve3.groupId, 0, "Kill 1,000 enemies", 1, 1000, 0, GlobalModTypes.none, 0, ""));
        cheeve3.achievementData.Add(new AchievementData(cheeve3.groupId, 1, "Kill 5,000 enemies", 2, 5000, 0, GlobalModTypes.none, 0, ""));
        cheeve3.achievementData.Add(new AchievementData(cheeve3.groupId, 2, "Kill 25,000 enemies", 3, 25000, 0, GlobalModTypes.none, 0, ""));
        cheeve3.achievementData.Add(new AchievementData(cheeve3.groupId, 3, "Kill 100,000 enemies", 5, 100000, 0, GlobalModTypes.none, 0, ""));
        cheeve3.achievementData.Add(new AchievementData(cheeve3.groupId, 4, "Kill 250,000 enemies", 10, 250000, 0, GlobalModTypes.none, 0, ""));
        cheeve3.achievementData.Add(new AchievementData(cheeve3.groupId, 5, "Kill 500,000 enemies", 20, 500000, 0, GlobalModTypes.none, 0, ""));
        cheeve3.achievementData.Add(new AchievementData(cheeve3.groupId, 6, "Kill 1,000,000 enemies", 25, 1000000, 0, GlobalModTypes.none, 0, ""));
        cheeve3.achievementData.Add(new AchievementData(cheeve3.groupId, 7, "Kill 2,000,000 enemies", 50, 2000000, 0, GlobalModTypes.none, 0, ""));
        cheeve3.achievementData.Add(new AchievementData(cheeve3.groupId, 8, "Kill 5,000,000 enemies", 100, 5000000, 0, GlobalModTypes.none, 0, ""));
        cheeve3.achievementData.Add(new AchievementData(cheeve3.groupId, 9, "Kill 10,000,000 enemies", 200, 10000000, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve3);

        // Thresholds 1 to 7 are rarity levels compared with the cast rarity of the latest hero.
        // Every tier gives 0 for the fourth argument and instead names GlobalModTypes.heroHireCost
        // with 0.99.
        AchievementGroupData cheeve4 = new AchievementGroupData(505, "Uncommonly Rare Legends", false, Feature.achievements);
        cheeve4.achievementData.Add(new AchievementData(cheeve4.groupId, 0, "Hire a common or rarer hero", 0, 1, 0, GlobalModTypes.heroHireCost, .99, ""));
        cheeve4.achievementData.Add(new AchievementData(cheeve4.groupId, 1, "Hire an uncommon or rarer hero", 0, 2, 0, GlobalModTypes.heroHireCost, .99, ""));
        cheeve4.achievementData.Add(new AchievementData(cheeve4.groupId, 2, "Hire a rare or rarer hero", 0, 3, 0, GlobalModTypes.heroHireCost, .99, ""));
        cheeve4.achievementData.Add(new AchievementData(cheeve4.groupId, 3, "Hire an uber or rarer hero", 0, 4, 0, GlobalModTypes.heroHireCost, .99, ""));
        cheeve4.achievementData.Add(new AchievementData(cheeve4.groupId, 4, "Hire an epic or rarer hero", 0, 5, 0, GlobalModTypes.heroHireCost, .99, ""));
        cheeve4.achievementData.Add(new AchievementData(cheeve4.groupId, 5, "Hire a legendary or rarer hero", 0, 6, 0, GlobalModTypes.heroHireCost, .99, ""));
        cheeve4.achievementData.Add(new AchievementData(cheeve4.groupId, 6, "Hire an awesome hero", 0, 7, 0, GlobalModTypes.heroHireCost, .99, ""));
        GM.achievementData.Add(cheeve4);

        // Thresholds are hero levels from 10 to 100. Any single hero reaching the level completes
        // the tier.
        AchievementGroupData cheeve5 = new AchievementGroupData(510, "Level it Like its Hot", false, Feature.achievements);
        cheeve5.achievementData.Add(new AchievementData(cheeve5.groupId, 0, "Reach level 10 on any hero", 1, 10, 0, GlobalModTypes.none, 0, ""));
        cheeve5.achievementData.Add(new AchievementData(cheeve5.groupId, 1, "Reach level 15 on any hero", 2, 15, 0, GlobalModTypes.none, 0, ""));
        cheeve5.achievementData.Add(new AchievementData(cheeve5.groupId, 2, "Reach level 20 on any hero", 3, 20, 0, GlobalModTypes.none, 0, ""));
        cheeve5.achievementData.Add(new AchievementData(cheeve5.groupId, 3, "Reach level 25 on any hero", 5, 25, 0, GlobalModTypes.none, 0, ""));
        cheeve5.achievementData.Add(new AchievementData(cheeve5.groupId, 4, "Reach level 30 on any hero", 10, 30, 0, GlobalModTypes.none, 0, ""));
        cheeve5.achievementData.Add(new AchievementData(cheeve5.groupId, 5, "Reach level 35 on any hero", 15, 35, 0, GlobalModTypes.none, 0, ""));
        cheeve5.achievementData.Add(new AchievementData(cheeve5.groupId, 6, "Reach level 40 on any hero", 20, 40, 0, GlobalModTypes.none, 0, ""));
        cheeve5.achievementData.Add(new AchievementData(cheeve5.groupId, 7, "Reach level 45 on any hero", 25, 45, 0, GlobalModTypes.none, 0, ""));
        cheeve5.achievementData.Add(new AchievementData(cheeve5.groupId, 8, "Reach level 50 on any hero", 35, 50, 0, GlobalModTypes.none, 0, ""));
        cheeve5.achievementData.Add(new AchievementData(cheeve5.groupId, 9, "Reach level 60 on any hero", 50, 60, 0, GlobalModTypes.none, 0, ""));
        cheeve5.achievementData.Add(new AchievementData(cheeve5.groupId, 10, "Reach level 75 on any hero", 75, 75, 0, GlobalModTypes.none, 0, ""));
        cheeve5.achievementData.Add(new AchievementData(cheeve5.groupId, 11, "Reach level 100 on any hero", 100, 100, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve5);

        // The only group that uses the sixth argument. The fifth is the activity level and the
        // sixth is how many activities one hero needs at that level.
        AchievementGroupData cheeve6 = new AchievementGroupData(600, "It's Good to Have Hobbies", false, Feature.achievements);
        cheeve6.achievementData.Add(new AchievementData(cheeve6.groupId, 0, "Reach level 10 on 2 activities with the same hero", 5, 10, 2, GlobalModTypes.none, 0, ""));
        cheeve6.achievementData.Add(new AchievementData(cheeve6.groupId, 1, "Reach level 10 on 4 activities with the same hero", 10, 10, 4, GlobalModTypes.none, 0, ""));
        // Tiers like this one give 0 for the fourth argument and name a GlobalModTypes value with
        // a multiplier instead.
        cheeve6.achievementData.Add(new AchievementData(cheeve6.groupId, 2, "Reach level 10 on 6 activities with the same hero", 0, 10, 6, GlobalModTypes.activityXP, 1.1, ""));
        cheeve6.achievementData.Add(new AchievementData(cheeve6.groupId, 3, "Reach level 10 on 10 activities with the same hero", 15, 10, 10, GlobalModTypes.none, 0, ""));
        cheeve6.achievementData.Add(new AchievementData(cheeve6.groupId, 4, "Reach level 10 on 15 activities with the same hero", 0, 10, 15, GlobalModTypes.activityXP, 1.1, ""));
        cheeve6.achievementData.Add(new AchievementData(cheeve6.groupId, 5, "Reach level 15 on 4 activities with the same hero", 20, 15, 4, GlobalModTypes.none, 0, ""));
        cheeve6.achievementData.Add(new AchievementData(cheeve6.groupId, 6, "Reach level 15 on 10 activities with the same hero", 0, 15, 10, GlobalModTypes.activityXP, 1.1, ""));
        cheeve6.achievementData.Add(new AchievementData(cheeve6.groupId, 7, "Reach level 15 on 15 activities with the same hero", 25, 15, 15, GlobalModTypes.none, 0, ""));
        cheeve6.achievementData.Add(new AchievementData(cheeve6.groupId, 8, "Reach level 20 on 4 activities with the same hero", 0, 20, 4, GlobalModTypes.activityXP, 1.1, ""));
        cheeve6.achievementData.Add(new AchievementData(cheeve6.groupId, 9, "Reach level 20 on 10 activities with the same hero", 30, 20, 10, GlobalModTypes.none, 0, ""));
        cheeve6.achievementData.Add(new AchievementData(cheeve6.groupId, 10, "Reach level 20 on 15 activities with the same hero", 0, 20, 15, GlobalModTypes.activityXP, 1.1, ""));
        // The final tier raises the level to 25 and the activity count to 18.
        cheeve6.achievementData.Add(new AchievementData(cheeve6.groupId, 11, "Reach level 25 on 18 activities with the same hero", 100, 25, 18, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve6);

        // Thresholds are completions of one overworld map, measured by GetHighestMapCompletions.
        AchievementGroupData cheeve7 = new AchievementGroupData(1050, "Again and Again and Again", false, Feature.achievements);
        cheeve7.achievementData.Add(new AchievementData(cheeve7.groupId, 0, "Complete the same overworld map 20 times", 1, 20, 0, GlobalModTypes.none, 0, ""));
        cheeve7.achievementData.Add(new AchievementData(cheeve7.groupId, 1, "Complete the same overworld map 40 times", 1, 40, 0, GlobalModTypes.none, 0, ""));
        cheeve7.achievementData.Add(new AchievementData(cheeve7.groupId, 2, "Complete the same overworld map 60 times", 1, 60, 0, GlobalModTypes.none, 0, ""));
        cheeve7.achievementData.Add(new AchievementData(cheeve7.groupId, 3, "Complete the same overworld map 80 times", 2, 80, 0, GlobalModTypes.none, 0, ""));
        cheeve7.achievementData.Add(new AchievementData(cheeve7.groupId, 4, "Complete the same overworld map 100 times", 2, 100, 0, GlobalModTypes.none, 0, ""));
        cheeve7.achievementData.Add(new AchievementData(cheeve7.groupId, 5, "Complete the same overworld map 150 times", 3, 150, 0, GlobalModTypes.none, 0, ""));
        cheeve7.achievementData.Add(new AchievementData(cheeve7.groupId, 6, "Complete the same overworld map 200 times", 5, 200, 0, GlobalModTypes.none, 0, ""));
        cheeve7.achievementData.Add(new AchievementData(cheeve7.groupId, 7, "Complete the same overworld map 250 times", 5, 250, 0, GlobalModTypes.none, 0, ""));
        cheeve7.achievementData.Add(new AchievementData(cheeve7.groupId, 8, "Complete the same overworld map 500 times", 5, 500, 0, GlobalModTypes.none, 0, ""));
        cheeve7.achievementData.Add(new AchievementData(cheeve7.groupId, 9, "Complete the same overworld map 1,000 times", 10, 1000, 0, GlobalModTypes.none, 0, ""));
        cheeve7.achievementData.Add(new AchievementData(cheeve7.groupId, 10, "Complete the same overworld map 2,000 times", 10, 2000, 0, GlobalModTypes.none, 0, ""));
        cheeve7.achievementData.Add(new AchievementData(cheeve7.groupId, 11, "Complete the same overworld map 5,000 times", 10, 5000, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve7);

        // Dungeon completion counts. Tiers 2, 4 and 7 carry dungeonCooldown with 1.25 instead of a
        // nonzero fourth argument.
        AchievementGroupData cheeve8 = new AchievementGroupData(1060, "Dirty Dungeon Depths", false, Feature.achievements);
        cheeve8.achievementData.Add(new AchievementData(cheeve8.groupId, 0, "Complete the same dungeon 5 times", 1, 5, 0, GlobalModTypes.none, 0, ""));
        cheeve8.achievementData.Add(new AchievementData(cheeve8.groupId, 1, "Complete the same dungeon 10 times", 2, 10, 0, GlobalModTypes.none, 0, ""));
        cheeve8.achievementData.Add(new AchievementData(cheeve8.groupId, 2, "Complete the same dungeon 20 times", 0, 20, 0, GlobalModTypes.dungeonCooldown, 1.25, ""));
        cheeve8.achievementData.Add(new AchievementData(cheeve8.groupId, 3, "Complete the same dungeon 30 times", 5, 30, 0, GlobalModTypes.none, 0, ""));
        cheeve8.achievementData.Add(new AchievementData(cheeve8.groupId, 4, "Complete the same dungeon 40 times", 0, 40, 0, GlobalModTypes.dungeonCooldown, 1.25, ""));
        cheeve8.achievementData.Add(new AchievementData(cheeve8.groupId, 5, "Complete the same dungeon 50 times", 15, 50, 0, GlobalModTypes.none, 0, ""));
        cheeve8.achievementData.Add(new AchievementData(cheeve8.groupId, 6, "Complete the same dungeon 75 times", 20, 75, 0, GlobalModTypes.none, 0, ""));
        cheeve8.achievementData.Add(new AchievementData(cheeve8.groupId, 7, "Complete the same dungeon 100 times", 0, 100, 0, GlobalModTypes.dungeonCooldown, 1.25, ""));
        cheeve8.achievementData.Add(new AchievementData(cheeve8.groupId, 8, "Complete the same dungeon 150 times", 30, 150, 0, GlobalModTypes.none, 0, ""));
        cheeve8.achievementData.Add(new AchievementData(cheeve8.groupId, 9, "Complete the same dungeon 200 times", 35, 200, 0, GlobalModTypes.none, 0, ""));
        cheeve8.achievementData.Add(new AchievementData(cheeve8.groupId, 10, "Complete the same dungeon 250 times", 40, 250, 0, GlobalModTypes.none, 0, ""));
        cheeve8.achievementData.Add(new AchievementData(cheeve8.groupId, 11, "Complete the same dungeon 500 times", 50, 500, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve8);

        // Counts completions of one hidden map. Three tiers carry different secret-map modifiers,
        // one of them below 1.
        AchievementGroupData cheeve9 = new AchievementGroupData(1070, "Secret Land Secrets", false, Feature.achievements);
        cheeve9.achievementData.Add(new AchievementData(cheeve9.groupId, 0, "Complete the same secret map 2 times", 1, 2, 0, GlobalModTypes.none, 0, ""));
        cheeve9.achievementData.Add(new AchievementData(cheeve9.groupId, 1, "Complete the same secret map 4 times", 2, 4, 0, GlobalModTypes.none, 0, ""));
        cheeve9.achievementData.Add(new AchievementData(cheeve9.groupId, 2, "Complete the same secret map 7 times", 0, 7, 0, GlobalModTypes.secretMapDiscoveryChance, 1.1, ""));
        cheeve9.achievementData.Add(new AchievementData(cheeve9.groupId, 3, "Complete the same secret map 10 times", 5, 10, 0, GlobalModTypes.none, 0, ""));
        cheeve9.achievementData.Add(new AchievementData(cheeve9.groupId, 4, "Complete the same secret map 15 times", 0, 15, 0, GlobalModTypes.secretMapTravelSpeed, 1.1, ""));
        cheeve9.achievementData.Add(new AchievementData(cheeve9.groupId, 5, "Complete the same secret map 20 times", 15, 20, 0, GlobalModTypes.none, 0, ""));
        cheeve9.achievementData.Add(new AchievementData(cheeve9.groupId, 6, "Complete the same secret map 25 times", 20, 25, 0, GlobalModTypes.none, 0, ""));
        cheeve9.achievementData.Add(new AchievementData(cheeve9.groupId, 7, "Complete the same secret map 30 times", 0, 30, 0, GlobalModTypes.secretMapEnemyNerf, .95, ""));
        cheeve9.achievementData.Add(new AchievementData(cheeve9.groupId, 8, "Complete the same secret map 35 times", 30, 35, 0, GlobalModTypes.none, 0, ""));
        cheeve9.achievementData.Add(new AchievementData(cheeve9.groupId, 9, "Complete the same secret map 40 times", 35, 40, 0, GlobalModTypes.none, 0, ""));
        cheeve9.achievementData.Add(new AchievementData(cheeve9.groupId, 10, "Complete the same secret map 50 times", 40, 50, 0, GlobalModTypes.none, 0, ""));
        cheeve9.achievementData.Add(new AchievementData(cheeve9.groupId, 11, "Complete the same secret map 75 times", 50, 75, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve9);

        // Gated by Feature.infinityPortals, so this group and the next stay hidden from the panel
        // until that feature unlocks.
        AchievementGroupData cheeve15 = new AchievementGroupData(1500, "Probing Infinity", false, Feature.infinityPortals);
        cheeve15.achievementData.Add(new AchievementData(cheeve15.groupId, 0, "Complete wave 2 in an infinity portal", 1, 2, 0, GlobalModTypes.none, 0, ""));
        cheeve15.achievementData.Add(new AchievementData(cheeve15.groupId, 1, "Complete wave 4 in an infinity portal", 2, 4, 0, GlobalModTypes.none, 0, ""));
        cheeve15.achievementData.Add(new AchievementData(cheeve15.groupId, 2, "Complete wave 8 in an infinity portal", 0, 8, 0, GlobalModTypes.infPortalEntryCost, 0.95, ""));
        cheeve15.achievementData.Add(new AchievementData(cheeve15.groupId, 3, "Complete wave 12 in an infinity portal", 5, 12, 0, GlobalModTypes.none, 0, ""));
        cheeve15.achievementData.Add(new AchievementData(cheeve15.groupId, 4, "Complete wave 16 in an infinity portal", 0, 16, 0, GlobalModTypes.infPortalTravelSpeed, 1.05, ""));
        cheeve15.achievementData.Add(new AchievementData(cheeve15.groupId, 5, "Complete wave 20 in an infinity portal", 15, 20, 0, GlobalModTypes.none, 0, ""));
        cheeve15.achievementData.Add(new AchievementData(cheeve15.groupId, 6, "Complete wave 26 in an infinity portal", 20, 26, 0, GlobalModTypes.none, 0, ""));
        cheeve15.achievementData.Add(new AchievementData(cheeve15.groupId, 7, "Complete wave 32 in an infinity portal", 0, 32, 0, GlobalModTypes.infPortalEnemyGrowthRate, 0.98, ""));
        cheeve15.achievementData.Add(new AchievementData(cheeve15.groupId, 8, "Complete wave 38 in an infinity portal", 30, 38, 0, GlobalModTypes.none, 0, ""));
        cheeve15.achievementData.Add(new AchievementData(cheeve15.groupId, 9, "Complete wave 44 in an infinity portal", 35, 44, 0, GlobalModTypes.none, 0, ""));
        cheeve15.achievementData.Add(new AchievementData(cheeve15.groupId, 10, "Complete wave 50 in an infinity portal", 40, 50, 0, GlobalModTypes.none, 0, ""));
        cheeve15.achievementData.Add(new AchievementData(cheeve15.groupId, 11, "Complete wave 60 in an infinity portal", 50, 60, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve15);

        // Thresholds are in seconds, for example 300 for five minutes and 18,000 for three
        // hundred. Progress for this group comes only from the manualCheckValue argument, which
        // callers must supply in seconds.
        AchievementGroupData cheeve16 = new AchievementGroupData(1510, "Enduring Infinity", false, Feature.infinityPortals);
        cheeve16.achievementData.Add(new AchievementData(cheeve16.groupId, 0, "Survive for 5 minutes in an infinity portal", 1, 300, 0, GlobalModTypes.none, 0, ""));
        cheeve16.achievementData.Add(new AchievementData(cheeve16.groupId, 1, "Survive for 10 minutes in an infinity portal", 2, 600, 0, GlobalModTypes.none, 0, ""));
        cheeve16.achievementData.Add(new AchievementData(cheeve16.groupId, 2, "Survive for 20 minutes in an infinity portal", 5, 1200, 0, GlobalModTypes.none, 0, ""));
        cheeve16.achievementData.Add(new AchievementData(cheeve16.groupId, 3, "Survive for 30 minutes in an infinity portal", 0, 1800, 0, GlobalModTypes.infPortalEntryCost, 0.95, ""));
        cheeve16.achievementData.Add(new AchievementData(cheeve16.groupId, 4, "Survive for 45 minutes in an infinity portal", 15, 2700, 0, GlobalModTypes.none, 0, ""));
        cheeve16.achievementData.Add(new AchievementData(cheeve16.groupId, 5, "Survive for 60 minutes in an infinity portal", 0, 3600, 0, GlobalModTypes.infPortalTravelSpeed, 1.1, ""));
        cheeve16.achievementData.Add(new AchievementData(cheeve16.groupId, 6, "Survive for 75 minutes in an infinity portal", 20, 4500, 0, GlobalModTypes.none, 0, ""));
        cheeve16.achievementData.Add(new AchievementData(cheeve16.groupId, 7, "Survive for 90 minutes in an infinity portal", 30, 5400, 0, GlobalModTypes.none, 0, ""));
        cheeve16.achievementData.Add(new AchievementData(cheeve16.groupId, 8, "Survive for 120 minutes in an infinity portal", 0, 7200, 0, GlobalModTypes.infPortalEnemyGrowthRate, 0.95, ""));
        cheeve16.achievementData.Add(new AchievementData(cheeve16.groupId, 9, "Survive for 150 minutes in an infinity portal", 35, 9000, 0, GlobalModTypes.none, 0, ""));
        cheeve16.achievementData.Add(new AchievementData(cheeve16.groupId, 10, "Survive for 200 minutes in an infinity portal", 40, 12000, 0, GlobalModTypes.none, 0, ""));
        cheeve16.achievementData.Add(new AchievementData(cheeve16.groupId, 11, "Survive for 300 minutes in an infinity portal", 50, 18000, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve16);

        // Added after the infinity groups even though its id is lower, so it appears after them on
        // the page.
        AchievementGroupData cheeve10 = new AchievementGroupData(2100, "You're Just a User", false, Feature.achievements);
        cheeve10.achievementData.Add(new AchievementData(cheeve10.groupId, 0, "Use 10 items in combat", 1, 10, 0, GlobalModTypes.none, 0, ""));
        cheeve10.achievementData.Add(new AchievementData(cheeve10.groupId, 1, "Use 100 items in combat", 1, 100, 0, GlobalModTypes.none, 0, ""));
        cheeve10.achievementData.Add(new AchievementData(cheeve10.groupId, 2, "Use 500 items in combat", 2, 500, 0, GlobalModTypes.none, 0, ""));
        cheeve10.achievementData.Add(new AchievementData(cheeve10.groupId, 3, "Use 1,000 items in combat", 0, 1000, 0, GlobalModTypes.itemBoost, 1.02, ""));
        cheeve10.achievementData.Add(new AchievementData(cheeve10.groupId, 4, "Use 2,500 items in combat", 5, 2500, 0, GlobalModTypes.none, 0, ""));
        cheeve10.achievementData.Add(new AchievementData(cheeve10.groupId, 5, "Use 5,000 items in combat", 10, 5000, 0, GlobalModTypes.none, 0, ""));
        cheeve10.achievementData.Add(new AchievementData(cheeve10.groupId, 6, "Use 7,500 items in combat", 15, 7500, 0, GlobalModTypes.none, 0, ""));
        cheeve10.achievementData.Add(new AchievementData(cheeve10.groupId, 7, "Use 10,000 items in combat", 20, 10000, 0, GlobalModTypes.none, 0, ""));
        cheeve10.achievementData.Add(new AchievementData(cheeve10.groupId, 8, "Use 12,500 items in combat", 25, 12500, 0, GlobalModTypes.none, 0, ""));
        cheeve10.achievementData.Add(new AchievementData(cheeve10.groupId, 9, "Use 15,000 items in combat", 30, 15000, 0, GlobalModTypes.none, 0, ""));
        cheeve10.achievementData.Add(new AchievementData(cheeve10.groupId, 10, "Use 25,000 items in combat", 35, 25000, 0, GlobalModTypes.none, 0, ""));
        cheeve10.achievementData.Add(new AchievementData(cheeve10.groupId, 11, "Use 50,000 items in combat", 50, 50000, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve10);

        // Counts owned items with the weaken use effect against thresholds from 25 to 5,000.
        AchievementGroupData cheeve11 = new AchievementGroupData(2200, "Fart Collector", false, Feature.achievements);
        cheeve11.achievementData.Add(new AchievementData(cheeve11.groupId, 0, "Own 25 total vials of farts of any rarity combination", 1, 25, 0, GlobalModTypes.none, 0, ""));
        cheeve11.achievementData.Add(new AchievementData(cheeve11.groupId, 1, "Own 50 total vials of farts of any rarity combination", 2, 50, 0, GlobalModTypes.none, 0, ""));
        cheeve11.achievementData.Add(new AchievementData(cheeve11.groupId, 2, "Own 75 total vials of farts of any rarity combination", 3, 75, 0, GlobalModTypes.none, 0, ""));
        cheeve11.achievementData.Add(new AchievementData(cheeve11.groupId, 3, "Own 125 total vials of farts of any rarity combination", 4, 125, 0, GlobalModTypes.none, 0, ""));
        cheeve11.achievementData.Add(new AchievementData(cheeve11.groupId, 4, "Own 200 total vials of farts of any rarity combination", 0, 200, 0, GlobalModTypes.itemDupeChance, 1.05, ""));
        cheeve11.achievementData.Add(new AchievementData(cheeve11.groupId, 5, "Own 300 total vials of farts of any rarity combination", 5, 300, 0, GlobalModTypes.none, 0, ""));
        cheeve11.achievementData.Add(new AchievementData(cheeve11.groupId, 6, "Own 400 total vials of farts of any rarity combination", 10, 400, 0, GlobalModTypes.none, 0, ""));
        cheeve11.achievementData.Add(new AchievementData(cheeve11.groupId, 7, "Own 550 total vials of farts of any rarity combination", 15, 550, 0, GlobalModTypes.none, 0, ""));
        cheeve11.achievementData.Add(new AchievementData(cheeve11.groupId, 8, "Own 750 total vials of farts of any rarity combination", 20, 750, 0, GlobalModTypes.none, 0, ""));
        cheeve11.achievementData.Add(new AchievementData(cheeve11.groupId, 9, "Own 1,000 total vials of farts of any rarity combination", 25, 1000, 0, GlobalModTypes.none, 0, ""));
        cheeve11.achievementData.Add(new AchievementData(cheeve11.groupId, 10, "Own 2,500 total vials of farts of any rarity combination", 30, 2500, 0, GlobalModTypes.none, 0, ""));
        cheeve11.achievementData.Add(new AchievementData(cheeve11.groupId, 11, "Own 5,000 total vials of farts of any rarity combination", 50, 5000, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve11);

        // Alternating tiers grant GlobalModTypes.materialSlot with 5, and later 10, in place of a
        // nonzero fourth argument.
        AchievementGroupData cheeve12 = new AchievementGroupData(2300, "Madonna, Material Girl", false, Feature.achievements);
        cheeve12.achievementData.Add(new AchievementData(cheeve12.groupId, 0, "Own 25 different materials", 1, 25, 0, GlobalModTypes.none, 0, ""));
        cheeve12.achievementData.Add(new AchievementData(cheeve12.groupId, 1, "Own 50 different materials", 0, 50, 0, GlobalModTypes.materialSlot, 5, ""));
        cheeve12.achievementData.Add(new AchievementData(cheeve12.groupId, 2, "Own 75 different materials", 5, 75, 0, GlobalModTypes.none, 0, ""));
        cheeve12.achievementData.Add(new AchievementData(cheeve12.groupId, 3, "Own 100 different materials", 0, 100, 0, GlobalModTypes.materialSlot, 5, ""));
        cheeve12.achievementData.Add(new AchievementData(cheeve12.groupId, 4, "Own 125 different materials", 5, 125, 0, GlobalModTypes.none, 0, ""));
        cheeve12.achievementData.Add(new AchievementData(cheeve12.groupId, 5, "Own 150 different materials", 0, 150, 0, GlobalModTypes.materialSlot, 5, ""));
        cheeve12.achievementData.Add(new AchievementData(cheeve12.groupId, 6, "Own 175 different materials", 5, 175, 0, GlobalModTypes.none, 0, ""));
        cheeve12.achievementData.Add(new AchievementData(cheeve12.groupId, 7, "Own 200 different materials", 0, 200, 0, GlobalModTypes.materialSlot, 5, ""));
        cheeve12.achievementData.Add(new AchievementData(cheeve12.groupId, 8, "Own 250 different materials", 10, 250, 0, GlobalModTypes.none, 0, ""));
        cheeve12.achievementData.Add(new AchievementData(cheeve12.groupId, 9, "Own 300 different materials", 0, 300, 0, GlobalModTypes.materialSlot, 10, ""));
        cheeve12.achievementData.Add(new AchievementData(cheeve12.groupId, 10, "Own 400 different materials", 0, 400, 0, GlobalModTypes.materialSlot, 10, ""));
        cheeve12.achievementData.Add(new AchievementData(cheeve12.groupId, 11, "Own 500 different materials", 25, 500, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve12);

        // Eight tiers gated by Feature.fortress, measured by the number of five-star buildings.
        AchievementGroupData cheeve13 = new AchievementGroupData(3500, "Love It or List It", false, Feature.fortress);
        cheeve13.achievementData.Add(new AchievementData(cheeve13.groupId, 0, "Reach 5 star renovation level on 1 building", 10, 1, 0, GlobalModTypes.none, 0, ""));
        cheeve13.achievementData.Add(new AchievementData(cheeve13.groupId, 1, "Reach 5 star renovation level on 3 buildings", 15, 3, 0, GlobalModTypes.none, 0, ""));
        cheeve13.achievementData.Add(new AchievementData(cheeve13.groupId, 2, "Reach 5 star renovation level on 5 buildings", 0, 5, 0, GlobalModTypes.buildEfficiency, 1.1, ""));
        cheeve13.achievementData.Add(new AchievementData(cheeve13.groupId, 3, "Reach 5 star renovation level on 7 buildings", 20, 7, 0, GlobalModTypes.none, 0, ""));
        cheeve13.achievementData.Add(new AchievementData(cheeve13.groupId, 4, "Reach 5 star renovation level on 10 buildings", 25, 10, 0, GlobalModTypes.none, 0, ""));
        cheeve13.achievementData.Add(new AchievementData(cheeve13.groupId, 5, "Reach 5 star renovation level on 15 buildings", 30, 15, 0, GlobalModTypes.none, 0, ""));
        cheeve13.achievementData.Add(new AchievementData(cheeve13.groupId, 6, "Reach 5 star renovation level on 20 buildings", 35, 20, 0, GlobalModTypes.none, 0, ""));
        cheeve13.achievementData.Add(new AchievementData(cheeve13.groupId, 7, "Reach 5 star renovation level on 27 buildings", 50, 27, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve13);

        // Gated by Feature.alchemy. Tiers 2, 4 and 5 carry alchemy modifiers.
        AchievementGroupData cheeve14 = new AchievementGroupData(4050, "Conversion Therapy", false, Feature.alchemy);
        cheeve14.achievementData.Add(new AchievementData(cheeve14.groupId, 0, "Convert 1,000 resources into something else", 1, 1000, 0, GlobalModTypes.none, 0, ""));
        cheeve14.achievementData.Add(new AchievementData(cheeve14.groupId, 1, "Convert 5,000 resources into something else", 1, 5000, 0, GlobalModTypes.none, 0, ""));
        cheeve14.achievementData.Add(new AchievementData(cheeve14.groupId, 2, "Convert 10,000 resources into something else", 0, 10000, 0, GlobalModTypes.alchMaxVatCapacity, 1.1, ""));
        cheeve14.achievementData.Add(new AchievementData(cheeve14.groupId, 3, "Convert 25,000 resources into something else", 2, 25000, 0, GlobalModTypes.none, 0, ""));
        cheeve14.achievementData.Add(new AchievementData(cheeve14.groupId, 4, "Convert 50,000 resources into something else", 0, 50000, 0, GlobalModTypes.alchConvertSpeed, 1.1, ""));
        cheeve14.achievementData.Add(new AchievementData(cheeve14.groupId, 5, "Convert 100,000 resources into something else", 0, 100000, 0, GlobalModTypes.alchConvertCost, 1.1, ""));
        cheeve14.achievementData.Add(new AchievementData(cheeve14.groupId, 6, "Convert 250,000 resources into something else", 5, 250000, 0, GlobalModTypes.none, 0, ""));
        cheeve14.achievementData.Add(new AchievementData(cheeve14.groupId, 7, "Convert 500,000 resources into something else", 5, 500000, 0, GlobalModTypes.none, 0, ""));
        cheeve14.achievementData.Add(new AchievementData(cheeve14.groupId, 8, "Convert 1,000,000 resources into something else", 5, 1000000, 0, GlobalModTypes.none, 0, ""));
        cheeve14.achievementData.Add(new AchievementData(cheeve14.groupId, 9, "Convert 2,500,000 resources into something else", 5, 2500000, 0, GlobalModTypes.none, 0, ""));
        cheeve14.achievementData.Add(new AchievementData(cheeve14.groupId, 10, "Convert 10,000,000 resources into something else", 5, 10000000, 0, GlobalModTypes.none, 0, ""));
        cheeve14.achievementData.Add(new AchievementData(cheeve14.groupId, 11, "Convert 50,000,000 resources into something else", 5, 50000000, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve14);

        // Measured by the current credit balance, clamped at zero for the bar only.
        AchievementGroupData cheeve27 = new AchievementGroupData(5140, "Extra Credit", false, Feature.alchemy);
        cheeve27.achievementData.Add(new AchievementData(cheeve27.groupId, 0, "Have 100 or more marketplace credits", 1, 100, 0, GlobalModTypes.none, 0, ""));
        cheeve27.achievementData.Add(new AchievementData(cheeve27.groupId, 1, "Have 1,000 or more marketplace credits", 2, 1000, 0, GlobalModTypes.none, 0, ""));
        cheeve27.achievementData.Add(new AchievementData(cheeve27.groupId, 2, "Have 2,500 or more marketplace credits", 0, 2500, 0, GlobalModTypes.apothecaryDonateCredit, 1.1, ""));
        cheeve27.achievementData.Add(new AchievementData(cheeve27.groupId, 3, "Have 5,000 or more marketplace credits", 5, 5000, 0, GlobalModTypes.none, 0, ""));
        cheeve27.achievementData.Add(new AchievementData(cheeve27.groupId, 4, "Have 10,000 or more marketplace credits", 10, 10000, 0, GlobalModTypes.none, 0, ""));
        cheeve27.achievementData.Add(new AchievementData(cheeve27.groupId, 5, "Have 25,000 or more marketplace credits", 0, 25000, 0, GlobalModTypes.bazaarIncreasedStock, 1.1, ""));
        cheeve27.achievementData.Add(new AchievementData(cheeve27.groupId, 6, "Have 50,000 or more marketplace credits", 15, 50000, 0, GlobalModTypes.none, 0, ""));
        cheeve27.achievementData.Add(new AchievementData(cheeve27.groupId, 7, "Have 100,000 or more marketplace credits", 20, 100000, 0, GlobalModTypes.none, 0, ""));
        cheeve27.achievementData.Add(new AchievementData(cheeve27.groupId, 8, "Have 250,000 or more marketplace credits", 25, 250000, 0, GlobalModTypes.none, 0, ""));
        cheeve27.achievementData.Add(new AchievementData(cheeve27.groupId, 9, "Have 500,000 or more marketplace credits", 30, 500000, 0, GlobalModTypes.none, 0, ""));
        cheeve27.achievementData.Add(new AchievementData(cheeve27.groupId, 10, "Have 1,000,000 or more marketplace credits", 35, 1000000, 0, GlobalModTypes.none, 0, ""));
        cheeve27.achievementData.Add(new AchievementData(cheeve27.groupId, 11, "Have 5,000,000 or more marketplace credits", 50, 5000000, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve27);

        // All six thresholds are negative and are matched with "at or below" in
        // CheckCheevProgress, so keep them negative and in decreasing order.
        AchievementGroupData cheeve28 = new AchievementGroupData(5150, "I Like Big Debts", false, Feature.apothecary);
        cheeve28.achievementData.Add(new AchievementData(cheeve28.groupId, 0, "Have negative marketplace credits", 1, -1, 0, GlobalModTypes.none, 0, ""));
        cheeve28.achievementData.Add(new AchievementData(cheeve28.groupId, 1, "Have negative 10 marketplace credits", 1, -10, 0, GlobalModTypes.none, 0, ""));
        cheeve28.achievementData.Add(new AchievementData(cheeve28.groupId, 2, "Have negative 100 marketplace credits", 0, -100, 0, GlobalModTypes.apothecaryIncreasedStock, 1, ""));
        cheeve28.achievementData.Add(new AchievementData(cheeve28.groupId, 3, "Have negative 1000 marketplace credits", 5, -1000, 0, GlobalModTypes.none, 0, ""));
        cheeve28.achievementData.Add(new AchievementData(cheeve28.groupId, 4, "Have negative 10,000 marketplace credits", 10, -10000, 0, GlobalModTypes.none, 0, ""));
        cheeve28.achievementData.Add(new AchievementData(cheeve28.groupId, 5, "Have negative 25,000 marketplace credits", 0, -25000, 0, GlobalModTypes.apothecaryBrewSpeed, 1.1, ""));
        GM.achievementData.Add(cheeve28);

        // Thresholds count consumables bought from the apothecary, from 100 up to 125,000.
        AchievementGroupData cheeve29 = new AchievementGroupData(5160, "I Hoarded Before it Was Cool", false, Feature.apothecary);
        cheeve29.achievementData.Add(new AchievementData(cheeve29.groupId, 0, "buy 100 consumables from the apothecary", 1, 100, 0, GlobalModTypes.none, 0, ""));
        cheeve29.achievementData.Add(new AchievementData(cheeve29.groupId, 1, "buy 250 consumables from the apothecary", 3, 250, 0, GlobalModTypes.none, 0, ""));
        cheeve29.achievementData.Add(new AchievementData(cheeve29.groupId, 2, "buy 500 consumables from the apothecary", 5, 500, 0, GlobalModTypes.none, 0, ""));
        cheeve29.achievementData.Add(new AchievementData(cheeve29.groupId, 3, "buy 1,000 consumables from the apothecary", 0, 1000, 0, GlobalModTypes.apothecaryPurchaseDiscount, 1.1, ""));
        cheeve29.achievementData.Add(new AchievementData(cheeve29.groupId, 4, "buy 2,500 consumables from the apothecary", 10, 2500, 0, GlobalModTypes.none, 0, ""));
        cheeve29.achievementData.Add(new AchievementData(cheeve29.groupId, 5, "buy 5,000 consumables from the apothecary", 15, 5000, 0, GlobalModTypes.none, 0, ""));
        cheeve29.achievementData.Add(new AchievementData(cheeve29.groupId, 6, "buy 10,000 consumables from the apothecary", 0, 10000, 0, GlobalModTypes.apothecaryDistillEff, 1.1, ""));
        cheeve29.achievementData.Add(new AchievementData(cheeve29.groupId, 7, "buy 20,000 consumables from the apothecary", 20, 20000, 0, GlobalModTypes.none, 0, ""));
        cheeve29.achievementData.Add(new AchievementData(cheeve29.groupId, 8, "buy 35,000 consumables from the apothecary", 25, 35000, 0, GlobalModTypes.none, 0, ""));
        cheeve29.achievementData.Add(new AchievementData(cheeve29.groupId, 9, "buy 55,000 consumables from the apothecary", 30, 55000, 0, GlobalModTypes.none, 0, ""));
        cheeve29.achievementData.Add(new AchievementData(cheeve29.groupId, 10, "buy 80,000 consumables from the apothecary", 35, 80000, 0, GlobalModTypes.none, 0, ""));
        cheeve29.achievementData.Add(new AchievementData(cheeve29.groupId, 11, "buy 125,000 consumables from the apothecary", 50, 125000, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve29);

        // Thresholds count consumables currently stored, so progress can fall as well as rise.
        AchievementGroupData cheeve30 = new AchievementGroupData(5190, "Can't Have Too Much Storage", false, Feature.apothecary);
        cheeve30.achievementData.Add(new AchievementData(cheeve30.groupId, 0, "Store 50 consumables with the apothecary", 1, 50, 0, GlobalModTypes.none, 0, ""));
        cheeve30.achievementData.Add(new AchievementData(cheeve30.groupId, 1, "Store 100 consumables with the apothecary", 3, 100, 0, GlobalModTypes.none, 0, ""));
        cheeve30.achievementData.Add(new AchievementData(cheeve30.groupId, 2, "Store 200 consumables with the apothecary", 5, 200, 0, GlobalModTypes.none, 0, ""));
        cheeve30.achievementData.Add(new AchievementData(cheeve30.groupId, 3, "Store 400 consumables with the apothecary", 0, 400, 0, GlobalModTypes.apothecaryStorgeSpace, 1.1, ""));
        cheeve30.achievementData.Add(new AchievementData(cheeve30.groupId, 4, "Store 700 consumables with the apothecary", 10, 700, 0, GlobalModTypes.none, 0, ""));
        cheeve30.achievementData.Add(new AchievementData(cheeve30.groupId, 5, "Store 1,100 consumables with the apothecary", 15, 1100, 0, GlobalModTypes.none, 0, ""));
        cheeve30.achievementData.Add(new AchievementData(cheeve30.groupId, 6, "Store 1,600 consumables with the apothecary", 0, 1600, 0, GlobalModTypes.apothecaryStorageCost, 1.1, ""));
        cheeve30.achievementData.Add(new AchievementData(cheeve30.groupId, 7, "Store 2,200 consumables with the apothecary", 20, 2200, 0, GlobalModTypes.none, 0, ""));
        cheeve30.achievementData.Add(new AchievementData(cheeve30.groupId, 8, "Store 3,000 consumables with the apothecary", 25, 3000, 0, GlobalModTypes.none, 0, ""));
        cheeve30.achievementData.Add(new AchievementData(cheeve30.groupId, 9, "Store 4,000 consumables with the apothecary", 30, 4000, 0, GlobalModTypes.none, 0, ""));
        cheeve30.achievementData.Add(new AchievementData(cheeve30.groupId, 10, "Store 5,000 consumables with the apothecary", 35, 5000, 0, GlobalModTypes.none, 0, ""));
        cheeve30.achievementData.Add(new AchievementData(cheeve30.groupId, 11, "Store 10,000 consumables with the apothecary", 50, 10000, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve30);

        // Thresholds count distilled items.
        AchievementGroupData cheeve31 = new AchievementGroupData(5210, "Concentration Nation", false, Feature.apothecary);
        cheeve31.achievementData.Add(new AchievementData(cheeve31.groupId, 0, "Concentrate 50 consumables with the apothecary", 1, 50, 0, GlobalModTypes.none, 0, ""));
        cheeve31.achievementData.Add(new AchievementData(cheeve31.groupId, 1, "Concentrate 100 consumables with the apothecary", 3, 100, 0, GlobalModTypes.none, 0, ""));
        cheeve31.achievementData.Add(new AchievementData(cheeve31.groupId, 2, "Concentrate 200 consumables with the apothecary", 5, 200, 0, GlobalModTypes.none, 0, ""));
        cheeve31.achievementData.Add(new AchievementData(cheeve31.groupId, 3, "Concentrate 400 consumables with the apothecary", 0, 400, 0, GlobalModTypes.apothecaryBrewCost, 1.1, ""));
        cheeve31.achievementData.Add(new AchievementData(cheeve31.groupId, 4, "Concentrate 700 consumables with the apothecary", 10, 700, 0, GlobalModTypes.none, 0, ""));
        cheeve31.achievementData.Add(new AchievementData(cheeve31.groupId, 5, "Concentrate 1,100 consumables with the apothecary", 15, 1100, 0, GlobalModTypes.none, 0, ""));
        cheeve31.achievementData.Add(new AchievementData(cheeve31.groupId, 6, "Concentrate 1,600 consumables with the apothecary", 0, 1600, 0, GlobalModTypes.apothecaryUpgradePoints, 2, ""));
        cheeve31.achievementData.Add(new AchievementData(cheeve31.groupId, 7, "Concentrate 2,200 consumables with the apothecary", 20, 2200, 0, GlobalModTypes.none, 0, ""));
        cheeve31.achievementData.Add(new AchievementData(cheeve31.groupId, 8, "Concentrate 3,000 consumables with the apothecary", 25, 3000, 0, GlobalModTypes.none, 0, ""));
        cheeve31.achievementData.Add(new AchievementData(cheeve31.groupId, 9, "Concentrate 4,000 consumables with the apothecary", 30, 4000, 0, GlobalModTypes.none, 0, ""));
        cheeve31.achievementData.Add(new AchievementData(cheeve31.groupId, 10, "Concentrate 5,000 consumables with the apothecary", 35, 5000, 0, GlobalModTypes.none, 0, ""));
        cheeve31.achievementData.Add(new AchievementData(cheeve31.groupId, 11, "Concentrate 10,000 consumables with the apothecary", 50, 10000, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve31);

        // Tiers 3 and 6 both carry apothecaryBrewSpeed with 1.1.
        AchievementGroupData cheeve32 = new AchievementGroupData(5230, "Good to the Last Drop", false, Feature.apothecary);
        cheeve32.achievementData.Add(new AchievementData(cheeve32.groupId, 0, "Brew 50 consumables with the apothecary", 1, 50, 0, GlobalModTypes.none, 0, ""));
        cheeve32.achievementData.Add(new AchievementData(cheeve32.groupId, 1, "Brew 100 consumables with the apothecary", 3, 100, 0, GlobalModTypes.none, 0, ""));
        cheeve32.achievementData.Add(new AchievementData(cheeve32.groupId, 2, "Brew 200 consumables with the apothecary", 5, 200, 0, GlobalModTypes.none, 0, ""));
        cheeve32.achievementData.Add(new AchievementData(cheeve32.groupId, 3, "Brew 400 consumables with the apothecary", 0, 400, 0, GlobalModTypes.apothecaryBrewSpeed, 1.1, ""));
        cheeve32.achievementData.Add(new AchievementData(cheeve32.groupId, 4, "Brew 700 consumables with the apothecary", 10, 700, 0, GlobalModTypes.none, 0, ""));
        cheeve32.achievementData.Add(new AchievementData(cheeve32.groupId, 5, "Brew 1,100 consumables with the apothecary", 15, 1100, 0, GlobalModTypes.none, 0, ""));
        cheeve32.achievementData.Add(new AchievementData(cheeve32.groupId, 6, "Brew 1,600 consumables with the the apothecary", 0, 1600, 0, GlobalModTypes.apothecaryBrewSpeed, 1.1, ""));
        cheeve32.achievementData.Add(new AchievementData(cheeve32.groupId, 7, "Brew 2,200 consumables with the apothecary", 20, 2200, 0, GlobalModTypes.none, 0, ""));
        cheeve32.achievementData.Add(new AchievementData(cheeve32.groupId, 8, "Brew 3,000 consumables with the apothecary", 25, 3000, 0, GlobalModTypes.none, 0, ""));
        cheeve32.achievementData.Add(new AchievementData(cheeve32.groupId, 9, "Brew 4,000 consumables with the apothecary", 30, 4000, 0, GlobalModTypes.none, 0, ""));
        cheeve32.achievementData.Add(new AchievementData(cheeve32.groupId, 10, "Brew 5,000 consumables with the apothecary", 35, 5000, 0, GlobalModTypes.none, 0, ""));
        cheeve32.achievementData.Add(new AchievementData(cheeve32.groupId, 11, "Brew 10,000 consumables with the apothecary", 50, 10000, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve32);

        // Every tier uses 100 as its threshold. Progress is the completionProgress stored on the
        // player's achievement, not a game-system query.
        AchievementGroupData cheeve17 = new AchievementGroupData(5010, "Salvage the Situation", false, Feature.blacksmith);
        cheeve17.achievementData.Add(new AchievementData(cheeve17.groupId, 0, "Salvage 100 crappy pieces of equipment", 1, 100, 0, GlobalModTypes.none, 0, ""));
        cheeve17.achievementData.Add(new AchievementData(cheeve17.groupId, 1, "Salvage 100 common pieces of equipment", 2, 100, 0, GlobalModTypes.none, 0, ""));
        cheeve17.achievementData.Add(new AchievementData(cheeve17.groupId, 2, "Salvage 100 uncommon pieces of equipment", 5, 100, 0, GlobalModTypes.none, 0, ""));
        cheeve17.achievementData.Add(new AchievementData(cheeve17.groupId, 3, "Salvage 100 rare pieces of equipment", 10, 100, 0, GlobalModTypes.none, 0, ""));
        cheeve17.achievementData.Add(new AchievementData(cheeve17.groupId, 4, "Salvage 100 uber pieces of equipment", 15, 100, 0, GlobalModTypes.none, 0, ""));
        cheeve17.achievementData.Add(new AchievementData(cheeve17.groupId, 5, "Salvage 100 epic pieces of equipment", 20, 100, 0, GlobalModTypes.none, 0, ""));
        cheeve17.achievementData.Add(new AchievementData(cheeve17.groupId, 6, "Salvage 100 legendary pieces of equipment", 25, 100, 0, GlobalModTypes.none, 0, ""));
        cheeve17.achievementData.Add(new AchievementData(cheeve17.groupId, 7, "Salvage 100 awesome pieces of equipment", 30, 100, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve17);

        // Eleven tiers, measured by the blacksmith's total reroll count.
        AchievementGroupData cheeve19 = new AchievementGroupData(5100, "Rerolling With the Homies", false, Feature.blacksmith);
        cheeve19.achievementData.Add(new AchievementData(cheeve19.groupId, 0, "Reroll equipment 25 times", 1, 25, 0, GlobalModTypes.none, 0, ""));
        cheeve19.achievementData.Add(new AchievementData(cheeve19.groupId, 1, "Reroll equipment 50 times", 2, 50, 0, GlobalModTypes.none, 0, ""));
        cheeve19.achievementData.Add(new AchievementData(cheeve19.groupId, 2, "Reroll equipment 100 times", 0, 100, 0, GlobalModTypes.rerollCostDiscount, 1.1, ""));
        cheeve19.achievementData.Add(new AchievementData(cheeve19.groupId, 3, "Reroll equipment 175 times", 5, 175, 0, GlobalModTypes.none, 0, ""));
        cheeve19.achievementData.Add(new AchievementData(cheeve19.groupId, 4, "Reroll equipment 250 times", 0, 250, 0, GlobalModTypes.freeRerollChance, 1.1, ""));
        cheeve19.achievementData.Add(new AchievementData(cheeve19.groupId, 5, "Reroll equipment 500 times", 10, 500, 0, GlobalModTypes.none, 0, ""));
        cheeve19.achievementData.Add(new AchievementData(cheeve19.groupId, 6, "Reroll equipment 750 times", 0, 750, 0, GlobalModTypes.rerollStatsBoost, 1.1, ""));
        cheeve19.achievementData.Add(new AchievementData(cheeve19.groupId, 7, "Reroll equipment 1,000 times", 15, 1000, 0, GlobalModTypes.none, 0, ""));
        cheeve19.achievementData.Add(new AchievementData(cheeve19.groupId, 8, "Reroll equipment 2,500 times", 20, 2500, 0, GlobalModTypes.none, 0, ""));
        cheeve19.achievementData.Add(new AchievementData(cheeve19.groupId, 9, "Reroll equipment 5,000 times", 25, 5000, 0, GlobalModTypes.none, 0, ""));
        cheeve19.achievementData.Add(new AchievementData(cheeve19.groupId, 10, "Reroll equipment 10,000 times", 30, 10000, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve19);

        // Thresholds are summed artifact levels from 10 to 150, gated by Feature.blacksmith.
        AchievementGroupData cheeve20 = new AchievementGroupData(6010, "Artifact or Artifiction?", false, Feature.blacksmith);
        cheeve20.achievementData.Add(new AchievementData(cheeve20.groupId, 0, "Obtain 10 collective artifact levels", 1, 10, 0, GlobalModTypes.none, 0, ""));
        cheeve20.achievementData.Add(new AchievementData(cheeve20.groupId, 1, "Obtain 20 collective artifact levels", 1, 20, 0, GlobalModTypes.none, 0, ""));
        cheeve20.achievementData.Add(new AchievementData(cheeve20.groupId, 2, "Obtain 30 collective artifact levels", 2, 30, 0, GlobalModTypes.none, 0, ""));
        cheeve20.achievementData.Add(new AchievementData(cheeve20.groupId, 3, "Obtain 50 collective artifact levels", 2, 50, 0, GlobalModTypes.none, 0, ""));
        cheeve20.achievementData.Add(new AchievementData(cheeve20.groupId, 4, "Obtain 75 collective artifact levels", 3, 75, 0, GlobalModTypes.none, 0, ""));
        cheeve20.achievementData.Add(new AchievementData(cheeve20.groupId, 5, "Obtain 100 collective artifact levels", 3, 100, 0, GlobalModTypes.none, 0, ""));
        cheeve20.achievementData.Add(new AchievementData(cheeve20.groupId, 6, "Obtain 125 collective artifact levels", 5, 125, 0, GlobalModTypes.none, 0, ""));
        cheeve20.achievementData.Add(new AchievementData(cheeve20.groupId, 7, "Obtain 150 collective artifact levels", 5, 150, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve20);

        // Thresholds count fully upgraded artifacts. Tier 2 names a multiplier below 1.
        AchievementGroupData cheeve21 = new AchievementGroupData(6050, "Artifact Maximalist", false, Feature.blacksmith);
        cheeve21.achievementData.Add(new AchievementData(cheeve21.groupId, 0, "Max out 1 artifact", 10, 1, 0, GlobalModTypes.none, 0, ""));
        cheeve21.achievementData.Add(new AchievementData(cheeve21.groupId, 1, "Max out 3 artifacts", 0, 3, 0, GlobalModTypes.artifactChargeSpeed, 1.1, ""));
        cheeve21.achievementData.Add(new AchievementData(cheeve21.groupId, 2, "Max out 5 artifacts", 0, 5, 0, GlobalModTypes.artifactUpgCost, .9, ""));
        cheeve21.achievementData.Add(new AchievementData(cheeve21.groupId, 3, "Max out 7 artifacts", 10, 7, 0, GlobalModTypes.none, 0, ""));
        cheeve21.achievementData.Add(new AchievementData(cheeve21.groupId, 4, "Max out 10 artifacts", 15, 10, 0, GlobalModTypes.none, 0, ""));
        cheeve21.achievementData.Add(new AchievementData(cheeve21.groupId, 5, "Max out 15 artifacts", 20, 15, 0, GlobalModTypes.none, 0, ""));
        cheeve21.achievementData.Add(new AchievementData(cheeve21.groupId, 6, "Max out 20 artifacts", 25, 20, 0, GlobalModTypes.none, 0, ""));
        cheeve21.achievementData.Add(new AchievementData(cheeve21.groupId, 7, "Max out 25 artifacts", 30, 25, 0, GlobalModTypes.none, 0, ""));
        cheeve21.achievementData.Add(new AchievementData(cheeve21.groupId, 8, "Max out 30 artifacts", 35, 30, 0, GlobalModTypes.none, 0, ""));
        cheeve21.achievementData.Add(new AchievementData(cheeve21.groupId, 9, "Max out 40 artifacts", 40, 40, 0, GlobalModTypes.none, 0, ""));
        cheeve21.achievementData.Add(new AchievementData(cheeve21.groupId, 10, "Max out 50 artifacts", 0, 50, 0, GlobalModTypes.artifactBoost, 1.05, ""));
        cheeve21.achievementData.Add(new AchievementData(cheeve21.groupId, 11, "Max out 100 artifacts", 50, 100, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve21);

        // Thresholds are total expedition distance from 2,000 up to 10,000,000, compared as
        // doubles.
        AchievementGroupData cheeve22 = new AchievementGroupData(7050, "These Boots Were Made For Stumbling", false, Feature.expedition);
        cheeve22.achievementData.Add(new AchievementData(cheeve22.groupId, 0, "Travel a total of 2,000 km across all expeditions", 1, 2000, 0, GlobalModTypes.none, 0, ""));
        cheeve22.achievementData.Add(new AchievementData(cheeve22.groupId, 1, "Travel a total of 5,000 km across all expeditions", 3, 5000, 0, GlobalModTypes.none, 0, ""));
        cheeve22.achievementData.Add(new AchievementData(cheeve22.groupId, 2, "Travel a total of 10,000 km across all expeditions", 5, 10000, 0, GlobalModTypes.none, 0, ""));
        cheeve22.achievementData.Add(new AchievementData(cheeve22.groupId, 3, "Travel a total of 20,000 km across all expeditions", 10, 20000, 0, GlobalModTypes.none, 0, ""));
        cheeve22.achievementData.Add(new AchievementData(cheeve22.groupId, 4, "Travel a total of 50,000 km across all expeditions", 0, 50000, 0, GlobalModTypes.expedMaxDistance, 1.1, ""));
        cheeve22.achievementData.Add(new AchievementData(cheeve22.groupId, 5, "Travel a total of 100,000 km across all expeditions", 15, 100000, 0, GlobalModTypes.none, 0, ""));
        cheeve22.achievementData.Add(new AchievementData(cheeve22.groupId, 6, "Travel a total of 200,000 km across all expeditions", 20, 200000, 0, GlobalModTypes.none, 0, ""));
        cheeve22.achievementData.Add(new AchievementData(cheeve22.groupId, 7, "Travel a total of 500,000 km across all expeditions", 0, 500000, 0, GlobalModTypes.expedSpeed, 1.1, ""));
        cheeve22.achievementData.Add(new AchievementData(cheeve22.groupId, 8, "Travel a total of 1,000,000 km across all expeditions", 25, 1000000, 0, GlobalModTypes.none, 0, ""));
        cheeve22.achievementData.Add(new AchievementData(cheeve22.groupId, 9, "Travel a total of 2,000,000 km across all expeditions", 30, 2000000, 0, GlobalModTypes.none, 0, ""));
        cheeve22.achievementData.Add(new AchievementData(cheeve22.groupId, 10, "Travel a total of 5,000,000 km across all expeditions", 40, 5000000, 0, GlobalModTypes.none, 0, ""));
        cheeve22.achievementData.Add(new AchievementData(cheeve22.groupId, 11, "Travel a total of 10,000,000 km across all expeditions", 50, 10000000, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve22);

        // Counts failed expeditions. Tiers 5 and 11 carry expedSuccess with 1.1 and 1.5.
        AchievementGroupData cheeve23 = new AchievementGroupData(7100, "Fail It 'til You Don't Fail It", false, Feature.expedition);
        cheeve23.achievementData.Add(new AchievementData(cheeve23.groupId, 0, "Fail 10 Expeditions", 1, 10, 0, GlobalModTypes.none, 0, ""));
        cheeve23.achievementData.Add(new AchievementData(cheeve23.groupId, 1, "Fail 20 Expeditions", 1, 20, 0, GlobalModTypes.none, 0, ""));
        cheeve23.achievementData.Add(new AchievementData(cheeve23.groupId, 2, "Fail 30 Expeditions", 2, 30, 0, GlobalModTypes.none, 0, ""));
        cheeve23.achievementData.Add(new AchievementData(cheeve23.groupId, 3, "Fail 50 Expeditions", 2, 50, 0, GlobalModTypes.none, 0, ""));
        cheeve23.achievementData.Add(new AchievementData(cheeve23.groupId, 4, "Fail 75 Expeditions", 3, 75, 0, GlobalModTypes.none, 0, ""));
        cheeve23.achievementData.Add(new AchievementData(cheeve23.groupId, 5, "Fail 100 Expeditions", 0, 100, 0, GlobalModTypes.expedSuccess, 1.1, ""));
        cheeve23.achievementData.Add(new AchievementData(cheeve23.groupId, 6, "Fail 150 Expeditions", 5, 150, 0, GlobalModTypes.none, 0, ""));
        cheeve23.achievementData.Add(new AchievementData(cheeve23.groupId, 7, "Fail 200 Expeditions", 5, 200, 0, GlobalModTypes.none, 0, ""));
        cheeve23.achievementData.Add(new AchievementData(cheeve23.groupId, 8, "Fail 300 Expeditions", 10, 300, 0, GlobalModTypes.none, 0, ""));
        cheeve23.achievementData.Add(new AchievementData(cheeve23.groupId, 9, "Fail 400 Expeditions", 10, 400, 0, GlobalModTypes.none, 0, ""));
        cheeve23.achievementData.Add(new AchievementData(cheeve23.groupId, 10, "Fail 500 Expeditions", 10, 500, 0, GlobalModTypes.none, 0, ""));
        cheeve23.achievementData.Add(new AchievementData(cheeve23.groupId, 11, "Fail 1,000 Expeditions", 0, 1000, 0, GlobalModTypes.expedSuccess, 1.5, ""));
        GM.achievementData.Add(cheeve23);

        // Compared with the single largest research consumption.
        AchievementGroupData cheeve24 = new AchievementGroupData(8050, "Consumer Culture", false, Feature.research);
        cheeve24.achievementData.Add(new AchievementData(cheeve24.groupId, 0, "Consume 10,000 resources with a single research", 1, 10000, 0, GlobalModTypes.none, 0, ""));
        cheeve24.achievementData.Add(new AchievementData(cheeve24.groupId, 1, "Consume 25,000 resources with a single research", 2, 25000, 0, GlobalModTypes.none, 0, ""));
        cheeve24.achievementData.Add(new AchievementData(cheeve24.groupId, 2, "Consume 50,000 resources with a single research", 3, 50000, 0, GlobalModTypes.none, 0, ""));
        cheeve24.achievementData.Add(new AchievementData(cheeve24.groupId, 3, "Consume 100,000 resources with a single research", 4, 100000, 0, GlobalModTypes.none, 0, ""));
        cheeve24.achievementData.Add(new AchievementData(cheeve24.groupId, 4, "Consume 250,000 resources with a single research", 5, 250000, 0, GlobalModTypes.none, 0, ""));
        cheeve24.achievementData.Add(new AchievementData(cheeve24.groupId, 5, "Consume 500,000 resources with a single research", 0, 500000, 0, GlobalModTypes.researchSpeed, 1.05, ""));
        cheeve24.achievementData.Add(new AchievementData(cheeve24.groupId, 6, "Consume 750,000 resources with a single research", 0, 750000, 0, GlobalModTypes.researchEfficiency, 1.05, ""));
        // The only tier with a nonempty final argument. It also gives 0 and GlobalModTypes.none,
        // so it carries neither a fourth-argument value nor a modifier.
        cheeve24.achievementData.Add(new AchievementData(cheeve24.groupId, 7, "Consume 1,000,000 resources with a single research", 0, 1000000, 0, GlobalModTypes.none, 0, "Unlocks a new Research Team!"));
        cheeve24.achievementData.Add(new AchievementData(cheeve24.groupId, 8, "Consume 2,500,000 resources with a single research", 10, 2500000, 0, GlobalModTypes.none, 0, ""));
        cheeve24.achievementData.Add(new AchievementData(cheeve24.groupId, 9, "Consume 5,000,000 resources with a single research", 20, 5000000, 0, GlobalModTypes.none, 0, ""));
        cheeve24.achievementData.Add(new AchievementData(cheeve24.groupId, 10, "Consume 7,500,000 resources with a single research", 25, 7500000, 0, GlobalModTypes.none, 0, ""));
        cheeve24.achievementData.Add(new AchievementData(cheeve24.groupId, 11, "Consume 10,000,000 resources with a single research", 50, 10000000, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve24);

        // Compared with the count metric on the blessings feature.
        AchievementGroupData cheeve25 = new AchievementGroupData(9050, "Bless or Be Blessed", false, Feature.blessings);
        cheeve25.achievementData.Add(new AchievementData(cheeve25.groupId, 0, "Be Blessed by the OMEGA MULLET 5 times", 1, 5, 0, GlobalModTypes.none, 0, ""));
        cheeve25.achievementData.Add(new AchievementData(cheeve25.groupId, 1, "Be Blessed by the OMEGA MULLET 25 times", 2, 25, 0, GlobalModTypes.none, 0, ""));
        cheeve25.achievementData.Add(new AchievementData(cheeve25.groupId, 2, "Be Blessed by the OMEGA MULLET 50 times", 0, 50, 0, GlobalModTypes.blessingCostRedux, 0.95, ""));
        cheeve25.achievementData.Add(new AchievementData(cheeve25.groupId, 3, "Be Blessed by the OMEGA MULLET 75 times", 5, 75, 0, GlobalModTypes.none, 0, ""));
        cheeve25.achievementData.Add(new AchievementData(cheeve25.groupId, 4, "Be Blessed by the OMEGA MULLET 100 times", 5, 100, 0, GlobalModTypes.none, 0, ""));
        cheeve25.achievementData.Add(new AchievementData(cheeve25.groupId, 5, "Be Blessed by the OMEGA MULLET 150 times", 10, 150, 0, GlobalModTypes.none, 0, ""));
        cheeve25.achievementData.Add(new AchievementData(cheeve25.groupId, 6, "Be Blessed by the OMEGA MULLET 200 times", 0, 200, 0, GlobalModTypes.blessingBoost, 1.05, ""));
        cheeve25.achievementData.Add(new AchievementData(cheeve25.groupId, 7, "Be Blessed by the OMEGA MULLET 250 times", 15, 250, 0, GlobalModTypes.none, 0, ""));
        cheeve25.achievementData.Add(new AchievementData(cheeve25.groupId, 8, "Be Blessed by the OMEGA MULLET 350 times", 20, 350, 0, GlobalModTypes.none, 0, ""));
        cheeve25.achievementData.Add(new AchievementData(cheeve25.groupId, 9, "Be Blessed by the OMEGA MULLET 500 times", 25, 500, 0, GlobalModTypes.none, 0, ""));
        cheeve25.achievementData.Add(new AchievementData(cheeve25.groupId, 10, "Be Blessed by the OMEGA MULLET 750 times", 30, 750, 0, GlobalModTypes.none, 0, ""));
        cheeve25.achievementData.Add(new AchievementData(cheeve25.groupId, 11, "Be Blessed by the OMEGA MULLET 1,000 times", 0, 1000, 0, GlobalModTypes.blessingDuration, 2, ""));
        GM.achievementData.Add(cheeve25);

        // Also gated by Feature.blessings. It has nine tiers measured through the library manager.
        AchievementGroupData cheeve26 = new AchievementGroupData(10050, "Study Buddies", false, Feature.blessings);
        cheeve26.achievementData.Add(new AchievementData(cheeve26.groupId, 0, "Complete (1-star) 1 account book", 1, 1, 0, GlobalModTypes.none, 0, ""));
        cheeve26.achievementData.Add(new AchievementData(cheeve26.groupId, 1, "Complete (1-star) 3 account books", 2, 3, 0, GlobalModTypes.none, 0, ""));
        cheeve26.achievementData.Add(new AchievementData(cheeve26.groupId, 2, "Complete (1-star) 5 account books", 3, 5, 0, GlobalModTypes.none, 0, ""));
        cheeve26.achievementData.Add(new AchievementData(cheeve26.groupId, 3, "Complete (1-star) 10 account books", 5, 10, 0, GlobalModTypes.none, 0, ""));
        cheeve26.achievementData.Add(new AchievementData(cheeve26.groupId, 4, "Complete (1-star) 15 account books", 8, 15, 0, GlobalModTypes.none, 0, ""));
        cheeve26.achievementData.Add(new AchievementData(cheeve26.groupId, 5, "Complete (1-star) 20 account books", 10, 20, 0, GlobalModTypes.none, 0, ""));
        cheeve26.achievementData.Add(new AchievementData(cheeve26.groupId, 6, "Complete (1-star) 25 account books", 15, 25, 0, GlobalModTypes.none, 0, ""));
        cheeve26.achievementData.Add(new AchievementData(cheeve26.groupId, 7, "Complete (1-star) 30 account books", 20, 30, 0, GlobalModTypes.none, 0, ""));
        cheeve26.achievementData.Add(new AchievementData(cheeve26.groupId, 8, "Complete (1-star) 36 account books", 25, 36, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve26);

        // Thresholds count harvests from 1 to 20,000, gated by Feature.garden.
        AchievementGroupData cheeve33 = new AchievementGroupData(11050, "Unbeleafable!", false, Feature.garden);
        cheeve33.achievementData.Add(new AchievementData(cheeve33.groupId, 0, "Harvest plants 1 time", 1, 1, 0, GlobalModTypes.none, 0, ""));
        cheeve33.achievementData.Add(new AchievementData(cheeve33.groupId, 1, "Harvest plants 10 times", 5, 10, 0, GlobalModTypes.none, 0, ""));
        cheeve33.achievementData.Add(new AchievementData(cheeve33.groupId, 2, "Harvest plants 25 times", 10, 25, 0, GlobalModTypes.none, 0, ""));
        cheeve33.achievementData.Add(new AchievementData(cheeve33.groupId, 3, "Harvest plants 50 times", 15, 50, 0, GlobalModTypes.none, 0, ""));
        cheeve33.achievementData.Add(new AchievementData(cheeve33.groupId, 4, "Harvest plants 100 times", 0, 100, 0, GlobalModTypes.gardenHarvestAmount, 1.1, ""));
        cheeve33.achievementData.Add(new AchievementData(cheeve33.groupId, 5, "Harvest plants 250 times", 20, 250, 0, GlobalModTypes.none, 0, ""));
        cheeve33.achievementData.Add(new AchievementData(cheeve33.groupId, 6, "Harvest plants 500 times", 0, 500, 0, GlobalModTypes.gardenSoilSturdiness, 1.1, ""));
        cheeve33.achievementData.Add(new AchievementData(cheeve33.groupId, 7, "Harvest plants 1,000 times", 25, 1000, 0, GlobalModTypes.none, 0, ""));
        cheeve33.achievementData.Add(new AchievementData(cheeve33.groupId, 8, "Harvest plants 2,500 times", 30, 2500, 0, GlobalModTypes.none, 0, ""));
        cheeve33.achievementData.Add(new AchievementData(cheeve33.groupId, 9, "Harvest plants 5,000 times", 35, 5000, 0, GlobalModTypes.none, 0, ""));
        cheeve33.achievementData.Add(new AchievementData(cheeve33.groupId, 10, "Harvest plants 10,000 times", 50, 10000, 0, GlobalModTypes.none, 0, ""));
        cheeve33.achievementData.Add(new AchievementData(cheeve33.groupId, 11, "Harvest plants 20,000 times", 100, 20000, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve33);

        // Compared with the largest single harvest.
        AchievementGroupData cheeve34 = new AchievementGroupData(11060, "I Like Big Beets and I Cannot Lie", false, Feature.garden);
        cheeve34.achievementData.Add(new AchievementData(cheeve34.groupId, 0, "Gain 100+ plants from a single harvest", 2, 100, 0, GlobalModTypes.none, 0, ""));
        cheeve34.achievementData.Add(new AchievementData(cheeve34.groupId, 1, "Gain 250+ plants from a single harvest", 5, 250, 0, GlobalModTypes.none, 0, ""));
        cheeve34.achievementData.Add(new AchievementData(cheeve34.groupId, 2, "Gain 500+ plants from a single harvest", 0, 500, 0, GlobalModTypes.gardenHarvestAmount, 1.1, ""));
        cheeve34.achievementData.Add(new AchievementData(cheeve34.groupId, 3, "Gain 750+ plants from a single harvest", 10, 750, 0, GlobalModTypes.none, 0, ""));
        cheeve34.achievementData.Add(new AchievementData(cheeve34.groupId, 4, "Gain 1,000+ plants from a single harvest", 0, 1000, 0, GlobalModTypes.gardenPrepTime, 1.1, ""));
        cheeve34.achievementData.Add(new AchievementData(cheeve34.groupId, 5, "Gain 1,500+ plants from a single harvest", 15, 1500, 0, GlobalModTypes.none, 0, ""));
        cheeve34.achievementData.Add(new AchievementData(cheeve34.groupId, 6, "Gain 2,000+ plants from a single harvest", 20, 2000, 0, GlobalModTypes.none, 0, ""));
        cheeve34.achievementData.Add(new AchievementData(cheeve34.groupId, 7, "Gain 2,500+ plants from a single harvest", 25, 2500, 0, GlobalModTypes.none, 0, ""));
        cheeve34.achievementData.Add(new AchievementData(cheeve34.groupId, 8, "Gain 3,000+ plants from a single harvest", 30, 3000, 0, GlobalModTypes.none, 0, ""));
        cheeve34.achievementData.Add(new AchievementData(cheeve34.groupId, 9, "Gain 4,000+ plants from a single harvest", 40, 4000, 0, GlobalModTypes.none, 0, ""));
        cheeve34.achievementData.Add(new AchievementData(cheeve34.groupId, 10, "Gain 5,000+ plants from a single harvest", 50, 5000, 0, GlobalModTypes.none, 0, ""));
        cheeve34.achievementData.Add(new AchievementData(cheeve34.groupId, 11, "Gain 10,000+ plants from a single harvest", 100, 10000, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve34);

        // Compared with the most plant kinds from one plot. Thresholds stop at 30, within the
        // Int16 conversion used for this group.
        AchievementGroupData cheeve35 = new AchievementGroupData(11070, "Trowel and Error", false, Feature.garden);
        cheeve35.achievementData.Add(new AchievementData(cheeve35.groupId, 0, "Harvest 3 different plants from a single plot", 2, 3, 0, GlobalModTypes.none, 0, ""));
        cheeve35.achievementData.Add(new AchievementData(cheeve35.groupId, 1, "Harvest 5 different plants from a single plot", 5, 5, 0, GlobalModTypes.none, 0, ""));
        cheeve35.achievementData.Add(new AchievementData(cheeve35.groupId, 2, "Harvest 7 different plants from a single plot", 0, 7, 0, GlobalModTypes.gardenPrepTime, 1.1, ""));
        cheeve35.achievementData.Add(new AchievementData(cheeve35.groupId, 3, "Harvest 9 different plants from a single plot", 10, 9, 0, GlobalModTypes.none, 0, ""));
        cheeve35.achievementData.Add(new AchievementData(cheeve35.groupId, 4, "Harvest 11 different plants from a single plot", 15, 11, 0, GlobalModTypes.none, 0, ""));
        cheeve35.achievementData.Add(new AchievementData(cheeve35.groupId, 5, "Harvest 13 different plants from a single plot", 20, 13, 0, GlobalModTypes.none, 0, ""));
        cheeve35.achievementData.Add(new AchievementData(cheeve35.groupId, 6, "Harvest 15 different plants from a single plot", 0, 15, 0, GlobalModTypes.gardenHarvestAmount, 1.1, ""));
        cheeve35.achievementData.Add(new AchievementData(cheeve35.groupId, 7, "Harvest 18 different plants from a single plot", 25, 18, 0, GlobalModTypes.none, 0, ""));
        cheeve35.achievementData.Add(new AchievementData(cheeve35.groupId, 8, "Harvest 21 different plants from a single plot", 30, 21, 0, GlobalModTypes.none, 0, ""));
        cheeve35.achievementData.Add(new AchievementData(cheeve35.groupId, 9, "Harvest 24 different plants from a single plot", 40, 24, 0, GlobalModTypes.none, 0, ""));
        cheeve35.achievementData.Add(new AchievementData(cheeve35.groupId, 10, "Harvest 27 different plants from a single plot", 50, 27, 0, GlobalModTypes.none, 0, ""));
        cheeve35.achievementData.Add(new AchievementData(cheeve35.groupId, 11, "Harvest 30 different plants from a single plot", 100, 30, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve35);

        // Each description calls PlantData.GetPlantData with the same number used as that tier's
        // threshold, so the named plant matches the unlocked plant number being checked.
        AchievementGroupData cheeve36 = new AchievementGroupData(11100, "Romaine Calm and Bioengineer Plants", false, Feature.garden);
        cheeve36.achievementData.Add(new AchievementData(cheeve36.groupId, 0, "Unlock " + PlantData.GetPlantData(2).displayName + " for growing", 2, 2, 0, GlobalModTypes.none, 0, ""));
        cheeve36.achievementData.Add(new AchievementData(cheeve36.groupId, 1, "Unlock " + PlantData.GetPlantData(4).displayName + " for growings", 5, 4, 0, GlobalModTypes.none, 0, ""));
        cheeve36.achievementData.Add(new AchievementData(cheeve36.groupId, 2, "Unlock " + PlantData.GetPlantData(6).displayName + " for growing", 10, 6, 0, GlobalModTypes.none, 0, ""));
        cheeve36.achievementData.Add(new AchievementData(cheeve36.groupId, 3, "Unlock " + PlantData.GetPlantData(8).displayName + " for growing", 15, 8, 0, GlobalModTypes.none, 0, ""));
        cheeve36.achievementData.Add(new AchievementData(cheeve36.groupId, 4, "Unlock " + PlantData.GetPlantData(10).displayName + " for growing", 0, 10, 0, GlobalModTypes.gardenEngineeringSpeed, 1.1, ""));
        cheeve36.achievementData.Add(new AchievementData(cheeve36.groupId, 5, "Unlock " + PlantData.GetPlantData(12).displayName + " for growing", 20, 12, 0, GlobalModTypes.none, 0, ""));
        cheeve36.achievementData.Add(new AchievementData(cheeve36.groupId, 6, "Unlock " + PlantData.GetPlantData(15).displayName + " for growing", 0, 15, 0, GlobalModTypes.gardenReplantTime, 1.1, ""));
        cheeve36.achievementData.Add(new AchievementData(cheeve36.groupId, 7, "Unlock " + PlantData.GetPlantData(18).displayName + " for growing", 25, 18, 0, GlobalModTypes.none, 0, ""));
        cheeve36.achievementData.Add(new AchievementData(cheeve36.groupId, 8, "Unlock " + PlantData.GetPlantData(21).displayName + " for growing", 30, 21, 0, GlobalModTypes.none, 0, ""));
        cheeve36.achievementData.Add(new AchievementData(cheeve36.groupId, 9, "Unlock " + PlantData.GetPlantData(24).displayName + " for growing", 40, 24, 0, GlobalModTypes.none, 0, ""));
        cheeve36.achievementData.Add(new AchievementData(cheeve36.groupId, 10, "Unlock " + PlantData.GetPlantData(27).displayName + " for growing", 50, 27, 0, GlobalModTypes.none, 0, ""));
        cheeve36.achievementData.Add(new AchievementData(cheeve36.groupId, 11, "Unlock " + PlantData.GetPlantData(30).displayName + " for growing", 60, 30, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve36);

        // One of the two groups built with the flag set to true. Measured by the roamers metric.
        AchievementGroupData cheeve100090 = new AchievementGroupData(100090, "Wherever I May Roam", true, Feature.achievements);
        cheeve100090.achievementData.Add(new AchievementData(cheeve100090.groupId, 0, "Click 250 roamers", 1, 250, 0, GlobalModTypes.none, 0, ""));
        cheeve100090.achievementData.Add(new AchievementData(cheeve100090.groupId, 1, "Click 500 roamers", 1, 500, 0, GlobalModTypes.none, 0, ""));
        cheeve100090.achievementData.Add(new AchievementData(cheeve100090.groupId, 2, "Click 1000 roamers", 2, 1000, 0, GlobalModTypes.none, 0, ""));
        cheeve100090.achievementData.Add(new AchievementData(cheeve100090.groupId, 3, "Click 2,500 roamers", 2, 2500, 0, GlobalModTypes.none, 0, ""));
        cheeve100090.achievementData.Add(new AchievementData(cheeve100090.groupId, 4, "Click 5,000 roamers", 5, 5000, 0, GlobalModTypes.none, 0, ""));
        cheeve100090.achievementData.Add(new AchievementData(cheeve100090.groupId, 5, "Click 10,000 roamers", 5, 10000, 0, GlobalModTypes.none, 0, ""));
        cheeve100090.achievementData.Add(new AchievementData(cheeve100090.groupId, 6, "Click 20,000 roamers", 10, 20000, 0, GlobalModTypes.none, 0, ""));
        cheeve100090.achievementData.Add(new AchievementData(cheeve100090.groupId, 7, "Click 30,000 roamers", 15, 30000, 0, GlobalModTypes.none, 0, ""));
        cheeve100090.achievementData.Add(new AchievementData(cheeve100090.groupId, 8, "Click 40,000 roamers", 25, 40000, 0, GlobalModTypes.none, 0, ""));
        cheeve100090.achievementData.Add(new AchievementData(cheeve100090.groupId, 9, "Click 50,000 roamers", 50, 50000, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve100090);

        // The other group with the flag set to true, with four tiers measured by the roamerStreak
        // metric.
        AchievementGroupData cheeve100100 = new AchievementGroupData(100100, "Not This Again!", true, Feature.achievements);
        cheeve100100.achievementData.Add(new AchievementData(cheeve100100.groupId, 0, "Click 7 of the same type of adventure roamer in a row (combat roamers don't count)", 1, 7, 0, GlobalModTypes.none, 0, ""));
        cheeve100100.achievementData.Add(new AchievementData(cheeve100100.groupId, 1, "Click 15 of the same type of adventure roamer in a row (combat roamers don't count)", 2, 15, 0, GlobalModTypes.none, 0, ""));
        cheeve100100.achievementData.Add(new AchievementData(cheeve100100.groupId, 2, "Click 20 of the same type of adventure roamer in a row (combat roamers don't count)", 5, 20, 0, GlobalModTypes.none, 0, ""));
        cheeve100100.achievementData.Add(new AchievementData(cheeve100100.groupId, 3, "Click 25 of the same type of adventure roamer in a row (combat roamers don't count)", 10, 25, 0, GlobalModTypes.none, 0, ""));
        GM.achievementData.Add(cheeve100100);

        // Added last. Its thresholds count completed tiers across all the player's groups, so they
        // depend on how many tiers the other groups provide. Most tiers carry a resource-type
        // modifier of 1.1.
        AchievementGroupData cheeve18 = new AchievementGroupData(999999, "Cheeving for Cheevs", false, Feature.achievements);
        cheeve18.achievementData.Add(new AchievementData(cheeve18.groupId, 0, "Complete 10 total achievements", 1, 10, 0, GlobalModTypes.none, 0, ""));
        cheeve18.achievementData.Add(new AchievementData(cheeve18.groupId, 1, "Complete 20 total achievements", 0, 20, 0, GlobalModTypes.mullets, 1.1, ""));
        cheeve18.achievementData.Add(new AchievementData(cheeve18.groupId, 2, "Complete 30 total achievements", 0, 30, 0, GlobalModTypes.ooze, 1.1, ""));
        cheeve18.achievementData.Add(new AchievementData(cheeve18.groupId, 3, "Complete 50 total achievements", 0, 50, 0, GlobalModTypes.wood, 1.1, ""));
        cheeve18.achievementData.Add(new AchievementData(cheeve18.groupId, 4, "Complete 75 total achievements", 0, 75, 0, GlobalModTypes.ore, 1.1, ""));
        cheeve18.achievementData.Add(new AchievementData(cheeve18.groupId, 5, "Complete 100 total achievements", 0, 100, 0, GlobalModTypes.gems, 1.1, ""));
        cheeve18.achievementData.Add(new AchievementData(cheeve18.groupId, 6, "Complete 125 total achievements", 0, 125, 0, GlobalModTypes.runestones, 1.1, ""));
        cheeve18.achievementData.Add(new AchievementData(cheeve18.groupId, 7, "Complete 150 total achievements", 0, 150, 0, GlobalModTypes.blueprints, 1.1, ""));
        cheeve18.achievementData.Add(new AchievementData(cheeve18.groupId, 8, "Complete 200 total achievements", 0, 200, 0, GlobalModTypes.turds, 1.1, ""));
        GM.achievementData.Add(cheeve18);
    }
}

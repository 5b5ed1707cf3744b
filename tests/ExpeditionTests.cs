/*
 * Each test unlocks expeditions by finishing the guild, then drives the expedition screen through
 * its slot and panel handlers and checks team, offer and resource state. Play advances game time
 * one second at a time and closes the plot panels that would stop it. Undertake makes an offer
 * reachable and affordable before taking it, and Arrive turns an expedition into a sure success
 * that finishes on the next tick. Tests that compare rewards reseed Unity's random generator so
 * both claims draw the same numbers.
 */
using System.Linq;
using Xunit;

// Expedition teams, offers, undertaking, travel, claiming, abandoning, workers, feature XP and global bonuses.
public class ExpeditionTests
{
    /// <summary>
    /// xUnit creates a new instance of the class for each test, so every test gets its own Game.
    /// </summary>
    readonly Game game = new Game();
    GameManager GM => game.GM;
    ExpeditionManager EM => GM.expeditionManager;
    ExpeditionTeam Team(int i) => GM.player.expeditionTeams[i];
    ExpeditionSlot Slot(int i) => EM.teamSlots[i];
    double Amount(ResourceType type) => GM.player.GetResource(type).amount;

    // Runs game time, closing each plot panel that pauses the game
    void Play(float seconds)
    {
        // t runs from 0 to seconds inclusive, closing plots at each step but waiting only between
        // steps: Play(0) closes panels without moving time, and Play(2) closes three times around
        // two 1-second waits.
        for (float t = 0; t <= seconds; t += 1)
        {
            game.ClosePlots();
            if (t < seconds)
                game.Wait(1);
        }
    }

    // The Explorer's Guild (building 30) finished: Fortress.FinishConstruction unlocks the feature and the first team
    void UnlockExpeditions()
    {
        GM.fortress.FinishConstruction(GM.player.GetBuilding(30));
        // Play(0) only closes any plot panels that finishing the guild raises, so later steps run
        // with the game going.
        Play(0);
    }

    // Offer i, put 10 km away (within a new team's 20 km) and paid for, undertaken by a team through its slot and the offer's slot
    Expedition Undertake(int i = 0, int team = 0)
    {
        Expedition offer = GM.player.availableExpeditions[i];
        offer.distance = offer.distanceRemaining = 10;
        // Each cost is granted beforehand, so paying leaves every resource where it started, as
        // UndertakeAnOfferPaysItsCost checks for mullets.
        foreach (Resource cost in offer.costToUndertake)
            GM.player.GainResource(cost.type, cost.amount, GM, false, true);
        // The team slot is chosen first and the offer slot second, and the undertake button must
        // be enabled before UndertakeExpedition is called.
        Slot(team).ShowAvailableExpedition();
        EM.availableSlots[i].ShowExpeditionDetails();
        Assert.True(EM.undertakeButton.interactable);
        EM.UndertakeExpedition();
        return offer;
    }

    // The expedition made to arrive at the next tick, as a sure success
    void Arrive(Expedition expedition, ExpedType type)
    {
        expedition.expedType = type;
        expedition.baseSuccessChance = 1;
        // A tiny distanceRemaining with a success chance of 1 makes the expedition complete within
        // the two seconds played.
        expedition.distanceRemaining = 0.001;
        Play(2);
    }

    [Fact]
    public void TeamsUnlockWithTheGuildAndResearch()
    {
        UnlockExpeditions();
        Assert.True(Team(0).unlocked && Slot(0).gameObject.activeSelf);
        Assert.False(Team(1).unlocked || Slot(1).gameObject.activeSelf);
        // Completing research 109 opens the second team, and Play(0) then lets its slot appear.
        GM.player.GetResearch(109).CompleteResearch(GM.researchDB.GetResearchData(109), GM);
        Play(0);
        Assert.True(Team(1).unlocked && Slot(1).gameObject.activeSelf);
        Assert.Equal(2, EM.GetNumberOfUnlockedTeams());
        game.NoExceptions();
    }

    [Fact]
    public void TeamDetailsUpgradeAndReset()
    {
        UnlockExpeditions();
        GM.player.GetFeature(Feature.expedition).level = 2; // each feature level is a point for every team (ExpeditionTeam.cs:80)
        double platinum = Amount(ResourceType.platinumMullets);
        // The 5 platinum mullets granted here are exactly what the reset costs, since the total
        // returns to its start afterwards; the next reset is then priced at 25.
        GM.player.GainResource(ResourceType.platinumMullets, 5, GM, false, true);
        Slot(0).ShowTeamDetails();
        Assert.Equal("Team 1 - The Barfsnatchers", EM.teamNameText.text);
        Assert.Equal("Available Points: 2", EM.availablePointsText.text);
        // With two points, the first upgrade lifts range from 20 to 25.0 km and the second lifts
        // speed from 3 to 4, leaving none, so the third upgrade button is disabled.
        EM.UpgradeTeam(0);
        EM.UpgradeTeam(1);
        Assert.Equal("25.0 km", EM.teamUpgValueText[0].text);
        Assert.Equal(4, Team(0).currentSpeed);
        Assert.Equal("Available Points: 0", EM.availablePointsText.text);
        Assert.False(EM.teamUpgButton[2].interactable);

        Assert.True(EM.resetUpgradesButton.interactable);
        EM.ResetTeamUpgrades();
        Assert.All(Team(0).upgradeLevels, level => Assert.Equal(0, level));
        Assert.Equal(platinum, Amount(ResourceType.platinumMullets));
        Assert.Equal("Available Points: 2", EM.availablePointsText.text);
        Assert.Equal("25", EM.resetCostText.text);
        game.NoExceptions();
    }

    [Fact]
    public void OffersFillExpireAndAreRejected()
    {
        UnlockExpeditions();
        Slot(0).ShowAvailableExpedition();
        Assert.Equal(5, GM.player.availableExpeditions.Count);
        Assert.Equal(5, EM.availableSlots.Count(slot => slot.gameObject.activeSelf));

        Expedition expiring = GM.player.availableExpeditions[0];
        // An offer set to expire in one second is gone after fourteen seconds, and the list is
        // back to five.
        expiring.timeUntilExpiration = 1;
        Play(14);
        Assert.DoesNotContain(expiring, GM.player.availableExpeditions);
        Assert.Equal(5, GM.player.availableExpeditions.Count);

        EM.availableSlots[0].ShowExpeditionDetails();
        Assert.False(EM.rejectButton.interactable);
        GM.player.expedRejectionTimer = 1; // the first rejection comes 12 hours into the game
        // Starting from a timer of 1, two seconds of play earn one rejection; spending it removes
        // the offer, refills the list to five and brings the count back to 0.
        Play(2);
        Assert.Equal(1, GM.player.expedRejections);
        Expedition rejected = GM.player.availableExpeditions[0];
        EM.availableSlots[0].ShowExpeditionDetails();
        Assert.True(EM.rejectButton.interactable);
        EM.RejectExpedition();
        Assert.DoesNotContain(rejected, GM.player.availableExpeditions);
        Assert.Equal(5, GM.player.availableExpeditions.Count);
        Assert.Equal(0, GM.player.expedRejections);
        game.NoExceptions();
    }

    [Fact]
    public void UndertakeAnOfferPaysItsCost()
    {
        UnlockExpeditions();
        double mullets = Amount(ResourceType.mullets);
        Expedition offer = Undertake();
        Assert.Same(offer, Team(0).expedition);
        Assert.DoesNotContain(offer, GM.player.availableExpeditions);
        // The costs were granted first, so mullets end where they started; precision 6 allows for
        // rounding.
        Assert.Equal(mullets, Amount(ResourceType.mullets), 6);
        Assert.False(EM.detailsPanel.activeSelf || EM.availableExpeditionsPanel.activeSelf);
        // At the base speed of 3 km/h, 10 km takes 10 / 3 = 3.33 h, shown as 3h 20m.
        Assert.Equal("10.0 km - 3h 20m", Slot(0).timeLeft.text);
        game.NoExceptions();
    }

    [Fact]
    public void UndertakingIsRefusedOutOfReachUnaffordableOrWhenTheTeamIsAway()
    {
        UnlockExpeditions();
        Expedition far = GM.player.availableExpeditions[0];
        // At 30 km the offer is beyond a new team's 20 km range, so it is refused even when paid
        // for.
        far.distance = far.distanceRemaining = 30;
        foreach (Resource cost in far.costToUndertake)
            GM.player.GainResource(cost.type, cost.amount, GM, false, true);
        Slot(0).ShowAvailableExpedition();
        EM.availableSlots[0].ShowExpeditionDetails();
        Assert.False(EM.undertakeButton.interactable);
        EM.UndertakeExpedition();
        Assert.Null(Team(0).expedition);

        Expedition unpaid = GM.player.availableExpeditions[1];
        unpaid.distance = unpaid.distanceRemaining = 10;
        // The first cost is put 1e9 above the player's holdings, so the offer is unaffordable.
        unpaid.costToUndertake[0].amount = Amount(unpaid.costToUndertake[0].type) + 1e9;
        EM.availableSlots[1].ShowExpeditionDetails();
        Assert.False(EM.undertakeButton.interactable);
        EM.UndertakeExpedition();
        Assert.Null(Team(0).expedition);

        // With team 0 away on the first offer, the next offer is refused and stays listed.
        Expedition first = Undertake(2);
        Expedition second = GM.player.availableExpeditions[2];
        second.distance = second.distanceRemaining = 10;
        EM.availableSlots[2].ShowExpeditionDetails();
        Assert.False(EM.undertakeButton.interactable);
        EM.UndertakeExpedition();
        Assert.Same(first, Team(0).expedition);
        Assert.Contains(second, GM.player.availableExpeditions);
        game.NoExceptions();
    }

    [Fact]
    public void TravelAdvancesEachTick()
    {
        UnlockExpeditions();
        Expedition expedition = Undertake();
        Play(120);
        // Play(120) waits 120 seconds, and the range allows one tick of lag in timeUnderway.
        Assert.InRange(Team(0).timeUnderway, 119, 120);
        // At speed 3, 10 − 3 × 120 / 3600 = 9.9 km are left, and 9.9 / 3 = 3.3 h shows as 3h 18m.
        Assert.Equal(10 - Team(0).currentSpeed * Team(0).timeUnderway / 3600, expedition.distanceRemaining, 6);
        Assert.Equal("9.9 km - 3h 18m", Slot(0).timeLeft.text);
        Assert.True(Slot(0).expedSlider.value > 0);
        game.NoExceptions();
    }

    [Fact]
    public void ClaimGivesTheRewardsAndNotesThem()
    {
        UnlockExpeditions();
        Expedition expedition = Undertake();
        Arrive(expedition, ExpedType.maps);
        Assert.True(Slot(0).claimRewardsButton.activeSelf);
        Assert.Equal("COMPLETE!", Slot(0).timeLeft.text);

        // Claiming empties the team, counts a completion, adds the map fragments and opens the
        // rewards panel, whose list ends with one soul fragment.
        Slot(0).CompleteExpedition();
        Assert.Null(Team(0).expedition);
        Assert.Equal(1, Team(0).completedExpeds);
        Assert.True(Amount(ResourceType.mapFragments) >= expedition.expeditionResourceRewards.Single().amount);
        Assert.True(EM.rewardsPanel.activeSelf);
        Assert.EndsWith(" Map Fragments\n1 Soul Fragments", EM.rewardsListText.text);
        Assert.Contains("map fragments", EM.completedExpeditionNotes.Single());
        Assert.Equal(EM.completedExpeditionNotes.Single(), EM.rewardsNoteText.text);
        Assert.True(Slot(0).undertakeExpedsButton.activeSelf);
        game.NoExceptions();
    }

    [Fact]
    public void ClaimRollsFailureAndAppliesTheTeamRewardsBonus()
    {
        UnlockExpeditions();
        GM.player.GetResearch(109).CompleteResearch(GM.researchDB.GetResearchData(109), GM);
        Play(0);
        Expedition failing = Undertake();
        failing.baseSuccessChance = 1e-30f;
        failing.distance = 500; // 5000 feature XP even on a failure: feature level 3, three points for every team
        failing.distanceRemaining = 0.001;
        Play(2);
        Slot(0).CompleteExpedition();
        // The failed claim counts as a failure and pays only the soul fragment.
        Assert.Equal(1, Team(0).failedExpeds);
        Assert.Equal("1 Soul Fragments", EM.rewardsListText.text);

        // The same roll for a team without and a team with the rewards upgrade (ExpeditionTeam.GetRewardsBonus)
        Slot(1).ShowTeamDetails();
        // ShowTeamDetails on slot 1 makes team 1 the one upgraded, and the three rewards upgrades
        // spend its three points.
        for (int i = 0; i < 3; i++)
            EM.UpgradeTeam(3);
        // Undertake(0, 0) removes offer 0 from the list, so the second call takes the offer that
        // moved into index 0.
        Expedition[] same = { Undertake(0, 0), Undertake(0, 1) };
        foreach (Expedition expedition in same)
        {
            // Level and rarity are set equal so the two claims differ only by team.
            expedition.level = 2;
            expedition.expedRarity = Rarity.common;
            Arrive(expedition, ExpedType.maps);
        }
        for (int team = 0; team < 2; team++)
        {
            // The same seed before each claim gives both claims the same random draws.
            UnityEngine.Random.InitState(16);
            Slot(team).CompleteExpedition();
        }
        double bonus = Team(1).GetRewardsBonus(GM) / Team(0).GetRewardsBonus(GM);
        // Each upgrade level adds 0.95 of the one before (0.05, 0.0475, 0.045125), for a ratio of
        // 1.142625.
        Assert.Equal(1.05 + 0.0475 + 0.045125, bonus, 6);
        Assert.Equal(same[0].expeditionResourceRewards[0].amount * bonus, same[1].expeditionResourceRewards[0].amount, 6);
        // The last note must state team 1's boosted amount, formatted with n0.
        Assert.Contains(same[1].expeditionResourceRewards[0].amount.ToString("n0") + " map fragments", EM.completedExpeditionNotes.Last());
        game.NoExceptions();
    }

    [Fact]
    public void AbandonAnExpedition()
    {
        UnlockExpeditions();
        Expedition expedition = Undertake();
        // Mullets are read after paying, so abandoning must neither refund nor charge.
        double mullets = Amount(ResourceType.mullets);
        Slot(0).ConfirmAbandon();
        Assert.True(EM.confirmPanel.activeSelf);
        EM.AbandonExpedition();
        Assert.Null(Team(0).expedition);
        Assert.False(EM.confirmPanel.activeSelf);
        Assert.True(Slot(0).undertakeExpedsButton.activeSelf && !Slot(0).expedSlider.gameObject.activeSelf);
        Assert.Equal(mullets, Amount(ResourceType.mullets));
        game.NoExceptions();
    }

    [Fact]
    public void WorkersJoinAnIdleTeam()
    {
        UnlockExpeditions();
        GM.player.GetFeature(Feature.workers).assignedWorkers = 2; // the workers the player has (Player.cs:679)
        Slot(0).ShowTeamDetails();
        EM.AddWorkerToTeam();
        Assert.Equal(1, Team(0).assignedWorkers);
        Assert.Equal(1, GM.player.GetAvailableWorkers(GM));
        Assert.Equal("1", EM.teamWorkersText.text);
        Assert.Equal("1", Slot(0).workersText.text);
        // One worker adds 10% to both speed and range: 3 becomes 3.3 km/h and 20 becomes 22 km.
        Assert.Equal(3.3, Team(0).currentSpeed, 6);
        Assert.Equal(22, Team(0).GetMaxDistance(GM), 6);

        Undertake();
        // A worker cannot leave a team that is away; after abandoning, the removal goes through
        // and the worker is available again.
        EM.RemoveWorkerFromTeam();
        Assert.Equal(1, Team(0).assignedWorkers);
        Slot(0).ConfirmAbandon();
        EM.AbandonExpedition();
        EM.RemoveWorkerFromTeam();
        Assert.Equal(0, Team(0).assignedWorkers);
        Assert.Equal(2, GM.player.GetAvailableWorkers(GM));
        game.NoExceptions();
    }

    [Fact]
    public void FeatureXpAndGlobalBonuses()
    {
        UnlockExpeditions();
        Expedition expedition = Undertake();
        expedition.distance = 100; // 10 XP a km (ExpeditionSlot.cs:193): 1000, feature level 1
        Arrive(expedition, ExpedType.stump);
        Slot(0).CompleteExpedition();
        Assert.Equal(1, EM.expedFeature.level);
        Assert.Equal("1", EM.expedLevelText.text);
        Assert.Equal(UnityEngine.Color.red, Slot(0).manageTeamButton.GetComponent<UnityEngine.UI.Image>().color); // a point to spend

        // With the first hero on the expedition activity, after the slow tick the speed multiplier
        // is above 1 and the team's speed is its base 3 times that multiplier.
        GM.heroManager.selectedHero = GM.player.heroes[0];
        Assert.True(GM.heroManager.SetHeroActivity(Activities.expedition));
        Play(13); // the slow tick (HeroManager.cs:889 updates the explore party first)
        Assert.True(EM.expedSpeedMult > 1);
        // The tooltip keyed by the bonus icon's name must show the party effect to two decimals.
        Assert.Contains("Hero Bonus: " + EM.expedParty.partyEffect.ToString("n2"), GM.tooltipPopup.tooltips[EM.bonusIcon.name]);
        Assert.Equal(3 * EM.expedSpeedMult, Team(0).currentSpeed, 6);
        game.NoExceptions();
    }
}

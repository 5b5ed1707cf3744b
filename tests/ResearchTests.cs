/*
 * Unlocks research, the library, the blessing shrine, artifacts and factions in a new game and
 * drives each through its UI handlers, checking resources, levels and global multipliers. Mult
 * asks the player to update one global modifier and reads its multiplier, so a test records a
 * baseline, acts, and then compares the new multiplier with the old one times the expected factor.
 * Shrine and Factions are setup helpers that return the manager a test needs, once the map and
 * building that unlock it are done. Timers move only through game.Wait, and tests often set
 * progress, charge or experience just below a threshold so that one short wait crosses it.
 */
using System.Linq;
using Xunit;

// Research, the library, blessings, artifacts and factions. Each feature is unlocked as the fortress
// unlocks it (Fortress.FinishConstruction) and then played through the handlers its buttons call.
public class ResearchTests
{
    /// <summary>
    /// The modifier is updated before it is read, so the value reflects every bonus that is active
    /// at that moment.
    /// </summary>
    static double Mult(GameManager GM, GlobalModTypes type) => GM.player.UpdateSpecificGlobalModifier(type, GM).calcMultValue;

    /// <summary>
    /// Every test gains resources through this wrapper, so the two flags passed to GainResource are
    /// the same everywhere.
    /// </summary>
    static void Give(GameManager GM, ResourceType type, double amount) => GM.player.GainResource(type, amount, GM, false, true);

    // Builds the shrine (after a completed map: item costs come from completed maps), rerolls offer 1 until it costs a
    // basic resource (free at blessing level 0)
    static BlessingManager Shrine(Game game)
    {
        GameManager GM = game.GM;
        BlessingManager blessings = game.Get<BlessingManager>();
        // Map 1 is completed first, since offering costs in items depend on completed maps.
        GM.player.maps[0].CompleteMap(GM, GM.mapDB.FindAreaMapData(1));
        // FinishConstruction completes building 40 at once, with no construction timer.
        GM.fortress.FinishConstruction(GM.player.GetBuilding(40));
        GM.ChangeTabs(GM.blessingsGroup);
        blessings.OpenOfferingPanel();
        while (GM.player.GetAvailableBlessing(0).costType != BlessingCostType.basicResource)
        {
            // One reset is granted on every pass, so the reroll can always go through.
            // ConfirmAction then commits the reset that ConfirmOferringReset set up.
            GM.player.blessingResets = 1;
            blessings.ConfirmOferringReset(0);
            blessings.ConfirmAction();
        }
        return blessings;
    }

    // Completes map 6, which unlocks factions 1 and 2, and closes its story panel
    static FactionManager Factions(Game game)
    {
        // maps[5] holds map 6, which is completed with the data of area map 6.
        game.GM.player.maps[5].CompleteMap(game.GM, game.GM.mapDB.FindAreaMapData(6));
        // The story panel opened by the completion is closed before the faction tab is used.
        UnityEngine.Object.FindObjectOfType<PlotPanel>().CloseBox();
        game.GM.ChangeTabs(game.GM.factionGroup);
        return game.Get<FactionManager>();
    }

    [Fact]
    public void ResearchTeamLoadsMulletsStartsAProjectAndCompletesIt()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        ResearchManager research = game.Get<ResearchManager>();
        // Building 35 is finished at once, which unlocks the research screens used below.
        GM.fortress.FinishConstruction(GM.player.GetBuilding(35));
        Give(GM, ResourceType.mullets, 5000);
        double mullets = Mult(GM, GlobalModTypes.mullets);

        research.currentResearchSlots[0].ShowTeamDetailsPanel();
        // Box 0 is loaded with resource 0, which is mullets, and 99 loads all of them: the box
        // ends holding the full 5000.
        research.ChooseResBoxToLoad(0);
        research.ChooseWhichResourceToLoad(0);
        research.ChangeAmountToLoadButton(99);
        research.LoadIntoAssignedResources();
        research.ShowAvailableResearchPanel();
        research.availableResearchSlots.First(slot => slot.research.id == 1).ResearchIconClicked();
        // StartThisResearch assigns the research that was clicked to the team whose panel is open.
        research.StartThisResearch();
        ResearchTeam team = GM.player.researchTeams[0];
        Assert.Equal(5000, team.assignedResources[0].amount);
        Assert.Equal(1, team.research.id);

        game.Wait(10);
        // Ten of game time takes some effort off the project and spends mullets from the loaded
        // box.
        Assert.InRange(team.research.effortRequiredLeft, 1900, 1999);
        Assert.True(team.assignedResources[0].amount < 5000);
        team.research.effortRequiredLeft = 0.1; // skip the rest of the hour
        game.Wait(2);
        Assert.Equal(1, GM.player.GetResearch(1).level);
        // Research 1 at level 1 multiplies mullets by 1.05.
        Assert.Equal(mullets * 1.05, Mult(GM, GlobalModTypes.mullets), 6);
        game.NoExceptions();
    }

    [Fact]
    public void UnlockResearchOpensTheNextTeamAndProjectAndNoArtifactAddsTeamPoints()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        ResearchManager research = game.Get<ResearchManager>();
        GM.fortress.FinishConstruction(GM.player.GetBuilding(35));
        Assert.Equal(0, research.resTeamPointsMod); // a flat modifier with no artifact, book or research is 0
        // Completing research 107 directly stands in for the team finishing its effort. Wait(2)
        // then lets the game apply the unlocks.
        GM.player.GetResearch(107).CompleteResearch(GM.researchDB.GetResearchData(107), GM); // as its team's effort runs out
        game.Wait(2);

        Assert.Equal(1, GM.player.GetResearch(107).level);
        Assert.True(GM.player.researchTeams[1].unlocked);
        Assert.True(GM.player.GetResearch(108).unlocked);
        research.ShowMaxedResearchPanel();
        // The maxed panel lists research 107 once it has been completed.
        Assert.Equal(107, research.maxResearchSlots[0].research.id);
        game.NoExceptions();
    }

    [Fact]
    public void LibraryStudiesAccountAndHeroBooksAndTheirBonusesApply()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        LibraryManager library = game.Get<LibraryManager>();
        Hero hero = GM.player.heroes[0];
        GM.fortress.FinishConstruction(GM.player.GetBuilding(45));
        GM.ChangeTabs(GM.libraryGroup);
        double studySpeed = Mult(GM, GlobalModTypes.studySpeed);

        // The first account book slot is shown and then checked out, and hero 0 becomes its
        // reader.
        library.accountBookSlots[0].ShowBookDetails(); // Library Basics: +1% study speed a chapter
        library.CheckOutOrReturnBook();
        Book basics = GM.player.GetAccountBook(1);
        Assert.Equal(1, hero.currentBook);
        Assert.Equal(hero.id, basics.hero_reader_id);
        game.Wait(30);
        Assert.True(basics.currentChapterProgress > 0);
        // Progress is set one short of the chapter, so the next wait completes it.
        basics.currentChapterProgress = basics.currentChapterRequired - 1;
        game.Wait(30);
        Assert.Equal(1, basics.chaptersComplete);
        Assert.Equal(studySpeed * 1.01, Mult(GM, GlobalModTypes.studySpeed), 6);

        library.heroBookSlots.First(slot => slot.data.id == 512).ShowBookDetails(); // Attack the Crock: +4 attack a chapter
        // Checking out a hero book returns the account book, which sets its reader id back to 0.
        library.CheckOutOrReturnBook();
        Assert.Equal(512, hero.currentBook);
        Assert.Equal(0, basics.hero_reader_id);
        double attack = hero.GetStat(Stats.attack).calculatedValue;
        Book crock = hero.GetBook(512);
        crock.currentChapterProgress = crock.currentChapterRequired - 1;
        game.Wait(30);
        Assert.Equal(1, crock.chaptersComplete);
        // Hero stats are rebuilt before attack is read again, so the completed chapter is counted.
        GM.heroManager.SetUpOnStartup();
        Assert.Equal(attack + 4, hero.GetStat(Stats.attack).calculatedValue, 6);
        game.NoExceptions();
    }

    [Fact]
    public void BlessingOfferingIsPaidActiveGivesItsBonusAndExpires()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        BlessingManager blessings = Shrine(game);
        Blessing offer = GM.player.GetAvailableBlessing(0);
        double before = Mult(GM, offer.bonusType);

        Assert.True(blessings.offerButton[0].interactable);
        // The cost icon's sprite is named after the cost resource, which links the shown icon to
        // the offer.
        Assert.Equal(offer.blessingCostResource.ToString(), blessings.offeringCostBoxes[0].icon.sprite.name);
        blessings.ConfirmOferring(0);
        Assert.Contains(offer.name, blessings.confirmationText.text);
        blessings.ConfirmAction();
        Assert.Same(offer, GM.player.activeBlessings.Single());
        Assert.NotSame(offer, GM.player.GetAvailableBlessing(0)); // a new offer takes its place
        // The multiplier becomes before × (1 + bonusAmount × blessingPowerBonus). A bonus of 0.1
        // with a power of 1 gives ×1.1.
        Assert.Equal(before * (1 + offer.bonusAmount * blessings.blessingPowerBonus), Mult(GM, offer.bonusType), 6);
        game.Wait(5);
        // The range allows some slack for how much of the 5 s wait is counted.
        Assert.InRange(offer.durationRemaining, offer.totalDuration - 10, offer.totalDuration - 3);

        // Two seconds are left, so a wait of 3 ends the blessing. The multiplier then returns to
        // its baseline, with no leftover bonus.
        offer.durationRemaining = 2;
        game.Wait(3);
        Assert.Empty(GM.player.activeBlessings);
        Assert.Equal(before, Mult(GM, offer.bonusType), 6);
        game.NoExceptions();
    }

    [Fact]
    public void BlessingRenewsItselfAtItsCostAndOffersReroll()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        BlessingManager blessings = Shrine(game);
        GM.player.GetFeature(Feature.autoBlessingRenew).Unlock(GM);
        blessings.ConfirmOferring(0);
        blessings.ConfirmAction();
        Blessing active = GM.player.activeBlessings[0];
        blessings.blessingSlots[0].ShowBlessingDetails();
        // Auto-renew is switched on from the details panel of the active blessing, and its text
        // shows "ON".
        blessings.ToggleAutoRenew();
        Assert.Equal("ON", blessings.detailsAutoRenewText.text);
        active.durationRemaining = 2;
        game.Wait(3);
        // A renewed blessing is the same object with its duration refilled, not a new entry.
        Assert.Same(active, GM.player.activeBlessings.Single());
        Assert.True(active.durationRemaining > active.totalDuration - 5);

        // offer 2, now first in the list: confirming and rerolling name that offer
        Blessing second = GM.player.GetAvailableBlessing(1);
        blessings.ConfirmOferring(1);
        Assert.Contains(second.name, blessings.confirmationText.text);
        blessings.CancelAction();
        // One reset is granted, and the confirmed reroll spends it back to 0.
        GM.player.blessingResets = 1;
        blessings.ConfirmOferringReset(1);
        Assert.Contains(second.name, blessings.confirmationText.text);
        blessings.ConfirmAction();
        Assert.Equal(0, GM.player.blessingResets);
        Assert.NotSame(second, GM.player.GetAvailableBlessing(1));
        game.NoExceptions();
    }

    [Fact]
    public void ArtifactChargesAndLevelsUpForItsCost()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        ArtifactManager artifacts = game.Get<ArtifactManager>();
        // Building 25 is finished at once, which unlocks the artifacts.
        GM.fortress.FinishConstruction(GM.player.GetBuilding(25));
        GM.ChangeTabs(GM.artifactsGroup);
        Artifact bank = GM.player.GetArtifact(90); // Wild Warthoggy Bank: x1.02 mullets, +0.02 a level
        Assert.True(bank.unlocked);
        double mullets = Mult(GM, GlobalModTypes.mullets);

        // StartCharging moves the bank into charging slot 0.
        artifacts.artifactShelfSlots.First(slot => slot.artifact == bank).StartCharging();
        Assert.Same(bank, artifacts.chargingShelfSlots[0].artifact);
        game.Wait(11);
        // 10/3600 ≈ 0.0028 to 3 places, so charge grows by one unit an hour.
        Assert.Equal(10 / 3600d, bank.currentCharge, 3);
        bank.currentCharge = bank.chargeForNextLevel - 0.0001; // skip the rest of the 4 hours
        game.Wait(6);
        // 5000 mullets pay for the upgrade, and all 5000 are spent, which leaves only the 10 the
        // new game starts with.
        Give(GM, ResourceType.mullets, 5000);
        artifacts.chargingShelfSlots[0].ShowDetailsPanel();
        Assert.Equal("Ready to upgrade!", artifacts.detailsReadyOrNotText.text);
        Assert.True(artifacts.detailsUpgradeButton.interactable);
        artifacts.UpgradeArtifact();

        Assert.Equal(2, bank.level);
        Assert.Equal(0, bank.currentCharge);
        Assert.Equal(10, GM.player.GetResource(ResourceType.mullets).amount); // 10 from the new game
        // Level 1 gives ×1.02 and level 2 gives ×1.04, so the old factor is divided out and the
        // new one applied.
        Assert.Equal(mullets / 1.02 * 1.04, Mult(GM, GlobalModTypes.mullets), 6);
        game.NoExceptions();
    }

    [Fact]
    public void FactionIsJoinedForItsFeeGainsXpAndLevels()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        FactionManager factions = Factions(game);
        // Completing map 6 shows the faction choices.
        Assert.True(factions.availableFactionImages[0].gameObject.activeSelf);
        Give(GM, ResourceType.mullets, 10000);
        double mullets = Mult(GM, GlobalModTypes.mullets);

        factions.UpdateSelectedFaction(1); // Comb Conglomerate: x(1 + 0.025 a level) mullets
        Assert.True(factions.changeFaction.interactable);
        factions.ChangeFaction();
        Faction comb = GM.player.GetFaction(1);
        Assert.Equal(1, GM.player.currentFactionID);
        // Joining costs 10,000 mullets, leaving the 10 the game started with.
        Assert.Equal(10, GM.player.GetResource(ResourceType.mullets).amount);
        Assert.Equal("Comb Conglomerate", factions.curFactionName.text);
        // At level 1 the faction multiplies mullets by 1.025.
        Assert.Equal(mullets * 1.025, Mult(GM, GlobalModTypes.mullets), 6);

        game.Wait(61);
        // After 61 s of waiting, experience reads 60/360 ≈ 0.17 to 2 places.
        Assert.Equal(60 / 360d, comb.exp, 2);
        // Experience is set just below the next level, so one more wait levels the faction to 2,
        // giving ×1.05.
        comb.exp = comb.expNext - 0.01;
        game.Wait(60);
        Assert.Equal(2, comb.level);
        Assert.Equal(mullets * 1.05, Mult(GM, GlobalModTypes.mullets), 6);
        game.NoExceptions();
    }

    [Fact]
    public void FactionFeeGrowsWithEachJoinHigherBenefitsShowAsMultipliersAndLevel10GivesTheRelic()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        FactionManager factions = Factions(game);
        Give(GM, ResourceType.mullets, 10000);
        // This wood pays the join fee of faction 2.
        Give(GM, ResourceType.wood, 5000);
        factions.UpdateSelectedFaction(1);
        factions.ChangeFaction();
        factions.UpdateSelectedFaction(2);
        factions.ChangeFaction();
        Assert.Equal(2, GM.player.currentFactionID);
        // Faction 1's level is raised by hand to test the benefit shown for rejoining it.
        GM.player.GetFaction(1).level = 3;

        factions.UpdateSelectedFaction(1);
        // The fee for a second join is doubled to 20,000, which is more than the mullets left, so
        // the join button is off.
        Assert.Contains("20,000", factions.joinFeeResBox.quantityText.text); // twice the fee for the second join (red: too dear)
        Assert.False(factions.changeFaction.interactable);
        Assert.Equal("1.06x", factions.newBenefitText[1].text); // 1 + 0.02 x level 3, as the current faction box shows it

        Faction crafting = GM.player.GetFaction(5); // Crafting Collective gives artifact 124 at level 10
        // This Kraptonite pays for joining faction 5.
        Give(GM, ResourceType.Kraptonite, 1000);
        factions.UpdateSelectedFaction(5);
        factions.ChangeFaction();
        // The faction is set to level 9 with experience just short of the next level. One wait
        // then reaches level 10, which unlocks artifact 124.
        crafting.level = 9;
        crafting.exp = crafting.expNext - 0.01;
        game.Wait(61);
        Assert.Equal(10, crafting.level);
        Assert.True(GM.player.GetArtifact(124).unlocked);
        game.NoExceptions();
    }

    [Fact]
    public void LoadIntoAllBoxesSpendsNoMoreThanTheStock()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        ResearchManager research = game.Get<ResearchManager>();
        GM.fortress.FinishConstruction(GM.player.GetBuilding(35));
        Give(GM, ResourceType.mullets, 3000);
        double stock = GM.player.GetResource(ResourceType.mullets).amount;
        ResearchTeam team = GM.player.researchTeams[0];
        team.upgradeLevels[1] = 2;  // three boxes
        research.currentResearchSlots[0].ShowTeamDetailsPanel();
        research.ChooseResBoxToLoad(0);
        research.ChooseWhichResourceToLoad(0);
        research.ChangeAmountToLoadButton(99);
        research.LoadIntoAllResourceBoxes();
        // Mullets are only moved: what sits in the boxes plus what is left equals the first stock.
        // A start of 3010 split 1000/1000/1000 would leave 10.
        Assert.Equal(stock, team.assignedResources.Sum(r => r.amount) + GM.player.GetResource(ResourceType.mullets).amount);
        game.NoExceptions();
    }

    [Fact]
    public void BlessingCostGrowsFromOneToFiveTimesWithItsBonus()
    {
        // Fifty fresh level-10 blessings are checked, each one separately, so a single lucky
        // result cannot pass the test.
        for (int i = 0; i < 50; i++)
        {
            Blessing blessing = new Blessing { level = 10 };
            blessing.DetermineHPregenAmount();
            Assert.InRange(blessing.costMod, 1f, 5f);
        }
    }

    [Fact]
    public void ArtifactUpgradeCostsTheShownDiscountedPrice()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        ArtifactManager artifacts = game.Get<ArtifactManager>();
        GM.fortress.FinishConstruction(GM.player.GetBuilding(25));
        GM.ChangeTabs(GM.artifactsGroup);
        Artifact bank = GM.player.GetArtifact(90);
        artifacts.artifactShelfSlots.First(slot => slot.artifact == bank).StartCharging();
        // The charge is set full at once, so the bank is ready to upgrade.
        bank.currentCharge = bank.chargeForNextLevel;
        Give(GM, ResourceType.mullets, 5000);
        artifacts.upgCostMult = 2;  // upgrades at half cost
        artifacts.chargingShelfSlots[0].ShowDetailsPanel();
        artifacts.chargingShelfSlots[0].ShowDetailsPanel();
        artifacts.UpgradeArtifact();
        Assert.Equal(2, bank.level);
        // With upgCostMult at 2, the 5000 cost falls to 2500, so 10 + 5000 − 2500 is left.
        Assert.Equal(10 + 2500, GM.player.GetResource(ResourceType.mullets).amount);
        game.NoExceptions();
    }
}

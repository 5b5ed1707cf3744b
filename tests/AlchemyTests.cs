/*
 * Drives the Alchemist's vats, the apothecary and the garden through the same manager calls their
 * buttons make, then asserts on player state, resource amounts and UI text. Each test first
 * completes the unlocking step with an Open helper, then alternates manager calls with Play or
 * game.Wait so that game time passes. Give, GiveItem and GiveWorkers put resources, items and
 * workers straight onto the player, and Amount and Held read them back. Every test ends with
 * game.NoExceptions as its last check.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Alchemy (the Alchemist's vats), the apothecary (purchase, donation, storage, distilling, brewing, upgrades,
// database, workers) and the garden (planting, harvest, bioengineering, plot upgrades, trolls, workers).
public class AlchemyTests
{
    /// <summary>
    /// xUnit constructs this class once per Fact, so each test gets its own Game and no state
    /// carries over from another test.
    /// </summary>
    readonly Game game = new Game();
    /// <summary>
    /// These shortcuts read through game.GM on every access, so they always reach the managers GM
    /// holds at that moment.
    /// </summary>
    GameManager GM => game.GM;
    AlchemyManager alchemy => GM.alchemyManager;
    ApothecaryManager apothecary => GM.apothecaryMgr;
    GardenMgr garden => GM.gardenMgr;

    // Runs game time as a player would leave it running, closing each plot panel that pauses the game.
    void Play(float seconds)
    {
        // Closes plots every 60 s and waits at most 60 s between closes. For example, Play(130)
        // closes at t = 0, 60 and 120 and waits 60, 60 and 10 s. Play(120) closes at 0, 60 and 120
        // and waits 60 and 60 s. Play(0) closes once and waits nothing.
        for (float t = 0; t <= seconds; t += 60)
        {
            game.ClosePlots();
            // This is false on the final pass when seconds is a multiple of 60, so the total time
            // waited is exactly seconds.
            if (t < seconds)
                game.Wait(Math.Min(60, seconds - t));
        }
    }

    double Amount(ResourceType type) => GM.player.GetResource(type).amount;
    /// <summary>
    /// Adds the amount through the player's normal gain call, not by writing the field.
    /// </summary>
    void Give(ResourceType type, double amount) => GM.player.GainResource(type, amount, GM, false, true);
    void GiveItem(int id, int qty) => GM.inventoryScript.AddItem(new Item(GM.inventoryScript.GetItemData(id), qty), false, Feature.explore);  // as a drop found exploring
    /// <summary>
    /// Gives 0 when the inventory has no stack of the id. The lookup also needs the item's type,
    /// which is read from its item data.
    /// </summary>
    int Held(int id) => GM.inventoryScript.GetSpecificItemFromInventory(id, GM.inventoryScript.GetItemData(id).type)?.quantity ?? 0;
    /// <summary>
    /// Writes the assigned count on the workers feature directly. Each test then calls a manager's
    /// AdjustWorkers(1) to use that worker.
    /// </summary>
    void GiveWorkers(int count) => GM.player.GetFeature(Feature.workers).assignedWorkers = count;

    // The marketplace building is finished (Fortress.FinishConstruction, building 51), then the player opens the Alchemist
    void OpenAlchemist()
    {
        GM.fortress.FinishConstruction(GM.player.GetBuilding(51));
        // Advances no time. It only closes any open plot panel before the tab changes.
        Play(0);
        GM.ChangeTabs(GM.marketplaceGroup);
        GM.marketplaceManager.OpenStore("alchemist");
    }

    // Overworld 4 is completed (Overworld.CompleteMap unlocks the apothecary), then the player opens it
    void OpenApothecary()
    {
        // Index 3 is the fourth map, paired with the fourth area data.
        GM.player.maps[3].CompleteMap(GM, GM.exploreManager.areaData[3]);
        Play(0);
        GM.ChangeTabs(GM.marketplaceGroup);
        GM.marketplaceManager.OpenStore("apothecary");
    }

    // The garden building is finished (Fortress.FinishConstruction, building 48), then the player opens its tab
    void OpenGarden()
    {
        GM.fortress.FinishConstruction(GM.player.GetBuilding(48));
        Play(0);
        GM.ChangeTabs(GM.gardenGroup);
    }

    [Fact]
    public void AlchemyVatLoadsConvertsEmptiesAndCountsTotals()
    {
        OpenAlchemist();
        Give(ResourceType.wood, 150);
        Give(ResourceType.mullets, 1000);
        // The baselines are read after the gifts, so the later asserts measure only what the vat
        // takes and returns.
        double wood = Amount(ResourceType.wood), ore = Amount(ResourceType.ore);
        alchemy.SelectVat(0);
        alchemy.SelectThisRes(0);  // wood
        alchemy.resLoadInputText.text = "100";
        // Button index 0 applies the typed amount from resLoadInputText.
        alchemy.ChangeAmountToLoadButton(0);
        alchemy.LoadVat();
        AlchemyVat vat = GM.player.alchemist.alchemyVats[0];
        Assert.Equal(100, vat.contents.amount);
        Assert.Equal(wood - 100, Amount(ResourceType.wood));
        alchemy.ChooseResourceTarget(0);
        alchemy.SelectThisRes(1);  // into ore
        Assert.True(alchemy.confirmConvertButton.interactable);
        alchemy.StartConversion();
        Assert.True(vat.converting);
        // Starting a conversion charges mullets.
        Assert.True(Amount(ResourceType.mullets) < 1000);
        Play(700);  // 600 wood an hour; the rates drift every 300 s
        Assert.Null(vat.contents);
        Assert.InRange(Amount(ResourceType.ore) - ore, 17, 23);  // 100 wood at about 5:1
        // After the run, the exchange rates must no longer equal this list.
        Assert.NotEqual(new double[] { 5, 5, 5, 5, 100, 100, 100, 100, 100, 6, 6, 6, 6, 10, 50 }, GM.player.alchemist.exchRates);
        Assert.True(alchemy.alchemyFeature.XP > 0);
        alchemy.ShowResourcesBox();
        // The panel's total counts the 100 wood the finished conversion consumed.
        Assert.Equal("Total Resources Consumed: 100", alchemy.totalResConsumed.text);
        alchemy.HideResourcesPanel();

        alchemy.SelectVat(0);
        alchemy.SelectThisRes(0);
        alchemy.ChangeAmountToLoadButton(99);  // all the wood left
        alchemy.LoadVat();
        // Removing the load refunds it. The wood returns to wood - 100, the cost of the first load
        // only.
        alchemy.RemoveResFromVat(0);
        Assert.Null(vat.contents);
        Assert.Equal(wood - 100, Amount(ResourceType.wood));

        GiveWorkers(1);
        // The speed is read before the worker is assigned, so the assert can show that one worker
        // raises it.
        double speed = alchemy.currentExchangeSpeed;
        alchemy.AdjustWorkers(1);
        Assert.Equal("1", alchemy.workerText.text);
        Assert.True(alchemy.currentExchangeSpeed > speed);
        game.NoExceptions();
    }

    [Fact]
    public void ApothecaryPurchaseDonationAndRestock()
    {
        OpenApothecary();
        Assert.Same(GM.player.GetFeature(Feature.apothecary), apothecary.apothecaryFeature);  // set up when unlocked
        Give(ResourceType.mullets, 100000);
        apothecary.EnterPurchaseMode();
        StoreSellSlot slot = apothecary.storeSellSlots[0];
        // Records the first slot's item, stock and unit price before buying, so the change can be
        // checked against them.
        int id = slot.data.id, stock = slot.itemQty;
        double price = slot.cost, mullets = Amount(ResourceType.mullets);
        apothecary.SelectItem(slot);
        // After this call the purchase is of 2 items: the asserts expect 2 held, 2 × price paid
        // and the stock down by 2.
        apothecary.ChangeQuantityButton(1);
        Assert.True(apothecary.purchaseItemButton.interactable);
        apothecary.PurchaseItem();
        Assert.Equal(2, Held(id));
        Assert.Equal(mullets - 2 * price, Amount(ResourceType.mullets), 6);
        Assert.Equal(stock - 2, GM.player.apothecary.itemStock[0].quantity);
        double credits = apothecary.marketplaceCredits.amount;
        // A purchase also earns marketplace credits.
        Assert.True(credits > 0);

        apothecary.EnterDonateMode();
        apothecary.SelectItem(apothecary.donateInventorySlots[0]);
        // Donating one of the 2 items leaves 1 and raises the credits above their post-purchase
        // value.
        apothecary.DonateItem();
        Assert.Equal(1, Held(id));
        Assert.True(apothecary.marketplaceCredits.amount > credits);

        // A timer of 2 s runs out inside Play(3). It is expected to restart near 42000 with the
        // stock refilled to 5 entries.
        GM.player.apothecary.stockResetTimer = 2;
        Play(3);
        Assert.InRange(GM.player.apothecary.stockResetTimer, 41990, 42000);
        Assert.Equal(5, GM.player.apothecary.itemStock.Count);
        game.NoExceptions();
    }

    [Fact]
    public void ApothecaryStorageKeepsItemsForAFee()
    {
        OpenApothecary();
        GiveItem(300, 3);
        Give(ResourceType.marketplaceCredits, 100);
        apothecary.EnterStorageMode();
        // Selecting an inventory box puts the panel into store direction. Selecting a storage box
        // later switches it to retrieve.
        apothecary.inventoryStorageDisplayBoxes[0].UseItem();
        Assert.Equal("Store", apothecary.storeRetreiveButtonText.text);
        apothecary.ChangeQuantityButton(99);
        apothecary.TransferItemToOrFromStorage();
        Assert.Equal(0, Held(300));
        Assert.Equal(3, GM.player.apothecary.FindItemInStorage(300).quantity);
        Play(301);  // a fee of 1 credit per item a day, every 300.2 s
        // Worked number: 3 items × 300.2 s / 86400 s ≈ 0.0104 credits, so about 99.9896 is
        // expected, to 4 decimals. Only one fee falls within 301 s.
        Assert.Equal(100 - 3 * 300.2 / 86400, apothecary.marketplaceCredits.amount, 4);

        apothecary.storageDisplayBoxes[0].UseItem();
        Assert.Equal("Retrieve", apothecary.storeRetreiveButtonText.text);
        apothecary.ChangeQuantityButton(99);
        apothecary.TransferItemToOrFromStorage();
        Assert.Equal(3, Held(300));
        // Retrieving the whole stack removes its entry, so storage ends empty.
        Assert.Empty(GM.player.apothecary.storage);
        game.NoExceptions();
    }

    [Fact]
    public void DistillerDilutesAnItem()
    {
        OpenApothecary();
        GiveItem(301, 2);  // Health Potion II (level 3) dilutes into Health Potion I
        Give(ResourceType.marketplaceCredits, 100);
        apothecary.EnterDistillMode();
        apothecary.ShowDistillerPanel();
        apothecary.inventoryDistillerDisplayBoxes[0].UseItem();
        apothecary.ChangeQuantityButton(1);
        Assert.Equal("Dilutes To:", apothecary.distillsToLabelText.text);
        // 1h 30m is 5400 s. Play(2700) is half of that, which is why about half the source item is
        // expected to remain.
        Assert.Equal("1h 30m", apothecary.distillingDurationExpectedText.text);
        apothecary.LoadDistiller();
        Assert.Equal(1, Held(301));
        Assert.True(apothecary.marketplaceCredits.amount < 100);
        Distiller distiller = GM.player.apothecary.distillers[0];
        Play(2700);
        Assert.InRange(distiller.sourceItemQty, 0.4, 0.6);  // a tick a second, a little over (ApothecaryManager.Update starts each over at 0)
        // 2700 + 2900 = 5600 s, past the 5400 s run including its per-tick overshoot.
        Play(2900);
        // Diluting one Health Potion II yields 3 Health Potion I.
        Assert.Equal(3, distiller.targetItemQty);
        apothecary.distillerSlots[0].CollectItemFromDistiller("inventory");
        Assert.Equal(3, Held(300));
        // An ID of 0 marks the distiller as empty after collecting.
        Assert.Equal(0, distiller.targetItemID);
        Assert.Equal(3, GM.player.GetPlayerItemData(300).rerolled);  // the database's "diluted" count
        game.NoExceptions();
    }

    [Fact]
    public void BrewerBrewsFromIngredientsAndCredits()
    {
        OpenApothecary();
        GiveItem(2000, 2);  // Barfy Bile brews Health Potion I (level 1)
        Give(ResourceType.marketplaceCredits, 100);
        apothecary.EnterBrewMode();
        apothecary.ShowBrewSelectItemPanel(0);
        apothecary.brewingItemSelectionDisplayBoxes.First(box => box.data?.id == 300).UseItem();
        apothecary.ChangeQuantityButton(1);
        // 5400 s. The later Play(5600) leaves a margin for the per-second ticks.
        Assert.Equal("1h 30m", apothecary.timeRequiredToBrew.text);
        Assert.True(apothecary.startBrewingButton.interactable);
        apothecary.StartBrewing();
        // One Barfy Bile is consumed for the one potion brewed.
        Assert.Equal(1, Held(2000));
        Assert.True(apothecary.marketplaceCredits.amount < 100);
        Brewer brewer = GM.player.apothecary.brewers[0];
        Assert.Equal(300, brewer.itemBrewing);
        Play(5600);
        Assert.Equal(1, brewer.brewedQty);
        Assert.Equal("Complete", apothecary.brewingSlots[0].mainLabel.text);
        apothecary.brewingSlots[0].CollectItemFromBrewer("inventory");
        Assert.Equal(1, Held(300));
        // An itemBrewing of 0 marks the brewer as free after collecting.
        Assert.Equal(0, brewer.itemBrewing);
        game.NoExceptions();
    }

    [Fact]
    public void ApothecaryUpgradesDatabaseAndWorkers()
    {
        OpenApothecary();
        Give(ResourceType.marketplaceCredits, 1000);
        apothecary.EnterUpgradeMode();
        Assert.True(apothecary.upgradePointButton[0].interactable);
        apothecary.BuyUpgradePoint(0);
        // The first upgrade point costs exactly the 1000 credits given.
        Assert.Equal(0, apothecary.marketplaceCredits.amount, 6);
        Assert.Equal(1, apothecary.upgradePoints);
        apothecary.BuyUpgrade(6);  // brewing speed
        Assert.Equal(1, GM.player.apothecary.upgradeLevels[6]);
        // Each brewing-speed level adds 0.1, so one level gives 1.1.
        Assert.Equal(1.1, apothecary.apothecaryBrewSpeedBonus, 6);
        apothecary.BuyUpgrade(6);  // no point left
        Assert.Equal(1, GM.player.apothecary.upgradeLevels[6]);

        GiveItem(300, 1);
        apothecary.EnterDatabaseMode();
        apothecary.databaseDisplayBoxes.First(box => box.data?.id == 300).UseItem();
        Assert.Equal("Health Potion I", apothecary.itemNameText.text);
        Assert.Equal("1h 30m", apothecary.brewTimeText.text);
        Assert.Equal("1", apothecary.amountInInventoryText.text);

        GiveWorkers(1);
        apothecary.AdjustWorkers(1);
        Assert.Equal("3", apothecary.incomeCostPerHourText.text);  // 3 credits an hour a worker
        Play(310);
        // Only one 300.2 s payout fits in 310 s: 3 × 300.2 / 3600 ≈ 0.2502 credits, counted from
        // the 0 left after buying the point.
        Assert.Equal(3 * 300.2 / 3600, apothecary.marketplaceCredits.amount, 4);
        game.NoExceptions();
    }

    [Fact]
    public void GardenPlantsGrowsHarvestsAndReplants()
    {
        OpenGarden();
        garden.gardenPlotBoxes[0].ShowManagePlotPanel();
        garden.ShowSelectPlantPlanel();
        // On a fresh garden only the first plant button is usable. The bioengineering test expects
        // the second to open once highestUnlockedPlant reaches 2.
        Assert.True(garden.selectPlantsButtons[0].interactable);
        Assert.False(garden.selectPlantsButtons[1].interactable);
        garden.SelectThisPlantToGrow(1);  // Cobbed Corn: 40 min to prepare, a 1 h cycle, 10 a cycle
        garden.PlantThisPlant();
        GardenPlot plot = GM.player.garden.gardenPlots[0];
        Assert.Equal(GardenPlotFunction.transition, plot.currentActivity);
        // 2400 s of preparation plus one 3600 s cycle plus a 30 s margin.
        Play(2400 + 3600 + 30);
        Assert.Equal("Growing", garden.currentActivityText.text);  // the open panel follows the plot
        Assert.True(garden.harvestButton.interactable);
        double particles = Amount(ResourceType.particles);
        garden.HarvestSelectedPlot(false);
        Assert.InRange(Amount(ResourceType.cobbedCorn), 10, 10.5);  // a little more with each minute past the cycle
        // A harvest gives exactly one particle.
        Assert.Equal(particles + 1, Amount(ResourceType.particles));
        Assert.Equal(GardenPlotFunction.none, plot.currentActivity);
        Assert.True(garden.gardenFeature.XP > 0);

        garden.Replant();
        Assert.Equal("Replanting", garden.currentActivityText.text);
        // A replant prepares in 720 s, against 2400 s for a first planting, and then grows one
        // 3600 s cycle.
        Play(720 + 3600);
        garden.gardenPlotBoxes[0].QuickHarvest();  // harvests and replants
        // 10 from the first harvest plus 9 from the replant's reduced yield.
        Assert.InRange(Amount(ResourceType.cobbedCorn), 19, 19.5);  // a replant yields 10% less
        Assert.Equal(GardenPlotFunction.replant, plot.currentActivity);
        // The plot's metrics count both harvests.
        Assert.Equal(2, plot.metrics.GetMetricValue(MetricType.totalHarvests));
        game.NoExceptions();
    }

    [Fact]
    public void GardenBioengineersUpgradesPlotsFeedsTrollsAndTakesWorkers()
    {
        OpenGarden();
        Give(ResourceType.cobbedCorn, 100);
        garden.gardenPlotBoxes[0].ShowManagePlotPanel();
        garden.UpgradeGardenPlot(0);  // 20 corn
        Assert.Equal(1, GM.player.garden.gardenPlots[0].upgrades[0]);
        // 100 given minus the 20 the plot upgrade costs.
        Assert.Equal(80, Amount(ResourceType.cobbedCorn));

        garden.ShowUpgradePanel();
        garden.gardenUpgradeSlots[0].PurchaseUpgrade();  // Chuck, 25 corn
        Assert.Equal(55, Amount(ResourceType.cobbedCorn));
        // One Chuck upgrade gives a damage-reduction bonus of 1.02.
        Assert.Equal(1.02, GM.player.garden.GetUpgradeBonusValue(GlobalModTypes.damageReduction), 6);
        garden.HideUpgradesPanel();

        GiveWorkers(1);
        garden.AdjustWorkers(1);
        Assert.Equal(1, garden.gardenFeature.assignedWorkers);

        garden.StartEngineering();
        Assert.Equal("Bioengineering", garden.currentActivityText.text);
        GM.player.garden.engineeringEffortLeft = 0.01;  // 36 s of effort left on the first new plant
        // 60 s covers the 36 s of effort left.
        Play(60);
        Assert.Equal(2, GM.player.garden.highestUnlockedPlant);
        garden.ShowSelectPlantPlanel();
        Assert.True(garden.selectPlantsButtons[1].interactable);
        game.NoExceptions();
    }

    // Rules the jobs rest on

    [Fact]
    public void AlchemyConvertsDownwardForAFifthOfTheCostAndOnlyWithTheMullets()
    {
        OpenAlchemist();
        Give(ResourceType.ore, 100);
        double mullets = Amount(ResourceType.mullets);
        alchemy.SelectVat(0);
        alchemy.SelectThisRes(1);  // ore
        alchemy.ChangeAmountToLoadButton(99);
        alchemy.LoadVat();
        alchemy.ChooseResourceTarget(0);
        alchemy.SelectThisRes(2);  // into gems, upward: the full price of the load, as shown
        // The displayed cost is parsed with NumberStyles.Number, which accepts thousands
        // separators in the shown text.
        double upward = double.Parse(alchemy.selectedConvertCostText.text, System.Globalization.NumberStyles.Number);
        alchemy.SelectThisRes(0);  // into wood
        AlchemyVat vat = GM.player.alchemist.alchemyVats[0];
        // With no mullets added yet, the downward conversion is refused and the vat does not
        // start.
        Assert.False(alchemy.confirmConvertButton.interactable);
        alchemy.StartConversion();
        Assert.False(vat.converting);
        // Gives exactly one fifth of the upward price.
        Give(ResourceType.mullets, upward / 5);
        // Reselecting the target refreshes the confirm button's state after the gift.
        alchemy.SelectThisRes(0);
        Assert.True(alchemy.confirmConvertButton.interactable);
        alchemy.StartConversion();
        Assert.True(vat.converting);
        // The mullets return to their baseline to 6 decimals, so the downward conversion cost
        // exactly the fifth that was given.
        Assert.Equal(mullets, Amount(ResourceType.mullets), 6);
        game.NoExceptions();
    }

    [Fact]
    public void ApothecaryRefusesWhatItCannotDo()
    {
        OpenApothecary();
        GiveItem(300, 5);
        GiveItem(301, 1);  // Health Potion II is known, so Health Potion I can concentrate into it
        Give(ResourceType.marketplaceCredits, 100);
        apothecary.EnterDistillMode();
        apothecary.ShowDistillerPanel();
        apothecary.inventoryDistillerDisplayBoxes[0].UseItem();
        apothecary.SetConcentrateOrDilute();
        apothecary.ChangeQuantityButton(1);
        Assert.Equal("Concentrates To:", apothecary.distillsToLabelText.text);
        apothecary.LoadDistiller();  // concentrating takes at least 4
        // A sourceItemID of 0 means nothing was loaded, and all 5 potions are still held.
        Assert.Equal(0, GM.player.apothecary.distillers[0].sourceItemID);
        Assert.Equal(5, Held(300));

        apothecary.EnterBrewMode();
        apothecary.ShowBrewSelectItemPanel(0);
        apothecary.brewingItemSelectionDisplayBoxes.First(box => box.data?.id == 300).UseItem();
        apothecary.ChangeQuantityButton(1);
        Assert.False(apothecary.startBrewingButton.interactable);  // no Barfy Bile
        apothecary.StartBrewing();
        Assert.Equal(0, GM.player.apothecary.brewers[0].itemBrewing);
        // The refused brew took no credits.
        Assert.Equal(100, apothecary.marketplaceCredits.amount, 6);

        apothecary.EnterUpgradeMode();
        apothecary.BuyUpgrade(0);  // no upgrade point
        Assert.Equal(0, GM.player.apothecary.upgradeLevels[0]);
        game.NoExceptions();
    }

    [Fact]
    public void GardenHarvestsOnlyAfterAFullCycle()
    {
        OpenGarden();
        garden.gardenPlotBoxes[0].ShowManagePlotPanel();
        garden.ShowSelectPlantPlanel();
        garden.SelectThisPlantToGrow(1);
        garden.PlantThisPlant();
        garden.HarvestSelectedPlot(false);  // still preparing
        // 2400 s of preparation plus half of the 3600 s cycle.
        Play(2400 + 1800);
        Assert.Equal(GardenPlotFunction.grow, GM.player.garden.gardenPlots[0].currentActivity);
        Assert.False(garden.harvestButton.interactable);
        garden.HarvestSelectedPlot(false);  // half a cycle grown
        // The refused harvest gives no corn and leaves the plot growing.
        Assert.Equal(0, Amount(ResourceType.cobbedCorn));
        Assert.Equal(GardenPlotFunction.grow, GM.player.garden.gardenPlots[0].currentActivity);
        game.NoExceptions();
    }

    /// <summary>
    /// Loads amount wood into the given vat and starts converting it to ore, in the same call order
    /// as the first test.
    /// </summary>
    void LoadWood(int vat, int amount)
    {
        alchemy.SelectVat(vat);
        alchemy.SelectThisRes(0);  // wood
        alchemy.resLoadInputText.text = amount.ToString();
        alchemy.ChangeAmountToLoadButton(0);
        alchemy.LoadVat();
        alchemy.ChooseResourceTarget(vat);
        alchemy.SelectThisRes(1);  // into ore
        alchemy.StartConversion();
    }

    [Fact]
    public void AVatFinishingDoesNotShortenTheOtherVats()
    {
        OpenAlchemist();
        GM.player.alchemist.UnlockNextVat();  // the second vat, as an alchemy level-up gives it
        // Runs the alchemy startup setup again after the unlock, before the second vat is loaded.
        alchemy.SetupOnStartup();
        Give(ResourceType.wood, 200);
        Give(ResourceType.mullets, 10000);
        LoadWood(0, 1);  // done in about 6 s, inside the second 5 s tick
        LoadWood(1, 100);
        // Converts the hourly speed to per second. At the 600 an hour noted in the first test, 10
        // s would use about 1.67 wood.
        double perSecond = alchemy.currentExchangeSpeed / 3600;
        // 10.01 s is just past two 5 s ticks, so the 1-unit load in vat 0 finishes while vat 1
        // keeps running.
        game.Wait(10.01f);  // two ticks
        Assert.Null(GM.player.alchemist.alchemyVats[0].contents);
        // Vat 1 must have lost 10 s of conversion, within 0.2. At 600 an hour that leaves about
        // 98.33.
        Assert.Equal(100 - 10 * perSecond, GM.player.alchemist.alchemyVats[1].contents.amount, 0.2);
        game.NoExceptions();
    }
}

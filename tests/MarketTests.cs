/*
 * Drives a fresh game through the marketplace, the bazaar, the Dragon Mullet store and the
 * achievements list, calling the same handlers their buttons call and then checking player state
 * and on-screen text. The helpers build prerequisites in a fixed order: OpenBazaar needs
 * BuildMarketplace first, because the bazaar stall sits inside the marketplace. Time moves only
 * through game.Wait, so timers, construction and notifications advance only where a test waits.
 * Story panels can open after a map completes, and game.ClosePlots closes them before play goes
 * on. Each test ends with game.NoExceptions, so an error logged anywhere during the run fails it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The marketplace, the bazaar, the Dragon Mullet store and achievements.
public class MarketTests
{
    /// <summary>
    /// xUnit builds a new MarketTests for every Fact, so each test starts from its own new Game
    /// with no shared state.
    /// </summary>
    readonly Game game = new Game();
    /// <summary>
    /// These shortcuts are read again on every use, so they always reach the managers of this
    /// test's GameManager.
    /// </summary>
    GameManager GM => game.GM;
    MarketplaceManager market => GM.marketplaceManager;
    BazaarMgr bazaar => GM.bazaarMgr;
    PurchaseManager store => GM.purchaseManager;

    double Amount(ResourceType type) => GM.player.GetResource(type).amount;
    /// <summary>
    /// Items that are not held give null, and the null-conditional with ?? turns that into 0, so
    /// the checks after a trade or disposal can expect 0 instead of a missing entry.
    /// </summary>
    int Held(int itemID) => GM.inventoryScript.GetSpecificItemFromInventory(itemID, ItemType.material)?.quantity ?? 0;

    // The marketplace (building 51, unlocked as overworld 3's completion does it, Overworld.CompleteMap) built through the
    // fortress, then its tab
    void BuildMarketplace()
    {
        // The marketplace is built from the fortress tab, so that tab is opened before its
        // building slot is used.
        GM.ChangeTabs(GM.fortressGroup);
        game.ClosePlots();
        // The list index is one below the map number: maps[2] is completed with the data of area
        // map 3.
        GM.player.maps[2].CompleteMap(GM, GM.mapDB.FindAreaMapData(3));
        game.ClosePlots();
        // 5000 mullets and 5000 ooze pay for the construction; the test never checks the exact
        // cost.
        GM.player.GainResource(ResourceType.mullets, 5000, GM);
        GM.player.GainResource(ResourceType.ooze, 5000, GM);
        // PressManageButton selects building 51, and ConstructButtonPressed then acts on that
        // selection, so the two calls must stay in this order.
        GM.fortress.GetBuildingSlot(GM.player.GetBuilding(51)).PressManageButton();
        GM.fortress.ConstructButtonPressed();
        // 700 of game time lets the construction finish before the marketplace tab is opened.
        game.Wait(700);
        GM.ChangeTabs(GM.marketplaceGroup);
    }

    // The bazaar, unlocked as tunnel 3's completion does it (Tunnel.cs:87), then its stall
    void OpenBazaar()
    {
        BuildMarketplace();
        ((Tunnel)GM.mapDB.FindTunnelMap(3)).CompleteMap(GM);
        game.ClosePlots();
        market.OpenStore("bazaar");
    }

    [Fact]
    public void MarketplaceStoresAndNotifications()
    {
        BuildMarketplace();
        Assert.True(GM.player.GetFeature(Feature.marketplace).unlocked);
        Assert.True(market.acheivementsButton.interactable);
        // The bazaar stays shut until tunnel 3 is completed, which this test never does.
        Assert.False(market.bazaarButton.interactable);
        market.OpenStore("alchemist");
        Assert.True(market.alchemyScreen.gameObject.activeSelf);
        Assert.Equal(Feature.alchemy, market.openStore);
        market.CloseStore("alchemist");
        Assert.False(market.alchemyScreen.gameObject.activeSelf);
        market.OpenStore("achievements");
        Assert.Equal(Feature.achievements, market.openStore);
        market.CloseStore("achievements");
        // Closing a store sets openStore back to Feature.explore rather than to the store that was
        // open before.
        Assert.Equal(Feature.explore, market.openStore);
        game.Wait(121);  // the 120 s tick: the alchemist's vats stand idle
        Assert.True(market.emptyVatNotification.gameObject.activeSelf);
        Assert.True(market.marketplaceMenuImage.gameObject.activeSelf);
        game.NoExceptions();
    }

    [Fact]
    public void BuyFromTheBazaar()
    {
        OpenBazaar();
        bazaar.NavButtonPress("purchase");
        double mullets = Amount(ResourceType.mullets);
        StoreSellSlot slot = bazaar.storeSellSlots.First(s => s.data != null && 2 * s.cost <= mullets);  // epic stock costs more
        ItemData data = slot.data;
        int stock = slot.itemQty;
        slot.SelectItem();
        // The quantity starts at 1, and adding 1 makes 2, which matches the two items held
        // afterwards. A cost of 40 would show "80" with the "n0" thousands format.
        bazaar.ChangeQuantityButton(1);
        Assert.Equal((2 * slot.cost).ToString("n0"), bazaar.purchaseTotalCostText.text);
        bazaar.PurchaseItem();
        Assert.Equal(2, Held(data.id));
        // The last argument compares to 6 decimal places, since mullets are doubles.
        Assert.Equal(mullets - 2 * slot.cost, Amount(ResourceType.mullets), 6);
        // Each item bought earns credits equal to its level: two level-3 items give 6 credits.
        Assert.Equal(2 * data.level, Amount(ResourceType.marketplaceCredits));
        Assert.Equal(stock - 2, slot.itemQty);
        Assert.Equal(2, GM.player.GetPlayerItemData(data.id).bought);
        game.NoExceptions();
    }

    [Fact]
    public void TradeDisposeAndConvertEmblems()
    {
        OpenBazaar();
        TradeOption trade = GM.player.bazaar.tradeOptions[0];
        int given = trade.itemGiven.id, received = trade.itemReceived.id, gets = trade.itemReceived.quantity;
        // Exactly the quantity the trade asks for is added, so the trade empties that stack to 0.
        GM.inventoryScript.AddItem(new Item(given, trade.itemGiven.quantity), false, Feature.exploring);  // what the trade asks for
        bazaar.NavButtonPress("trade");
        Assert.True(bazaar.makeTradeButton[0].interactable);
        bazaar.MakeTrade(0);
        Assert.Equal(0, Held(given));
        Assert.Equal(gets, Held(received));
        Assert.NotSame(trade, GM.player.bazaar.tradeOptions[0]);  // a new trade took its place

        bazaar.NavButtonPress("disposal");
        bazaar.disposalInventorySlots.First(s => s.data.id == received).SelectItem();
        // 99 is more than the stack holds, and the quantity stops at what is held, as the 0 left
        // afterwards shows.
        bazaar.ChangeQuantityButton(99);  // the whole stack
        bazaar.DisposeItem();
        Assert.Equal(0, Held(received));
        // Disposal pays vile ooze of quantity × item level × 0.03. For example, 4 items of level 5
        // give 0.6.
        Assert.Equal(gets * GM.inventoryScript.GetItemData(received).level * 0.03, Amount(ResourceType.vileOoze), 6);

        GM.inventoryScript.AddItem(new Item(3000, 10), false, Feature.exploring);  // 10 crappy emblems and the credits for the exchange
        // The credits are added straight to the resource with Gain instead of through
        // GainResource.
        GM.player.GetResource(ResourceType.marketplaceCredits).Gain(200, GM);
        double credits = Amount(ResourceType.marketplaceCredits);
        bazaar.NavButtonPress("emblems");
        Assert.Equal("200", bazaar.convertUpCostText[0].text);
        Assert.True(bazaar.convertUpButton[0].interactable);
        // Converting tier 0 turns ten of item 3000 into one of item 3001 and takes the 200 credits
        // shown.
        bazaar.ConvertEmblem(0);
        Assert.Equal(0, Held(3000));
        Assert.Equal(1, Held(3001));
        Assert.Equal(credits - 200, Amount(ResourceType.marketplaceCredits));
        game.NoExceptions();
    }

    [Fact]
    public void UpgradesAndDatabase()
    {
        OpenBazaar();
        bazaar.NavButtonPress("upgrades");
        int points = bazaar.upgradePoints;
        Assert.True(bazaar.upgradePointButton[1].interactable);  // 1,000 mullets
        // Button 1 buys one point, so the count rises by exactly one.
        bazaar.BuyUpgradePoint(1);
        Assert.Equal(points + 1, bazaar.upgradePoints);
        // The upgrade uses up the point just bought, which is why the count falls back to its
        // first value.
        bazaar.BuyUpgrade(0);
        Assert.Equal(1, GM.player.bazaar.upgradeLevels[0]);
        Assert.Equal(points, bazaar.upgradePoints);

        bazaar.NavButtonPress("database");
        InventorySlot entry = bazaar.databaseDisplayBoxes[0];
        GM.inventoryScript.AddItem(new Item(entry.data.id, 3), false, Feature.exploring);
        // UseItem on a database entry fills the details panel, and the held count "3" shows it
        // reads the live inventory.
        entry.UseItem();
        Assert.Equal(entry.data.name, bazaar.itemNameText.text);
        Assert.Equal("3", bazaar.amountInInventoryText.text);
        game.NoExceptions();
    }

    [Fact]
    public void WorkersRunTheStockAndTradeTimers()
    {
        OpenBazaar();
        GameFeature workers = GM.player.GetFeature(Feature.workers);  // as ExploreManager.cs:1305-1313 unlocks them
        workers.Unlock(GM, false);
        game.ClosePlots();
        // Twenty idle workers are set directly, with none yet given to the bazaar.
        workers.assignedWorkers = 20;
        // The loop runs 21 times, one more than there are idle workers, so the last call must be
        // turned down.
        for (int i = 0; i <= 20; i++)
            bazaar.AdjustWorkers(1);
        Assert.Equal(20, bazaar.bazaarFeature.assignedWorkers);  // only the idle ones
        Assert.Equal(0, GM.player.GetAvailableWorkers(GM));
        Assert.Equal(3f, bazaar.workerEffect, 4);  // the bazaar's 42,000 s timers run 3 times as fast
        ItemStock first = GM.player.bazaar.itemStock[0];
        // There are 141 waits of 100, or 14,100 s. At 3 times speed that is 42,300 s of bazaar
        // time, just over one 42,000 s cycle, so the stock refreshes once and one trade reset is
        // earned.
        for (int t = 0; t < 14001; t += 100)  // the game as a player leaves it running, closing the plot panels that pause it
        {
            game.Wait(100);
            game.ClosePlots();
        }
        Assert.DoesNotContain(first, GM.player.bazaar.itemStock);
        // A refresh replaces the stock but keeps it at 8 entries.
        Assert.Equal(8, GM.player.bazaar.itemStock.Count);
        Assert.Equal(1, GM.player.bazaar.tradeResets);
        TradeOption trade = GM.player.bazaar.tradeOptions[1];
        bazaar.NavButtonPress("trade");
        // ResetTrade spends the one reset earned and replaces the trade at that index.
        bazaar.ResetTrade(1);
        Assert.NotSame(trade, GM.player.bazaar.tradeOptions[1]);
        Assert.Equal(0, GM.player.bazaar.tradeResets);
        game.NoExceptions();
    }

    // The join: the first unlock stocks the bazaar and opens its stall; completing tunnel 3 again restocks nothing
    [Fact]
    public void TheBazaarIsStockedOnceWhenItUnlocks()
    {
        BuildMarketplace();
        Tunnel tunnel = (Tunnel)GM.mapDB.FindTunnelMap(3);
        tunnel.CompleteMap(GM);
        game.ClosePlots();
        Assert.True(market.bazaarButton.interactable);
        // The manager holds the player's own feature object, not a copy.
        Assert.Same(GM.player.GetFeature(Feature.bazaar), bazaar.bazaarFeature);
        Assert.Equal(8, GM.player.bazaar.itemStock.Count);
        Assert.Equal(6, GM.player.bazaar.tradeOptions.Count);
        // The list reference is kept so that a second completion can be shown to leave it in
        // place.
        var stock = GM.player.bazaar.itemStock;
        tunnel.CompleteMap(GM);
        Assert.Same(stock, GM.player.bazaar.itemStock);
        game.NoExceptions();
    }

    // The Indolence Tank: from the marketplace's third star on, its upgrade 2 adds to the bazaar's upgrade points
    [Fact]
    public void TheMarketplacesThirdStarAddsUpgradePoints()
    {
        OpenBazaar();
        // This is the baseline; the check at the top of each loop pass shows that the first
        // renovation adds nothing.
        int points = GM.player.bazaar.CalculateAvailableUpgradePoints(GM, bazaar.bazaarFeature);
        Building marketplace = GM.player.GetBuilding(51);
        // These 6000 mullets pay for both renovations.
        GM.player.GainResource(ResourceType.mullets, 6000, GM);
        for (int star = 2; star <= 3; star++)
        {
            Assert.Equal(points, GM.player.bazaar.CalculateAvailableUpgradePoints(GM, bazaar.bazaarFeature));
            GM.fortress.GetBuildingSlot(marketplace).PressManageButton();
            GM.fortress.UpdateUpgradeCosts(4);  // the renovation
            GM.fortress.ConstructButtonPressed();
            game.Wait(2500);
            game.ClosePlots();
        }
        // After two renovations the building's upgrade 5 has reached level 3, and only then is one
        // point added.
        Assert.Equal(3, marketplace.GetBuildingUpgrade(5).level);
        Assert.Equal(points + 1, GM.player.bazaar.CalculateAvailableUpgradePoints(GM, bazaar.bazaarFeature));
        game.NoExceptions();
    }

    [Fact]
    public void DragonMulletStore()
    {
        // Unlocking these five features makes the store offer exactly the 17 purchases counted
        // below.
        foreach (Feature feature in new[] { Feature.fortress, Feature.blacksmith, Feature.skills, Feature.alchemy, Feature.craft })
            GM.player.GetFeature(feature).Unlock(GM);  // the call each unlock makes (e.g. Fortress.FinishConstruction for the forge)
        GM.player.GainResource(ResourceType.dragonMullets, 150, GM);
        store.ShowDragonMulletStore();
        Assert.True(store.dragonMulletStore.activeSelf);
        Assert.Equal(17, store.availablePurchaseCount);
        // With 17 purchases, page 2 shows only its first box.
        store.ChangePage(2);
        Assert.True(store.purchaseBoxes[0].gameObject.activeSelf);
        Assert.False(store.purchaseBoxes[1].gameObject.activeSelf);
        store.ChangePage(1);

        PurchaseBox box = store.purchaseBoxes.First(b => b.purchaseData.id == 115);  // +2 equipment slots
        int slots = GM.player.GetFeature(Feature.equipmentSlots).level;
        // OneTimePurchase only opens the confirmation; nothing is paid until
        // ConfirmPurchaseButtonPressed.
        box.OneTimePurchase();
        Assert.Equal("5 Dragon Mullets?", store.confirmationCostText.text);
        store.ConfirmPurchaseButtonPressed();
        Assert.Equal(slots + 2, GM.player.GetFeature(Feature.equipmentSlots).level);
        // Buying raises the shown price from 5 to 10 for the next purchase.
        Assert.Equal("10", box.costText.text);
        box = store.purchaseBoxes.First(b => b.purchaseData.id == 50);  // auto deposit to the explore bag
        box.OneTimePurchase();
        store.ConfirmPurchaseButtonPressed();
        Assert.True(GM.player.GetFeature(Feature.autoExploreBagDeposit).unlocked);
        Assert.True(box.purchasedImage.gameObject.activeSelf);
        // 150 − 5 − 50 = 95, so the auto deposit costs 50.
        Assert.Equal(95, Amount(ResourceType.dragonMullets));

        double wood = Amount(ResourceType.wood);
        store.ShowRepeatableConfirmationBox(5);  // a small resource dump
        store.ConfirmPurchaseButtonPressed();
        // Repeatable purchase 5 gives 500 wood.
        Assert.Equal(wood + 500, Amount(ResourceType.wood));
        float boost = GM.player.exploreSpeedBoostTimeLeft;
        store.ShowRepeatableConfirmationBox(1);  // an hour of boost
        store.ConfirmPurchaseButtonPressed();
        Assert.Equal(boost + 3600, GM.player.exploreSpeedBoostTimeLeft);
        float played = GM.player.gameTimer;
        store.ShowRepeatableConfirmationBox(9);  // an hour of instant offline progress, counted as bought, not played
        store.ConfirmPurchaseButtonPressed();
        Assert.True(GM.offlineProgressPanel.activeSelf);
        Assert.Equal(3600, GM.player.boughtTime);
        // Bought time is recorded apart from play time, so gameTimer moves by less than a second.
        Assert.True(GM.player.gameTimer < played + 1);
        Assert.Equal(85, Amount(ResourceType.dragonMullets));  // 150 - 5 - 50 - 5 - 1 - 5, and 1 for the dump's mullets (an achievement)
        game.NoExceptions();
    }

    // Nothing is given without the Dragon Mullets to pay for it, and a purchase costs what the confirmation showed
    [Fact]
    public void PurchasesArePaidAtTheirShownPrice()
    {
        // Only the fortress is unlocked, and no Dragon Mullets are given before the first
        // purchase.
        GM.player.GetFeature(Feature.fortress).Unlock(GM);  // as the first miniboss of map 1 does (Combat.cs:1772)
        store.ShowDragonMulletStore();
        // With no Dragon Mullets, the equipment-slot box cannot be bought.
        Assert.False(store.purchaseBoxes.First(b => b.purchaseData.id == 115).purchaseBtn.interactable);
        float boost = GM.player.exploreSpeedBoostTimeLeft;
        store.ShowRepeatableConfirmationBox(3);  // 12 hours of boost
        Assert.Equal("7 Dragon Mullets?", store.confirmationCostText.text);
        store.ConfirmPurchaseButtonPressed();
        // Confirming without enough Dragon Mullets gives nothing and leaves the boost as it was.
        Assert.Equal(boost, GM.player.exploreSpeedBoostTimeLeft);
        GM.player.GainResource(ResourceType.dragonMullets, 10, GM);
        // The confirmation stays open, so a second press pays the 7 shown: 10 − 7 leaves 3.
        store.ConfirmPurchaseButtonPressed();
        // 43,200 s is 12 hours.
        Assert.Equal(boost + 43200, GM.player.exploreSpeedBoostTimeLeft);
        Assert.Equal(3, Amount(ResourceType.dragonMullets));
        game.NoExceptions();
    }

    [Fact]
    public void AchievementPagesAndRewards()
    {
        BuildMarketplace();
        market.OpenStore("achievements");
        AchievementManager cheevs = GM.cheevManager;
        Assert.Equal("All Play and No Work", cheevs.achievementSlots[0].titleText.text);
        // The count reads "earned/total", and none are earned in a new game.
        Assert.Equal("0/" + cheevs.totalCheevs, cheevs.cheevCountText.text);
        cheevs.ChangePage(1);
        // Page 1 starts at the thirteenth group whose required feature is unlocked, so page 0
        // shows the first twelve of those groups.
        Assert.Equal(GM.achievementData.Where(d => GM.player.GetFeature(d.featureRequired).unlocked).ElementAt(12).groupName, cheevs.achievementSlots[0].titleText.text);  // locked groups are not shown
        cheevs.ChangePage(0);
        double dragonMullets = Amount(ResourceType.dragonMullets);
        GM.player.GainResource(ResourceType.mullets, 10000, GM);  // each mullet gain checks "A Hairy Happenstance"
        // The achievement rewards one Dragon Mullet and raises the earned count to 1.
        Assert.Equal(dragonMullets + 1, Amount(ResourceType.dragonMullets));
        Assert.Equal("1/" + cheevs.totalCheevs, cheevs.cheevCountText.text);
        // Slot 1 now shows the next target of the mullet achievement.
        Assert.Equal("Gain 100,000 mullets all-time", cheevs.achievementSlots[1].descText.text);
        game.NoExceptions();
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Dungeons, tunnels, secret maps, infinity portals, the cartographer, progress through the world.
public class WorldTests
{
    // A new game whose hero is far above the early maps, as levels and equipment would make it (keeps the runs short)
    static Game StrongGame()
    {
        Game game = new Game();
        Hero hero = game.GM.player.heroes[0];
        foreach (Stat stat in hero.stats)
            stat.baseValue *= 200;
        // Effective stats are derived from base values, so they are refreshed after the change.
        // Otherwise fights would still use the old numbers.
        hero.UpdateModifiedStats(game.GM);
        // Current HP is set to the new maximum, so the hero starts at full health rather than at
        // the HP it held before.
        hero.GetStat(Stats.maxHP).amountLeft = hero.GetEffectiveStat(Stats.maxHP, game.GM);
        return game;
    }

    // Runs game time as a player leaves it running: closes each plot panel and answers each dungeon choice with the first
    // button, but takes the normal way past a shortcut (a failed shortcut sends the party a wave back: a longer run)
    static List<DungeonEventType> Play(Game game, float seconds, Func<bool> until)
    {
        GameManager GM = game.GM;
        List<DungeonEventType> choices = new List<DungeonEventType>();
        // One game second per step, and `until` is checked before each step. If `until` is already
        // true, no time passes and the list comes back empty. `seconds` only caps the run, so a
        // stuck run fails its asserts rather than hanging.
        for (float t = 0; t < seconds && !until(); t += 1)
        {
            game.Wait(1);
            game.ClosePlots();
            if (GM.exploreManager.dungeonEventDecisionActive)
            {
                // The event type is recorded before the choice is made.
                choices.Add(GM.exploreManager.currentDungeonEvent.dungeonEventType);
                // `choices.Last()` is the event just recorded.
                GM.exploreManager.dungeonManager.MakeDungeonEventChoice(choices.Last() == DungeonEventType.shortCut ? 1 : 0);
            }
        }
        return choices;
    }

    // The cartographer's building, as its construction finishing does (BuildingSlot.cs:124-125)
    static void BuildPortalRoom(GameManager GM)
    {
        Building room = GM.player.GetBuilding((int)BuildingList.cartographer);
        room.FinishConstruction();
        GM.fortress.FinishConstruction(room);
    }

    static double Amount(Game game, ResourceType type) => game.GM.player.GetResource(type).amount;

    [Fact]
    public void DungeonRunChoicesRewardsAndCooldown()
    {
        Game game = StrongGame();
        GameManager GM = game.GM;
        Map dungeon = GM.mapDB.FindDungeonMap(1);
        dungeon.Unlock();  // as overworld 1's dungeon-entrance event does (ExploreTests.LootXPAndMapCompletion)
        GM.mapSelectionMgr.LoadMapSelectionWindow();
        Assert.True(GM.mapSelectionMgr.mapNodes[0].dungeonButton.interactable);
        GM.mapSelectionMgr.mapNodes[0].SelectDungeon();
        Assert.Equal("Dive Into Dungeon", GM.mapSelectionMgr.enterAreaButtonText.text);
        Assert.True(GM.mapSelectionMgr.enterAreaButton.interactable);
        GM.exploreManager.ExploreMapButtonClick();
        Assert.Equal("dungeon 1-1: Turdtorial Dungeon", GM.exploreManager.mapHeader.text);
        // The cap of 1500 s leaves room for five waves with the strengthened hero.
        List<DungeonEventType> choices = Play(game, 1500, () => dungeon.metrics.GetMetricValue(MetricType.completions) > 0);
        Assert.Equal(1, dungeon.metrics.GetMetricValue(MetricType.completions));
        Assert.Equal(5, choices.Count);  // one choice at the end of each of the 5 waves, the last one the final boss
        Assert.Equal(DungeonEventType.finalBoss, choices.Last());
        Assert.False(GM.exploreManager.inMap);
        Assert.True(GM.player.GetBuilding(15).unlocked);  // the Portal Room, and overworld 2 opens (plot 27)
        Assert.True(GM.mapDB.FindAreaMap(2).unlocked);
        Assert.True(Amount(game, ResourceType.platinumMullets) >= 25);  // 15 for a first completion, topped up to 25 on dungeon 1
        // With a precision of 0 the cooldown is compared as a whole number. It is full the moment
        // the dungeon is completed.
        Assert.Equal(84000f, dungeon.ConvertToDungeon().cooldown, 0);
        game.Wait(2);
        // Two seconds later it must be lower, so it counts down with game time.
        Assert.True(dungeon.ConvertToDungeon().cooldown < 84000f);
        GM.mapSelectionMgr.mapNodes[0].SelectDungeon();
        Assert.False(GM.mapSelectionMgr.enterAreaButton.interactable);  // cooling down
        game.NoExceptions();
    }

    [Fact]
    public void TunnelClearedFromTheClearTunnelsWindow()
    {
        Game game = StrongGame();
        GameManager GM = game.GM;
        GM.player.GetFeature(Feature.fortress).Unlock(GM, false);  // as overworld 1's first miniboss does (plot 3)
        // Space is read before the tunnel, so the reward can be checked as a difference of 50.
        double space = GM.player.CalculateMaxBuildingSpace(GM);
        GM.fortress.ShowClearTunnelsWindow();
        Assert.Equal(MapType.tunnel, GM.mapSelectionMgr.currentMapTypeDisplay);
        MapNode node = GM.mapSelectionMgr.tunnelNodes[19];  // tunnel 1, the only one open
        Assert.True(node.mapNode.gameObject.activeSelf);
        // Tunnel nodes run backwards. Tunnel 2 sits at index 18 and stays hidden until tunnel 1 is
        // cleared.
        Assert.False(GM.mapSelectionMgr.tunnelNodes[18].mapNode.gameObject.activeSelf);
        node.SelectTunnel();
        Assert.Equal("Clear Tunnel", GM.mapSelectionMgr.enterAreaButtonText.text);
        GM.exploreManager.ExploreMapButtonClick();
        Assert.Equal("tunnel 1-1: Main Tunnel", GM.exploreManager.mapHeader.text);
        Map tunnel = GM.mapDB.FindTunnelMap(1);
        Play(game, 1500, () => !GM.exploreManager.inMap);
        Assert.Equal(1, tunnel.metrics.GetMetricValue(MetricType.completions));
        Assert.Equal(space + 50, GM.player.CalculateMaxBuildingSpace(GM));
        // The value was checked at once above. The label is read only after some game time has
        // passed.
        game.Wait(6);
        // The label ends in the maximum. For example, with space 100 it ends in "/150".
        Assert.EndsWith("/" + (space + 50), GM.fortress.buildingSpaceText.text);
        Assert.True(GM.mapSelectionMgr.tunnelNodes[18].mapNode.gameObject.activeSelf);  // tunnel 2 opened
        node.SelectTunnel();
        Assert.True(GM.mapSelectionMgr.clearedText.gameObject.activeSelf);
        Assert.False(GM.mapSelectionMgr.enterAreaButton.gameObject.activeSelf);
        Assert.Equal("Space Awarded: 50", GM.mapSelectionMgr.spaceAwardedText.text);
        game.NoExceptions();
    }

    [Fact]
    public void SecretMapFoundByTheCartographerScoutedAndRewarded()
    {
        Game game = StrongGame();
        GameManager GM = game.GM;
        BuildPortalRoom(GM);
        GM.player.GainResource(ResourceType.mapFragments, 1000, GM);
        Cartographer cartographer = GM.fortress.cartographer;
        GameFeature bonus = GM.player.GetFeature(Feature.cartographer);
        bonus.XPforLastLevel = 500;  // the map makers' bonus, as time builds it (Cartographer.UpdateSuccessBonus)
        GM.exploreManager.SwitchToCartographerScreen();
        Map secret = GM.mapDB.FindHiddenMap(1);
        // At most 30 tries. At about 62% each, all of them failing has a chance near 0.38^30,
        // about 2.5e-13.
        for (int i = 0; i < 30 && !secret.unlocked; i++)
            cartographer.UnlockSpecialMap();  // about a 62% chance each
        Assert.True(secret.unlocked);
        Assert.Equal(0, bonus.XPforLastLevel);  // a map short of sure spends the bonus
        GM.mapSelectionMgr.LoadMapSelectionWindow();
        Assert.True(GM.mapSelectionMgr.mapNodes[0].secretButton.interactable);
        GM.mapSelectionMgr.mapNodes[0].SelectSecret();
        Assert.Equal("Scout Secret Area", GM.mapSelectionMgr.enterAreaButtonText.text);
        Assert.Equal(0.75, GM.mapSelectionMgr.hiddenMonsterStrengthBonus);  // its stronger-enemies modifier
        GM.exploreManager.ExploreMapButtonClick();
        Assert.Equal("hidden 1-1: Secret Turdtorial", GM.exploreManager.mapHeader.text);
        Play(game, 2000, () => !GM.exploreManager.inMap);
        Assert.Equal(1, secret.metrics.GetMetricValue(MetricType.completions));
        Assert.True(GM.player.GetBuilding(60).unlocked);  // the altar of surprises
        Assert.True(GM.player.GetPlotProgress(44).unlocked);
        GM.mapSelectionMgr.mapNodes[0].SelectSecret();
        // 0.75 × 1.69 = 1.2675, compared to 6 decimals.
        Assert.Equal(0.75 * 1.69, GM.mapSelectionMgr.hiddenMonsterStrengthBonus, 6);  // harder the second time
        game.NoExceptions();
    }

    [Fact]
    public void InfinityPortalWavesAndRecord()
    {
        Game game = StrongGame();
        GameManager GM = game.GM;
        GM.player.GetFeature(Feature.infinityPortals).Unlock(GM, false);  // as overworld 3's last wave does (plot 54)
        GM.player.GainResource(ResourceType.mapFragments, 500, GM);
        GM.mapSelectionMgr.LoadMapSelectionWindow();
        Assert.True(GM.mapSelectionMgr.infinityButton.gameObject.activeSelf);
        GM.mapSelectionMgr.SwitchToInfinityPortals();
        GM.mapSelectionMgr.infinityNodes[0].SelectInfinity();
        Assert.Equal("100", GM.mapSelectionMgr.costToEnterText.text);
        GM.exploreManager.ExploreMapButtonClick();
        // The 100-fragment entry is paid on entering: 500 − 100 = 400.
        Assert.Equal(400, Amount(game, ResourceType.mapFragments));
        Map portal = GM.player.curMap;
        MapData data = GM.exploreManager.curMapData;
        Assert.Contains(portal.currentWaveBossOrMinibossID, data.miniBossesEncountered);  // odd waves end with a miniboss
        // Ooze and platinum are read after entry, so only what the waves give is counted.
        double ooze = Amount(game, ResourceType.ooze);
        double plat = Amount(game, ResourceType.platinumMullets);
        // Wave 4 being current means waves 1 to 3 are done.
        Play(game, 1500, () => portal.currentWave == 4);
        Assert.Equal(data.boss, GM.mapDB.FindInfinityPortal(1).currentWaveBossOrMinibossID);  // even waves with the boss
        Assert.True(GM.exploreManager.infinityMonsterStrengthBonus > 1);  // enemies grow stronger by the minute
        // Waits up to 120 s for the current fight to end, so the flee happens outside a fight.
        Play(game, 120, () => GM.exploreManager.activeEvent == null);
        GM.exploreManager.FleeButtonPressed();  // out of a fight: the run ends
        Assert.False(GM.exploreManager.inMap);
        Assert.Equal("Current Run Wave: 3", GM.exploreManager.curHighWaveText.text);
        Assert.Equal(3, portal.highestWaveCompleted);
        // Three record waves at 1 each give +3. The run starts from a record of 0.
        Assert.Equal(plat + 3, Amount(game, ResourceType.platinumMullets));  // 1 for each new record wave
        Assert.True(Amount(game, ResourceType.ooze) >= ooze + 1000);  // wave 2's threshold
        GM.exploreManager.CloseInfinitySummary();
        GM.mapSelectionMgr.infinityNodes[0].SelectInfinity();
        // 100 before the record of 3, 130 after it.
        Assert.Equal("130", GM.mapSelectionMgr.costToEnterText.text);  // a record makes the entry dearer
        game.NoExceptions();
    }

    [Fact]
    public void CartographerUnlocksMapsWithItsUpgradesAndFees()
    {
        // A plain new game is enough here, since nothing is fought.
        Game game = new Game();
        GameManager GM = game.GM;
        BuildPortalRoom(GM);
        GM.player.GainResource(ResourceType.mapFragments, 100, GM);
        GameFeature bonus = GM.player.GetFeature(Feature.cartographer);
        bonus.XPforLastLevel = 500;  // the map makers' bonus, as time builds it (Cartographer.UpdateSuccessBonus)
        GM.mapSelectionMgr.LoadMapSelectionWindow();
        Assert.True(GM.mapSelectionMgr.newPortalsButton.gameObject.activeSelf);
        GM.exploreManager.SwitchToCartographerScreen();
        Cartographer cartographer = GM.fortress.cartographer;
        Assert.True(cartographer.isOpen);
        Assert.Equal("30", cartographer.normalButtonCostText.text);
        Assert.Equal("Success Chance:\n100.0 %", cartographer.normalButtonSuccessText.text);
        Assert.True(cartographer.normalButton.interactable);
        cartographer.UnlockNormalMap();
        Assert.True(GM.mapDB.FindAreaMap(2).unlocked);
        Assert.Equal(500, bonus.XPforLastLevel);  // map 2 is a sure thing: the bonus stays
        // 100 − 30 = 70.
        Assert.Equal(70, Amount(game, ResourceType.mapFragments));
        Assert.True(GM.mapSelectionMgr.mapNodes[1].mapNode.gameObject.activeSelf);
        Assert.Equal("45", cartographer.normalButtonCostText.text);  // map 3
        // The level is set directly, so the next call recomputes the costs.
        cartographer.cartographer.GetBuildingUpgrade((int)CartographerUpgrades.feeGains).level = 1;  // as a renovation star does
        cartographer.UpdateCartographyStuff();
        // 45 × 0.95 = 42.75, compared to 6 decimals.
        Assert.Equal(45 * 0.95, cartographer.newNormalMapCost, 6);
        game.NoExceptions();
    }

    [Fact]
    public void EachMapUnlocksWhatItSays()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        // Each map is completed directly, without a run, and is given its own map data.
        GM.mapDB.FindAreaMap(6).ConvertToOverworld().CompleteMap(GM, GM.mapDB.FindAreaMapData(6));
        Assert.True(GM.player.GetFeature(Feature.factions).unlocked);
        GM.mapDB.FindDungeonMap(2).ConvertToDungeon().CompleteMap(GM, GM.mapDB, GM.mapDB.FindDungeonMapData(2));
        Assert.True(GM.player.GetBuilding(20).unlocked);  // the forge
        GM.mapDB.FindHiddenMap(6).ConvertToHiddenMap().CompleteMap(GM, GM.mapDB, GM.mapDB.FindHiddenMapData(6));
        Assert.True(GM.player.GetFeature(Feature.queuedBuilds).unlocked);
        GM.mapDB.FindTunnelMap(9).ConvertToTunnel().CompleteMap(GM);
        Assert.True(GM.player.GetAccountBook(150).unlocked);
        Assert.True(GM.mapDB.FindTunnelMap(11).unlocked);
        // Two frames run so that anything the unlocks set off happens before exceptions are
        // checked.
        game.Frames(2);
        game.NoExceptions();
    }

    // The sure part of each choice (the rest is a roll): the vendor and the trader take the price they show and the party
    // moves a wave on; monsters on the path taken fight, a miniboss always fights and holds the wave; unanswered, the timer
    // fights the final boss
    [Fact]
    public void DungeonChoicesTakeTheirPriceFightOrMoveOnAndTheTimerChooses()
    {
        Game game = StrongGame();
        GameManager GM = game.GM;
        GM.player.GainResource(ResourceType.mullets, 1e6, GM);  // enough for any vendor or trader
        GM.player.GainResource(ResourceType.wood, 1e6, GM);
        GM.mapDB.FindDungeonMap(1).Unlock();
        GM.mapSelectionMgr.LoadMapSelectionWindow();
        GM.mapSelectionMgr.mapNodes[0].SelectDungeon();
        GM.exploreManager.ExploreMapButtonClick();
        DungeonManager dungeons = GM.exploreManager.dungeonManager;
        Map dungeon = GM.player.curMap;
        // Returns null when the result starts no fight.
        EventType? Resolve()  // the result's 5 s, then the fight it starts, if any
        {
            // Up to 10 s for the result panel to close.
            Play(game, 10, () => !GM.exploreManager.dungeonEventResultActive);
            EventType? fight = GM.exploreManager.activeEvent?.eventType;
            // Up to 300 s for that fight to end.
            Play(game, 300, () => GM.exploreManager.activeEvent == null);
            return fight;
        }

        dungeons.StartDungeonEvent(DungeonEventType.vendor);
        double mullets = Amount(game, ResourceType.mullets);
        dungeons.MakeDungeonEventChoice(0);
        // The price is read from the vendor item after the purchase. It must equal exactly what
        // left the mullets.
        Assert.Equal(mullets - dungeons.vendorItem.value, Amount(game, ResourceType.mullets), 6);
        Resolve();
        Assert.Equal(2, dungeon.currentWave);
        dungeons.StartDungeonEvent(DungeonEventType.resourceTrader);
        DungeonEvent trade = GM.exploreManager.currentDungeonEvent;
        // The amount held is read before choosing, so the trade's cost shows as a difference.
        double held = Amount(game, trade.resourceRequired);
        dungeons.MakeDungeonEventChoice(0);
        Assert.Equal(held - trade.resourceRequiredAmount, Amount(game, trade.resourceRequired), 6);
        Resolve();
        Assert.Equal(3, dungeon.currentWave);
        dungeons.StartDungeonEvent(DungeonEventType.branchingPath);
        dungeons.MakeDungeonEventChoice(0);
        Assert.Equal(EventType.enemies, Resolve());
        Assert.Equal(4, dungeon.currentWave);
        dungeons.StartDungeonEvent(DungeonEventType.miniBoss);
        // Button 1 is taken, yet a miniboss fights whichever is picked, and the wave stays at 4.
        dungeons.MakeDungeonEventChoice(1);
        Assert.Equal(EventType.miniboss, Resolve());
        Assert.Equal(4, dungeon.currentWave);
        dungeons.StartDungeonEvent(DungeonEventType.finalBoss);
        game.Wait(66);  // no answer for 60 s, then the result's 5 s
        Assert.Equal(EventType.boss, GM.exploreManager.activeEvent?.eventType);
        game.NoExceptions();
    }

    [Fact]
    public void DyingInAnInfinityPortalEndsTheRun()
    {
        Game game = new Game();  // hero 1 alone does not survive it
        GameManager GM = game.GM;
        GM.player.GetFeature(Feature.infinityPortals).Unlock(GM, false);
        GM.player.GainResource(ResourceType.mapFragments, 100, GM);
        GM.mapSelectionMgr.LoadMapSelectionWindow();
        GM.mapSelectionMgr.SwitchToInfinityPortals();
        GM.mapSelectionMgr.infinityNodes[0].SelectInfinity();
        GM.exploreManager.ExploreMapButtonClick();
        Play(game, 1500, () => !GM.exploreManager.inMap);
        Assert.Equal("You valiently died in that portal", GM.exploreManager.fledOrDiedText.text);
        // Death in a portal ends the run without counting as a party wipe-out.
        Assert.False(GM.exploreManager.wipedOut);
        // It does not leave hero 1 dead either.
        Assert.NotEqual(CombatStatus.dead, GM.player.heroes[0].status);
        game.NoExceptions();
    }

    [Fact]
    public void InfinityPortalCanBeEnteredAfterViewingAClearedTunnel()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        GM.player.GetFeature(Feature.fortress).Unlock(GM, false);
        GM.player.GetFeature(Feature.infinityPortals).Unlock(GM, false);
        GM.player.GainResource(ResourceType.mapFragments, 500, GM);
        // The tunnel is completed directly, so its node shows as cleared.
        GM.mapDB.FindTunnelMap(1).ConvertToTunnel().CompleteMap(GM);
        GM.fortress.ShowClearTunnelsWindow();
        GM.mapSelectionMgr.tunnelNodes[19].SelectTunnel();
        // Viewing a cleared tunnel hides the enter button.
        Assert.False(GM.mapSelectionMgr.enterAreaButton.gameObject.activeSelf);
        GM.mapSelectionMgr.LoadMapSelectionWindow();
        GM.mapSelectionMgr.SwitchToInfinityPortals();
        GM.mapSelectionMgr.infinityNodes[0].SelectInfinity();
        // Selecting a portal afterwards must show the button again and make it clickable.
        Assert.True(GM.mapSelectionMgr.enterAreaButton.gameObject.activeSelf);
        Assert.True(GM.mapSelectionMgr.enterAreaButton.interactable);
        game.NoExceptions();
    }
}

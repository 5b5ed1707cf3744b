/*
 * Checks fortress rules against one Game created per test instance. The game is reached through
 * the GM and fortress shortcuts and advanced by a Play that closes plot panels around each waited
 * second. Tests first call OpenFortress. UnlockMulletFarm, UnlockWorkers or direct resource grants
 * then set up the needed state. Build presses the same manage and construct buttons a player
 * would, and asserts the button was enabled first, so a blocked build fails loudly instead of
 * doing nothing. The remaining checks cover the build queue, production timers, worker and foreman
 * assignment, and offline gathering.
 */
using System;
using UnityEngine;
using Xunit;

// Constructing and upgrading buildings, the build queue, production, workers, foremen, the fortress name and
// the go-to-feature button.
public class FortressTests
{
    readonly Game game = new Game();
    GameManager GM => game.GM;
    Fortress fortress => GM.fortress;

    // The first visit (GameManager.ChangeTabs) unlocks the tavern and gives 100 wood; its plot panel pauses the game.
    void OpenFortress()
    {
        GM.ChangeTabs(GM.fortressGroup);
        Play(0);
    }

    // Runs game time as a player would leave it running, closing each plot panel that pauses the game.
    void Play(float seconds)
    {
        // The loop runs seconds + 1 times but waits only seconds times. Play(0) just closes
        // pending plots, and Play(3) waits 3 s with 4 closes, the last one after the final wait.
        for (float t = 0; t <= seconds; t += 1)
        {
            game.ClosePlots();
            if (t < seconds)
                game.Wait(1);
        }
    }

    Building Building(int id) => GM.player.GetBuilding(id);
    double Amount(ResourceType type) => GM.player.GetResource(type).amount;

    // The building slot's manage button, then the panel's construct/upgrade button (upgradeID -1: construction)
    void Build(int id, int upgradeID = -1)
    {
        // Pressing manage selects the building in the panel. UpdateUpgradeCosts then points the
        // button at that upgrade instead of construction.
        fortress.GetBuildingSlot(Building(id)).PressManageButton();
        if (upgradeID >= 0)
            fortress.UpdateUpgradeCosts(upgradeID);
        Assert.True(fortress.upgradeButton.interactable);
        fortress.ConstructButtonPressed();
    }

    // The mullet farm, as overworld 2's completion unlocks it (Overworld.CompleteMap), with what it costs
    void UnlockMulletFarm()
    {
        // The second overworld record is completed with its area data, and the Play(0) after it
        // closes the plot panel this raises.
        GM.player.maps[1].CompleteMap(GM, GM.mapDB.FindAreaMapData(2));
        Play(0);
        GM.player.GainResource(ResourceType.mullets, 1000, GM);
        GM.player.GainResource(ResourceType.ooze, 1000, GM);
    }

    // Workers, as ExploreManager.cs:1305-1313 unlocks them
    void UnlockWorkers()
    {
        GameFeature workers = GM.player.GetFeature(Feature.workers);
        workers.Unlock(GM, false);
        // Level 10 with 3 assigned workers sets the pool that AssignAndRemoveWorkers counts down.
        workers.level = 10;
        workers.assignedWorkers = 3;
        Building(500).Unlock();
        // Startup runs again so the game and then the fortress pick up the unlocked workers
        // feature and building 500, with plots closed in between.
        GM.SetupOnStartUp();
        Play(0);
        fortress.SetUpOnStartup();
    }

    [Fact]
    public void ConstructTheTavern()
    {
        OpenFortress();
        Assert.Equal(100, Amount(ResourceType.wood));
        Build(10);
        Assert.True(Building(10).underConstruction);
        // Worked number: 100 wood less the tavern's 80 leaves 20, and the construction takes 5
        // fortress space.
        Assert.Equal(20, Amount(ResourceType.wood));
        Assert.Equal(5, GM.player.fortressSpaceUsed);
        Play(30);
        Assert.Equal(1, Building(10).level);
        Assert.True(GM.player.GetFeature(Feature.tavern).unlocked);
        Assert.True(GM.player.GetFeature(Feature.fortress).XP >= 25);
        game.NoExceptions();
    }

    [Fact]
    public void UpgradeAProducer()
    {
        OpenFortress();
        UnlockMulletFarm();
        Build(1);
        // 60 s is enough for the farm's construction to finish before its first upgrade is
        // pressed.
        Play(60);
        Assert.Equal(1, Building(1).GetBuildingUpgrade(0).level);
        Build(1, 0);
        Assert.True(Building(1).isUpgradingNow);
        Play(30);
        Assert.False(Building(1).isUpgradingNow);
        Assert.Equal(2, Building(1).GetBuildingUpgrade(0).level);
        // One upgrade step takes upgrade 0 to level 2, with an effect amount of 2.
        Assert.Equal(2, Building(1).GetBuildingUpgrade(0).effectAmount);
        Assert.True(Building(2).unlocked);  // Fortress.ProcessBuildingUpgrade: 2 upgrade levels of the farm unlock the sawmill
        Build(1, 4);  // the fifth button is the renovation until 5 stars
        Play(120);
        // The renovation is upgrade 5, now at star 2.
        Assert.Equal(2, Building(1).GetBuildingUpgrade(5).level);
        Assert.Equal(1, Building(1).GetBuildingUpgrade(1).level);  // star 2 unlocks upgrade 1
        game.NoExceptions();
    }

    [Fact]
    public void QueuedBuildStartsWhenACrewFreesUp()
    {
        OpenFortress();
        UnlockMulletFarm();
        GM.player.GetFeature(Feature.queuedBuilds).Unlock(GM);
        Build(10);
        Build(1);
        // Two builds at once use up both crews, so the third build below must go to the queue.
        Assert.Equal(0, fortress.availableBuildCrews);
        fortress.UnlockBuilding(Building(15), fortress.GetBuildingData(15));
        Build(15);
        Assert.Single(GM.player.queuedBuilds);
        Assert.False(Building(15).underConstruction);
        // The foreman's queue display reads as used over available queue slots.
        Assert.Equal("0/1", fortress.foremanQueuedBuildsText.text);
        Play(40);  // the tavern is done (two builds at once go slower)
        Assert.Empty(GM.player.queuedBuilds);
        Assert.True(Building(15).underConstruction);
        game.NoExceptions();
    }

    [Fact]
    public void ProducersGainOnTheirTimers()
    {
        OpenFortress();
        UnlockMulletFarm();
        Build(1);
        Play(60);
        double mullets = Amount(ResourceType.mullets);
        Play(80);  // 8 s a cycle, 1 mullet a cycle
        // Worked number: 80 s at 8 s and 1 mullet a cycle is 10 mullets. The band of 8 to 12
        // allows for where in its cycle the farm was.
        Assert.InRange(Amount(ResourceType.mullets) - mullets, 8, 12);
        game.NoExceptions();
    }

    [Fact]
    public void AssignAndRemoveWorkers()
    {
        OpenFortress();
        UnlockMulletFarm();
        UnlockWorkers();
        Build(1);
        Play(60);
        fortress.GetBuildingSlot(Building(1)).PressManageButton();
        fortress.BuildingAddWorker();
        Assert.Equal(1, Building(1).workersAssigned);
        // Worked number: one worker cuts production time by 2.5%, so 8 s becomes 7.8 s.
        Assert.Equal(8 * 0.975, Building(1).productionTime, 3);
        fortress.ForemanAddWorker();
        fortress.ForemanAddWorker();
        fortress.ForemanAddWorker();  // no idle worker left
        // Of the 3 workers, 1 is on the farm, so the third foreman add finds none idle and changes
        // nothing.
        Assert.Equal(2, fortress.fortressFeature.assignedWorkers);
        Assert.Equal(0, GM.player.GetAvailableWorkers(GM));
        fortress.BuildingRemoveWorker();
        fortress.ForemanRemoveWorker();
        Assert.Equal(0, Building(1).workersAssigned);
        Assert.Equal(1, fortress.fortressFeature.assignedWorkers);
        // One worker is taken from each side, leaving the farm with 0 and the foreman with 1, so 3
        // − 1 = 2 are available.
        Assert.Equal(2, GM.player.GetAvailableWorkers(GM));
        game.NoExceptions();
    }

    [Fact]
    public void TheSpecialBuildingGainsWorkers()
    {
        OpenFortress();
        UnlockWorkers();
        GM.player.GainResource(ResourceType.wood, 1000, GM);
        GM.player.GainResource(ResourceType.ore, 1000, GM);
        Build(500);
        Play(600);
        Assert.Equal(1, Building(500).level);
        // The cycle's timer is cut to 2 s so the 3 s of play complete it. This adds a fourth
        // worker, and the timer restarts at well over 80000 s.
        Building(500).productionTimeLeft = 2;  // a day, shortened
        Play(3);
        Assert.Equal(4, GM.player.GetFeature(Feature.workers).assignedWorkers);
        Assert.True(Building(500).productionTimeLeft > 80000);
        game.NoExceptions();
    }

    [Fact]
    public void ForemanPanelAndSwitch()
    {
        OpenFortress();
        fortress.ShowFormanPanel();
        Assert.True(GM.foremanManager.detailsShowing);
        Assert.Equal("Iggy Ignoramus", GM.foremanManager.curForemanName.text);
        GM.player.GetForeman(1).UnlockForeman();
        GM.foremanManager.ShowForemanDetails(1);  // the foreman's picture on the right
        GM.foremanManager.SetNewForeman();
        Assert.Equal(1, GM.player.currentForeman.id);
        // The foreman who was replaced gets a pouting cooldown.
        Assert.True(GM.player.GetForeman(0).poutingCooldown > 0);
        game.NoExceptions();
    }

    [Fact]
    public void RandomNameAndGoToFeature()
    {
        OpenFortress();
        string name = GM.player.fortressName;
        fortress.RandomFortressName();
        Assert.NotEqual(name, GM.player.fortressName);
        Assert.Equal(GM.player.fortressName, fortress.fortressNameText.text);
        Build(10);
        Play(30);
        fortress.GetBuildingSlot(Building(10)).PressManageButton();
        Assert.Equal("Enter Tavern", fortress.goToFeatureText.text);
        fortress.GoToFeatureButtonPressed();
        Assert.True(GM.tavern.isOpen);
        game.NoExceptions();
    }

    // Rules the jobs rest on

    [Fact]
    public void ConstructButtonOnlyWhenCostsSpaceAndACrewAllow()
    {
        OpenFortress();
        GM.player.SpendResource(ResourceType.wood, 50);
        fortress.GetBuildingSlot(Building(10)).PressManageButton();
        // Worked number: after spending 50, only 50 wood is left, but the tavern needs 80.
        Assert.False(fortress.upgradeButton.interactable);  // 50 wood of 80
        Assert.Equal("You lack resources!", GM.tooltipPopup.tooltips[fortress.upgradeButton.name]);
        GM.player.GainResource(ResourceType.wood, 50, GM);
        fortress.ConsumeBuildingSpace(97);  // as constructions take it (Fortress.ConstructButtonPressed)
        Play(0);
        fortress.GetBuildingSlot(Building(10)).PressManageButton();
        Assert.False(fortress.upgradeButton.interactable);  // 3 space of 5
        // A cleared tunnel adds 50 space, enough for the tavern's 5. Space usage is refreshed only
        // on the slow tick, which the Play(5) after this waits for.
        GM.mapDB.FindTunnelMap(1).ConvertToTunnel().CompleteMap(GM);  // a cleared tunnel: 50 more
        Play(5);  // the slow tick updates the space
        fortress.GetBuildingSlot(Building(10)).PressManageButton();
        Assert.True(fortress.upgradeButton.interactable);
        game.NoExceptions();
    }

    [Fact]
    public void NoFreeCrewAndNoQueueSlotDoesNothing()
    {
        OpenFortress();
        UnlockMulletFarm();
        Build(10);
        Build(1);
        fortress.UnlockBuilding(Building(15), fortress.GetBuildingData(15));
        double mullets = Amount(ResourceType.mullets);
        fortress.GetBuildingSlot(Building(15)).PressManageButton();
        // Both crews are busy and queued builds are not unlocked, so the button is disabled.
        // Pressing it anyway must start nothing, queue nothing and spend no mullets.
        Assert.False(fortress.upgradeButton.interactable);
        fortress.ConstructButtonPressed();
        Assert.False(Building(15).underConstruction);
        Assert.Empty(GM.player.queuedBuilds);
        Assert.Equal(mullets, Amount(ResourceType.mullets));
        game.NoExceptions();
    }

    [Fact]
    public void CurrentForemanTrainsOnlyWhileNothingIsBuilt()
    {
        OpenFortress();
        GM.foremanManager.ShowForemanDetails(0);
        GM.foremanManager.StartTraining(1);
        ForemanUpgrade training = GM.player.currentForeman.GetForemanUpgrade(1);
        Build(10);
        float left = training.upgradeTimeLeft;
        Play(10);
        // The training timer is unchanged while the tavern is under construction, and it resumes
        // once the construction finishes.
        Assert.Equal(left, training.upgradeTimeLeft);
        Play(30);  // the tavern is done
        Assert.True(training.upgradeTimeLeft < left);
        game.NoExceptions();
    }

    [Fact]
    public void ResearchBuildingUpgradeUnlocksItsResearch()
    {
        OpenFortress();
        fortress.FinishConstruction(Building(35));
        // Upgrade 3 is set back to level 0 and marked as the upgrade in progress, so
        // FinishUpgrading completes it as if its timer had ended.
        Building(35).GetBuildingUpgrade(3).level = 0;
        Building(35).currentlyUpgrading = 3;  // as its timer runs out (BuildingSlot.cs:129)
        Building(35).FinishUpgrading(fortress.GetBuildingData(35), fortress);
        Assert.True(GM.player.GetResearch(24).unlocked);
        game.NoExceptions();
    }

    [Fact]
    public void QueueButtonNeedsTheCosts()
    {
        OpenFortress();
        UnlockMulletFarm();
        GM.player.GetFeature(Feature.queuedBuilds).Unlock(GM);
        Build(10);
        Build(1);
        fortress.UnlockBuilding(Building(15), fortress.GetBuildingData(15));
        fortress.GetBuildingSlot(Building(15)).PressManageButton();
        // Every resource that building 15's construction needs is spent down to zero, so only the
        // costs block it; crews and the queue slot stay as they were. The panel is opened again
        // afterwards so the button reflects the empty funds.
        foreach (Resource cost in fortress.GetBuildingData(15).GetUpgradeCost(5, 1).resourceCost)  // its construction
            GM.player.SpendResource(cost.type, Amount(cost.type));
        fortress.GetBuildingSlot(Building(15)).PressManageButton();
        Assert.False(fortress.upgradeButton.interactable);
        game.NoExceptions();
    }

    [Fact]
    public void OfflineProductionCountsTheGatherSpeedBonusOnce()
    {
        OpenFortress();
        UnlockMulletFarm();
        Build(1);
        Play(60);
        GM.player.GetFeature(Feature.fortress).unlocked = true;  // offline progress gathers for an unlocked fortress
        fortress.overallGatherSpeedBonusMult = 2;
        double mullets = Amount(ResourceType.mullets);
        // Worked number: 800 s at 8 s a cycle is 100 cycles, and the doubled gather speed makes
        // about 200 mullets. Counting the bonus twice would give about 400, which falls outside
        // the 190 to 210 band.
        GM.InstantOfflineProgress(800);  // 8 s a cycle, 1 mullet a cycle, twice as fast
        Assert.InRange(Amount(ResourceType.mullets) - mullets, 190, 210);
        game.NoExceptions();
    }
}

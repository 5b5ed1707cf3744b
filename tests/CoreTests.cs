/*
 * Each test builds a fresh Game, takes its GameManager and calls the handlers that buttons and
 * sliders would call, then asserts on player state and on the text and visibility of UI objects.
 * Time moves only through Wait and Frames. A plot panel that opens stops the game until it is
 * closed, so ClosePlots comes before a wait wherever a step can raise one. Every test ends by
 * calling NoExceptions on its game.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// A new game, the tabs and header, overview, story, hints, pop-ups, milestones, settings, the debug panel, the wipeout mini-game
public class CoreTests
{
    /// <summary>
    /// Unity's FindObjectsOfType returns only active loaded objects, so a panel or box hidden by
    /// deactivation is not found here.
    /// </summary>
    static T[] All<T>() where T : Object => Object.FindObjectsOfType<T>();

    /// <summary>
    /// Only panels with a negative destroyCountdown are closed, so a panel whose countdown has
    /// already begun is left alone; that lets loops call this on every pass, as the wave loop in
    /// DebugPanel does.
    /// </summary>
    static void ClosePlots() { foreach (PlotPanel panel in All<PlotPanel>().Where(p => p.destroyCountdown < 0)) panel.CloseBox(); }

    /// <summary>
    /// A throwaway PlotPoint filled for the id gives the title the game itself would show, so the
    /// checks follow the plot text rather than copying it.
    /// </summary>
    static string PlotTitle(int id) { PlotPoint plot = new PlotPoint(); plot.GeneratePlotPointDetails(id); return plot.title; }

    /// <summary>
    /// The overworld of the first map node is selected before the explore button is pressed, the
    /// order a player clicks them.
    /// </summary>
    static void EnterMapOne(GameManager GM)
    {
        GM.mapSelectionMgr.mapNodes[0].SelectOverworld();
        GM.exploreManager.ExploreMapButtonClick();
    }

    [Fact]
    public void NewGameFromTheMenu()
    {
        // newGame: false leaves the game at its menu, so the test walks through hero creation
        // itself.
        Game game = new Game(newGame: false);
        GameManager GM = game.GM;
        Menu menu = game.Get<Menu>();
        menu.ClickStartNewGame();
        for (int i = 0; i < 5; i++)
            menu.ClickNextStory();
        // Base attack and intelligence are read after the story pages and before any boost, so the
        // checks below measure only what the boosts change.
        double attack = menu.createdHero.GetStat(Stats.attack).baseValue, intelligence = menu.createdHero.GetStat(Stats.intelligence).baseValue;
        // Of the boosts spent here, the checks expect attack to end exactly 1 higher and
        // intelligence unchanged, and the fourth call, made with no boost left, to change nothing.
        menu.BoostStat(2);
        menu.BoostStat(3);
        menu.BoostStat(0);
        menu.BoostStat(4);  // no boost left
        // StartFreshGame must keep the randomly generated hero name, since the hero's name is
        // later compared with heroName.text.
        menu.GenerateRandomName();
        menu.GenerateRandomAvatar();
        menu.StartFreshGame();  // the name left blank
        // No username was typed, yet StartFreshGame must still leave a non-empty one.
        Assert.False(string.IsNullOrEmpty(GM.player.username));
        Hero hero = Assert.Single(GM.player.heroes);
        Assert.Equal(menu.heroName.text, hero.name);
        Assert.Equal(attack + 1, hero.GetStat(Stats.attack).baseValue);
        Assert.Equal(intelligence, hero.GetStat(Stats.intelligence).baseValue);
        Assert.True(GM.player.maps[0].unlocked);
        Assert.Same(GM.exploreGroup, GM.currentTab);
        // The only plot panel open after creation is plot 0, and while it is open the game is not
        // running; closing it restarts the game.
        Assert.Equal(PlotTitle(0), Assert.Single(All<PlotPanel>()).plotTitleText.text);
        Assert.False(GM.gameIsRunning);
        ClosePlots();
        Assert.True(GM.gameIsRunning);
        game.Wait(5);
        game.NoExceptions();
    }

    [Fact]
    public void TabsAndHeader()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        MenuButtonController buttons = game.Get<MenuButtonController>();
        // On a fresh game the fortress button is disabled; unlocking the feature enables it at
        // once, with no tab change in between.
        Assert.False(buttons.fortressButton.interactable);
        GM.player.GetFeature(Feature.fortress).Unlock(GM);  // as the first miniboss of map 1 does (Combat.cs:1772)
        Assert.True(buttons.fortressButton.interactable);
        // ChangeTabs shows a tab by putting its CanvasGroup alpha at 1 and the tab it leaves at 0.
        GM.ChangeTabs(GM.fortressGroup);
        Assert.Equal(1, GM.fortressGroup.alpha);
        Assert.Equal(0, GM.exploreGroup.alpha);
        // The first visit to the fortress raises plot 6 as the newest panel and stops the game,
        // and building 10 is already unlocked when the panel appears.
        Assert.Equal(PlotTitle(6), All<PlotPanel>().Last().plotTitleText.text);
        Assert.False(GM.gameIsRunning);
        Assert.True(GM.player.GetBuilding(10).unlocked);
        ClosePlots();
        game.Wait(2);
        Assert.Equal("100", GM.resourceBoxes[5].text.text);  // wood
        Assert.True(GM.resourceBoxes[4].gameObject.activeSelf);  // ooze, never gained, stays in the header
        GameFeature workers = GM.player.GetFeature(Feature.workers);  // as map 3 gives them (ExploreManager.cs:1302-1305)
        workers.Unlock(GM);
        // Level 10 with 3 assigned workers must read in the header as 3 idle, shown in red, out of
        // 3 in total.
        workers.level = 10;
        workers.assignedWorkers = 3;
        // A second ClosePlots clears any panel raised by unlocking workers, so the fourteen
        // seconds that follow actually run.
        ClosePlots();
        game.Wait(14);
        // StartsWith checks only the idle and total lines, so more text may follow them.
        Assert.StartsWith("Idle: <color=red>3</color>\nTot: 3", GM.workerText.text);
        // Each other tab in turn must become visible and leave the fortress hidden, so ChangeTabs
        // hides the previous tab whichever one is chosen.
        foreach (CanvasGroup tab in new[] { GM.overviewGroup, GM.heroesGroup, GM.inventoryGroup, GM.exploreGroup, GM.expeditionGroup, GM.researchGroup, GM.blessingsGroup, GM.gardenGroup })
        {
            GM.ChangeTabs(tab);
            Assert.Equal(1, tab.alpha);
            Assert.Equal(0, GM.fortressGroup.alpha);
        }
        game.NoExceptions();
    }

    [Fact]
    public void Overview()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        OverviewManager overview = game.Get<OverviewManager>();
        // The fortress is unlocked and the garden is not, which is why only the fortress XP bar is
        // expected on the overview.
        GM.player.GetFeature(Feature.fortress).Unlock(GM);
        for (int i = 0; i < 10; i++)
            GM.BigMullets();  // 1000 particles: +5% intervention point regen
        GM.ChangeTabs(GM.overviewGroup);
        Assert.True(overview.fortressXpBar.gameObject.activeSelf);
        Assert.False(overview.gardenXpBar.gameObject.activeSelf);
        Assert.Equal("1 of the 69\nDorks of Destiny", overview.DoDText.text);
        // Four seconds let the pop-up pass, which runs every 3 s, act at least once, so the BIG
        // MULLETS! messages are in the saved list before the popups box is read.
        game.Wait(4);
        overview.ShowOverviewTextBox("popups");
        Assert.Contains("BIG MULLETS!", overview.overviewTextbox.text);
        overview.ShowOverviewTextBox("globalBonuses");
        // The global bonuses box must list the 1.05x that the ten grants above bring.
        Assert.Contains("1.05x", overview.overviewTextbox.text);
        overview.ShowPlotBoxPanel();
        PlotButtonSlot[] slots = overview.plotButtonBox.GetComponentsInChildren<PlotButtonSlot>();
        // The plot box panel holds one slot per entry of plotProgress.
        Assert.Equal(GM.player.plotProgress.Count, slots.Length);
        double particles = GM.particles.amount;
        slots.First(slot => slot.plotProgress.id == 0).ShowPlotBox();  // a review: no pause, no particle
        Assert.Equal(PlotTitle(0), Assert.Single(All<PlotPanel>()).plotTitleText.text);
        Assert.True(GM.gameIsRunning);
        Assert.Equal(particles, GM.particles.amount);
        overview.ClosePlotBoxPanel();
        // The slots are only expected gone after a frame has passed, not right after
        // ClosePlotBoxPanel returns.
        game.Frames(1);
        Assert.Empty(overview.plotButtonBox.GetComponentsInChildren<PlotButtonSlot>());
        game.NoExceptions();
    }

    [Fact]
    public void StoryAndHints()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        double particles = GM.particles.amount;
        // Raising plot 27 directly must mark its progress unlocked, unlock the second map, add one
        // particle and stop the game like any plot.
        GM.GeneratePlotBox(27);
        Assert.True(GM.player.GetPlotProgress(27).unlocked);
        Assert.True(GM.player.maps[1].unlocked);
        Assert.Equal(particles + 1, GM.particles.amount);
        Assert.False(GM.gameIsRunning);
        ClosePlots();
        GM.mapSelectionMgr.mapNodes[0].SelectOverworld();  // the area details hint, followed by hint 10 (MapSelectionManager.cs:398)
        // Exactly one open hint box chains to hint 10; Single fails if there are none or several.
        HintBox hint = All<HintBox>().Single(h => h.nextHint == 10);
        Assert.StartsWith("This is the area details pane", hint.hintText.text);
        Assert.True(hint.rightArrow.activeSelf);
        hint.CloseBox();
        Assert.Contains(All<HintBox>(), h => h.hintText.text.StartsWith("Pick a map's overworld"));
        Assert.False(GM.player.GetHint(10).completed);  // the foreman's grades hint (Fortress.cs:1554) is still to come
        // Visiting the expedition tab completes hint 14 at once, and ResetHints then clears that
        // completion.
        GM.ChangeTabs(GM.expeditionGroup);
        Assert.True(GM.player.GetHint(14).completed);
        GM.ResetHints();
        Assert.False(GM.player.GetHint(14).completed);
        game.NoExceptions();
    }

    [Fact]
    public void PopUpsFromOtherTabsFollowSettings()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        // Clears the queue so each call tests one message alone, queues it with an importance and
        // a source tab, and runs one pop-up pass; the message must reach the overview's saved list
        // whether or not it shows. The result is whether a Fade carries its text, and distinct
        // texts keep fades from earlier calls out of the count.
        bool Shown(string message, int importance, CanvasGroup source)
        {
            GM.popupMessages.Clear();
            GM.PopUpBox(message, importance, source);
            GM.PopUpBoxInitiation();  // as Update does every 3 s
            Assert.Equal(message, game.Get<OverviewManager>().savedPopUpList.Last());
            return All<Fade>().Any(fade => fade.fadingText.text == message);
        }
        // With settings[0] off, an importance-1 message shows only from the current tab or from
        // the overview, while importance 2 from elsewhere still shows as long as settings[1] is
        // on.
        GM.player.settings[0] = false;  // the current tab is Explore
        Assert.True(Shown("low here", 1, GM.exploreGroup));
        Assert.False(Shown("low elsewhere", 1, GM.heroesGroup));
        Assert.True(Shown("low overview", 1, GM.overviewGroup));
        Assert.True(Shown("medium elsewhere", 2, GM.heroesGroup));
        // Turning settings[1] off hides importance-2 messages from other tabs, while importance 3
        // still shows.
        GM.player.settings[1] = false;
        Assert.False(Shown("medium hidden", 2, GM.heroesGroup));
        Assert.True(Shown("high elsewhere", 3, GM.heroesGroup));
        game.NoExceptions();
    }

    [Fact]
    public void ParticleMilestonesAndInterventionPoints()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        GameFeature interventions = GM.player.GetFeature(Feature.interventions);
        // The level is read first so the check after the second milestone measures a single level
        // gained.
        int level = interventions.level;
        GM.player.GainResource(ResourceType.particles, 99, GM);  // 100 with plot 0's
        Assert.True(GM.particleMilestones[0].reached);
        // A further 100 particles bring the total to 200, reaching milestone 1, which raises
        // interventions by one level.
        GM.player.GainResource(ResourceType.particles, 100, GM);
        Assert.True(GM.particleMilestones[1].reached);
        Assert.Equal(level + 1, interventions.level);
        // Row 1, reached, states its bonus; row 2, the next one, is greyed; row 3, beyond it, is
        // masked as question marks.
        GM.ShowParticleMilestonePanel();
        Assert.Equal("A new Intervention: Definite Defenzor", GM.particleMilestoneRows[1].bonusDescription.text);
        Assert.Equal("<color=grey>+5% construction speed</color>", GM.particleMilestoneRows[2].bonusDescription.text);
        Assert.Equal("<color=grey>??????</color>", GM.particleMilestoneRows[3].bonusDescription.text);
        // Seven seconds let the pop-up pass put the milestone message in the saved list.
        game.Wait(7);
        Assert.Contains(game.Get<OverviewManager>().savedPopUpList, message => message.StartsWith("You reached 200 particles!"));
        interventions.XPforLastLevel = 0;  // spent in combat (Combat.cs:2370)
        game.Wait(100);
        // The bounds imply a rate of 1/86400 per second, one point a day: 100 s gives about
        // 0.001157, and the range allows a second either way for tick timing.
        Assert.InRange(interventions.XPforLastLevel, 99 / 86400d, 101 / 86400d);
        game.NoExceptions();
    }

    [Fact]
    public void SettingsAndHelp()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        for (int i = 0; i < GM.numberOfSettings; i++)
        {
            GM.settingsSliders[i].value = 0;  // the slider's change calls ToggleSetting(i)
            GM.ToggleSetting(i);
            // After each slider goes to 0, its setting must read false.
            Assert.False(GM.player.settings[i]);
        }
        SettingsManager help = game.Get<SettingsManager>();
        // Only the state after WhichDerp(20) is checked: the help panel open on the Factions page,
        // with the faction tab shown and the terminology tab hidden.
        GM.WhichDerp(1);
        GM.WhichDerp(20);
        Assert.True(GM.settingsHelpGroup.gameObject.activeSelf);
        Assert.Equal("Factions", help.headerText.text);
        Assert.True(help.factionTab.gameObject.activeSelf);
        Assert.False(help.terminologyTab.gameObject.activeSelf);
        // Changing tabs closes the help panel.
        GM.ChangeTabs(GM.overviewGroup);
        Assert.False(GM.settingsHelpGroup.gameObject.activeSelf);
        game.NoExceptions();
    }

    [Fact]
    public void DebugPanel()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        // The particle check after BigMullets is exact, while the mullet check is only a lower
        // bound.
        double particles = GM.particles.amount, mullets = GM.player.GetResource(ResourceType.mullets).amount;
        GM.BigMullets();
        Assert.Equal(particles + 100, GM.particles.amount);
        Assert.True(GM.player.GetResource(ResourceType.mullets).amount >= mullets + 100000);
        double maxPoints = GM.player.GetFeature(Feature.interventions).XPforNextLevel;
        // AddInterventions raises the intervention maximum, XPforNextLevel, by 5.
        GM.AddInterventions();
        Assert.Equal(maxPoints + 5, GM.player.GetFeature(Feature.interventions).XPforNextLevel);
        int items = GM.player.inventory.Count;
        GM.GainRandomEquipment();
        // Skip(items) takes only what was added past the old count, Single demands exactly one new
        // item, and its data type must be equipment.
        Assert.Equal(ItemType.equipment, GM.inventoryScript.GetItemData(Assert.Single(GM.player.inventory.Skip(items)).id).type);
        GM.player.GetFeature(Feature.fortress).Unlock(GM);
        GM.ChangeTabs(GM.fortressGroup);  // unlocks the tavern
        ClosePlots();
        Building tavern = GM.player.GetBuilding(10);
        GM.fortress.ShowManageBuildingPanel(tavern);
        // The tavern's construction is started through its manage panel, the way the player starts
        // it.
        GM.fortress.ConstructButtonPressed();
        float buildTime = tavern.buildTimeToGo;
        // Both halvings act on the tavern under construction, so its remaining time ends at a
        // quarter: 400 s becomes 200, then 100.
        GM.HalveConstructionTimeLeft();
        GM.HalveUpgradeTimeLeft();
        Assert.Equal(buildTime / 4, tavern.buildTimeToGo);
        // The first building with production under way has its production timer halved.
        Building producer = GM.player.buildings.First(building => building.productionTimeLeft > 0);
        double production = producer.productionTimeLeft;
        GM.HalveResourceGenTimeLeft();
        Assert.Equal(production / 2, producer.productionTimeLeft);
        EnterMapOne(GM);
        // After the teleport the test runs up to 30 rounds of 5 s, closing plots each round, and
        // stops as soon as the wave number changes, which allows at most 150 s of play.
        GM.DebugTeleportToEndOfWave();
        for (int i = 0; i < 30 && GM.player.curMap.currentWave == 1; i++)
        {
            game.Wait(5);
            ClosePlots();
        }
        Assert.Equal(2, GM.player.curMap.currentWave);
        game.NoExceptions();
    }

    [Fact]
    public void WipeoutGhostNinjas()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        EnterMapOne(GM);
        GM.combat.EndCombat(false);  // the party is wiped out
        Assert.True(GM.exploreManager.wipeoutPanel.activeSelf);
        // Steps one frame at a time, up to 10000 frames, until a ghost ninja of the given mode has
        // a positive timeToFade. It returns null if none appears, and the caller's next member
        // access then throws.
        GhostNinja Next(string mode)
        {
            for (int i = 0; i < 10000; i++)
            {
                game.Frames(1);
                GhostNinja ninja = All<GhostNinja>().FirstOrDefault(g => g.mode == mode && g.timeToFade > 0);  // started
                if (ninja != null)
                    return ninja;
            }
            return null;
        }
        // A ninja with an empty mode cannot be clicked.
        Assert.False(Next("").GetComponent<Button>().interactable);
        GhostNinja reaper = Next("add");
        Assert.True(reaper.GetComponent<Button>().interactable);
        float timer = GM.player.wipeoutTimer;
        // Clicking the "add" ninja adds 5 to the wipeout timer.
        reaper.ClickMe();
        Assert.Equal(timer + 5, GM.player.wipeoutTimer);
        GhostNinja cherub = Next("subtract");
        GM.player.wipeoutTimer = 15;  // nearly over
        cherub.ClickMe();
        // The "subtract" ninja takes 20 off, so 15 − 20 = −5, and with the timer there the wipeout
        // panel is closed.
        Assert.Equal(-5, GM.player.wipeoutTimer);
        Assert.False(GM.exploreManager.wipeoutPanel.activeSelf);
        game.NoExceptions();
    }
}

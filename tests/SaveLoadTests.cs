/*
 * Tests saving and loading end to end. A first Game run writes autosaves, backups or a chosen file
 * under its data path. A second Game, built with newGame false on that same data path, reads them
 * back through the menu, the save list or the load button. File dialogs are answered by putting a
 * path on the console before a click, and Wait and Frames move game time forward so the timed
 * saves and load steps run. Each test ends by checking that no exceptions were raised.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine.UI;
using Xunit;

public class SaveLoadTests
{
    // A click on a button whose file dialog (the console) is answered with this path
    static void Click(Button button, string typedPath)
    {
        // The trailing newline completes the line the dialog reads; the input is set before the
        // click so the path is already waiting.
        Console.SetIn(new StringReader(typedPath + "\n"));
        button.OnPointerClick(null);
    }

    [Fact]
    public void AutosaveAlternatesTwoSlotsEvery30Seconds()
    {
        Game game = new Game();
        // 31 s passes the first 30 s autosave, which goes to slot 2; slot 1 stays empty until the
        // next autosave 30 s later.
        game.Wait(31);
        Assert.Equal("Tester", ES3.Load<Save>("auto", "Tester/ATI_save_2.sav").player.username);
        Assert.False(ES3.KeyExists("auto", "Tester/ATI_save_1.sav"));
        game.Wait(30);
        Assert.True(ES3.KeyExists("auto", "Tester/ATI_save_1.sav"));
        // Just after the second autosave, the counter reads under 3 s, shown with one decimal.
        Assert.Matches(@"^Last save: [0-2]\.\ds ago$", game.GM.timeSinceSavedText.text);
        game.NoExceptions();
    }

    [Fact]
    public void ContinueLoadsTheMostRecentAutosaveInTheNextRun()
    {
        Game first = new Game();
        first.Wait(31);
        string hero = first.GM.player.heroes[0].name;
        double mullets = first.GM.player.GetResource(ResourceType.mullets).amount;

        // Same data path and no new game, so this run sees the files the first run wrote.
        Game next = new Game(newGame: false, dataPath: first.dataPath);
        Menu menu = next.Get<Menu>();
        Assert.True(menu.loadAutosaveButton.interactable);
        menu.LoadMostRecent();
        GameManager GM = next.GM;
        Assert.Equal("Tester", GM.player.username);
        Assert.Equal(hero, GM.player.heroes.Single().name);
        Assert.Equal(mullets, GM.player.GetResource(ResourceType.mullets).amount);
        Assert.True(GM.player.GetFeature(Feature.explore).unlocked && GM.player.maps[0].unlocked);
        // A load opens the offline-progress panel and keeps the game stopped until it is closed;
        // five more seconds then show it running.
        Assert.True(GM.offlineProgressPanel.activeSelf);
        Assert.False(GM.gameIsRunning);
        GM.CloseOfflineProgress();
        next.Wait(5);
        Assert.True(GM.gameIsRunning);
        next.NoExceptions();
    }

    [Fact]
    public void SaveListShowsTheSavesAndLoadsTheOnePicked()
    {
        Game first = new Game();
        // 61 s gives two autosaves, one in each slot, so exactly two of the eight boxes are shown.
        first.Wait(61);
        Game next = new Game(newGame: false, dataPath: first.dataPath);
        next.GM.ShowLoadGamePanel();
        SaveGameBox[] boxes = next.Get<SaveLoadPage>().saveGamesBoxes;
        Assert.Equal(new[] { true, true, false, false, false, false, false, false }, boxes.Select(b => b.gameObject.activeSelf));
        Assert.Equal("Tester", boxes[1].usernameText.text);
        boxes[1].LoadSavedGame();
        // Assert.Same: the loaded player is the very object held by the box's save, not a copy.
        Assert.Same(boxes[1].save.player, next.GM.player);
        Assert.False(next.GM.saveLoadPanel.activeSelf);
        next.GM.CloseOfflineProgress();
        next.Wait(5);
        next.NoExceptions();
    }

    [Fact]
    public void BackupIsWrittenUnderItsLabelOrTheDefaultName()
    {
        Game game = new Game();
        // The label becomes the file name under the user's backup folder; an empty label falls
        // back to the default name checked below.
        game.GM.backupSaveInputLabel.text = "before boss";
        game.GM.SaveBackup();
        Assert.Equal("Tester", ES3.Load<Save>("auto", "Tester/backup/before boss.sav").player.username);
        game.GM.backupSaveInputLabel.text = "";
        game.GM.SaveBackup();
        Assert.True(ES3.KeyExists("auto", "Tester/backup/farts.sav"));
        game.NoExceptions();
    }

    [Fact]
    public void SaveToAFileThenLoadItFromTheMenuInTheNextRun()
    {
        Game first = new Game();
        string file = Path.Combine(first.dataPath, "mine.dat");
        Click(first.Get<SaveGame>().GetComponent<Button>(), file);
        first.Frames(1);
        Assert.True(File.Exists(file));

        Game next = new Game(newGame: false, dataPath: first.dataPath);
        // The load dialog also reads its path from the console, so the input is set before the
        // click.
        Console.SetIn(new StringReader(file + "\n"));
        next.Get<Menu>().ClickLoadFromSave();
        next.Frames(2);
        Assert.Equal("Tester", next.GM.player.username);
        Assert.Single(next.GM.player.heroes);
        Assert.False(next.GM.menuCanvas.activeSelf);
        next.GM.CloseOfflineProgress();
        next.Wait(5);
        next.NoExceptions();
    }

    [Fact]
    public void LoadButtonWithAMissingOrBrokenFileSaysSoAndChangesNothing()
    {
        Game game = new Game(newGame: false);
        string broken = Path.Combine(game.dataPath, "broken.dat");
        File.WriteAllText(broken, "not a save");
        // Console output is captured to read the error messages; the old writer is put back before
        // the asserts.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        game.GM.ShowSaveLoadPanel();
        Button load = game.Get<LoadGame>().GetComponent<Button>();
        Click(load, Path.Combine(game.dataPath, "missing.dat"));
        game.Frames(1);
        Click(load, broken);
        game.Frames(1);
        Console.SetOut(console);
        Assert.Contains("Failed to Load", output.ToString());
        // Splitting on the message and subtracting one counts its occurrences: the missing file
        // and the broken file each print it once.
        Assert.Equal(2, output.ToString().Split("Something is wrong with that save!").Length - 1);
        Assert.False(game.GM.gameIsRunning);
        Assert.True(game.GM.saveLoadPanel.activeSelf);
        game.Wait(5);
        game.NoExceptions();
    }

    [Fact]
    public void NoAutosaveLeavesContinueDisabled()
    {
        // A fresh data path with no new game holds no autosave.
        Game game = new Game(newGame: false);
        Assert.Equal("No autosave detected!", game.Get<Menu>().autosaveLabel.text);
        Assert.False(game.Get<Menu>().loadAutosaveButton.interactable);
        game.NoExceptions();
    }

    [Fact]
    public void LoadingASaveMadeTwoHoursAgoGivesOfflineProgress()
    {
        Game first = new Game();
        GameManager GM = first.GM;
        GM.mapSelectionMgr.LoadMapSelectionWindow();
        GM.mapSelectionMgr.mapNodes[0].SelectOverworld();
        GM.exploreManager.ExploreMapButtonClick();
        string[] slots = { "Tester/ATI_save_1.sav", "Tester/ATI_save_2.sav" };
        // Up to 100 steps of 10 s. It waits until slot 1 exists, so both slots hold a save, and
        // until the current slot's save records a kill on map 0. currentSaveSlot counts from 1,
        // hence the minus one.
        for (int i = 0; i < 100 && !(ES3.KeyExists("auto", slots[0]) && ES3.Load<Save>("auto", slots[GM.currentSaveSlot - 1]).player.maps[0].metrics.GetMetricValue(MetricType.kills) > 0); i++)
        {
            first.Wait(10);
            first.ClosePlots();
        }
        Save latest = ES3.Load<Save>("auto", slots[GM.currentSaveSlot - 1]);
        for (int slot = 1; slot <= 2; slot++)  // the game was closed two hours ago, the older slot saved an hour before
        {
            Save save = ES3.Load<Save>("auto", slots[slot - 1]);
            // Each slot is loaded, its saveTime rewritten, and stored back under the same key.
            save.saveTime = DateTime.UtcNow.AddHours(slot == GM.currentSaveSlot ? -2 : -3).ToString();
            ES3.Save("auto", save, slots[slot - 1]);
        }

        Game next = new Game(newGame: false, dataPath: first.dataPath);
        next.Get<Menu>().LoadMostRecent();
        Player player = next.GM.player;
        OfflineProgress offline = next.Get<OfflineProgress>();
        // Two hours offline add 7200 s to gameTimer; the range allows up to a minute of slack.
        Assert.InRange(player.gameTimer - latest.player.gameTimer, 7200, 7260);
        Assert.StartsWith("You were offline for 2h", next.GM.offlineTimeText.text);
        Assert.Matches(@"killed [1-9][\d,]* enemies", offline.mapCompsAndKillsText.text);
        Assert.True(player.heroes[0].exp > latest.player.heroes[0].exp || player.heroes[0].level > latest.player.heroes[0].level);
        Assert.True(offline.heroImage[0].gameObject.activeSelf);
        Assert.True(offline.resGainedBoxes[0].gameObject.activeSelf);  // resources
        // Offline time also adds to the explore speed boost, by more than 500 s here.
        Assert.True(player.exploreSpeedBoostTimeLeft > latest.player.exploreSpeedBoostTimeLeft + 500);
        next.GM.CloseOfflineProgress();
        next.Wait(5);
        Assert.True(next.GM.gameIsRunning);
        next.NoExceptions();
    }

    [Fact]
    public void ApothecaryCreditsMoveToMarketplaceCreditsOnLoad()
    {
        Game first = new Game();
        // Set before the autosave, so the saved player carries the 50 apothecary credits.
        first.GM.player.apothecary.apothecaryCredits.amount = 50;
        first.Wait(31);
        double credits = ES3.Load<Save>("auto", "Tester/ATI_save_2.sav").player.GetResource(ResourceType.marketplaceCredits).amount;
        Game next = new Game(newGame: false, dataPath: first.dataPath);
        next.Get<Menu>().LoadMostRecent();
        // Loading adds the 50 apothecary credits to the saved marketplace credits.
        Assert.Equal(credits + 50, next.GM.player.GetResource(ResourceType.marketplaceCredits).amount);
        next.GM.CloseOfflineProgress();
        next.NoExceptions();
    }

    [Fact]
    public void UnreadableSaveTimeGivesNoNegativeBoostTime()
    {
        Game first = new Game();
        first.Wait(31);
        Save save = ES3.Load<Save>("auto", "Tester/ATI_save_2.sav");
        float boost = save.player.exploreSpeedBoostTimeLeft;
        // The time is changed only in memory and passed straight to SetUpLoadedGame, so the file
        // on disk keeps its real time.
        save.saveTime = "not a time";
        Game next = new Game(newGame: false, dataPath: first.dataPath);
        next.GM.SetUpLoadedGame(save);
        // A time that can't be read must not take boost time away: the boost ends no lower than
        // the saved value.
        Assert.True(next.GM.player.exploreSpeedBoostTimeLeft >= boost);
        next.GM.CloseOfflineProgress();
        next.NoExceptions();
    }
}

using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the main scene as the start does (saves in a temp folder), and by default starts a new game through the menu.
public class Game
{
    public GameManager GM;
    public string dataPath;

    public Game(bool newGame = true, string dataPath = null)
    {
        // The invariant culture keeps number and percent texts such as "100.0%" the same on every
        // machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Each game saves to its own temp folder, so tests never read one another's saves.
        this.dataPath = dataPath ?? Directory.CreateTempSubdirectory("program-test").FullName;
        // This is set before the scene loads, so the game's save path already points at the
        // folder.
        Environment.SetEnvironmentVariable("PROGRAM_DATA", this.dataPath);
        PlayerLoop.Reset();
        UnityEngine.Random.InitState(2);  // the same rolls every run
        string clock = TimeServer.Start();
        // The local time server's URL is set on the GameManager during loading, before any request
        // is made.
        GM = MainScene.Load(gm => gm.timeServerUrl = clock);
        Frames(1);
        if (newGame)
        {
            Menu menu = Get<Menu>();
            menu.ClickStartNewGame();
            menu.SkipStory();
            menu.usernameInput.text = "Tester";
            menu.StartFreshGame();
            Frames(1);
            // Starting a new game opens a plot panel, which is closed so the game is not left
            // paused.
            UnityEngine.Object.FindObjectOfType<PlotPanel>().CloseBox();
            Frames(1);
        }
    }

    public T Get<T>() where T : Component => (T)MainScene.Find(typeof(T));

    public void Frames(int count)
    {
        // Pending web requests, such as those to the time server, are let finish before the loop
        // is stepped.
        UnityWebRequest.WaitForPending(5);
        for (int i = 0; i < count; i++)
            PlayerLoop.Step();
    }

    public void Wait(float seconds)
    {
        UnityWebRequest.WaitForPending(5);
        PlayerLoop.Run(seconds);
    }

    // Closes each plot panel that pauses the game, as a player would
    public void ClosePlots()
    {
        PlotPanel plot;
        // Closing one panel can open the next, so this loops. Only panels that pause the game
        // (GM.plotBoxOpen) are closed.
        while (GM.plotBoxOpen && (plot = UnityEngine.Object.FindObjectOfType<PlotPanel>()) != null)
        {
            plot.CloseBox();
            Frames(1);
        }
    }

    /// <summary>
    /// Exceptions raised inside the player loop are counted rather than thrown, so each test checks
    /// the count at its end.
    /// </summary>
    public void NoExceptions() => Assert.Equal(0, PlayerLoop.exceptionCount);
}

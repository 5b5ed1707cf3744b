using System;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

public class Scratch8
{
    readonly ITestOutputHelper o;
    public Scratch8(ITestOutputHelper o) { this.o = o; }

    [Fact]
    public void Watch()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        GM.mapDB.FindAreaMap(2).unlocked = true;
        GM.mapSelectionMgr.LoadMapSelectionWindow();
        GM.mapSelectionMgr.mapNodes[1].SelectOverworld();
        GM.exploreManager.ExploreMapButtonClick();
        var f = GM.player.GetFeature(Feature.interventions);
        for (int i = 0; i < 600 && !f.unlocked; i++)
        {
            game.Wait(1);
            while (GM.plotBoxOpen && UnityEngine.Object.FindObjectOfType<PlotPanel>() != null) { UnityEngine.Object.FindObjectOfType<PlotPanel>().CloseBox(); game.Frames(1); }
        }
        o.WriteLine($"unlocked={f.unlocked} level={f.level} ip={f.XPforLastLevel} max={f.XPforNextLevel} btn={GM.exploreManager.interveneButton.gameObject.activeSelf} exc={UnityEngine.PlayerLoop.exceptionCount} map={GM.player.curMap?.mapLevel}");
    }
}

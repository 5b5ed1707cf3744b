using Xunit;

public class NewGameTests
{
    [Fact]
    public void NewGameFromTheMenu()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        Assert.Equal("Tester", GM.player.username);
        Assert.Single(GM.player.heroes);
        Assert.True(GM.player.maps[0].unlocked);
        Assert.True(GM.player.GetPlotProgress(0).unlocked);
        Assert.True(GM.gameIsRunning);
        game.Wait(5);
        game.NoExceptions();
    }
}

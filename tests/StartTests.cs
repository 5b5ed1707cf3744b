using System;
using Xunit;

public class StartTests
{
    [Fact]
    public void SceneLoadsAndTheClockFollowsTheTimeServer()
    {
        Game game = new Game(newGame: false);
        game.Wait(10);
        Assert.InRange((DateTime.UtcNow - game.GM.gameTime).TotalSeconds, -30, 30);
        Assert.False(game.GM.gameIsRunning);
        game.NoExceptions();
    }
}

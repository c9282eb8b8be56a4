using Xunit;

public class ShotTests
{
    [Fact]
    public void DeadlyShotLandingOnGroundBecomesCoin()
    {
        string[] lines = Game.Run("enter StartLine; wait 60; hit bullet(Clone) Ground; show bullet(Clone)");
        Assert.Contains("sprites coin", lines[lines.Length - 3]);
        Assert.Equal("1", Game.Get(Game.Last(lines), "coins"));
    }
}

using System.Linq;
using Xunit;

/// <summary>
/// Checks from outside how the built game handles the Player's controls, the HUD, the camera and
/// the door. Each test runs it through Game.Run with scripted commands and reads the lines it
/// prints for named objects.
/// </summary>
public class ControlTests
{
    [Fact]
    public void TiltRunsAndTapJumpsOnlyAsOftenAsBought()
    {
        // Before jumpCount is bought a tap leaves velocity at (2, 0). After buying, a tap jumps, a
        // second tap in the air does not, and touching Ground allows the last tap, so there are
        // two jump sounds.
        string[] lines = Game.Run("tilt 0.5; wait 0.1; show Player; touch 1 1; show Player; release"
            + "; click jumpCount; click Accept; touch 1 1; show Player; release; touch 1 1; release; hit Player Ground; touch 1 1",
            Game.Saved("money=100; speedStatsstate=2"));
        string[] player = Game.Shown(lines, "Player");
        Assert.Contains("velocity (2, 0)", player[0]);
        Assert.Contains("velocity (2, 0)", player[1]);
        Assert.Contains("velocity (2, 5)", player[2]);
        Assert.Equal(2, lines.Count(l => l == "sound jump at 1"));
    }

    [Fact]
    public void HudShowsLivesScoreCoinsAndHighScore()
    {
        string[] lines = Game.Run("wait 0.1; show Hearts; show MoneyText; show HighScoreText"
            + "; enter StartLine; wait 30; hit bullet(Clone) Ground; hit bullet(Clone) Player; hit bullet(Clone) Player; wait 0.1; show Hearts; show ScoreText",
            Game.Saved("LifeCountstate=3; highScore=4; money=9"));
        Assert.Contains("sprites heart heart heart none none", Game.Shown(lines, "Hearts")[0]);
        Assert.Contains("text \"= 9\"", Game.Shown(lines, "MoneyText")[0]);
        Assert.Contains("text \"High Score = 4\"", Game.Shown(lines, "HighScoreText")[0]);
        // The first Player hit picks up the shot that landed on Ground (Score = 1), and the second
        // costs one of the three hearts.
        Assert.Contains("sprites heart heart none none none", Game.Shown(lines, "Hearts")[1]);
        Assert.Contains("text \"Score = 1\"", Game.Shown(lines, "ScoreText")[0]);
    }

    [Fact]
    public void CameraFollowsPlayAreaAndDoorMovesOnlyBetweenRounds()
    {
        string[] lines = Game.Run("enter PlayArea; wait 0.1; show CameraRig; leave PlayArea; wait 0.1; show CameraRig"
            + "; enter DoorSensor; show Door; leave DoorSensor; show Door; enter StartLine; enter DoorSensor; show Door");
        string[] rig = Game.Shown(lines, "CameraRig"), door = Game.Shown(lines, "Door");
        Assert.Contains("motor -15", rig[0]);
        Assert.Contains("motor 15", rig[1]);
        Assert.Contains("motor -3", door[0]);
        Assert.Contains("motor 3", door[1]);
        // Entered after StartLine, the sensor leaves the door motor at the 3 it had after leaving,
        // so the door does not open during a round.
        Assert.Contains("motor 3", door[2]);
    }

    [Theory]
    [InlineData("640x960", "9.75")]
    [InlineData("720x1280", "10.31")]
    [InlineData("800x1280", "10.24")]
    [InlineData("600x600", "5")]
    public void CameraSizeFollowsScreenAspect(string screen, string size)
    {
        // The trailing comma stops a size such as 5 from matching a printed 5.25.
        Assert.Contains("size " + size + ",", Game.Shown(Game.Run("show Camera", null, screen), "Camera")[0]);
    }
}

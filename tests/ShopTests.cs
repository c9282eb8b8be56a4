using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// Checks buying, saving and resetting: shop rows sell levels while coins last, and the magnet is
/// bought and then switched on by a gesture. It also checks that settings and info screens stop the
/// clock, and that progress in the PLAYERPREFS file lasts across runs.
/// </summary>
public class ShopTests
{
    [Fact]
    public void ShopRowSellsLevelsWhileCoinsLastUntilFull()
    {
        string prefs = Game.Saved("money=35");
        string[] lines = Game.Run("click speedStats; show Confirm(Clone); click Accept; click speedStats; click Accept; wait 0.1; show speedStats; tilt 1; wait 0.1; show Player"
            + "; click speedStats; click Accept; show Confirm(Clone); wait 1; click Cancel; show Confirm(Clone); quit", prefs);
        string[] statuses = Game.Statuses(lines), dialog = Game.Shown(lines, "Confirm(Clone)");
        Assert.Contains("\"Would you like to upgrade speed for 10 coins?\"", dialog[0]);
        // 35 − 10 − 20 = 5: the first level costs 10, the second 20, and the row then shows 40.
        Assert.Equal("5", Game.Get(statuses[5], "money"));
        Assert.Contains("sprites yellowBox yellowBox greyBox greyBox greyBox, text \"40\"", Game.Shown(lines, "speedStats")[0]);
        // Level 2 at tilt 1 gives x velocity 4, twice the 2 that ControlTests sees at tilt 0.5.
        Assert.Contains("velocity (4, 0)", Game.Shown(lines, "Player")[0]);
        Assert.Contains("\"You do not have enough coins\"", dialog[1]);
        // statuses[13] and [14] bracket the 1 s wait with the dialog open and match exactly, time
        // included, so the clock stands still until Cancel.
        Assert.Equal(statuses[13], statuses[14]);
        Assert.Contains("timeScale 1", statuses[15]);
        Assert.Contains("nothing named Confirm(Clone)", lines);
        Assert.Contains("speedStatsstate=2", File.ReadAllText(prefs));

        lines = Game.Run("wait 0.1; show speedStats; click speedStats; show Confirm(Clone)", Game.Saved("money=500; speedStatsstate=5"));
        // A full row shows Full, opens no dialog, and leaves time running.
        Assert.Contains("text \"Full\"", Game.Shown(lines, "speedStats")[0]);
        Assert.Contains("nothing named Confirm(Clone)", lines);
        Assert.Contains("timeScale 1", Game.Statuses(lines).Last());
    }

    /// <summary>
    /// Touches the four corners of a 100-unit square in turn, then releases.
    /// </summary>
    const string Gesture = "; touch 100 100; touch 100 200; touch 200 200; touch 200 100; release";

    [Fact]
    public void MagnetIsBoughtThenSwitchedOnByGestureInRound()
    {
        string[] lines = Game.Run("click MagnetButton; click Accept; show Confirm(Clone); click Cancel; enter StartLine" + Gesture, Game.Saved("money=99"));
        // With 99 coins the magnet can't be bought, so the later gesture switches nothing on.
        Assert.Contains("\"You do not have enough coins\"", Game.Shown(lines, "Confirm(Clone)")[0]);
        Assert.Contains("magnet none", Game.Statuses(lines).Last());

        lines = Game.Run("click MagnetButton; click Accept; show HelpScreen(Clone); click OK; wait 0.1; show MagnetShop" + Gesture + "; enter StartLine" + Gesture
            + "; show MagnetBar; wait 20; hit bullet(Clone) Ground; move bullet(Clone) 3 5; show bullet(Clone); wait 0.5; show bullet(Clone)"
            + "; move bullet(Clone) 10 5; wait 0.5; show bullet(Clone); wait 10; show MagnetBar", Game.Saved("money=100"));
        string[] statuses = Game.Statuses(lines), coin = Game.Shown(lines, "bullet(Clone)");
        // statuses[2] follows Accept: the magnet costs all 100 coins.
        Assert.Equal("0", Game.Get(statuses[2], "money"));
        Assert.Contains("sprites horseshoe", Game.Shown(lines, "HelpScreen(Clone)")[0]);
        Assert.Contains("text \"Bought\"", Game.Shown(lines, "MagnetShop")[0]);
        // statuses[11] ends the gesture made before the round, which only leaves the magnet held;
        // statuses[17] ends the one made in the round.
        Assert.Contains("magnet held", statuses[11]);
        Assert.Contains("magnet active", statuses[17]);
        Assert.Contains("active True", Game.Shown(lines, "MagnetBar")[0]);
        // Within 6 units the coin is pulled toward the Player at (0, 5), 1 unit/s² across.
        float Vx(string shown) => float.Parse(shown.Split("velocity (")[1].Split(',')[0]);
        // At x 3, 0.5 s of pull at 1 unit/s² takes 0.5 off the x velocity.
        Assert.Equal(-0.5f, Vx(coin[1]) - Vx(coin[0]), 2);
        // At x 10 the coin is more than 6 units away, so its velocity does not change.
        Assert.Equal(Vx(coin[1]), Vx(coin[2]));
        Assert.Contains("magnet none", statuses.Last());
        Assert.Contains("active False", Game.Shown(lines, "MagnetBar")[1]);
    }

    [Fact]
    public void SettingsAndInfoPauseAndVolumesAndDataResetPersist()
    {
        string prefs = Game.Saved("money=50; highScore=9; speedStatsstate=2; hasMagnet=1");
        string[] lines = Game.Run("click SettingsButton; enter StartLine; wait 10; slide EffectsVolume 0.5; show Effects; click CloseSettings"
            + "; click InfoButton; show InfoCanvas; wait 1; click CloseInfo; quit", prefs);
        string[] statuses = Game.Statuses(lines);
        // statuses[3] follows the 10 s wait with settings open: time stays at 0.02 and no turret
        // spawns.
        Assert.Equal("time 0.02 timeScale 0 turrets 0", "time " + Game.Get(statuses[3], "time") + " timeScale " + Game.Get(statuses[3], "timeScale") + " turrets " + Game.Get(statuses[3], "turrets"));
        Assert.Contains("volume 0.5", Game.Shown(lines, "Effects")[0]);
        Assert.Contains("timeScale 1", statuses[6]);
        Assert.Contains("active True", Game.Shown(lines, "InfoCanvas")[0]);
        // statuses[7] and [9] bracket the 1 s wait with info open and show the same time.
        Assert.Equal(Game.Get(statuses[7], "time"), Game.Get(statuses[9], "time"));
        Assert.Contains("timeScale 1", statuses[10]);

        lines = Game.Run("show Effects; click SettingsButton; click DeleteData; show Confirm(Clone); click Accept; wait 0.1; show speedStats", prefs);
        statuses = Game.Statuses(lines);
        // The volume set in the first run is still 0.5 at the next start.
        Assert.Contains("volume 0.5", Game.Shown(lines, "Effects")[0]);
        Assert.Contains("text \"DELETE\"", Game.Shown(lines, "Confirm(Clone)")[0]);
        Assert.Contains("money 0 high 0", statuses.Last());
        Assert.Contains("magnet none", statuses.Last());
        // After DeleteData the speed row has no levels and shows its first price again.
        Assert.Contains("sprites greyBox greyBox greyBox greyBox greyBox, text \"10\"", Game.Shown(lines, "speedStats")[0]);
    }

    [Fact]
    public void ProgressSavedAtQuitIsThereAtNextStart()
    {
        string prefs = Game.Saved("money=100");
        Game.Run("click jumpHeight; click Accept; enter StartLine; wait 30; hit bullet(Clone) Ground; hit bullet(Clone) Player; hit bullet(Clone) Player; wait 0.1; quit", prefs);
        string[] lines = Game.Run("wait 0.1; show jumpHeight", prefs);
        // 91 = 100 − 10 for the jumpHeight level + 1 collected coin; high 1 is that round's score.
        Assert.Contains("money 91 high 1", Game.Statuses(lines).Last());
        Assert.Contains("sprites yellowBox greyBox", Game.Shown(lines, "jumpHeight")[0]);
    }
}

/*
 * Plays rounds and reads one status line per command, plus one printed at start, so statuses[k]
 * follows the k-th command. RoundTests covers turret spawns and landed shots becoming coins, and
 * DeathTests covers lives, the end of a round, ads and antigravity.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class RoundTests
{
    // The side each spawn rotation belongs to: the coordinate it fixes.
    static readonly Dictionary<string, string> sides = new Dictionary<string, string> {
        { "180", "y 9" }, { "0", "y -8.81" }, { "90", "x 17.23" }, { "270", "x 5.82" } };

    [Fact]
    public void TurretsSpawnOnlyInRoundOnTheirSidesAndLeaveAfterFiring()
    {
        // Spawn gaps shrink until the cap holds the count at 6.
        string commands = "wait 10; enter StartLine" + string.Concat(Enumerable.Repeat("; wait 0.25; show turret", 320)) + string.Concat(Enumerable.Repeat("; wait 1", 120));
        // The 320 steps of 0.25 s give 80 s of samples, followed by 120 s of plain waits.
        string[] lines = Game.Run(commands);
        string[] statuses = Game.Statuses(lines);
        // statuses[1] follows the 10 s wait before StartLine, so no turret spawns outside a round.
        Assert.Equal("0", Game.Get(statuses[1], "turrets"));
        // Take(12) stops after the fifth 0.25 s wait, so a turret must appear within 1.25 s of
        // StartLine.
        Assert.Contains(statuses.Take(12), s => Game.Get(s, "turrets") != "0");
        Assert.All(statuses, s => Assert.InRange(int.Parse(Game.Get(s, "turrets")), 0, 6));
        Assert.Contains(statuses, s => Game.Get(s, "turrets") == "6");

        // "show turret" shows the oldest turret: a run of one position, sliding in then back, is one turret's life.
        var runs = new List<List<(float time, string motor)>>();
        string last = null;
        // Stops one line short so that lines[i + 1], the status line after each shown turret,
        // exists; its time stamps the sample.
        for (int i = 0; i < lines.Length - 1; i++) {
            Match m = Regex.Match(lines[i], @"^turret\d\(Clone\) at \((\S+), (\S+)\), rotation (\d+), velocity \S+ \S+, motor ([-\d.]+)");
            if (!m.Success) {
                continue;
            }
            string[] side = sides[m.Groups[3].Value].Split(' ');
            Assert.Equal(side[1], m.Groups[side[0] == "x" ? 1 : 2].Value);
            // A new run starts when the position changes, or when the motor turns to 2.5 at the
            // same position, as when a new turret slides in where an old one was. On the first
            // match last is null, so the left side is true and runs.Last() is never reached.
            if (m.Groups[1].Value + m.Groups[2].Value != last || runs.Last().Last().motor != m.Groups[4].Value && m.Groups[4].Value == "2.5") {
                runs.Add(new List<(float, string)>());
            }
            last = m.Groups[1].Value + m.Groups[2].Value;
            runs.Last().Add((float.Parse(Game.Get(lines[i + 1], "time"), CultureInfo.InvariantCulture), m.Groups[4].Value));
        }
        Assert.NotEmpty(runs);
        // Each turret is gone within 6.5 s, sliding back after its shots.
        foreach (var turret in runs) {
            Assert.InRange(turret.Last().time - turret.First().time, 0, 6.5f);
        }
        Assert.Contains(runs, t => t.Last().motor == "-2.5");
    }

    [Fact]
    public void LandedShotBecomesCoinThatScoresOnceAndExpires()
    {
        string[] lines = Game.Run("enter StartLine; wait 60; hit bullet(Clone) Wall; show bullet(Clone); hit bullet(Clone) Ground; show bullet(Clone)"
            + "; hit bullet(Clone) Player; hit bullet(Clone) Ground; wait 4.9; wait 0.2");
        string[] shown = Game.Shown(lines, "bullet(Clone)"), statuses = Game.Statuses(lines);
        Assert.Contains("sprites bullet", shown[0]);
        Assert.Contains("sprites coin", shown[1]);
        // statuses[4] follows the show after the Wall hit and still has 0 coins; statuses[5]
        // follows the Ground hit, and statuses[7] the Player hit that collects the coin.
        Assert.Equal("0", Game.Get(statuses[4], "coins"));
        Assert.Equal("1", Game.Get(statuses[5], "coins"));
        Assert.Equal("1", Game.Get(statuses[7], "score"));
        // The second Ground hit lands another coin, which is still there after 4.9 s and gone 0.2
        // s later, so a coin lasts between 4.9 and 5.1 s.
        Assert.Equal("1", Game.Get(statuses[9], "coins"));
        Assert.Equal("0", Game.Get(statuses[10], "coins"));
    }
}

public class DeathTests
{
    [Fact]
    public void DeadlyShotCostsLifeAndLastOneEndsRound()
    {
        string prefs = Game.Saved("LifeCountstate=1");
        string[] lines = Game.Run("enter StartLine; wait 30; hit bullet(Clone) Ground; hit bullet(Clone) Player; hit bullet(Clone) Player"
            + "; wait 0.3; show Camera; wait 0.3; show Camera; wait 0.3; show Camera; wait 0.2; show Camera; wait 0.3; show Camera"
            + "; move Player 3 3; wait 20; hit bullet(Clone) Player; wait 0.1; show Player"
            + "; click SettingsButton; wait 3; click CloseSettings; wait 1.8; wait 0.2; quit", prefs);
        string[] statuses = Game.Statuses(lines), camera = Game.Shown(lines, "Camera");
        // The first Player hit collects the coin; the second takes the only life and clears every
        // shot.
        Assert.Equal("1", Game.Get(statuses[4], "score"));
        Assert.Equal("0/1", Game.Get(statuses[5], "lives"));
        Assert.Equal("0", Game.Get(statuses[5], "shots"));
        Assert.Contains("the phone vibrates", lines);
        // The camera jitters for 1 s, then rests.
        Assert.NotEqual(1, camera.Take(3).Distinct().Count());
        // The shows come 0.3, 0.6 and 0.9 s after the death, then at 1.1 and 1.4 s.
        Assert.Equal(camera[3], camera[4]);

        // statuses[19] follows the wait after the later Player hit: the round is over, and the
        // collected coin is now money 1.
        string end = statuses[19];
        Assert.Equal("False 0 1 1", string.Join(" ", new[] { "playing", "score", "money", "high" }.Select(k => Game.Get(end, k))));
        Assert.Equal("0 0", Game.Get(end, "turrets") + " " + Game.Get(end, "shots"));
        // The Player shows at (0, 5) even after being moved to (3, 3).
        Assert.StartsWith("Player at (0, 5)", Game.Shown(lines, "Player")[0]);
        // The refill waits 2 s of game time, held while paused.
        Assert.Equal("0/1", Game.Get(statuses[24], "lives"));
        // statuses[24] and [25] follow 1.8 s and 2 s of game time after CloseSettings.
        Assert.Equal("1/1", Game.Get(statuses[25], "lives"));
        Assert.Contains("highScore=1", System.IO.File.ReadAllText(prefs));
    }

    [Fact]
    public void BannerIsReplacedAtEachDeathAndInterstitialShownEverySeventh()
    {
        string[] lines = Game.Run(string.Concat(Enumerable.Repeat("enter StartLine; wait 30; hit bullet(Clone) Player; wait 0.1; ", 13)));
        string ads = string.Concat(lines.Select(l => l == "banner destroyed" ? "D" : l == "interstitial shown" ? "S" : l == "banner loaded at Bottom" ? "L" : ""));
        // L is the first banner. Each death swaps it (DL), and the 7th and 13th of the 13 deaths
        // show an interstitial first.
        Assert.Equal("L" + string.Concat(Enumerable.Repeat("DL", 6)) + "SDL" + string.Concat(Enumerable.Repeat("DL", 5)) + "SDL", ads);
    }

    [Fact]
    public void AntigravityShotFlipsGravityUntilDeath()
    {
        string[] lines = Game.Run("enter StartLine; wait 200; hit antigravBullet(Clone) Player; wait 1; show Player"
            + "; click jumpHeight; click Accept; touch 1 1; show Player; release; hit bullet(Clone) Player; wait 1; show Player",
            Game.Saved("money=100; jumpCountstate=1"));
        string[] statuses = Game.Statuses(lines), player = Game.Shown(lines, "Player");
        // statuses[3] follows the antigravity hit: gravity scale -1, with world gravity pointing
        // up.
        Assert.Equal("50", Game.Get(statuses[3], "score"));
        Assert.Contains("gravity -1 (0, 9.81)", statuses[3]);
        Assert.Contains("rotation 180", player[0]);
        // A jump bought while flipped still pushes away from the flipped floor.
        Assert.Contains("velocity (0, -6)", player[1]);
        // statuses[12] follows the wait after the deadly hit.
        Assert.Contains("gravity 1 (0, -9.81)", statuses[12]);
        Assert.Contains("rotation 0", player[2]);
    }
}

using System.Diagnostics;
using System.IO;
using System.Linq;

// Runs the built game as users do: commands on standard input, progress in a fresh file.
static class Game
{
    public static string[] Run(string commands, string prefs = null, string size = "")
    {
        var start = new ProcessStartInfo("dotnet", typeof(GameLogic).Assembly.Location + " " + size) { RedirectStandardInput = true, RedirectStandardOutput = true };
        start.Environment["PLAYERPREFS"] = prefs ?? Path.GetTempFileName();
        using (Process p = Process.Start(start)) {
            p.StandardInput.Write(commands.Replace("; ", "\n") + "\n");
            p.StandardInput.Close();
            return p.StandardOutput.ReadToEnd().Split('\n');
        }
    }

    // A value of a status line, such as "score".
    public static string Get(string status, string key)
    {
        string[] words = status.Split(' ');
        return words[System.Array.IndexOf(words, key) + 1];
    }

    public static string Last(string[] lines) { return lines.Last(l => l.StartsWith("time ")); }
}

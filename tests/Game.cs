using System.Diagnostics;
using System.IO;
using System.Linq;

// Runs the built game as users do: commands on standard input, progress in a fresh file unless
// a saved game is given.
static class Game
{
    public static string[] Run(string commands, string prefs = null, string size = "")
    {
        var start = new ProcessStartInfo("dotnet", typeof(GameLogic).Assembly.Location + " " + size) { RedirectStandardInput = true, RedirectStandardOutput = true };
        start.Environment["PLAYERPREFS"] = prefs ?? Saved("");
        using (Process p = Process.Start(start)) {
            p.StandardInput.Write(commands.Replace("; ", "\n") + "\n");
            p.StandardInput.Close();
            return p.StandardOutput.ReadToEnd().Split('\n', System.StringSplitOptions.RemoveEmptyEntries);
        }
    }

    public static string Saved(string prefs)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, prefs.Replace("; ", "\n"));
        return path;
    }

    public static string[] Statuses(string[] lines) { return lines.Where(l => l.StartsWith("time ")).ToArray(); }

    // A value of a status line, such as "score".
    public static string Get(string status, string key)
    {
        string[] words = status.Split(' ');
        return words[System.Array.IndexOf(words, key) + 1];
    }

    public static string[] Shown(string[] lines, string name) { return lines.Where(l => l.StartsWith(name + " at ")).ToArray(); }
}

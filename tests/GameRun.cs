using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

/// <summary>
/// Runs the built program (example/) in its own process with its own save folder and a command
/// script, and returns what it printed.
/// </summary>
static class GameRun
{
    internal static string NewSave(params string[] prefs)
    {
        string dir = Path.Combine(Path.GetTempPath(), "ballgame-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        File.WriteAllLines(Path.Combine(dir, "playerprefs.txt"), prefs.Select(p => p.Replace('=', '\t')), Encoding.UTF8);
        return dir;
    }

    /// <summary>
    /// Launches the program and starts a match; play begins right after.
    /// </summary>
    internal const string Play = "wait 3; click Canvas/UI_GameStart/Down/PlayBtn; wait 3.5; ";

    internal static string Saved(string save)
    {
        return File.ReadAllText(Path.Combine(save, "playerprefs.txt"));
    }

    internal static string Run(string save, string script, string lang = "en_US.UTF-8", int seed = 1)
    {
        var info = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "Example.dll")}\" --save \"{save}\" --seed {seed}")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            StandardInputEncoding = new UTF8Encoding(false),
            StandardOutputEncoding = Encoding.UTF8,
        };
        info.Environment["LANG"] = lang;
        info.Environment["LC_ALL"] = lang;
        using (Process process = Process.Start(info))
        {
            var errors = process.StandardError.ReadToEndAsync();
            process.StandardInput.Write(script.Replace("; ", "\n") + "\nquit\n");
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output + errors.Result;
        }
    }
}

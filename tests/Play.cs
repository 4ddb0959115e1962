// Test helpers: a fresh scene in this process (the host's own builder and loop, fixed frame time),
// or the host program itself in a child process, driven through stdin.
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The tests share one scene, so they run one at a time; their temp folder goes when they end.</summary>
[CollectionDefinition("scene")]
public class SceneCollection : ICollectionFixture<SceneCollection.TempFolder>
{
    public sealed class TempFolder : IDisposable { public void Dispose() { Directory.Delete(Play.Temp, true); } }
}

static class Play
{
    /// <summary>Where the account server is; a closed local port unless a test starts the stand-in.</summary>
    public static string AccountServer = "http://127.0.0.1:9/";

    /// <summary>This run's temp folder, removed when the tests end.</summary>
    public static readonly string Temp = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"))).FullName;

    /// <summary>A PlayerPrefs file of its own for a test; pass it again for a "next run".</summary>
    public static string NewPrefs() { return Path.Combine(Temp, "prefs-" + Guid.NewGuid().ToString("N") + ".txt"); }

    /// <summary>A PlayerPrefs file of a user who has been through onboarding.</summary>
    public static string OnboardedPrefs() { var p = NewPrefs(); File.WriteAllText(p, "is_onboarding_shown\t1\n"); return p; }

    /// <summary>Loads the scene with this prefs file and runs its first frames.</summary>
    public static Host Start(string prefs, int frames = 2)
    {
        Environment.SetEnvironmentVariable("UNITY_PREFS", prefs);
        Environment.SetEnvironmentVariable("ACCOUNT_SERVER_URL", AccountServer);
        var host = new Host { RealTime = false };
        host.Start();
        host.Frames(frames);
        return host;
    }

    /// <summary>Opens the backstage (key B) scrolled to a section, as a user does before clicking its gear.</summary>
    public static void Backstage(Host host, eBackstageSection section)
    {
        host.Execute("key B");
        host.Execute("click Section_" + section);
    }

    /// <summary>The lines the program printed while the action ran in this process.</summary>
    public static string[] Printed(Action action)
    {
        var output = new StringWriter();
        var stdout = Console.Out;
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(stdout); }
        return output.ToString().Split('\n');
    }

    /// <summary>Runs Host.exe with the arguments and stdin lines; returns what it printed.</summary>
    public static string Run(string prefs, string args, params string[] input)
    {
        var dir = Path.GetDirectoryName(typeof(Host).Assembly.Location);
        var psi = new ProcessStartInfo("mono", "Host.exe " + args)
        {
            WorkingDirectory = dir, UseShellExecute = false,
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
        };
        psi.EnvironmentVariables["UNITY_PREFS"] = prefs;
        psi.EnvironmentVariables["ACCOUNT_SERVER_URL"] = AccountServer;
        using (var p = Process.Start(psi))
        {
            var err = p.StandardError.ReadToEndAsync();
            foreach (var line in input) p.StandardInput.WriteLine(line);
            p.StandardInput.Close();
            var output = p.StandardOutput.ReadToEnd();
            if (!p.WaitForExit(60000)) p.Kill();
            return output + err.Result;
        }
    }
}

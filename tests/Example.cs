using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The scripts share static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the example program as a player would: commands on standard input, and what each `show`
// prints. PlayerPrefs start empty; later runs of the same instance keep them.
public class Example
{
    public readonly string prefs = Path.GetTempFileName();
    // Nothing listens here, so the scripts' requests fail as when offline.
    public string proxy = "http://127.0.0.1:9";
    public bool offline;

    public string[] Play(params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        start.Environment["PLAYERPREFS"] = prefs;
        start.Environment["http_proxy"] = proxy;
        if (offline)
        {
            start.Environment["OFFLINE"] = "1";
        }
        using Process process = Process.Start(start);
        process.StandardInput.Write(string.Join("\n", commands));
        process.StandardInput.Close();
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return Regex.Split(output, "^scene ", RegexOptions.Multiline).Skip(1).ToArray();
    }

    public static string Scene(string shown) => shown.Split(',')[0];
}

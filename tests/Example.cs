using System;
using System.Diagnostics;
using System.Globalization;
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
        return Split(output);
    }

    public static string[] Split(string output) => Regex.Split(output, "^scene ", RegexOptions.Multiline).Skip(1).ToArray();

    public static string Scene(string shown) => shown.Split(',')[0];

    public static string Text(string shown, string path) => Regex.Match(shown, "^  " + Regex.Escape(path) + ": text \"(.*)\"", RegexOptions.Multiline).Groups[1].Value;

    // Where the first object of that name stands, and how it moves.
    public static float[] Motion(string shown, string name)
    {
        Match m = Regex.Match(shown, "^  " + Regex.Escape(name) + @": at \((\S+), (\S+)\)(, velocity \((\S+), (\S+)\))?", RegexOptions.Multiline);
        return new[] { 1, 2, 4, 5 }.Select(g => m.Groups[g].Success ? float.Parse(m.Groups[g].Value, CultureInfo.InvariantCulture) : float.NaN).ToArray();
    }
}

// Plays in this process, so that a test can set or read the scripts' state in between.
public static class Here
{
    static Here() => Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");

    // From the main menu, with empty PlayerPrefs.
    public static void Start()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.GetTempFileName());
        Host.Start();
    }

    public static string[] Play(params string[] commands)
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
            {
                Host.Run(command);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return Example.Split(output.ToString());
    }
}

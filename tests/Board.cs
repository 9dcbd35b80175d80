/*
 * Starts the leaderboard server as a child dotnet process on a free loopback port, polls its JSON
 * page until it answers, and then seeds it through its add pages. Tests aim the game's proxy at
 * url, and Dispose kills the process.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using Xunit;

// The leaderboard stand-in, started for one test on a free loopback port, with these entries.
public sealed class Board : IDisposable
{
    static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false });
    readonly Process process;
    public readonly string url;

    public Board(params string[] entries)
    {
        // Port 0 lets the system pick a free port. The listener stops at once so that the server
        // can bind that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        // The server's DLL is found by turning the tests' output path into the matching path under
        // stubs/Leaderboard.
        string server = AppContext.BaseDirectory.Replace("/tests/", "/stubs/Leaderboard/") + "Leaderboard.dll";
        var start = new ProcessStartInfo("dotnet", "\"" + server + "\" --urls " + url);
        start.Environment["Logging__LogLevel__Default"] = "Warning";
        process = Process.Start(start);
        // Json stays null until a request succeeds, so this waits for up to 100 polls of 100 ms,
        // about 10 s.
        for (int i = 0; Json == null; i++)
        {
            Assert.True(i < 100, "the leaderboard stand-in did not start");
            Thread.Sleep(100);
        }
        Add(entries);
    }

    // Each entry as "name score".
    public void Add(params string[] entries)
    {
        foreach (string entry in entries)
        {
            // For example, "Ann 500" becomes the page /lb/code/add/Ann/500.
            client.GetStringAsync(url + "/lb/code/add/" + entry.Replace(' ', '/')).Wait();
        }
    }

    public string Json
    {
        get
        {
            try
            {
                return client.GetStringAsync(url + "/lb/code/json").Result;
            }
            catch (AggregateException)
            {
                return null;
            }
        }
    }

    public void Dispose()
    {
        process.Kill();
        process.Dispose();
    }
}

// Stand-in for the online leaderboard service that the scripts call: one board, kept in memory,
// whatever code a request names. Start it on loopback:
//   dotnet run --project stubs/Leaderboard --urls http://127.0.0.1:5080
using System;
using System.Collections.Concurrent;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

WebApplication app = WebApplication.Create(args);
var scores = new ConcurrentDictionary<string, int>();

// One entry per name, with the higher score.
app.MapGet("/lb/{code}/add/{name}/{score:int}", (string name, int score) =>
{
    scores.AddOrUpdate(name, score, (_, old) => Math.Max(old, score));
    return "OK";
});

// Highest first: an array, a single object when there is one entry, an empty array for none.
app.MapGet("/lb/{code}/json", () =>
{
    var entries = scores.OrderByDescending(e => e.Value).Select(e => new { name = e.Key, score = e.Value.ToString() }).ToArray();
    return Results.Json(new { dreamlo = new { leaderboard = new { entry = entries.Length == 1 ? (object)entries[0] : entries } } });
});

app.Run();

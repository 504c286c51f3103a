// Plain stand-in for the game's leaderboard server: players by unique name and each one's best score, kept in memory.
using System.Collections.Concurrent;

var app = WebApplication.Create(args);
var best = new ConcurrentDictionary<string, int>();
// The best score of all players, 0 when there is none.
app.MapGet("/best", () => best.Values.DefaultIfEmpty(0).Max());
app.MapPost("/players", (string name) => best.TryAdd(name, 0) ? Results.Ok() : Results.Conflict());
app.MapPost("/scores", (string name, int score) =>
    best.ContainsKey(name) ? Results.Ok(best.AddOrUpdate(name, score, (_, old) => Math.Max(old, score))) : Results.NotFound());
app.Run(app.Configuration["urls"] ?? "http://127.0.0.1:5077");

using UnityEngine;
using System;
using System.Net.Http;

/// <summary>
/// Client of the leaderboard server over HTTP. ServerUrl is its address (LEADERBOARD_URL).
/// </summary>
public static class LeaderBoards
{
    #region Variables
    public static string ServerUrl = Environment.GetEnvironmentVariable("LEADERBOARD_URL") ?? "http://127.0.0.1:5077";
    private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(3) };
    #endregion
    #region Methods
    static HttpResponseMessage Send(HttpMethod method, string path)
    {
        return client.Send(new HttpRequestMessage(method, ServerUrl + path));
    }
    // Whether the server answers.
    public static bool CheckInternet()
    {
        try
        {
            return Send(HttpMethod.Get, "/best").IsSuccessStatusCode;
        }
        catch (Exception)
        {
            return false;
        }
    }
    // False when the name is taken.
    public static bool CreatePlayer(string name)
    {
        return Send(HttpMethod.Post, "/players?name=" + Uri.EscapeDataString(name)).IsSuccessStatusCode;
    }
    public static void CreateScore(string name, int score)
    {
        Send(HttpMethod.Post, "/scores?name=" + Uri.EscapeDataString(name) + "&score=" + score);
    }
    // The best score of all players, 0 when there is none.
    public static int GetBestScore()
    {
        return int.Parse(Send(HttpMethod.Get, "/best").Content.ReadAsStringAsync().Result);
    }
    #endregion
}

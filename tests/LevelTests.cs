/*
 * Plays the level scene that the Player harness builds, through its text commands, and checks the
 * round counters, the drawn GUI, saved preferences, printed ad calls and the leaderboard. Before
 * each test the constructor gives PlayerPrefs a new temp file and resets the shared round. It then
 * starts a leaderboard server on a free loopback port, waits for it and captures console output.
 * Tests run one at a time because they share static engine, GUI, input and preference state.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the level that stubs/Player builds, from fresh PlayerPrefs, with its own leaderboard stand-in.
public class LevelTests
{
    /// <summary>
    /// These are GUI coordinates on the 1280 × 720 screen; Player.Do turns each into a touch and a
    /// GUI.Tap that last one frame.
    /// </summary>
    const string Fire = "tap 1170 640", Zoom = "tap 1170 490", Pause = "tap 50 150", Submit = "tap 780 550";
    readonly StringWriter output = new StringWriter();
    readonly AppLevelData round = AppLevelData.Instance;

    public LevelTests()
    {
        PlayerPrefs.FilePath = Path.GetTempFileName();
        // Prefs is cached statically and read only once, so without DeleteAll a test would keep
        // the previous test's keys despite the new FilePath.
        PlayerPrefs.DeleteAll();
        round.ResetData();
        LeaderBoards.ServerUrl = FreeUrl();
        string[] args = { "--urls", LeaderBoards.ServerUrl, "--Logging:LogLevel:Default=Warning" };
        // The server reads --urls from its configuration, and each test starts its own, so players
        // and scores begin empty.
        new Thread(() => Assembly.Load("LeaderBoardServer").EntryPoint.Invoke(null, new object[] { args })) { IsBackground = true }.Start();
        for (int i = 0; i < 100 && !LeaderBoards.CheckInternet(); i++)
        {
            Thread.Sleep(100);
        }
        Console.SetOut(output);
    }

    static string FreeUrl()
    {
        // Port 0 lets the system pick a free port, which is released at once so the server can
        // bind it; an address with nothing listening makes CheckInternet return false.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return "http://127.0.0.1:" + port;
    }

    static void Play(params string[] commands) => Array.ForEach(commands, Player.Do);
    static bool Drew(string what) => GUI.Drawn.Any(d => d.EndsWith(" " + what));
    /// <summary>
    /// Splitting "a x b x" on "x" gives three parts, so the count is 2.
    /// </summary>
    int Calls(string call) => output.ToString().Split(call).Length - 1;
    static Transform View => Camera.main.transform;

    // Five kills, the first a head shot.
    static void Win() => Play("hold 300 400", "drag 0 -6", Fire, "wait 0.5", "drag 15 6", Fire, "wait 0.5", "drag -30 0", Fire,
        "wait 0.5", "drag 45 0", Fire, "wait 0.5", "drag -60 0", Fire, "release");

    [Fact]
    public void StartShowsTheHudAsksForAdsAndAppliesTheSavedSoundAndTheBestOfAll()
    {
        PlayerPrefs.SetInt("VolumeOn", 0);
        LeaderBoards.CreatePlayer("Bo");
        LeaderBoards.CreateScore("Bo", 700);
        Player.Start();
        Play("wait 0.1");
        Assert.True(Drew("\"0/5\"") && Drew("\"00:01:59\""));
        Assert.Equal(1, Calls("playintads(YOUR_INTERSTITIAL_AD_UNIT_ID)"));
        Assert.True(AudioListener.pause);
        Assert.Equal(700, round.OverAllTopScore);
    }

    [Fact]
    public void ADragInTheAimAreaTurnsTheViewRightAndUp()
    {
        Player.Start();
        // The GUI finger moves right 20 and up 10; the expected yaw of 20 and eulerAngles.x of −10
        // (pitch 10 up) mean one pixel turns about one degree, and the ±1 range covers the 0.5
        // degree sway.
        Play("hold 300 400", "drag 20 -10");
        Assert.InRange(View.eulerAngles.y, 19, 21);
        Assert.InRange(View.eulerAngles.x, -11, -9);
    }

    [Fact]
    public void FireCountsAKillAndAHeadShotAndAMissCountsNothing()
    {
        Player.Start();
        Play(Fire, "wait 0.5");
        Assert.Equal((1, 0), (round.Killed, round.HeadShots));
        // Yaw 7 lies 8 degrees from the enemy at bearing 15, about 1.4 m off at 10 m, which is
        // beyond its 0.5 m radius; the enemy at bearing 0 is already gone.
        Play("hold 300 400", "drag 7 0", Fire, "wait 0.5");
        Assert.Equal(1, round.Killed);
        // Yaw 15 and pitch 6 meet that enemy's head, which sits 1 m up at 10 m (about 5.7
        // degrees), within its 0.3 m radius.
        Play("drag 8 -6", Fire);
        Assert.Equal((2, 1), (round.Killed, round.HeadShots));
        // Five enemies were built and two destroyed, which leaves 3.
        Assert.Equal(3, Engine.Objects.Count(o => o.name == "Enemy"));
    }

    [Fact]
    public void ZoomTogglesTheSliderAndFieldOfViewAndTheSliderPicksTheZoomLevel()
    {
        Player.Start();
        // Held for two frames, it zooms once.
        Play("hold 1170 490", "wait 0.02", "release");
        Assert.Contains(GUI.Drawn, d => d.StartsWith("slider"));
        Assert.Equal(20, Camera.main.fieldOfView);
        Play("slider 1");
        Assert.Equal(10, Camera.main.fieldOfView);
        Play(Zoom);
        Assert.DoesNotContain(GUI.Drawn, d => d.StartsWith("slider"));
        Assert.Equal(60, Camera.main.fieldOfView);
    }

    [Fact]
    public void TheViewSwaysWhileBreathingAndHoldsStillWhileBreathIsHeld()
    {
        Player.Start();
        // Held breath makes the sway, breath × SwayDegrees, zero, so the angles stay put; once
        // breathing resumes, the sines of Time.time move them.
        Play("hold 100 650", "wait 1");
        Vector3 held = View.eulerAngles;
        Play("wait 1");
        Assert.Equal(held, View.eulerAngles);
        Play("release", "wait 1");
        Vector3 breathing = View.eulerAngles;
        Play("wait 1");
        Assert.NotEqual(breathing, View.eulerAngles);
    }

    [Fact]
    public void AJumpLiftsThePlayerAndGravityLandsIt()
    {
        Player.Start();
        Play("jump", "wait 0.3");
        // With JumpSpeed 5 and Gravity 9.8, the height after 0.3 s is about 5 × 0.3 − 4.9 × 0.09 ≈
        // 1.06 m, and the flight lasts about 2 × 5 / 9.8 ≈ 1.02 s; the Mathf.Max clamp in
        // FPSController.Update then lands the player at exactly 0.
        Assert.True(View.position.y > 0.5f);
        Play("wait 2");
        Assert.Equal(0, View.position.y);
    }

    [Fact]
    public void PauseStopsTheRoundBehindOneAdAndMenuAndRestartResetIt()
    {
        Player.Start();
        Play(Pause, "wait 3", Fire);
        Assert.True(Drew("PauseDlgBg"));
        Assert.Equal(0, round.Killed);
        Play("tap 640 230", Fire, Pause, "tap 640 230");
        Assert.Equal(1, Calls("displayInterstitial"));
        Assert.Equal((1, 120), (round.Killed, round.timeDuration));
        Play(Pause, "tap 640 375");
        Assert.Equal((0, 0), (Application.loadedLevel, round.Killed));
        Player.Start();
        Play(Fire, Pause, "tap 640 520");
        Assert.Equal((1, 0, 120), (Application.loadedLevel, round.Killed, round.timeDuration));
    }

    [Fact]
    public void AWinAdvancesTheLevelAndAsksANewPlayerForANameOrASkip()
    {
        LeaderBoards.CreatePlayer("Sam");
        Player.Start();
        Win();
        Assert.Equal(2, PlayerPrefs.GetInt(AppLevelData.GAME_INDEX, 1));
        Assert.True(Drew("\"Enter Your Name\""));
        Play("type Sam", Submit, "wait 0.1");
        Assert.True(Drew("\"Username already exists enter another name\""));
        Play("type Ann", Submit, "wait 0.1");
        Assert.Equal("Ann", PlayerPrefs.GetString(AppLevelData.PLAYER_NAME_KEY, ""));
        Assert.True(Drew("GameOverBg"));
        PlayerPrefs.DeleteAll();
        Play("tap 800 600");
        Win();
        Play("tap 500 550", "wait 0.1");
        Assert.True(Drew("GameOverBg"));
        Assert.Equal("false", PlayerPrefs.GetString(AppLevelData.PLAYER_EXISTS_KEY, "false"));
    }

    [Fact]
    public void GameOverSavesAndCountsUpScoreAndCoinsAndSubmitsANewBest()
    {
        Player.Start();
        Win();
        Play("type Ann", Submit, "wait 0.1");
        Assert.True(Drew("\"500\"") && Drew("\"0\""));
        Play("wait 7");
        // 500 and 20 a head shot; 5 coins a head shot and 10 a point of accuracy (10).
        Assert.True(Drew("\"520\"") && Drew("\"105\""));
        Assert.Equal((520, 105), (PlayerPrefs.GetInt(AppLevelData.BEST_SCORE_KEY, 0), PlayerPrefs.GetInt(AppLevelData.COINS_KEY, 0)));
        Assert.Equal(500, LeaderBoards.GetBestScore());
    }

    [Fact]
    public void TimeOutShowsLevelFailedWithOneAdAndItsMenuAndRestart()
    {
        Player.Start();
        // 120 s, the round's timeDuration, is 3600 frames.
        Play("wait 120");
        Assert.True(Drew("LevelFailedBg"));
        Assert.Equal(1, Calls("displayInterstitial"));
        Play("tap 640 300");
        Assert.Equal(0, Application.loadedLevel);
        Player.Start();
        Play("wait 120", "tap 640 490", "wait 0.1");
        Assert.True(Drew("\"00:01:59\""));
    }

    [Fact]
    public void WithTheLeaderboardDownAWinGoesStraightToGameOver()
    {
        LeaderBoards.CreatePlayer("Bo");
        LeaderBoards.CreateScore("Bo", 700);
        Player.Start();
        // This is swapped after Player.Start; no server answers the new port, and the test expects
        // OverAllTopScore to keep 700 in the shared round.
        LeaderBoards.ServerUrl = FreeUrl();
        Play(Pause, "tap 640 520");
        Win();
        Assert.True(Drew("GameOverBg"));
        Assert.Equal(700, round.OverAllTopScore);
    }

    [Fact]
    public void LeaderBoardsRefusesATakenNameAndGivesTheBestOfAllPlayers()
    {
        Assert.Equal(0, LeaderBoards.GetBestScore());
        Assert.True(LeaderBoards.CreatePlayer("Ann"));
        Assert.False(LeaderBoards.CreatePlayer("Ann"));
        LeaderBoards.CreatePlayer("Bo");
        LeaderBoards.CreateScore("Ann", 300);
        LeaderBoards.CreateScore("Bo", 900);
        // AddOrUpdate keeps Math.Max(900, 400) for Bo, so the best of all players is max(300, 900)
        // = 900.
        LeaderBoards.CreateScore("Bo", 400);
        Assert.Equal(900, LeaderBoards.GetBestScore());
    }

    [Fact]
    public void TouchScreenValIgnoresATouchOutsideItsArea()
    {
        // The area covers GUI x 0 to 640 and y 144 to 720; screen (700, 300) is GUI (700, 420), to
        // the right of the area.
        TouchScreenVal area = new TouchScreenVal(new Rect(0, 144, 640, 576));
        Input.touches = new[] { new Touch { position = new Vector2(700, 300), deltaPosition = new Vector2(5, 5) } };
        Assert.Equal(Vector2.zero, area.OnDragDirection(true));
        // Screen y 700 is GUI y 20, above the area.
        Input.touches = new[] { new Touch { position = new Vector2(300, 700) } };
        Assert.False(area.OnTouchPress());
        Assert.Equal(Vector2.zero, area.OnTouchDirection(false));
    }
}

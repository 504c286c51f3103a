using UnityEngine;

/// <summary>
/// The round of the level, kept across scene loads, with the PlayerPrefs keys of the game.
/// </summary>
public class AppLevelData
{
    #region Variables
    public const string GAME_INDEX = "GameIndex";
    public const string PLAYER_EXISTS_KEY = "PlayerExists";
    public const string PLAYER_NAME_KEY = "PlayerName";
    public const string COINS_KEY = "Coins";
    public const string BEST_SCORE_KEY = "BestScore";
    private static AppLevelData instance;
    public int Killed;
    public int HeadShots;
    public int target;
    public int timeDuration;
    public int Accuracy;
    public int score;
    public int coins;
    public int OverAllTopScore;
    #endregion
    #region Methods
    public static AppLevelData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AppLevelData();
                instance.ResetData();
            }
            return instance;
        }
    }
    // The saved sound setting: 1 (the default) is on, 0 off.
    public bool VolumeOn
    {
        get { return PlayerPrefs.GetInt("VolumeOn", 1) == 1; }
    }
    // A new round: no kills, 5 to make within 120 seconds.
    public void ResetData()
    {
        Killed = 0;
        HeadShots = 0;
        Accuracy = 0;
        score = 0;
        coins = 0;
        target = 5;
        timeDuration = 120;
    }
    #endregion
}

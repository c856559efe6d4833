/// <summary>
/// The pages whose arrival AdsManager.SetStatus is told of; their numbers name them in the
/// settings' ad placements.
/// </summary>
public enum ReachedPage
{
    Menu,
    InGame,
    LevelComplete,
    LevelFail
}

public enum RewardType
{
    None,
    Coins,
    Unlock,
    WatchToResume
}

public enum AlertType
{
    None,
    Quit,
    Rate,
    Share,
    UnlockAllDinos,
    UnlockAllLevels
}

public static class GameEnums
{
    /// <summary>
    /// The coin balance's PlayerPrefs key, the one AddCoins writes.
    /// </summary>
    public const string Coins = "CoinsEarned";
}

/// <summary>
/// PlayerPrefs keys of the player's progress.
/// </summary>
public static class MyGameprefs
{
    public const string UnLckDino2 = "UnLckDino2";
    public const string UnLckDino3 = "UnLckDino3";
    public const string UnLckDino4 = "UnLckDino4";
    public const string UnLckDino5 = "UnLckDino5";
    public const string UnLckLevels1 = "UnLckLevels1";
    public const string UnLckLevels2 = "UnLckLevels2";
    public const string Current2Level = "Current2Level";
}

/// <summary>
/// Game settings. WWWJsonData may replace the two interstitial tables with remote values.
/// </summary>
public static class GameConfigSelf
{
    /// <summary>
    /// Highest unlocked level thresholds; each one reached moves to the next entry of
    /// GameTimesInteral, which therefore has one entry more.
    /// </summary>
    public static int[] GameLevelPoints = { 5, 10, 20 };
    /// <summary>
    /// Plays between interstitial ads for each band of GameLevelPoints.
    /// </summary>
    public static int[] GameTimesInteral = { 4, 3, 3, 2 };

    public static int Gold_Normal = 100;
    public static int Video_GetGold = 50;

    public static string Tip_NoGold = "Not enough gold!";
    public static string Tips_MaxLevel = "This is the last level. More levels are coming soon!";
    public static string Tips_NoneVideo = "No video available right now. Please try again later.";
}

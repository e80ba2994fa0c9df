/// <summary>
/// Analytics event names; each value is its field's name.
/// </summary>
public static class BuryingPointList
{
    /// <summary>
    /// The Buy_ and Used_ names come in pairs for the flower, pen and water items.
    /// </summary>
    public static string Buy_Flower = "Buy_Flower";
    public static string Buy_Pen = "Buy_Pen";
    public static string Buy_Water = "Buy_Water";
    public static string Game_ClickRestartCount = "Game_ClickRestartCount";
    public static string Game_Start = "Game_Start";
    public static string Level_All_RestartCout = "Level_All_RestartCout";
    public static string Level_EnterCount = "Level_EnterCount";
    public static string Level_EnterNum = "Level_EnterNum";
    public static string Level_SucceedCount = "Level_SucceedCount";
    public static string Level_SucceedNum = "Level_SucceedNum";
    public static string Level_Succeed_Star_One = "Level_Succeed_Star_One";
    public static string Level_Succeed_Star_Two = "Level_Succeed_Star_Two";
    public static string Level_Succeed_Star_Three = "Level_Succeed_Star_Three";
    /// <summary>
    /// These are mutable statics, so assigning one changes the name every later reader gets.
    /// </summary>
    public static string ShowInterstitial = "ShowInterstitial";
    public static string Used_Flower = "Used_Flower";
    public static string Used_Pen = "Used_Pen";
    public static string Used_Water = "Used_Water";
    /// <summary>
    /// The Video_ names pair a click count with a success count for star, gold, prompt and score
    /// rewards, and the two turntable names do the same.
    /// </summary>
    public static string Video_GetStarClickCount = "Video_GetStarClickCount";
    public static string Video_GetStarSucceedCount = "Video_GetStarSucceedCount";
    public static string Video_GoldClickCount = "Video_GoldClickCount";
    public static string Video_GoldSucceedCount = "Video_GoldSucceedCount";
    public static string Video_PromptClickCount = "Video_PromptClickCount";
    public static string Video_PrompSucceedCount = "Video_PrompSucceedCount";
    public static string Video_ScoreClickCount = "Video_ScoreClickCount";
    public static string Video_ScoreSucceedCount = "Video_ScoreSucceedCount";
    public static string Video_TurnTableCount = "Video_TurnTableCount";
    public static string Video_TurnTableSucceedCount = "Video_TurnTableSucceedCount";
}

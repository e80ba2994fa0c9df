/*
 * Defines analytics event names as public static strings, each equal to its field name; SDKManager
 * logs Show_interstitial whenever it shows an interstitial.
 */
using System.Timers;

public class ZALBEDORPoints
{
    //进入玩法
    public static string Level = "Level";
    //游戏重新开始
    public static string Game_restart_click = "Game_restart_click";
    //激活弹框点击
    public static string AD_prompt_click = "AD_prompt_click";
    //激活激励广告成功
    public static string AD_prompt_succeed = "AD_prompt_succeed";
    //在进入游戏并完全开始时记录的事件
    public static string Gamestart = "Gamestart";
    //自然日内执行游戏玩法的次数
    public static string All_playgames = "All_playgames";
    //插屏广告
    public static string Show_interstitial = "Show_interstitial";

    public static string Show_interstitial_request = "Show_interstitial_request";
}

/*
 * Checks the progress rules behind the menus: the selected level and advancing to the next one,
 * gold changes, default and selected items, and the interstitial counter and interval. Each test
 * seeds PlayerPrefs, boots the game and asserts on stored values, the views and log entries. The
 * interstitial tests count ad lines in the engine log, and one of them swaps in an ad bridge that
 * never has an ad, resetting StarkADManager.Bridge to null afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Stark.Library;
using UnityEngine;
using Xunit;

/// <summary>Rules under the menu jobs: selected level and next level, gold, items, interstitial interval.</summary>
public class ProgressRuleTests : GameTest
{
    static int InterstitialsShown()
    {
        // Counts the bridge's log lines, which grow by one for each interstitial shown.
        return Engine.Log.Count(l => l.Contains("StandInBridge: interstitial ad shown"));
    }

    static void Restart()
    {
        Click("BtnRestart");
        // The half-second wait lets the level reload before the play view is checked.
        Run("wait 0.5");
        Assert.True(IsOpen<PlayView>());
    }

    [Fact]
    public void SelectedLevelIsClampedAndNextGameStopsAtTheLastLevel()
    {
        PlayFirstLevel();
        // NextGame returns true while there is a next level, and 2 s later level 2 is loaded and
        // stored as selected.
        Assert.True(GameControl.Instance.NextGame());
        Run("wait 2");
        Assert.Equal("Level 2", TextOf(View<PlayView>(), "lblLevel"));
        Assert.Equal("map2(Clone)", GameControl.Instance.curMap.name);
        Assert.Equal(2, PlayerPrefs.GetInt("NowSelectLevel_", 0));

        // Selecting level 9 is clamped to 4, the last level, both in memory and in PlayerPrefs.
        Levels.NowSelectLevel = 9;
        Assert.Equal(4, Levels.NowSelectLevel);
        Assert.Equal(4, PlayerPrefs.GetInt("NowSelectLevel_", 0));
        Restart();
        MapElement lastMap = GameControl.Instance.curMap;
        Assert.Equal("map4(Clone)", lastMap.name);

        // On the last level NextGame returns false and shows the max-level tip. Even after the
        // wait, the level and the map stay the same.
        Assert.False(GameControl.Instance.NextGame());
        TipsView tips = UnityEngine.Object.FindObjectOfType<TipsView>();
        Assert.True(tips.gameObject.activeInHierarchy);
        Assert.Equal(GameConfigSelf.Tips_MaxLevel, tips.lblText.text);
        Run("wait 2");
        Assert.Equal(4, Levels.NowSelectLevel);
        Assert.Same(lastMap, GameControl.Instance.curMap);
        Assert.Equal("Level 4", TextOf(View<PlayView>(), "lblLevel"));
    }

    [Fact]
    public void DoConsumeAddsResetsAndRefusesANegativeResult()
    {
        Boot();
        List<object> announced = new List<object>();
        EventDispatcher.Instance.AddListenerTrigger("Event_GoldChange", announced.Add);
        GameManager gm = GameManager.Instance;

        // Gold starts at 100, so adding 50 gives 150. Taking 151 would make it negative, so the
        // call is refused, and with the third argument set a change of -1 is refused too.
        Assert.True(gm.DoConsume(ItemType.Gold, 50));
        Assert.Equal(150, gm.Gold);
        Assert.False(gm.DoConsume(ItemType.Gold, -151));
        Assert.False(gm.DoConsume(ItemType.Gold, -1, true));
        Assert.Equal(150, gm.Gold);
        Assert.Equal("150", TextOf(View<StartView>(), "lblGoldValue"));
        Assert.Equal(150, PlayerPrefs.GetInt("Player_Gold_", 0));

        Assert.True(gm.DoConsume(ItemType.Gold, -150));
        Assert.Equal(0, gm.Gold);
        Assert.True(gm.DoConsume(ItemType.Gold, 30, true));
        Assert.Equal(30, gm.Gold);
        Assert.Equal("30", TextOf(View<StartView>(), "lblGoldValue"));
        Assert.Equal(30, PlayerPrefs.GetInt("Player_Gold_", 0));
        // Only successful changes announce the new total; the refused calls add nothing.
        Assert.Equal(new object[] { 150, 0, 30 }, announced);
    }

    [Fact]
    public void DefaultsAreOwnedAndSelectedAndSelectingReplacesOnlyTheSameType()
    {
        // Owning item 8 is seeded directly, and the defaults 1, 4 and 7 are added to it.
        PlayerPrefs.SetInt("Player_IsHave_8", 1);
        Boot();
        Assert.Equal(new[] { 1, 4, 7 }, Items.listData.Where(i => i.IsSelect).Select(i => i.Data.ID));
        Assert.Equal(new[] { 1, 4, 7, 8 }, Items.listData.Where(i => i.IsHave).Select(i => i.Data.ID));
        Assert.Equal(1, PlayerPrefs.GetInt("Player_Select_Flower_ID_", 0));
        Assert.Equal(4, PlayerPrefs.GetInt("Player_Select_Water_ID_", 0));
        Assert.Equal(7, PlayerPrefs.GetInt("Player_Select_Pen_ID_", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("Player_IsHave_1", 0));

        Click("btnShop");
        Click("btnPen");
        Click("PenItem2");
        // Selecting pen 8 replaces only pen 7, leaving the flower and water choices unchanged. The
        // choice survives a quit and reboot.
        Assert.Equal(new[] { 1, 4, 8 }, Items.listData.Where(i => i.IsSelect).Select(i => i.Data.ID));
        Assert.Equal(8, PlayerPrefs.GetInt("Player_Select_Pen_ID_", 0));

        Quit();
        Boot();
        Assert.Equal(new[] { 1, 4, 8 }, Items.listData.Where(i => i.IsSelect).Select(i => i.Data.ID));
        Assert.Equal(new[] { 1, 4, 7, 8 }, Items.listData.Where(i => i.IsHave).Select(i => i.Data.ID));
        Assert.Equal(8, Items.GetSelectData(ItemTempType.Pen).Data.ID);
    }

    [Theory]
    [InlineData(4, 4)]
    [InlineData(5, 3)]
    [InlineData(20, 2)]
    public void InterstitialIntervalFollowsTheHighestUnlockedLevel(int maxLevel, int interval)
    {
        PlayerPrefs.SetInt("MaxUnLockLevel_", maxLevel);
        PlayerPrefs.SetInt("GameTimes_Intersti", 10);
        // The first play only raises the counter from 10 to 11 and shows no ad.
        PlayFirstLevel();
        Assert.Equal(0, InterstitialsShown());
        Assert.Equal(11, PlayerPrefs.GetInt("GameTimes_Intersti", 0));

        List<int> shownAtPlay = new List<int>();
        for (int play = 1; play <= interval + 1; play++)
        {
            int before = InterstitialsShown();
            Restart();
            if (InterstitialsShown() > before)
            {
                shownAtPlay.Add(play);
            }
        }
        // Ads come on restart 1 and restart interval + 1. For example, with interval 3 (max level
        // 5) they come on restarts 1 and 4 and on none in between, and the counter ends at 0.
        Assert.Equal(new[] { 1, interval + 1 }, shownAtPlay);
        Assert.Equal(0, PlayerPrefs.GetInt("GameTimes_Intersti", -1));
    }

    [Fact]
    public void InterstitialCounterKeepsGrowingWhileNoAdIsReady()
    {
        PlayerPrefs.SetInt("GameTimes_Intersti", 10);
        PlayFirstLevel();
        // From now on no ad is ever ready, so the counter keeps rising: 11 after the first play,
        // then 12 and 13.
        StarkADManager.Bridge = new NoAdBridge();
        try
        {
            Restart();
            Restart();
            Assert.Equal(13, PlayerPrefs.GetInt("GameTimes_Intersti", 0));
            // The readiness check is logged as false, and no show call is logged.
            Assert.Contains(Engine.Log, l => l.Contains("MachbirdSDK.LogAdvReady") && l.Contains("INTERSTITIAL") && l.Contains("False"));
            Assert.DoesNotContain(Engine.Log, l => l.Contains("StarkADManager.ShowInterstitialAd"));
        }
        finally
        {
            StarkADManager.Bridge = null;
        }
    }

    /// <summary>An ad network that never has an ad to show.</summary>
    class NoAdBridge : IBridge
    {
        public void Init() { }
        public void SetStarkConsentEnable(bool enable) { }
        public bool GetStarkConsentEnable() { return true; }
        public void SetLoadInterstitialAdListener(Action onSuccess, Action<string> onFail) { }
        public void LoadInterstitialAd() { }
        public bool IsInterstitialAdReady() { return false; }
        public void SetShowInterstitialAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed) { }
        public void ShowInterstitialAd() { }
        public void SetLoadRewardAdListener(Action onSuccess, Action<string> onFail) { }
        public void LoadRewardAd() { }
        public bool IsRewardAdReady() { return false; }
        public void SetShowRewardAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed, Action onAdReward) { }
        public void ShowRewardAd() { }
        public void Destroy() { }
    }
}

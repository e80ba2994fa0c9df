/*
 * Drives the game through its screens to check what follows a win: the score-screen buttons, the
 * video reward, shop purchases and colour selection, the prize wheel, the star-up and get-gold
 * screens, and ad loading and reporting. Each test starts the game with Boot or PlayFirstLevel,
 * sometimes after seeding saved values or the random generator, then acts with Click, Press or Run
 * and inspects views, saved values and the engine log. The helpers Win, Press and
 * LeaveOnlyWheelInPool are shared; Win needs a level already running. Several tests assume a
 * starting balance of 100 gold.
 */
using System.Collections.Generic;
using System.Linq;
using LocalModels.Bean;
using Stark.Library;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 10-15: score screen, shop, prize wheel, star-up and get-gold screens, ads and analytics.</summary>
public class RewardTests : GameTest
{
    /// <summary>Wins the running level with a stroke away from the candy's fall path.</summary>
    internal static ScoreView Win(params float[] stroke)
    {
        // Callers may pass their own stroke, as the level-4 case does; otherwise this fixed
        // four-number stroke is drawn.
        Draw(stroke.Length > 0 ? stroke : new[] { -2.2f, 1f, -1.2f, 1f });
        // Five seconds of frames let the candy fall and the score screen open before the assert
        // looks for it.
        Run("wait 5");
        Assert.True(IsOpen<ScoreView>());
        return View<ScoreView>();
    }

    /// <summary>Presses a button of the screen without running frames, to see what shows at once.</summary>
    internal static void Press(string name)
    {
        // Invoking onClick directly skips the frames that Click runs, so a short-lived result such
        // as the gold tween can still be found right after the handler.
        ScreenPrinter.Buttons().First(b => b.name == name).onClick.Invoke();
    }

    /// <summary>Makes the wheel the only video reward left: every reward-table item is owned; default item 1
    /// (not in the table) is not, so not every item is owned and the pool holds only the wheel.</summary>
    internal static void LeaveOnlyWheelInPool()
    {
        foreach (int id in new[] { 2, 3, 5, 6, 8, 9 })
        {
            Items.GetDataByID(id).IsHave = true;
        }
        // Forcing item 1 unowned keeps the all-owned case, which pays gold instead, from being
        // reached.
        Items.GetDataByID(1).IsHave = false;
    }

    [Theory]
    [InlineData(1, "btnNextLevel", "[PlayView]", "lblLevel: Level 2")]
    [InlineData(4, "btnNextLevel", "[ScoreView]", "lblText: " + "This is the last level. More levels are coming soon!")]
    [InlineData(1, "btnReStart", "[PlayView]", "lblLevel: Level 1")]
    [InlineData(1, "btnHome", "[StartView]", "btnStartGame")]
    [InlineData(1, "btnLevel", "[LevelView]", "btnHome")]
    [InlineData(1, "AddGold", "[ShopView]", "Get Gold")]
    public void ScoreScreenButtonsLeadOn(int level, string button, string view, string shown)
    {
        // Saving the level and one less as the unlock level before Boot places the game on the
        // chosen level; level 1 saves MaxUnLockLevel 0.
        PlayerPrefs.SetInt("NowSelectLevel_", level);
        PlayerPrefs.SetInt("MaxUnLockLevel_", level - 1);
        Boot();
        Click("btnStartGame");
        Run("wait 1");
        // Level 4 is won with its own stroke; every other level uses the default one.
        ScoreView score = level == 4 ? Win(1f, 0f, 2f, 0f) : Win();
        Assert.Equal("Level " + level, TextOf(score, "lblLevel"));
        Assert.True(Child(score, "GroupVideoReward").activeInHierarchy);

        // The expected text is searched in the click output and the later screen together, since
        // it may show in either.
        string clicked = Click(button);
        string screen = Run("wait 1");

        Assert.Contains(view, screen);
        Assert.Contains(shown, clicked + screen);
        // Only the last-level case stays on the score screen; every other button must close it.
        Assert.Equal(view == "[ScoreView]", IsOpen<ScoreView>());
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ScoreVideoRewardGivesAnItemOrGoldOnceAllAreOwned(bool allOwned)
    {
        PlayFirstLevel();
        if (allOwned)
        {
            // Every item except the wheel is marked owned, which must turn the video reward into
            // gold.
            Items.listData.ForEach(i => i.IsHave = i.Type != ItemTempType.Turntable);
        }
        // A seed whose draw is an item, not the wheel (the wheel has its own test).
        Random.InitState(3);
        ScoreView score = Win();
        // The IDs owned before the click let the item branch pick out exactly one newly won item.
        int[] owned = Items.listData.Where(i => i.IsHave).Select(i => i.Data.ID).ToArray();
        int gold = GameManager.Instance.Gold;
        // An ad that another screen started pays nothing here.
        SDKManager.Instance.ShowRewardAd();
        Assert.Null(Object.FindObjectOfType<RewardBoxView>());

        Click("btnVideoReward");

        RewardBoxView box = Object.FindObjectOfType<RewardBoxView>();
        Assert.True(box.gameObject.activeSelf);
        if (allOwned)
        {
            string amount = TextOf(score, "lblRewardGoldValue");
            // The paid amount must be one of the three gold rewards; the box shows the same
            // figure, and it is added once to gold and saved.
            Assert.Contains(amount, new[] { "50", "100", "200" });
            Assert.Equal(amount, box.lblGoldValue.text);
            Assert.Equal(gold + int.Parse(amount), GameManager.Instance.Gold);
            Assert.Equal(GameManager.Instance.Gold, PlayerPrefs.GetInt("Player_Gold_"));
        }
        else
        {
            ItemTempData won = Assert.Single(Items.listData, i => i.IsHave && !owned.Contains(i.Data.ID));
            // The won item's Type indexes the panels in the order flower, water, pen, so Type 1
            // must show RewardWater.
            Assert.True(Child(score, new[] { "RewardFlower", "RewardWater", "RewardPen" }[(int)won.Type]).activeSelf);
            Assert.Equal(1, PlayerPrefs.GetInt("Player_IsHave_" + won.Data.ID));
            // An item reward leaves gold untouched.
            Assert.Equal(gold, GameManager.Instance.Gold);
        }
        Click("btnOk");
        // Closing the box hides the video reward group, so the reward cannot be claimed again.
        Assert.False(Child(score, "GroupVideoReward").activeSelf);
    }

    [Fact]
    public void ShopBuysSelectsAndSellsGoldForAnAd()
    {
        Boot();
        // AddGold on the start screen opens the shop; Home returns to the start screen so the shop
        // button can be checked too.
        Click("AddGold");
        Click("btnHome");
        Assert.True(IsOpen<StartView>());
        Click("btnShop");
        ShopView shop = View<ShopView>();
        Assert.True(IsOpen<ShopView>());
        foreach (string tab in new[] { "Flower", "Pen", "Water" })
        {
            Click("btn" + tab);
            // After each tab click exactly one list is active, and it is the one named after the
            // tab.
            Assert.Equal(new[] { tab + "List" }, new[] { "WaterList", "FlowerList", "PenList" }.Where(n => shop.transform.Find(n).gameObject.activeSelf));
            ShopItemBase[] shown = shop.transform.Find(tab + "List").GetComponentsInChildren<ShopItemBase>();
            Assert.Equal(3, shown.Length);
            // All three items share one parent row.
            Assert.Single(shown.Select(i => i.transform.parent).Distinct());
            // Three items make one row of three.
            Assert.Single(shop.transform.Find(tab + "List").GetComponentsInChildren<SuperScrollView.LoopListViewItem2>(), r => r.transform.parent.name == "Content");
        }
        // With 100 gold the 100-gold price shows white and the dearer third item's price red,
        // marking what cannot be bought.
        Assert.Equal("100", TextOf(shop, "lblMoneyW2"));
        Assert.Equal(Color.white, shop.GetComponentsInChildren<Text>().First(t => t.name == "lblMoneyW2").color);
        Assert.Equal(Color.red, shop.GetComponentsInChildren<Text>().First(t => t.name == "lblMoneyW3").color);

        // Buying the second water item (ID 5) spends all 100 gold, marks it owned and saved, shows
        // a reward box in its colour and turns the price label into Use.
        Click("WaterItem2");
        Assert.Equal("0", TextOf(shop, "lblGoldValue"));
        Assert.True(Items.GetDataByID(5).IsHave);
        Assert.Equal(1, PlayerPrefs.GetInt("Player_IsHave_5"));
        RewardBoxView box = Object.FindObjectOfType<RewardBoxView>();
        Assert.Equal(CommonTools.HexToColor("FF7BAC"), box.picRewardWater.color);
        Assert.Equal("Use", TextOf(shop, "lblMoneyW2"));
        Click("btnOk");

        // Clicking an owned item selects it: the choice is saved, the default selection (ID 4) is
        // cleared, and the colour goes to both the cup material and the metaball plane.
        Click("WaterItem2");
        Assert.Equal(5, PlayerPrefs.GetInt("Player_Select_Water_ID_"));
        Assert.True(Items.GetDataByID(5).IsSelect && !Items.GetDataByID(4).IsSelect);
        Assert.True(Child(shop, "picSelectW2").activeSelf && !Child(shop, "picSelectW1").activeSelf);
        Assert.Equal(CommonTools.HexToColor("FF7BAC"), GameControl.Instance.mainCoffeeAni.waterMaterial.GetColor("_Color"));
        Assert.Equal(CommonTools.HexToColor("FF7BAC"), GameControl.Instance.metaballPlane.material.GetColor("_Color"));

        // The balance is 0 here, so after the shop's ad pays Video_GetGold the gold equals that
        // constant exactly.
        Click("Get Gold");
        Assert.Equal(GameConfigSelf.Video_GetGold, GameManager.Instance.Gold);
        Assert.Equal(GameConfigSelf.Video_GetGold.ToString(), TextOf(shop, "lblGoldValue"));
    }

    [Fact]
    public void WheelSpinsToTheSlotWhoseCumulativeWeightHoldsTheDrawAndPaysItsGold()
    {
        PlayFirstLevel();
        LeaveOnlyWheelInPool();
        ScoreView score = Win();
        Assert.True(Child(score, "RewardTurntable").activeSelf);
        Click("btnVideoReward");
        Run("wait 1");
        Assert.False(Child(score, "GroupVideoReward").activeSelf);
        TurntableView wheel = View<TurntableView>();
        Assert.True(IsOpen<TurntableView>());
        // The six slot labels list each slot's gold in table order.
        Assert.Equal("10 20 30 50 100 200", string.Join(" ", Enumerable.Range(1, 6).Select(i => TextOf(wheel, "lblNum" + i))));
        GameObject close = Child(wheel, "BtnClose");
        IList<Turntable_Award> slots = DataModuleManager.Instance.GetDataModule<TurntableDataModule>().GetAllItems();
        // sum is the total weight; a draw in [0, sum) picks the slot whose cumulative span holds
        // it. If, say, the first two weights were 30 and 20, slot 1 would cover draws 30 to 49.
        int sum = slots.Sum(s => s.power);

        for (int slot = 0; slot < slots.Count; slot++)
        {
            // A seed whose draw in [0, sum) falls in this slot's span of the cumulative weights.
            int low = slots.Take(slot).Sum(s => s.power);
            // Searches seeds 0 to 9999 for one whose first Random.Range(0, sum) lands in this
            // slot's span; First throws if none does.
            int seed = Enumerable.Range(0, 10000).First(s =>
            {
                Random.InitState(s);
                int draw = Random.Range(0, sum);
                return draw >= low && draw < low + slots[slot].power;
            });
            int gold = GameManager.Instance.Gold;
            // Re-seeding right before the click makes the wheel's draw repeat the one just found.
            Random.InitState(seed);

            Click("BtnStart");
            // The video button stays hidden while the wheel turns.
            Assert.False(Child(wheel, "BtnVideo").activeSelf);
            Run("wait 2.5");
            Assert.Equal(slot, wheel.mIndex);
            // Slots are 60 degrees apart, so slot k stops at 60k degrees, compared to one decimal
            // place.
            Assert.Equal(60f * slot, Child(wheel, "GroupRotate").transform.localEulerAngles.z, 1);
            Assert.Equal(gold + slots[slot].num, GameManager.Instance.Gold);
            Assert.Equal(GameManager.Instance.Gold.ToString(), TextOf(wheel, "lblGoldValue"));
            // After the spin the video button shows at once, but the close button only after two
            // more seconds.
            Assert.True(Child(wheel, "BtnVideo").activeSelf);
            Assert.False(close.activeSelf);
            Run("wait 2");
            Assert.True(close.activeSelf);
            // Every slot but the last buys another spin with BtnVideo, which hides both buttons
            // and enables BtnStart again; after the last slot only the close button is used.
            if (slot < slots.Count - 1)
            {
                Click("BtnVideo");
                Assert.False(Child(wheel, "BtnVideo").activeSelf || close.activeSelf);
                Assert.True(wheel.transform.Find("BtnStart").GetComponent<Button>().enabled);
            }
        }
        Click("BtnClose");
        Run("wait 1");
        Assert.False(IsOpen<TurntableView>());
        Assert.True(IsOpen<ScoreView>());
    }

    [Fact]
    public void SpentSpinButtonAndButtonsUnderTheWheelTakeNoClick()
    {
        PlayFirstLevel();
        LeaveOnlyWheelInPool();
        Win();
        Click("btnVideoReward");
        Run("wait 1");
        int gold = GameManager.Instance.Gold;
        Click("BtnStart");
        // While the wheel turns, the start button is scaled to 0: a second press must not start a second paid spin.
        Assert.Contains("not clickable", Run("click BtnStart"));
        string screen = Run("wait 2.5");
        TurntableView wheel = View<TurntableView>();
        // mIndex is the slot the wheel stopped on; gold rose by exactly that slot's value, so the
        // double press paid for one spin only.
        Assert.Equal(gold + DataModuleManager.Instance.GetDataModule<TurntableDataModule>().GetAllItems()[wheel.mIndex].num, GameManager.Instance.Gold);
        gold = GameManager.Instance.Gold;

        // After the spin BtnStart stays non-interactable, and score-screen buttons under the wheel
        // are not clickable, so neither click changes gold.
        Assert.Contains("BtnStart (not interactable)", screen);
        Assert.Contains("[-] btnNextLevel", screen);
        Assert.Contains("not clickable", Run("click BtnStart"));
        Assert.Contains("not clickable", Run("click btnNextLevel"));
        Assert.Equal(gold, GameManager.Instance.Gold);
        Assert.True(IsOpen<TurntableView>());
    }

    [Theory]
    [InlineData("btnSkip", 2)]
    [InlineData("btnCollect", 3)]
    public void StarUpScreenRecordsTwoCrownsOrThreeThroughAnAd(string button, int crowns)
    {
        Boot();
        // The screen is opened on its own, without playing, and records its result for level 1.
        UIManager.Instance.OpenUI("StarUpView", "Prefabs/UI/", null, null);
        Click(button);

        Assert.False(IsOpen<StarUpView>());
        ScoreView score = View<ScoreView>();
        Assert.True(IsOpen<ScoreView>());
        // Skip records two crowns and the ad button three; the count is shown, stored on level 1
        // and saved, and level 2 unlocks.
        Assert.Equal(crowns, Enumerable.Range(1, 3).Count(i => Child(score, "picCrown" + i).activeSelf));
        Assert.Equal(crowns, Levels.GetDataByID(1).CrownCount);
        Assert.Equal(crowns, PlayerPrefs.GetInt("LevelCrownCount_1_"));
        Assert.Equal(1, LevelDataModule.MaxUnLockLevel);
        Assert.True(Levels.GetDataByID(2).IsUnLock);
    }

    [Theory]
    [InlineData("btnSkip", 0)]
    [InlineData("btnCollect", 50)]
    public void GetGoldScreenPaysForAnAdOrCloses(string button, int added)
    {
        Boot();
        UIManager.Instance.OpenUI("GetGoldView", "Prefabs/UI/", null, null);
        // Press rather than Click, so the gold tween can be seen before any frame runs.
        Press(button);

        Assert.False(IsOpen<GetGoldView>());
        Assert.Equal(100 + added, GameManager.Instance.Gold);
        Assert.Equal(100 + added, PlayerPrefs.GetInt("Player_Gold_"));
        // A gold tween appears only when gold is paid, and it is gone after 1.5 seconds.
        Assert.Equal(added > 0, Object.FindObjectOfType<GetGoldTween>() != null);
        Run("wait 1.5");
        Assert.Null(Object.FindObjectOfType<GetGoldTween>());
        if (added > 0)
        {
            Assert.Equal(GameConfigSelf.Video_GetGold, added);
            // A paid ad reports three events in turn: content shown, rewarded and closed.
            Assert.Contains("MachbirdSDK.LogAdvContentShow \"\" REWARD", string.Join("\n", Engine.Log));
            Assert.Contains("MachbirdSDK.LogAdvRewarded \"\"", string.Join("\n", Engine.Log));
            Assert.Contains("MachbirdSDK.LogAdvClose \"\" REWARD", string.Join("\n", Engine.Log));
        }
    }

    [Fact]
    public void AdsAreLoadedShownAndReported()
    {
        // From a saved count of 4, the first start shows no interstitial and the second does,
        // after which the count is reset to 0.
        PlayerPrefs.SetInt("GameTimes_Intersti", 4);
        Boot();
        Assert.Contains("[Log] StandInBridge: interstitial ad loaded", Engine.Log);
        Assert.Contains("[Log] StandInBridge: reward ad loaded", Engine.Log);
        Click("btnStartGame");
        Assert.DoesNotContain("[Log] StandInBridge: interstitial ad shown", Engine.Log);
        Click("BtnHome");
        Run("wait 1");
        // Clearing the log keeps only the second start's entries.
        Engine.Log.Clear();

        Click("btnStartGame");

        string log = string.Join("\n", Engine.Log);
        Assert.Contains("StandInBridge: interstitial ad shown", log);
        Assert.Contains("MachbirdSDK.LogAdvContentShow \"\" INTERSTITIAL", log);
        Assert.Contains("MachbirdSDK.LogAdvClose \"\" INTERSTITIAL", log);
        Assert.Contains("MachbirdSDK.LogByFlurry ShowInterstitial", log);
        // A new interstitial is loaded after the shown one, as the last load entry follows the
        // show entry.
        Assert.True(log.IndexOf("interstitial ad shown") < log.LastIndexOf("StandInBridge: interstitial ad loaded"));
        Assert.Equal(0, PlayerPrefs.GetInt("GameTimes_Intersti"));
    }

    [Theory]
    [InlineData("GetGoldView", "btnCollect")]
    [InlineData("StarUpView", "btnCollect")]
    [InlineData("ShopView", "Get Gold")]
    [InlineData("ScoreView", "btnVideoReward")]
    public void NoAdReadyShowsATipAndGivesNothing(string view, string button)
    {
        Boot();
        UIManager.Instance.OpenUI(view, "Prefabs/UI/", null, null);
        // The loaded reward ad is used up outside the game, so none is ready.
        StarkADManager.SetShowRewardAdListener(null, null, null, null);
        StarkADManager.ShowRewardAd();

        string screen = Click(button);

        // Each screen stays open with the no-video tip, gold stays at 100 and no reward is
        // reported.
        Assert.Contains("lblText: " + GameConfigSelf.Tips_NoneVideo, screen);
        Assert.Contains("[" + view + "]", screen);
        Assert.Equal(100, GameManager.Instance.Gold);
        Assert.DoesNotContain(Engine.Log, l => l.Contains("LogAdvRewarded"));
    }
}

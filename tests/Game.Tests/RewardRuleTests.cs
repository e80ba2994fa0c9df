using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Rules under the reward jobs: a purchase without enough gold, the video reward pool.</summary>
public class RewardRuleTests : GameTest
{
    [Fact]
    public void PurchaseWithTooLittleGoldShowsTipAndChangesNothing()
    {
        Boot();
        Click("btnShop");
        ShopView shop = View<ShopView>();

        string screen = Click("WaterItem3");

        Assert.Contains("lblText: " + GameConfigSelf.Tip_NoGold, screen);
        Assert.Equal(100, GameManager.Instance.Gold);
        Assert.Equal("100", TextOf(shop, "lblGoldValue"));
        Assert.False(Items.GetDataByID(6).IsHave);
        Assert.Equal(0, PlayerPrefs.GetInt("Player_IsHave_6", 0));
        Assert.Null(Object.FindObjectOfType<RewardBoxView>());
        Assert.Equal("200", TextOf(shop, "lblMoneyW3"));
        Assert.Equal(Color.red, shop.GetComponentsInChildren<Text>().First(t => t.name == "lblMoneyW3").color);
    }

    [Fact]
    public void VideoRewardPoolLeavesOutOwnedItemsKeepsTheWheelAndPaysGoldOnceAllAreOwned()
    {
        Boot();
        // Item 9 (a pen) is the only reward-table item left unowned; the wheel (10) stays in the pool even when owned.
        foreach (int id in new[] { 2, 3, 5, 6, 8, 10 })
        {
            Items.GetDataByID(id).IsHave = true;
        }
        Random.InitState(1);
        Assert.Equal(new[] { "Pen_03", "wheel" }, DrawRewards(30, score =>
            Child(score, "RewardTurntable").activeSelf ? "wheel"
            : Child(score, "RewardPen").activeSelf ? Child(score, "picRewardPen").GetComponent<Image>().sprite.name
            : "other"));

        Items.GetDataByID(9).IsHave = true;
        Assert.Equal(new[] { "100", "200", "50" }, DrawRewards(30, score =>
            Child(score, "RewardGold").activeSelf && !Child(score, "GroupFree").activeSelf
                ? TextOf(score, "lblRewardGoldValue") : "other"));
    }

    /// <summary>Opens the score screen n times; each opening draws one video reward, described by describe.</summary>
    static string[] DrawRewards(int n, System.Func<ScoreView, string> describe)
    {
        SortedSet<string> seen = new SortedSet<string>(System.StringComparer.Ordinal);
        for (int i = 0; i < n; i++)
        {
            seen.Add(describe((ScoreView)UIManager.Instance.OpenUI("ScoreView", "Prefabs/UI/", null, null)));
        }
        return seen.ToArray();
    }
}

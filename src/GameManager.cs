/*
 * Holds diamond and gold counts and decides when to show interstitial ads. DoConsume adds a signed
 * amount, or sets it when isReset is true, and refuses negative results. Gold changes are
 * broadcast and saved to player prefs, diamond changes are not. A saved play counter is compared
 * against a threshold chosen by the highest unlocked level.
 */
using DG.Tweening;
using LitJson;
using UnityEngine;

public class GameManager : SingletonClass<GameManager>
{
	private int diamon;
	private int gold;

	public int Diamon
	{
		get { return diamon; }
	}

	public int Gold
	{
		get { return gold; }
	}

	/// <summary>
	/// A negative num spends. With gold 30 and num -50 the result is -20, so it returns false and
	/// gold is unchanged. The same case on diamonds sets them to 0 and returns false.
	/// </summary>
	public bool DoConsume(ItemType it, int num, bool isReset = false)
	{
		switch (it)
		{
			case ItemType.Diamon:
				int dNum = 0;
				if (isReset)
				{
					dNum = num;
				}
				else
				{
					dNum = diamon + num;
				}

				if (dNum < 0)
				{
					diamon = 0;
					return false;
				}

				diamon = dNum;
				break;
			case ItemType.Gold:
				int gNum = 0;
				if (isReset)
				{
					gNum = num;
				}
				else
				{
					gNum = gold + num;
				}

				if (gNum < 0)
				{
					return false;
				}

				gold = gNum;
				EventDispatcher.Instance.InvokeTrigger("Event_GoldChange", gNum);
				PlayerPrefsTools.SetData("Player_Gold_", gNum);
				break;
			default:
				return false;
		}

		return true;
	}

	/// <summary>
	/// The first CheckInterstitial on this instance only clears this flag and shows nothing.
	/// </summary>
	bool isFirstPlayThisTimes = true;
	public void SetGameTimes()
	{
		PlayerPrefsTools.SetData("GameTimes_Intersti", GetGameTimes_Intersti() + 1);
	}

	int GetGameTimes_Intersti()
	{
		return PlayerPrefsTools.GetInt("GameTimes_Intersti", 0);
	}

	void ClearGameTimes_Intersti()
	{
		PlayerPrefsTools.SetData("GameTimes_Intersti", 0);
	}

	public void CheckInterstitial()
	{
		if (isFirstPlayThisTimes)
		{
			isFirstPlayThisTimes = false;
			return;
		}
		var maxUnlockLevel = LevelDataModule.MaxUnLockLevel;
		int intervalIndex = 0;
		// Counts the level points already reached: with points {5, 10} and level 7 the index is 1.
		// GameTimesInteral therefore needs one more entry than GameLevelPoints.
		for (int i = 0; i < GameConfigSelf.GameLevelPoints.Length; i++)
		{
			if (maxUnlockLevel >= GameConfigSelf.GameLevelPoints[i])
				intervalIndex++;
		}

		int times = GameConfigSelf.GameTimesInteral[intervalIndex];
		if (GetGameTimes_Intersti() >= times)
		{
			// If no ad is ready, the counter is kept and a load is requested, so a later check can
			// show one.
			if (SDKManager.Instance.IsInterstitialAdReady(true))
			{
				SDKManager.LogClickZALBEDOR(ZALBEDORPoints.Show_interstitial_request);
				ClearGameTimes_Intersti();
				SDKManager.Instance.ShowInterstitialAd();
			}
			else
			{
				SDKManager.Instance.LoadInterstitialAd();
			}
		}
	}
}

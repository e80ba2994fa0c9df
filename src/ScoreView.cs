/*
 * Runs the level-result screen: on open it clears the game, fills the gold and level labels,
 * builds a weighted pool of video rewards, picks one to offer and restarts the screen's tweens.
 * SetCrownCount is called from outside and reveals crowns one at a time with sounds. The offered
 * reward is kept in videoRewardItem and rewardGoldValue from OnShowVideoReward until DoReward.
 * DoReward runs only after this view's own ad button started a rewarded ad and the shared
 * OnViewVideo event reports a reward. The buttons go on to the next level or restart it, or open
 * the home, level and shop screens inside a LoadMask.Load callback.
 */
using DG.Tweening;
using LocalModels.Bean;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ScoreView : UIMediator
{
    Text lblLevel;

    Button btnNextLevel;

    Button btnReStart;

    /// <summary>
    /// Three crown slots, filled in BindElement. PlayCrownSound indexes these together with
    /// crownTwns, so a crown count above three is out of range.
    /// </summary>
    CrownItem[] crownArray = new CrownItem[3];
    /// <summary>
    /// PlayCrownSound plays entry i for crown i, so the crown tweens must come first among the
    /// collected TweenScales.
    /// </summary>
    TweenScale[] crownTwns;

    Button btnHome;

    Text lblStarNum;

    Button btnLevel;

    Text lblGoldValue;

    /// <summary>
    /// Set only when this view starts a rewarded ad, so Reward events from ads started elsewhere
    /// grant nothing here. It is cleared once the reward has been granted.
    /// </summary>
    bool isClickVideo = false;

    GameObject groupVideoReward;
    Button btnVideoReward;

    GameObject objRewardGold;
    Text lblRewardGoldValue;
    GameObject objRewardWater;
    Image picRewardWater;
    GameObject objRewardFlower;
    Image picRewardFlower;
    GameObject objRewardPen;
    Image picRewardPen;
    Transform RewardTurntable;
    Button btnAddGold;
    GameObject objFree;
    Text lblRewardItemPrice;

    /// <summary>
    /// The offered item, or null when every item is owned and gold is offered instead. DoReward
    /// reads it to choose the turntable path or the box path.
    /// </summary>
    ItemTempData videoRewardItem;
    /// <summary>
    /// The gold amount offered in the all-owned case, picked from the pool by OnShowVideoReward.
    /// </summary>
    int rewardGoldValue;

    /// <summary>
    /// Weighted reward pool: each gold amount or item id appears once per point of its table
    /// Probability, so a uniform pick follows the weights.
    /// </summary>
    List<int> poolList = new List<int>();
    /// <summary>
    /// 绑定
    /// </summary>
    public override void BindElement()
    {
        base.BindElement();

        lblLevel = FindComponent<Text>("lblLevel");

        crownArray[0] = new CrownItem();
        crownArray[0].objItem = FindComponent<Transform>("CrownItem1").gameObject;
        crownArray[0].objCrownBg = FindComponent<Transform>("picCrownBg1").gameObject;
        crownArray[0].objCronwIcon = FindComponent<Transform>("picCrown1").gameObject;

        crownArray[1] = new CrownItem();
        crownArray[1].objItem = FindComponent<Transform>("CrownItem2").gameObject;
        crownArray[1].objCrownBg = FindComponent<Transform>("picCrownBg2").gameObject;
        crownArray[1].objCronwIcon = FindComponent<Transform>("picCrown2").gameObject;

        crownArray[2] = new CrownItem();
        crownArray[2].objItem = FindComponent<Transform>("CrownItem3").gameObject;
        crownArray[2].objCrownBg = FindComponent<Transform>("picCrownBg3").gameObject;
        crownArray[2].objCronwIcon = FindComponent<Transform>("picCrown3").gameObject;

        btnNextLevel = FindComponent<Button>("btnNextLevel");

        btnReStart = FindComponent<Button>("btnReStart");

        btnHome = FindComponent<Button>("btnHome");

        btnLevel = FindComponent<Button>("btnLevel");

        lblStarNum = FindComponent<Text>("lblStarValue");

        lblGoldValue = FindComponent<Text>("lblGoldValue");

        groupVideoReward = FindComponent<Transform>("GroupVideoReward").gameObject;
        btnVideoReward = FindComponent<Button>("btnVideoReward");

        objRewardGold = FindComponent<Transform>("RewardGold").gameObject;
        lblRewardGoldValue = FindComponent<Text>("lblRewardGoldValue");
        objRewardWater = FindComponent<Transform>("RewardWater").gameObject;
        picRewardWater = FindComponent<Image>("picRewardWater");
        objRewardFlower = FindComponent<Transform>("RewardFlower").gameObject;
        picRewardFlower = FindComponent<Image>("picRewardFlower");
        objRewardPen = FindComponent<Transform>("RewardPen").gameObject;
        picRewardPen = FindComponent<Image>("picRewardPen");
        objFree = FindComponent<Transform>("GroupFree").gameObject;
        lblRewardItemPrice = FindComponent<Text>("lblRewardItemPrice");

        // GetComponentsInChildren without includeInactive skips inactive objects, so only the
        // tweens active at bind time are collected.
        crownTwns = transform.GetComponentsInChildren<TweenScale>();

        RewardTurntable = FindComponent<Transform>("RewardTurntable");

        // Registered on every BindElement call and removed at destroy; OnOpen also calls the
        // handler directly, so the label is right even before any gold event.
        EventDispatcher.Instance.AddListenerTrigger("Event_GoldChange", OnGoldChange);

        SetBtnFunc(btnNextLevel, OnBtnNextLevelClick);
        SetBtnFunc(btnReStart, OnBtnReStartClick);
        SetBtnFunc(btnHome, OnBtnHomeClick);
        SetBtnFunc(btnLevel, OnBtnLevelClick);
        SetBtnFunc(btnVideoReward, OnBtnVideoRewardClick);

        btnAddGold = FindComponent<Button>("AddGold");
        SetBtnFunc(btnAddGold, OnBtnAddGold);
    }




    /// <summary>
    /// 打开界面
    /// </summary>
    public override void OnOpen()
    {
        base.OnOpen();
        GameControl.Instance.ClearGame();
        // Passes null because this handler ignores its argument and reads
        // GameManager.Instance.Gold.
        OnGoldChange(null);

        lblLevel.text = string.Format("Level {0}", DataModuleManager.Instance.GetDataModule<LevelDataModule>().NowSelectLevel);

        // The pool must be rebuilt before OnShowVideoReward picks from it, because items granted
        // since the last open drop out of it.
        InitVideoReward();

        OnShowVideoReward();

        // Shows the reward group again, which an earlier DoReward may have hidden.
        groupVideoReward.SetActive(true);
        MainControl.Instance.ChangeMonsterPos(MainControl.Pos.End);

        MainControl.Instance.ChangeScale();

        // Restarts every tween on the active children from its first frame, so the screen animates
        // again on each open.
        var tweeners = transform.GetComponentsInChildren<UITweener>();
        for (int i = 0; i < tweeners.Length; ++i)
        {
            if (null != tweeners[i])
            {
                tweeners[i].enabled = true;
                tweeners[i].ResetToBeginning();
            }
        }


        //播放视屏
        if (MIVITO.GameCenter.Scripts.Util.Singleton<MIVITO.GameCenter.Scripts.Video.PlayerController>.Instance != null)
        {
            MIVITO.GameCenter.Scripts.Util.Singleton<MIVITO.GameCenter.Scripts.Video.PlayerController>.Instance.Play();
        }
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public override void OnClose()
    {
        base.OnClose();
        MainControl.Instance.SetMonsterState(false);

        // Stops the playback that OnOpen started; both calls check the singleton for null first.
        if (MIVITO.GameCenter.Scripts.Util.Singleton<MIVITO.GameCenter.Scripts.Video.PlayerController>.Instance != null)
        {
            MIVITO.GameCenter.Scripts.Util.Singleton<MIVITO.GameCenter.Scripts.Video.PlayerController>.Instance.StopPlay();
        }
    }






    /// <summary>
    /// 回调钱发生变化的方法
    /// </summary>
    private void OnGoldChange(object value)
    {
        lblGoldValue.text = GameManager.Instance.Gold.ToString();
    }

    /// <summary>
    /// Hides all three crown icons, then the coroutine reveals the first crownCount of them;
    /// expects a value from 0 to 3.
    /// </summary>
    public void SetCrownCount(int crownCount)
    {
        for (int i = 0; i < crownArray.Length; i++)
        {
            crownArray[i].objCronwIcon.SetActive(false);
        }

        StartCoroutine(PlayCrownSound(crownCount));
    }

    /// <summary>
    /// Shows one crown every 0.2 seconds, then plays the pass sound 0.3 seconds after the last
    /// crown. For count 2 the crowns appear at 0.2 and 0.4 seconds and LevelPassed plays at 0.7;
    /// for count 0 only LevelPassed plays, at 0.3.
    /// </summary>
    IEnumerator PlayCrownSound(int count)
    {
        for (int i = 0; i < count; i++)
        {
            yield return new WaitForSeconds(0.2f);
            crownArray[i].objCronwIcon.SetActive(true);
            PlaySoundManager.Instance.PlayAudio("GetCrown");
            crownTwns[i].ResetToBeginning();
            crownTwns[i].PlayForward();
        }
        yield return new WaitForSeconds(0.3f);
        PlaySoundManager.Instance.PlayAudio("LevelPassed");
    }
    #region 点击事件
    void OnBtnNextLevelClick()
    {
        CommonTools.PlayButtonSound();

        // The screen closes only when NextGame reports success; otherwise it stays open.
        bool result = GameControl.Instance.NextGame();
        if (result)
        {
            StartCoroutine(YieldClose());
        }
    }

    void OnBtnReStartClick()
    {
        CommonTools.PlayButtonSound();

        GameControl.Instance.RestartGame();

        StartCoroutine(YieldClose());
    }

    /// <summary>
    /// The game call has already run when this starts; the menu closes half a second later.
    /// </summary>
    IEnumerator YieldClose()
    {

        yield return new WaitForSeconds(0.5f);

        ToCloseMenu();
    }

    void OnBtnHomeClick()
    {
        GameControl.Instance.isShowPromptLine = false;

        CommonTools.PlayButtonSound();

        LoadMask.Load(() =>
        {
            ToCloseMenu();
            UIManager.Instance.OpenUI(typeof(StartView).ToString(), "Prefabs/UI/");
            GameControl.Instance.ShowMainCoffeeAni(true);
        });
    }



    void OnBtnLevelClick()
    {
        CommonTools.PlayButtonSound();
        LoadMask.Load(() =>
        {
            UIManager.Instance.OpenUI(typeof(LevelView).ToString(), "Prefabs/UI/");
            ToCloseMenu();
        });
    }

    #endregion

    /// <summary>
    /// Listens for the rewarded-ad result while the view is registered; OnUnRegister removes the
    /// same handler.
    /// </summary>
    public override void OnRegister()
    {
        base.OnRegister();
        EventDispatcher.Instance.AddListenerTrigger("OnViewVideo", OnViewVideoCallBack);
    }
    public override void OnUnRegister()
    {
        base.OnUnRegister();
        EventDispatcher.Instance.RemoveListenerTrigger("OnViewVideo", OnViewVideoCallBack);
    }

    /// <summary>
    /// Removes the gold listener that BindElement added.
    /// </summary>
    private void OnDestroy()
    {
        EventDispatcher.Instance.RemoveListenerTrigger("Event_GoldChange", OnGoldChange);
    }

    /// <summary>
    /// 点击添加金币按钮
    /// </summary>
    private void OnBtnAddGold()
    {
        CommonTools.PlayButtonSound();

        LoadMask.Load(() =>
        {
            UIManager.Instance.OpenUI("ShopView", "Prefabs/UI/");
            ToCloseMenu();
        });
    }
    /// <summary>
    /// 点击视频领取奖励按钮
    /// </summary>
    private void OnBtnVideoRewardClick()
    {
        // videoRewardItem is null in the all-owned gold case.
        if(videoRewardItem != null && videoRewardItem.Type == ItemTempType.Turntable)
        {
            // The click is logged under the turntable counter or the score counter, depending on
            // the offered reward.
            FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Video_TurnTableCount, true);
        }
        else
        {
            FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Video_ScoreClickCount, true);
        }
        // The flag is set only when an ad is actually shown. With no ad ready, a tip appears and
        // no reward can follow.
        if (SDKManager.Instance.IsRewardAdReady(true))
        {
            isClickVideo = true;
            SDKManager.Instance.ShowRewardAd();
        }
        else
        {
            TipsView.ShowTips(GameConfigSelf.Tips_NoneVideo);
        }
    }

    /// <summary>
    /// The payload must be a VideoCallBack. The reward is granted only for a Reward result on an ad
    /// this view started, and the flag is cleared after DoReward, so a repeated Reward event grants
    /// nothing.
    /// </summary>
    private void OnViewVideoCallBack(object call)
    {
        VideoCallBack callBack = (VideoCallBack)call;
        if(callBack == VideoCallBack.Reward && isClickVideo)
        {
            DoReward();
            isClickVideo = false;
        }
    }

    /// <summary>
    /// 执行奖励领取
    /// </summary>
    private void DoReward()
    {
        // A turntable offer hides the group at once and opens TurntableView instead of granting
        // anything here.
        if (videoRewardItem != null && videoRewardItem.Type == ItemTempType.Turntable)
        {
            groupVideoReward.SetActive(false);

            FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Video_TurnTableSucceedCount, true);

            LoadMask.Load(() =>
            {
                UIManager.Instance.OpenUI("TurntableView", "Prefabs/UI/");
            });
            return;
        }
        else
        {
            FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Video_ScoreSucceedCount, true);

            // Computed before the item below is marked owned.
            bool isGetAll = CommonTools.IsGetAllItem();

            int itemIcon = 0;
            if (isGetAll)
            {
                // Gold path: rewardGoldValue goes to DoConsume for gold, and the box shows icon 3,
                // the gold case of ShowRewardType.
                GameManager.Instance.DoConsume(ItemType.Gold, rewardGoldValue);
                itemIcon = 3;
            }
            else
            {
                if (videoRewardItem != null)
                {
                    // Marking the item owned removes it from the pool the next time
                    // InitVideoReward runs.
                    videoRewardItem.IsHave = true;
                    itemIcon = (int)videoRewardItem.Type;
                }
            }

            // The group is hidden only when the reward box runs its callback. In the gold case no
            // icon name is passed.
            RewardBoxView.Show(videoRewardItem != null ? videoRewardItem.Data.Icon : null, itemIcon, rewardGoldValue, () =>
            {
                groupVideoReward.SetActive(false);
            });
        }
    }

    /// <summary>
    /// 初始化视频奖励随机池
    /// </summary>
    private void InitVideoReward()
    {
        // Cleared first, so entries don't build up across opens.
        poolList.Clear();
        bool isGetAll = CommonTools.IsGetAllItem();
        if (isGetAll)
        {
            var goldList = DataModuleManager.Instance.localModelManager.GetVideoReward_GoldModelInstance().GetAllElements();

            Dictionary<int, int> dicGold = new Dictionary<int, int>();
            for (int i = 0; i < goldList.Count; i++)
            {
                // Keyed by gold amount, so rows with the same amount keep only the last row's
                // Probability. For example, 50 with weight 3 and 100 with weight 1 give a pool of
                // 50, 50, 50, 100, so 50 is picked three times in four.
                dicGold[goldList[i].Gold] = goldList[i].Probability;
            }
            foreach (var element in dicGold)
            {
                for (int i = 0; i < element.Value; i++)
                {
                    poolList.Add(element.Key);
                }
            }
        }
        else
        {
            var itemList = DataModuleManager.Instance.localModelManager.GetVideoReward_ItemModelInstance().GetAllElements();

            Dictionary<int, int> dicItem = new Dictionary<int, int>();
            for (int i = 0; i < itemList.Count; i++)
            {
                // Rows with the same ItemId keep only the last row's Probability.
                dicItem[itemList[i].ItemId] = itemList[i].Probability;
            }
            foreach (var element in dicItem)
            {
                var data = DataModuleManager.Instance.GetDataModule<ItemTempDataModule>().GetDataByID(element.Key);

                //判断是不是已经拥有
                if (!data.IsHave || data.Type == ItemTempType.Turntable)
                {
                    // Owned items are left out of the pool, but turntable entries stay in it even
                    // when owned, so they can be offered again.
                    for (int i = 0; i < element.Value; i++)
                    {
                        poolList.Add(element.Key);
                    }
                }
            }
        }

    }

    /// <summary>
    /// 展示视频奖励
    /// </summary>
    private void OnShowVideoReward()
    {
        // Needs a non-empty poolList built by InitVideoReward, because it indexes the pick.
        bool isGetAll = CommonTools.IsGetAllItem();

        var shuffledPool = CommonTools.RandomList(poolList);
        // The integer Random.Range excludes its maximum, so rand is a valid index. A uniform pick
        // over the weighted pool follows the table weights; the shuffle does not change them.
        var rand = UnityEngine.Random.Range(0, shuffledPool.Count);
        var val = shuffledPool[rand];

        if (isGetAll)
        {
            //全部拿到了
            ShowRewardType(3);

            rewardGoldValue = val;
            videoRewardItem = null;

            lblRewardGoldValue.text = rewardGoldValue.ToString();

            objFree.SetActive(false);
        }
        else
        {
            // In item mode val is an item id from the pool. videoRewardItem is set before
            // ShowRewardType because its item cases read the Icon field.
            videoRewardItem = DataModuleManager.Instance.GetDataModule<ItemTempDataModule>().GetDataByID(val);

            ShowRewardType((int)videoRewardItem.Type);

            if(videoRewardItem.Type == ItemTempType.Turntable)
            {
                // A turntable offer hides objFree; other items show their shop price, looked up by
                // the same id.
                objFree.SetActive(false);
            }
            else
            {
                objFree.SetActive(true);
                lblRewardItemPrice.text = DataModuleManager.Instance.GetDataModule<ShopDataModule>().GetDataByItemID(val).Data.Price.ToString();
            }
        }
    }

    /// <summary>
    /// Hides all five reward displays, then shows the one for type: 0 flower, 1 water, 2 pen, 3
    /// gold, 4 turntable. Item types arrive as their integer enum value, and any other value leaves
    /// every display hidden.
    /// </summary>
    private void ShowRewardType(int type)
    {
        objRewardGold.SetActive(false);
        objRewardFlower.SetActive(false);
        objRewardWater.SetActive(false);
        objRewardPen.SetActive(false);
        RewardTurntable.gameObject.SetActive(false);

        switch (type)
        {
            case 0:
                objRewardFlower.SetActive(true);
                picRewardFlower.sprite = ResourceManager.Load<Sprite>("Texture/" + videoRewardItem.Data.Icon);
                break;
            case 1:
                objRewardWater.SetActive(true);
                // For water, the Icon field is read as a hex color rather than a sprite name.
                picRewardWater.color = CommonTools.HexToColor(videoRewardItem.Data.Icon);
                break;
            case 2:
                objRewardPen.SetActive(true);
                picRewardPen.sprite = ResourceManager.Load<Sprite>("Texture/" + videoRewardItem.Data.Icon);
                break;
            case 3:
                objRewardGold.SetActive(true);
                break;
            case 4:
                RewardTurntable.gameObject.SetActive(true);
                break;
        }
    }
}
/// <summary>
/// Holds the three objects found for one crown slot; ScoreView toggles only objCronwIcon.
/// </summary>
[System.Serializable]
public class CrownItem
{
    public GameObject objItem;
    public GameObject objCrownBg;
    public GameObject objCronwIcon;
}

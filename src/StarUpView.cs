/*
 * Offers a third star after a level: skipping keeps two stars, and a rewarded ad gives three.
 * OnOpen subscribes to OnViewVideo and resets the star count to 2. A Reward callback raises it to
 * 3 and closes the view. Closing unsubscribes, opens ScoreView with the star count and records the
 * level as passed with that count.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarUpView : UIMediator
{
    private Button btnSkip;
    private Button btnCollect;
    /// <summary>
    /// False while an ad shown from this view is pending; a Reward callback sets it back to true.
    /// </summary>
    private bool canClickVideo;
    private int starNum;

    public override void BindElement()
    {
        base.BindElement();
        btnCollect = FindComponent<Button>("btnCollect");
        btnSkip = FindComponent<Button>("btnSkip");

        SetBtnFunc(btnSkip, OnBtnSkipClick);
        SetBtnFunc(btnCollect, OnBtnCollectClick);
    }

    public override void OnUnRegister()
    {
        base.OnUnRegister();
    }

    public override void OnOpen()
    {
        base.OnOpen();

        EventDispatcher.Instance.AddListenerTrigger("OnViewVideo", OnViewVideoCallBack);
        starNum = 2;
        canClickVideo = true;
    }

    void OnBtnSkipClick()
    {
        ToCloseMenu();
    }

    void OnBtnCollectClick()
    {
        // Taps while the ad is on its way are ignored.
        if (!canClickVideo)
        {
            return;
        }
        FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Video_GetStarClickCount, DataModuleManager.Instance.GetDataModule<LevelDataModule>().NowSelectLevel.ToString(), true);
        if (SDKManager.Instance.IsRewardAdReady(true))
        {
            canClickVideo = false;
            SDKManager.Instance.ShowRewardAd();
        }
        else
        {
            TipsView.ShowTips(GameConfigSelf.Tips_NoneVideo);
        }
    }

    void OnViewVideoCallBack(object data)
    {
        // Callbacks without a payload are ignored; any other payload is cast to VideoCallBack.
        if (data == null)
        {
            return;
        }
        VideoCallBack state = (VideoCallBack)data;
        if (state == VideoCallBack.Reward)
        {
            DoReward();
            canClickVideo = true;
            FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Video_GetStarSucceedCount, DataModuleManager.Instance.GetDataModule<LevelDataModule>().NowSelectLevel.ToString(), true);
        }
    }

    public override void ToCloseMenu()
    {
        EventDispatcher.Instance.RemoveListenerTrigger("OnViewVideo", OnViewVideoCallBack);
        // ScoreView is opened before the result is stored, and both use starNum: 2 after a skip, 3
        // after a reward.
        ScoreView scoreView = UIManager.Instance.OpenUI(typeof(ScoreView).ToString(), "Prefabs/UI/", null, null) as ScoreView;
        scoreView.SetCrownCount(starNum);

        int level = DataModuleManager.Instance.GetDataModule<LevelDataModule>().NowSelectLevel;
        DataModuleManager.Instance.GetDataModule<LevelDataModule>().OnLevelPassed(level, starNum);
        base.ToCloseMenu();
    }
    void DoReward()
    {
        starNum = 3;
        ToCloseMenu();
    }
}

/*
 * Runs the screen that offers gold for watching a reward video. The collect button shows a reward
 * ad if one is ready, and otherwise shows a "no video" tip. Gold is granted only when the
 * "OnViewVideo" event arrives carrying VideoCallBack.Reward. The listener is added in OnRegister
 * and removed in OnUnRegister, so the reward path works only while the screen is registered.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 看视频领取彩虹金币界面
/// </summary>
public class GetGoldView : UIMediator
{
    Button btnSkip;
    Button btnCollect;

    private bool canClickVideo;
    public override void BindElement()
    {
        base.BindElement();
        btnCollect = FindComponent<Button>("btnCollect");
        btnSkip = FindComponent<Button>("btnSkip");

        SetBtnFunc(btnSkip, OnBtnSkipClick);
        SetBtnFunc(btnCollect, OnBtnCollectClick);

    }

    public override void OnOpen()
    {
        base.OnOpen();
    }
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

    private void OnBtnSkipClick()
    {
        ToCloseMenu();
    }
    private void OnBtnCollectClick()
    {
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
    
    /// <summary>
    /// Null data is ignored. Any other payload is cast to VideoCallBack, and every state other than
    /// Reward leaves the screen open and grants nothing.
    /// </summary>
    private void OnViewVideoCallBack(object data)
    {
        if (data == null)
            return;
        var state = (VideoCallBack)data;
        if (state == VideoCallBack.Reward)
        {
            DoReward();
        }
    }

    private void DoReward()
    {
        // Passes Video_GetGold of ItemType.Gold to GameManager.DoConsume, then plays the gold fly
        // effect and closes the screen.
        GameManager.Instance.DoConsume(ItemType.Gold, GameConfigSelf.Video_GetGold, false);
        GetGoldTween.Play("");//飞行动效
        ToCloseMenu();
    }
}

/*
 * Wraps ad and analytics calls in one persistent object. Awake initializes the SDK for the first
 * instance only, and Start then requests an interstitial and a rewarded ad. The show methods
 * display an ad only when one is ready; otherwise they just request another. Show callbacks are
 * registered right before each show and log show, click and close events. Closing either ad type
 * requests the next one, so a fresh ad starts loading after every view. The static Log methods
 * forward event names to the analytics backends and need no instance.
 */
using System;
using System.Collections.Generic;
using Stark.Library;
using UnityEngine;
using ZALBEDOR;

public class SDKManager : MonoBehaviour
{
    public static SDKManager Instance;

    /// <summary>
    /// A later copy destroys itself and returns before Init, so SDK initialization and the
    /// personalized-ad flag run only for the first instance, and in that order.
    /// </summary>
    void Awake()
    {
        
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);

        MachbirdSDK.Init();
        MachbirdSDK.SetPersonalizedAdAgree(true);
    }


    void Start()
    {
        LoadInterstitialAd();
        LoadRewardAd();
    }


    /// <summary>
    /// ///////////////////插屏Start//////////////////////////////////////////
    /// </summary>
    /// <param name="isLogEvent"></param>
    /// <returns></returns>
    public bool IsInterstitialAdReady(bool isLogEvent = false)
    {
        bool isReady = StarkADManager.IsInterstitialAdReady();
        if (isLogEvent)
        {
            MachbirdSDK.LogAdvReady(String.Empty, ADVType.INTERSTITIAL, isReady);
        }

        return isReady;
    }

    public void LoadInterstitialAd()
    {
        StarkADManager.LoadInterstitialAd();
    }

    /// <summary>
    /// When no interstitial is ready this only requests a load and returns: nothing is shown, no
    /// listener is set and nothing is logged, so the caller gets no signal.
    /// </summary>
    public void ShowInterstitialAd()
    {
        if (!IsInterstitialAdReady())
        {
            LoadInterstitialAd();
            return;
        }
        StarkADManager.SetShowInterstitialAdListener(OnInterstitialShow, OnInterstitialClick, OnInterstitialClose);
        StarkADManager.ShowInterstitialAd();
        
       
        
       
        // Both logs fire as soon as the show call is issued, independent of whether the show,
        // click or close callbacks ever run.
        FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.ShowInterstitial,true);
        // 39-363100301插屏点击
        LogClickZALBEDOR(ZALBEDORPoints.Show_interstitial);
    }

    private void OnInterstitialShow()
    {
        MachbirdSDK.LogAdvContentShow(String.Empty, ADVType.INTERSTITIAL);
       
    }

    private void OnInterstitialClick()
    {
        MachbirdSDK.LogAdvContentClick(String.Empty, ADVType.INTERSTITIAL);
    }

    private void OnInterstitialClose()
    {
        LoadInterstitialAd();
        MachbirdSDK.LogAdvClose(string.Empty, ADVType.INTERSTITIAL);
    }

    /// <summary>
    /// ///////////////////插屏End//////////////////////////////////////////
    /// </summary>
    /// <returns></returns>



    /// <summary>
    /// ///////////////////激励Start//////////////////////////////////////////
    /// </summary>
    /// <returns></returns>

    public bool IsRewardAdReady(bool isLogEvent = false)
    {
        bool isReady = StarkADManager.IsRewardAdReady();
        if (isLogEvent)
        {
            MachbirdSDK.LogAdvReady(String.Empty, ADVType.REWARD, isReady);
        }

        return isReady;
    }

    public void LoadRewardAd()
    {
        StarkADManager.LoadRewardAd();
    }

    public void ShowRewardAd()
    {
        if (!IsRewardAdReady())
        {
            LoadRewardAd();
            return;
        }
        StarkADManager.SetShowRewardAdListener(OnAdShow, OnAdClick, OnRewardClose, OnAdReward);
        StarkADManager.ShowRewardAd();
    }

    private void OnAdShow()
    {
        MachbirdSDK.LogAdvContentShow(String.Empty, ADVType.REWARD);
    }

    private void OnAdClick()
    {
        MachbirdSDK.LogAdvContentClick(String.Empty, ADVType.REWARD);
    }

    private void OnAdReward()
    {
        // Only this callback notifies the game, through the "OnViewVideo" trigger with
        // VideoCallBack.Reward. A closed ad without a reward, or a show skipped for lack of
        // readiness, dispatches nothing.
        EventDispatcher.Instance.InvokeTrigger("OnViewVideo",VideoCallBack.Reward);
        MachbirdSDK.LogAdvRewarded(String.Empty);
    }

    private void OnRewardClose()
    {
        LoadRewardAd();
        MachbirdSDK.LogAdvClose(string.Empty, ADVType.REWARD);
    }

    /// <summary>
    /// ///////////////////激励End//////////////////////////////////////////
    /// </summary>
    /// <returns></returns>





    /// <summary>
    /// Flurry打点
    /// </summary>
    /// <param name="eventName"></param>
    public static void LogByFlurry(string eventName)
    {
        MachbirdSDK.LogByFlurry(eventName);
    }

    public static void LogByFlurry(string eventName, string mEventValue)
    {
        // The value serves as both key and value of the pair: LogByFlurry("Level", "3") sends the
        // pair ("3", "3"). LogByBranch builds its pair the same way.
        MachbirdSDK.LogByFlurry(eventName, new KeyValuePair<string, string>(mEventValue, mEventValue));
    }


    public static void LogByBranch(string eventName)
    {
        MachbirdSDK.LogByBranch(eventName);
    }

    public static void LogByBranch(string eventName, string mEventValue)
    {
        MachbirdSDK.LogByBranch(eventName, new KeyValuePair<string, string>(mEventValue, mEventValue));
    }


    /// <summary>
    /// XAL打点点击
    /// </summary>
    /// <param name="eventName"></param>
    public static void LogClickZALBEDOR(string eventName)
    {
        MachbirdSDK.LogClick(eventName);
    }

    /// <summary>
    /// 任务打点
    /// </summary>
    /// <param name="questIndex">当前自增的任务编号，必须由游戏逻辑自增</param>
    /// <param name="questStatus">当前任务的状态</param>
    /// <param name="questName">当前任务的名称</param>
    public static void LogQuest(int questIndex, QuestStatus questStatus, string questName)
    {
        MachbirdSDK.LogQuest(questIndex, questStatus, QuestType.MAIN, String.Empty, questName);
    }
    
    private void Update()
    {
    }
}

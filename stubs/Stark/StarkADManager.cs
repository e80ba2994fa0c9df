// Stand-in for the Stark ad SDK's Stark.Library.StarkADManager: forwards each call to an IBridge.
using System;
using UnityEngine;

namespace Stark.Library
{
    public static class StarkADManager
    {
        private static IBridge sBridge = new StandInBridge();

        // Host hook: the ad network behind the manager.
        public static IBridge Bridge
        {
            get { return sBridge; }
            set { sBridge = value ?? new StandInBridge(); }
        }

        public static void LoadInterstitialAd()
        {
            Debug.Log("StarkADManager.LoadInterstitialAd");
            sBridge.LoadInterstitialAd();
        }

        public static bool IsInterstitialAdReady()
        {
            bool ready = sBridge.IsInterstitialAdReady();
            Debug.Log("StarkADManager.IsInterstitialAdReady " + ready);
            return ready;
        }

        public static void SetShowInterstitialAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed)
        {
            Debug.Log("StarkADManager.SetShowInterstitialAdListener");
            sBridge.SetShowInterstitialAdListener(onAdShowed, onAdClicked, onAdClosed);
        }

        public static void ShowInterstitialAd()
        {
            Debug.Log("StarkADManager.ShowInterstitialAd");
            sBridge.ShowInterstitialAd();
        }

        public static void LoadRewardAd()
        {
            Debug.Log("StarkADManager.LoadRewardAd");
            sBridge.LoadRewardAd();
        }

        public static bool IsRewardAdReady()
        {
            bool ready = sBridge.IsRewardAdReady();
            Debug.Log("StarkADManager.IsRewardAdReady " + ready);
            return ready;
        }

        public static void SetShowRewardAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed,
            Action onAdReward)
        {
            Debug.Log("StarkADManager.SetShowRewardAdListener");
            sBridge.SetShowRewardAdListener(onAdShowed, onAdClicked, onAdClosed, onAdReward);
        }

        public static void ShowRewardAd()
        {
            Debug.Log("StarkADManager.ShowRewardAd");
            sBridge.ShowRewardAd();
        }
    }
}

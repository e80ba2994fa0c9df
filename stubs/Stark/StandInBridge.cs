// Stand-in for the native Stark ad network behind Stark.Library.IBridge: ads load at once and "play" instantly.
using System;
using UnityEngine;

namespace Stark.Library
{
    public class StandInBridge : IBridge
    {
        private bool mConsent;

        private bool mInterstitialReady;
        private Action mInterstitialShowed;
        private Action mInterstitialClosed;

        private bool mRewardReady;
        private Action mRewardShowed;
        private Action mRewardClosed;
        private Action mRewardRewarded;

        public void Init()
        {
            Debug.Log("StandInBridge.Init");
        }

        public void SetStarkConsentEnable(bool enable)
        {
            Debug.Log("StandInBridge.SetStarkConsentEnable " + enable);
            mConsent = enable;
        }

        public bool GetStarkConsentEnable()
        {
            return mConsent;
        }

        /// <summary>
        /// The load listeners are dropped, so onSuccess and onFail are never called. A load here
        /// succeeds at once and only sets the ready flag.
        /// </summary>
        public void SetLoadInterstitialAdListener(Action onSuccess, Action<string> onFail)
        {
        }

        public void LoadInterstitialAd()
        {
            mInterstitialReady = true;
            Debug.Log("StandInBridge: interstitial ad loaded");
        }

        public bool IsInterstitialAdReady()
        {
            return mInterstitialReady;
        }

        public void SetShowInterstitialAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed)
        {
            mInterstitialShowed = onAdShowed;
            mInterstitialClosed = onAdClosed;
        }

        public void ShowInterstitialAd()
        {
            if (!mInterstitialReady)
            {
                Debug.Log("StandInBridge: no interstitial ad ready, nothing shown");
                return;
            }
            mInterstitialReady = false;
            Debug.Log("StandInBridge: interstitial ad shown");
            mInterstitialShowed?.Invoke();
            Debug.Log("StandInBridge: interstitial ad closed");
            mInterstitialClosed?.Invoke();
        }

        public void SetLoadRewardAdListener(Action onSuccess, Action<string> onFail)
        {
        }

        public void LoadRewardAd()
        {
            mRewardReady = true;
            Debug.Log("StandInBridge: reward ad loaded");
        }

        public bool IsRewardAdReady()
        {
            return mRewardReady;
        }

        public void SetShowRewardAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed, Action onAdReward)
        {
            mRewardShowed = onAdShowed;
            mRewardClosed = onAdClosed;
            mRewardRewarded = onAdReward;
        }

        /// <summary>
        /// Showed, rewarded and closed all fire inside this call, in that order, before it returns,
        /// while a real ad raises them later as it plays. onAdClicked is never called.
        /// </summary>
        public void ShowRewardAd()
        {
            if (!mRewardReady)
            {
                Debug.Log("StandInBridge: no reward ad ready, nothing shown");
                return;
            }
            mRewardReady = false;
            Debug.Log("StandInBridge: reward ad shown");
            mRewardShowed?.Invoke();
            Debug.Log("StandInBridge: reward ad watched, reward granted");
            mRewardRewarded?.Invoke();
            Debug.Log("StandInBridge: reward ad closed");
            mRewardClosed?.Invoke();
        }

        public void Destroy()
        {
            Debug.Log("StandInBridge.Destroy");
            mInterstitialReady = false;
            mRewardReady = false;
        }
    }
}

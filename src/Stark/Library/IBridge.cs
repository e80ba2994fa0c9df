/*
 * Platform bridge contract covering initialisation, a consent flag, interstitial and rewarded ads,
 * and teardown. Each ad kind follows the same shape: a setter for load listeners, a load call, a
 * readiness check, a setter for show listeners, and a show call.
 */
using System;

namespace Stark.Library
{
    public interface IBridge
    {
        void Init();

        #region Common

        void SetStarkConsentEnable(bool enable);

        bool GetStarkConsentEnable();

        #endregion

        #region Advertise

        // Interstitial

        void SetLoadInterstitialAdListener(Action onSuccess, Action<string> onFail);

        void LoadInterstitialAd();

        bool IsInterstitialAdReady();

        void SetShowInterstitialAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed);

        void ShowInterstitialAd();

        // Reward

        void SetLoadRewardAdListener(Action onSuccess, Action<string> onFail);

        void LoadRewardAd();

        bool IsRewardAdReady();

        /// <summary>
        /// Unlike the interstitial setter, this one takes a fourth callback for the reward.
        /// </summary>
        void SetShowRewardAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed, Action onAdReward);

        void ShowRewardAd();

        #endregion

        void Destroy();
    }
}

// Stand-in for the Easy Mobile SDK, which can't be had here: its ad and in-app purchase calls that the
// game makes. An ad is ready unless a caller says otherwise; a shown rewarded ad reports completed.
// The billing answers unpaid unless a test's own call sets answerPaid.
using System;
using UnityEngine;

namespace EasyMobile
{
    public enum RewardedAdNetwork
    {
        Default
    }

    public enum AdLocation
    {
        Default
    }

    public static class Advertising
    {
        public static bool interstitialAdReady = true;
        public static bool rewardedAdReady = true;

        public static event Action<RewardedAdNetwork, AdLocation> RewardedAdCompleted;
        public static event Action<RewardedAdNetwork, AdLocation> RewardedAdSkipped;

        public static bool IsInterstitialAdReady() => interstitialAdReady;

        public static void ShowInterstitialAd() => Debug.Log("Ad: interstitial");

        public static bool IsRewardedAdReady() => rewardedAdReady;

        public static void ShowRewardedAd()
        {
            Debug.Log("Ad: rewarded");
            RewardedAdCompleted?.Invoke(RewardedAdNetwork.Default, AdLocation.Default);
        }
    }

    public class IAPProduct
    {
        public string Name { get; }

        public IAPProduct(string name) => Name = name;
    }

    public static class InAppPurchasing
    {
        public static bool answerPaid;

        public static event Action<IAPProduct> PurchaseCompleted;
        public static event Action<IAPProduct> PurchaseFailed;

        public static void Purchase(string productName)
        {
            var product = new IAPProduct(productName);
            if (answerPaid)
            {
                PurchaseCompleted?.Invoke(product);
            }
            else
            {
                PurchaseFailed?.Invoke(product);
            }
        }
    }
}

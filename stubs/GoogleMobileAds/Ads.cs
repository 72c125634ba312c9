// Ad stand-in for Google Mobile Ads (not the real service): ads load when online and nothing loads
// offline; a rewarded video that is shown pays its reward at once, as if watched; an interstitial
// that is shown prints a line.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class Reward { }

    public class LoadAdError
    {
        public string GetMessage() => "No internet connection";
    }

    public class InterstitialAd
    {
        bool shown;

        public static void Load(string adUnitId, AdRequest request, Action<InterstitialAd, LoadAdError> callback)
        {
            if (Application.internetReachability == NetworkReachability.NotReachable) callback(null, new LoadAdError());
            else callback(new InterstitialAd(), null);
        }

        public bool CanShowAd() => !shown;

        public void Show()
        {
            shown = true;
            Debug.Log("Interstitial ad shown");
        }
    }

    public class RewardedAd
    {
        bool shown;

        public static void Load(string adUnitId, AdRequest request, Action<RewardedAd, LoadAdError> callback)
        {
            if (Application.internetReachability == NetworkReachability.NotReachable) callback(null, new LoadAdError());
            else callback(new RewardedAd(), null);
        }

        public bool CanShowAd() => !shown;

        public void Show(Action<Reward> userRewardEarnedCallback)
        {
            shown = true;
            Debug.Log("Rewarded video shown");
            userRewardEarnedCallback(new Reward());
        }
    }
}

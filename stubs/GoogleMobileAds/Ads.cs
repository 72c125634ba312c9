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

    public abstract class Ad
    {
        bool shown;

        public bool CanShowAd() => !shown;

        protected static void Load<T>(Action<T, LoadAdError> callback) where T : Ad, new()
        {
            if (Application.internetReachability == NetworkReachability.NotReachable) callback(null, new LoadAdError());
            else callback(new T(), null);
        }

        protected void Shown(string what)
        {
            shown = true;
            Debug.Log(what + " shown");
        }
    }

    public class InterstitialAd : Ad
    {
        public static void Load(string adUnitId, AdRequest request, Action<InterstitialAd, LoadAdError> callback) => Load(callback);
        public void Show() => Shown("Interstitial ad");
    }

    public class RewardedAd : Ad
    {
        public static void Load(string adUnitId, AdRequest request, Action<RewardedAd, LoadAdError> callback) => Load(callback);

        public void Show(Action<Reward> userRewardEarnedCallback)
        {
            Shown("Rewarded video");
            userRewardEarnedCallback(new Reward());
        }
    }
}

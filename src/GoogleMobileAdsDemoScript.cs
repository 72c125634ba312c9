using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The game's side of the ad service. It keeps one interstitial and one rewarded video loaded and
/// pays a watched video by RewardStatus.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	// Ad unit IDs are kept as placeholders, like LeaderDrivingSchool's IDs.
	string interstitialID = "INTERSTITIAL_AD_UNIT_ID";
	string rewardedID = "REWARDED_AD_UNIT_ID";
	InterstitialAd interstitial;
	RewardedAd rewardBasedVideo;
	MainMenu mmobj;
	MyGameManager mgobj;

	/// <summary>
	/// Set by the caller before ShowRewardBasedVideo: 1 menu cash, 2 menu gold, 3 double cash,
	/// 4 damage revive, 5 mistakes revive, 6 level free cash.
	/// </summary>
	public int RewardStatus;

	public void MMLink()
	{
		mmobj = (MainMenu)FindObjectOfType(typeof(MainMenu));
	}
	public void MGLink()
	{
		mgobj = (MyGameManager)FindObjectOfType(typeof(MyGameManager));
	}

	void Start()
	{
		RequestInterstitial();
		RequestRewardBasedVideo();
	}

	void RequestInterstitial()
	{
		InterstitialAd.Load(interstitialID, new AdRequest(), (ad, error) =>
		{
			if (error != null)
				Debug.Log("Interstitial failed to load: " + error.GetMessage());
			interstitial = ad;
		});
	}

	void RequestRewardBasedVideo()
	{
		RewardedAd.Load(rewardedID, new AdRequest(), (ad, error) =>
		{
			if (error != null)
				Debug.Log("Rewarded video failed to load: " + error.GetMessage());
			rewardBasedVideo = ad;
		});
	}

	/// <summary>
	/// Nothing shows once no-ads was bought (PlayerPrefs "RemoveAds" is 1). Each show, or a show
	/// that finds no ad loaded, requests the next one.
	/// </summary>
	public void ShowInterstitial()
	{
		if (PlayerPrefs.GetInt("RemoveAds") == 1)
			return;
		if (interstitial != null && interstitial.CanShowAd())
			interstitial.Show();
		RequestInterstitial();
	}

	/// <summary>
	/// With no video loaded the linked scene's AdnotAvailable popup shows, nothing is paid and
	/// another video is requested.
	/// </summary>
	public void ShowRewardBasedVideo()
	{
		if (rewardBasedVideo != null && rewardBasedVideo.CanShowAd())
		{
			rewardBasedVideo.Show(reward => GiveReward());
		}
		else if (mmobj != null)
		{
			mmobj.AdnotAvailable.SetActive(true);
		}
		else
		{
			mgobj.AdnotAvailable.SetActive(true);
		}
		RequestRewardBasedVideo();
	}

	void GiveReward()
	{
		if (RewardStatus == 1)
			mmobj.GiveFreeCashReward();
		else if (RewardStatus == 2)
			mmobj.GiveFreeGoldReward();
		else if (RewardStatus == 3)
			mgobj.GiveDoubleCashReward();
		else if (RewardStatus == 4)
			mgobj.GiveDamageReviveReward();
		else if (RewardStatus == 5)
			mgobj.GiveMistakesReviveReward();
		else if (RewardStatus == 6)
			mgobj.GiveFreeCashReward();
		// The menu thanks the player with its rewarded popup.
		if (mmobj != null)
			mmobj.rewarded.SetActive(true);
	}
}

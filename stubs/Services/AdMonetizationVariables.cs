// Stand-in for the ad services (AdMonetizationVariables, RGIronSourceManager): every ad shows at once and rewarded videos are watched to the end.
using System;
using RGPlugins.AdMediation;
using UnityEngine;

public static class AdMonetizationVariables
{
	public const string FREE_COINS = "FREE_COINS";
	public const string COIN_MULTIPLIER = "COIN_MULTIPLIER";
	public const string RETRY = "RETRY";
	public const string BOOST = "BOOST";
	public const string MAIN_MENU = "MAIN_MENU";
	public const string EXIT = "EXIT";
	public const string RESULT_SCREEN = "RESULT_SCREEN";
	public const string FREE_TOKENS_STORE = "FREE_TOKENS_STORE";

	/// <summary>Shows the rewarded video at once and reports it watched to the end.</summary>
	public static void ShowVideoAd(string placement, Action<AdRequestInfo> OnAdRequestResult)
	{
		Debug.Log("Ads: rewarded video " + placement + " watched to the end");
		if (OnAdRequestResult != null)
			OnAdRequestResult(new AdRequestInfo(placement, true, true));
	}

	public static void ShowInterstitialAd(string placement, Action<AdRequestInfo> callback = null)
	{
		Debug.Log("Ads: interstitial " + placement + " shown");
		if (callback != null)
			callback(new AdRequestInfo(placement, true, false));
	}

	public static void ResumeAudio()
	{
		Debug.Log("Ads: audio resumed");
	}
}

public enum IronSourceBannerPosition
{
	TOP,
	BOTTOM,
}

public static class RGIronSourceManager
{
	static string bannerPlacement;

	public static void LoadBannerAd(string placement, IronSourceBannerPosition position)
	{
		bannerPlacement = placement;
		Debug.Log("Ads: banner " + placement + " shown at " + position);
	}

	public static void DestroyBannerAd()
	{
		Debug.Log("Ads: banner " + bannerPlacement + " removed");
		bannerPlacement = null;
	}
}

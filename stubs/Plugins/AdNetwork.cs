// Stand-in for the ad network SDK: banners, interstitials and rewarded videos are logged as [ads] lines; a rewarded video is always watched to the end.
using System;
using UnityEngine;

public static class AdNetwork
{
	public static void ShowBanner()
	{
		Debug.Log("[ads] banner shown");
	}

	public static void HideBanner()
	{
		Debug.Log("[ads] banner hidden");
	}

	public static void ShowInterstitial()
	{
		Debug.Log("[ads] interstitial shown");
	}

	public static void ShowRewardedVideo(Action onWatched)
	{
		Debug.Log("[ads] rewarded video watched");
		onWatched();
	}
}

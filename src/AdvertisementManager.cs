using UnityEngine;

/// <summary>
/// Shows ads only while enabled, that is after consent. A rewarded video watched to the end
/// unlocks the item InAppPurchases holds.
/// </summary>
public class AdvertisementManager : Singleton<AdvertisementManager> {

	public void ShowBannerAd() {
		if (enabled)
			AdNetwork.ShowBanner();
	}

	public void HideBannerAd() {
		if (enabled)
			AdNetwork.HideBanner();
	}

	public void ShowAd(eAdsLoop loop) {
		if (!enabled)
			return;
		switch (loop) {
		case eAdsLoop.MAINMENU:
		case eAdsLoop.GAMEOVER:
			AdNetwork.ShowInterstitial();
			break;
		case eAdsLoop.INCENTIVIZED:
			AdNetwork.ShowRewardedVideo(InAppPurchases.Instance.UnlockItem);
			break;
		}
	}
}

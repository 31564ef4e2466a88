/*
 * Shows the item InAppPurchases holds and offers it for a rewarded video.
 */
using UnityEngine;

/// <summary>
/// Offers the locked item InAppPurchases holds for a rewarded video.
/// </summary>
public class WatchVideoPopup : BasePanel {

	public UILabel itemName;
	public UITexture itemImage;

	void Start () {
		itemName.text = InAppPurchases.Instance.itemToUnlockText;
		itemImage.mainTexture = InAppPurchases.Instance.itemToUnlockTexture;
	}

	public void OnWatchVideoClicked () {
		SoundManager.Instance.PlayButtonClickSound();
		// Popping first matters: an ad that finishes at once pushes the congratulations popup,
		// which a later PopMenu would remove instead.
		GameNavigationController.Instance.PopMenu();
		AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
	}

	public void OnCloseClicked () {
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
	}
}

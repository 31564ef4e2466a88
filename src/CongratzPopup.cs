/*
 * Shows the item that InAppPurchases marks for unlocking and fits its image within 290 pixels. The
 * popup fades after 5 s and pops itself from navigation 1 s later.
 */
using UnityEngine;

public class CongratzPopup : BasePanel {

	public UITexture imageHolder;
	public UILabel imageName;
	// Use this for initialization
	void Start () {

		imageName.text = Singleton<InAppPurchases>.Instance.itemToUnlockText;
		imageHolder.mainTexture = Singleton<InAppPurchases>.Instance.itemToUnlockTexture;
		imageHolder.MakePixelPerfect ();

		// The longer side is clamped to 290 while keeping the aspect ratio. For example, a 580×400
		// image becomes width 290 and height about 200. Square images take the width branch.
		if (Singleton<InAppPurchases>.Instance.itemToUnlockTexture.height > Singleton<InAppPurchases>.Instance.itemToUnlockTexture.width) {
			if (Singleton<InAppPurchases>.Instance.itemToUnlockTexture.height > 290) {
				imageHolder.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
				imageHolder.height = 290;
			}
		 
		} else {
			if (Singleton<InAppPurchases>.Instance.itemToUnlockTexture.width > 290) {
				imageHolder.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
				imageHolder.width = 290;
			}
		}
		Invoke ("HidePopup",5f);
	}

	void HidePopup () {
		this.gameObject.GetComponent<TweenAlpha> ().PlayForward ();
		Invoke ("PopPanel",1f);
	}

	void PopPanel () {
	
		GameNavigationController.Instance.PopMenu ();
	}

}

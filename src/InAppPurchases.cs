/*
 * Unlocks dress-up items and reports it. UnlockItem frees the single item set in itemToUnlock
 * beforehand, while a paid or restored `.unlockeverything` product frees every shirt, pants, shoes
 * and cap from GameManager. Both paths save PlayerPrefs, play the success sound, push a
 * congratulations popup and refresh a dress-up panel if one exists.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Unlocks the item a rewarded video was watched for, and everything through the store's one
/// purchase.
/// </summary>
public class InAppPurchases : Singleton<InAppPurchases> {

	public const string UNLOCK_EVERYTHING = Constants.GAME_BUNDLE_ID + ".unlockeverything";

	public BaseItem itemToUnlock;
	public string itemToUnlockText;
	public Texture itemToUnlockTexture;

	public void UnlockItem() {
		// itemToUnlock must be set first; WatchVideoPopup reads the text and texture fields beside
		// it.
		itemToUnlock.isLocked = false;
		PlayerPrefs.Save();
		SoundManager.Instance.PlayIAPSucessSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.CongratzPopup);
		UpdateDressupPanel();
	}

	public void purchaseEverything() {
		if (Billing.Purchase(UNLOCK_EVERYTHING))
			UnlockEverything();
	}

	public void RestorePurchases() {
		if (Billing.IsOwned(UNLOCK_EVERYTHING))
			UnlockEverything();
	}

	void UnlockEverything() {
		foreach (BaseItem item in AllItems())
			item.isLocked = false;
		PlayerPrefs.Save();
		SoundManager.Instance.PlayIAPSucessSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.StoreCongratzPopup);
		UpdateDressupPanel();
	}

	public bool EverythingUnlocked {
		get {
			// True when no item is locked, including when all four dictionaries are empty.
			foreach (BaseItem item in AllItems())
				if (item.isLocked)
					return false;
			return true;
		}
	}

	List<BaseItem> AllItems() {
		List<BaseItem> items = new List<BaseItem>(GameManager.Instance.ShirtsDictionary.Values);
		items.AddRange(GameManager.Instance.PantsDictionary.Values);
		items.AddRange(GameManager.Instance.ShoesDictionary.Values);
		items.AddRange(GameManager.Instance.CapsDictionary.Values);
		return items;
	}

	void UpdateDressupPanel() {
		DressupPanel dressup = FindObjectOfType<DressupPanel>();
		if (dressup)
			dressup.UpdateUIChanges();
	}
}

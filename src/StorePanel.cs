/*
 * Store popup for three categories and an unlock-everything purchase. Awake builds the category
 * items. Start greys out and disables the watch-video button of each unlocked category, and
 * disables the buy button once InAppPurchases reports everything unlocked. Each category button
 * pops the store first; if that category is still locked, it hands the name, texture and item to
 * InAppPurchases and shows an incentivized ad.
 */
using UnityEngine;
using System.Collections.Generic;

public class StorePanel : BasePanel
{
    #region Private Variables
    /// <summary>
    /// Rebuilt with new items on every Awake, so any unlock state held here starts fresh each time
    /// the panel is created.
    /// </summary>
    private List<BaseItem> categoriesList;

    #region IAP Variables

	public Texture[] itemsTextures;
    public UITexture[] watchVideoButtons;
	#endregion
	#endregion

	/// <summary>
	/// Runs before Start, so the list exists when Start reads it. Categories are named "0", "1" and
	/// "2", so index i matches watchVideoButtons[i] and itemsTextures[i].
	/// </summary>
	void Awake()
	{
		categoriesList = new List<BaseItem>();
		for (int i = 0; i < 3; i++)
			categoriesList.Add(new BaseItem(i.ToString(), "Category", BaseItem.CurrencyType.Default, 0, true));
	}

	public UIButton buyButton;
	public Texture watchButtonGreyed;
    public Texture buyButtonGreyed;
	
    void Start()
    {
		GoogleAnalytics.LogScreenView("StoreScreen");


        for (int i = 0; i < categoriesList.Count; i++)
        {

            // watchVideoButtons needs at least categoriesList.Count entries.
            if (!categoriesList[i].isLocked)
            {
                watchVideoButtons[i].mainTexture = watchButtonGreyed;
                watchVideoButtons[i].transform.GetComponent<UIButton>().isEnabled = false;
            }

        }

        if(InAppPurchases.Instance.EverythingUnlocked)
        {
            buyButton.isEnabled = false;
            buyButton.transform.GetComponent<UITexture>().mainTexture = buyButtonGreyed;
        }

        
    }
	


	public void OnCategoryOneClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();


		// Popping comes before the lock check, so the store closes even when the category is
		// already unlocked.
		GameNavigationController.Instance.PopMenu();
		if(categoriesList[0].isLocked)
		{
			InAppPurchases.Instance.itemToUnlockText = "Veggies Category";
			InAppPurchases.Instance.itemToUnlockTexture = itemsTextures[0];
            InAppPurchases.Instance.itemToUnlock = categoriesList[0];
			AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
		}
	}

	public void OnCategoryTwoClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();

		GameNavigationController.Instance.PopMenu();
		if(categoriesList[1].isLocked)
		{
			InAppPurchases.Instance.itemToUnlockText = "Eggs Category";
			InAppPurchases.Instance.itemToUnlockTexture = itemsTextures[1];
			InAppPurchases.Instance.itemToUnlock = categoriesList[1];
			AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
		}
	}
	public void OnCategoryThreeClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();

		GameNavigationController.Instance.PopMenu();
		if(categoriesList[2].isLocked)
		{
			InAppPurchases.Instance.itemToUnlockText = "Bacons Category";
			InAppPurchases.Instance.itemToUnlockTexture = itemsTextures[2];
			InAppPurchases.Instance.itemToUnlock = categoriesList[2];
			AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
		}
	}

	public void OnUnlockEverythingClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();

		GameNavigationController.Instance.PopMenu();
        InAppPurchases.Instance.purchaseEverything();

    }

    public void OnCloseButtonClicked()
    {
        SoundManager.Instance.PlayButtonClickSound();

        GameNavigationController.Instance.PopMenu();
    }

    /// <summary>
    /// Unlike the other buttons, it neither plays the click sound nor closes the store.
    /// </summary>
    public void OnRestoreButtonClicked()
    {
        InAppPurchases.Instance.RestorePurchases();
    }

}

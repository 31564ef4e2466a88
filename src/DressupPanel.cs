/*
 * Runs the dress-up screen. Start forces landscape, records this screen as the last played state,
 * hides overlays in the four item grids for unlocked items and shows a banner. Tapping a category
 * button closes every grid, opens that category's grid and counts the tap; once four taps are
 * counted, Update shows the next button. Tapping an item either loads its texture from Resources
 * onto the matching body slot, or, for a locked item, hands it to InAppPurchases and pushes the
 * watch-video popup. UpdateUIChanges reruns the four grid refreshes.
 */
using UnityEngine;

public class DressupPanel : BasePanel
{

	public GameObject grid;
	public GameObject thinkingBubble;
	public UITexture[] features;
	public GameObject[] dressupItemsGrid;

	public GameObject sideGrid;
	public GameObject tapGesture;
	public UITexture[] gridBtns;
	public Texture[] pressedTex;
	public Texture[] unPressedTex;

	public GameObject nextBtn;

	/// <summary>
	/// Counts category-button taps made in LoadGridItems, not distinct categories, so four taps on
	/// the same button also reveal nextBtn.
	/// </summary>
	private int itemsSelectedCount = 0;
    public GameObject[] shirtsInGrid;
    public GameObject[] pantsInGrid;
    public GameObject[] shoesInGrid;
    public GameObject[] capsInGrid;
    /// <summary>
    /// Last item tapped in any of the four grids; it is set before the lock check and passed to
    /// InAppPurchases when the item is locked.
    /// </summary>
    public BaseItem itemsToUnlock;


	void Start()
	{
		GoogleAnalytics.LogScreenView("Dressup Screen");

		Screen.orientation = ScreenOrientation.LandscapeLeft;
		GameManager.Instance.lastPlayed = GameNavigationController.GameState.DressupPanel;

        InitializeCapsArray();
        InitializePantsArray();
        InitializeShirtArray();
        InitializeShoesArray();

        AdvertisementManager.Instance.ShowBannerAd();
    }
    /// <summary>
    /// Walks ShirtsDictionary in key enumeration order with a running index, so slot i must be the
    /// button for the i-th key, and shirtsInGrid needs at least as many entries as the dictionary.
    /// For each unlocked entry it deactivates that slot's first child. It never reactivates one, so
    /// rerunning it can only hide more.
    /// </summary>
    public void InitializeShirtArray()
    {
        int index = 0;
        foreach (var key in GameManager.Instance.ShirtsDictionary.Keys)
        {
            if (!GameManager.Instance.ShirtsDictionary[key].isLocked)
                shirtsInGrid[index].transform.GetChild(0).gameObject.SetActive(false);
            index++;
        }
    }

    /// <summary>
    /// Same scheme as InitializeShirtArray, applied to PantsDictionary and pantsInGrid.
    /// </summary>
    public void InitializePantsArray()
    {
        int index = 0;
        foreach (var key in GameManager.Instance.PantsDictionary.Keys)
        {
            if (!GameManager.Instance.PantsDictionary[key].isLocked)
                pantsInGrid[index].transform.GetChild(0).gameObject.SetActive(false);
            index++;
        }
    }

    /// <summary>
    /// Same scheme as InitializeShirtArray, applied to ShoesDictionary and shoesInGrid.
    /// </summary>
    public void InitializeShoesArray()
    {
        int index = 0;
        foreach (var key in GameManager.Instance.ShoesDictionary.Keys)
        {
            if (!GameManager.Instance.ShoesDictionary[key].isLocked)
                shoesInGrid[index].transform.GetChild(0).gameObject.SetActive(false);
            index++;
        }
    }

    /// <summary>
    /// Same scheme as InitializeShirtArray, applied to CapsDictionary and capsInGrid.
    /// </summary>
    public void InitializeCapsArray()
    {
        int index = 0;
        foreach (var key in GameManager.Instance.CapsDictionary.Keys)
        {
            if (!GameManager.Instance.CapsDictionary[key].isLocked)
                capsInGrid[index].transform.GetChild(0).gameObject.SetActive(false);
            index++;
        }
    }

	void Update()
	{
		// Checked every frame. Resetting to 0 means four more taps are needed to fire again, while
		// nextBtn stays active.
		if(itemsSelectedCount == 4)
		{
			nextBtn.SetActive(true);
			itemsSelectedCount = 0;
		}
	}

	public void OnThinkingBubbleClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		thinkingBubble.GetComponent<TweenScale>().PlayReverse();
		grid.SetActive(true);
		tapGesture.SetActive(false);
	}
	/// <summary>
	/// Index 0 to 3 in gridBtns, pressedTex and dressupItemsGrid stands for Shirt, Pants, Shoes and
	/// Caps, chosen by the button object's name. An unknown name still closes every grid and still
	/// counts toward itemsSelectedCount.
	/// </summary>
	public void LoadGridItems(GameObject val)
	{
		// Clearing first leaves at most one grid open and one button showing its pressed texture.
		UnloadOtherGrid();
		sideGrid.SetActive(true);

		SoundManager.Instance.PlayButtonClickSound();

		itemsSelectedCount++;
		switch(val.name)
		{
			case "Shirt":
				gridBtns[0].mainTexture = pressedTex[0];
				dressupItemsGrid[0].SetActive(true);
				break;
			case "Pants":
				gridBtns[1].mainTexture = pressedTex[1];
				dressupItemsGrid[1].SetActive(true);
				break;
			case "Shoes":
				gridBtns[2].mainTexture = pressedTex[2];
				dressupItemsGrid[2].SetActive(true);
				break;
			case "Caps":
				gridBtns[3].mainTexture = pressedTex[3];
				dressupItemsGrid[3].SetActive(true);
				break;
			default:
				break;
		}
	}
	/// <summary>
	/// Loops over dressupItemsGrid.Length, so gridBtns and unPressedTex need at least that many
	/// entries.
	/// </summary>
	void UnloadOtherGrid()
	{
		for(int i = 0; i < dressupItemsGrid.Length; i++)
		{
			dressupItemsGrid[i].SetActive(false);
			gridBtns[i].mainTexture = unPressedTex[i];
		}
	}

    /// <summary>
    /// obj.name is both the CapsDictionary key and the texture name under Dressup/Caps. A name
    /// missing from the dictionary throws KeyNotFoundException before anything else runs. For a
    /// locked item the cap slot is left unchanged, and the button's own texture is shown in the
    /// popup.
    /// </summary>
    public void OnCapsSelectionClicked(GameObject obj)
    {
        itemsToUnlock = GameManager.Instance.CapsDictionary[obj.name];

        if (!GameManager.Instance.CapsDictionary[obj.name].isLocked)
        {
            // Item "5" plays the trash sound instead of particles but still loads its texture like
            // the others.
            if (obj.name.Equals("5"))
                SoundManager.Instance.PlayTrashSound();
            else
            {
                EmitShineParticles.Instance.EmitTheParticles();
                SoundManager.Instance.PlayButtonClickSound();
            }
            // Resources.Load returns null when no asset exists at that path, which would clear
            // features[3].
            features[3].mainTexture = Resources.Load<Texture>("Dressup/Caps/" + obj.name);
        }
        else
        {
            InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
            InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
            InAppPurchases.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture>().mainTexture;
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);

        }
    }
    /// <summary>
    /// Same flow as OnCapsSelectionClicked, writing to features[1] from Dressup/Pants.
    /// </summary>
    public void OnPantsSelectionClicked(GameObject obj)
    {
        itemsToUnlock = GameManager.Instance.PantsDictionary[obj.name];

        if (!GameManager.Instance.PantsDictionary[obj.name].isLocked)
        {
            if (obj.name.Equals("5"))
                SoundManager.Instance.PlayTrashSound();
            else
            {
                EmitShineParticles.Instance.EmitTheParticles();
                SoundManager.Instance.PlayButtonClickSound();
            }
            features[1].mainTexture = Resources.Load<Texture>("Dressup/Pants/" + obj.name);
        }
        else
        {
            InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
            InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
            InAppPurchases.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture>().mainTexture;
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);

        }
    }
    /// <summary>
    /// Same flow as OnCapsSelectionClicked, writing to features[0] from Dressup/Shirts.
    /// </summary>
    public void OnShirtSelectionClicked(GameObject obj)
    {
        itemsToUnlock = GameManager.Instance.ShirtsDictionary[obj.name];
        if (!GameManager.Instance.ShirtsDictionary[obj.name].isLocked)
        {
            if (obj.name.Equals("5"))
                SoundManager.Instance.PlayTrashSound();
            else
            {
                EmitShineParticles.Instance.EmitTheParticles();
                SoundManager.Instance.PlayButtonClickSound();
            }
            features[0].mainTexture = Resources.Load<Texture>("Dressup/Shirts/" + obj.name);
        }
        else
        {
            InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
            InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
            InAppPurchases.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture>().mainTexture;
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);

        }
    }
    /// <summary>
    /// Same flow as OnCapsSelectionClicked, writing to features[2] from Dressup/Shoes.
    /// </summary>
    public void OnShoesSelectionClicked(GameObject obj)
    {
        itemsToUnlock = GameManager.Instance.ShoesDictionary[obj.name];

        if (!GameManager.Instance.ShoesDictionary[obj.name].isLocked)
        {
            if (obj.name.Equals("5"))
                SoundManager.Instance.PlayTrashSound();
            else
            {
                EmitShineParticles.Instance.EmitTheParticles();
                SoundManager.Instance.PlayButtonClickSound();
            }
            features[2].mainTexture = Resources.Load<Texture>("Dressup/Shoes/" + obj.name);
        }
        else
        {
            InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
            InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
            InAppPurchases.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture>().mainTexture;
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);

        }
    }
    public void OnNextBtnClicked()
	{
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.BacktoSchoolPanel);
    }

    /// <summary>
    /// Reruns the four grid refreshes, so overlays for items unlocked since Start get hidden.
    /// </summary>
    public void UpdateUIChanges()
    {
        InitializeCapsArray();

        InitializePantsArray();

        InitializeShirtArray();

        InitializeShoesArray();
    }
}

/*
 * Runs the bathing steps, which ActiveNextCleaningItem treats as the sequence ToothBrush, Shower,
 * BodyWash, Sponge, Shampoo, Shower2, Towel and then Next. Each step makes one bottom-grid button
 * tappable and locks the one before it, and tapping an enabled button activates its cleaning tool.
 * Start logs the screen, plays background music, shows a banner, forces landscape, records this as
 * the last played state and unlocks the toothbrush. Next hides the progress bar and the grid and
 * shows the next button, which pushes the items-collection panel.
 */
using UnityEngine;

public class ShowerPanel : BasePanel
{

    /// <summary>
    /// cleaningItems: 0 toothbrush, 1 shower (reused by Shower2), 2 body wash, 3 sponge, 4 shampoo,
    /// 5 towel.
    /// </summary>
    public GameObject[] cleaningItems;
    /// <summary>
    /// gridItems follow the step order, from 0 for ToothBrush to 6 for Towel. There is one more
    /// button than tools because Shower2 has its own button.
    /// </summary>
    public GameObject[] gridItems;
    public GameObject progressBar;
    public TweenPosition bottomGrid;

    public GameObject settings;
    public GameObject nextBtn;
    void Start()
    {
		GoogleAnalytics.LogScreenView("Shower Room Screen");

		SoundManager.Instance.PlayBackgroundSound();

        AdvertisementManager.Instance.ShowBannerAd();
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        GameManager.Instance.lastPlayed = GameNavigationController.GameState.ShowerPanel;
        // Only the first button becomes tappable here; the rest wait until ActiveNextCleaningItem
        // is called with the following step name.
        ActiveNextCleaningItem("ToothBrush");

		SoundManager.Instance.PlayBackgroundSound();
	}

    void Update()
    {
    
    }
    

    /// <summary>
    /// The tapped button's name picks the tool, using the same strings as ActiveNextCleaningItem.
    /// Activating a tool does not deactivate the previous one.
    /// </summary>
    public void OnGridItemsClicked(GameObject val)
    {
		SoundManager.Instance.PlayButtonClickSound();

        switch (val.name)
        {
            case "ToothBrush":
                // The progress bar first appears with the toothbrush and stays until the Next step
                // hides it.
                progressBar.SetActive(true);
                cleaningItems[0].SetActive(true);
                break;

            case "Shower":
                cleaningItems[1].SetActive(true);
                break;

            case "BodyWash":
                cleaningItems[2].SetActive(true);
                break;

            case "Sponge":
                cleaningItems[3].SetActive(true);
                // Enabling the bottom grid's TweenPosition starts its movement at the sponge step.
                bottomGrid.enabled = true;
                break;

            case "Shampoo":
                cleaningItems[4].SetActive(true);
                break;

            case "Shower2":
                cleaningItems[1].SetActive(true);
                break;


            case "Towel":
                cleaningItems[5].SetActive(true);
                break;


            default:
                break;
        }
    }

    /// <summary>
    /// Enables the named grid item (collider, tween, full colour) and disables the previous one.
    /// </summary>
    public void ActiveNextCleaningItem(string name)
    {
        // Each step enables button n and turns off the collider and tween of button n-1 but keeps
        // its white colour, so finished buttons still look active yet ignore taps. Example:
        // Shampoo enables gridItems[4] and locks gridItems[3]. Repeating a name does no harm, but
        // skipping a step leaves the skipped-over earlier button enabled.
        switch (name)
        {
            case "ToothBrush":
                gridItems[0].GetComponent<BoxCollider>().enabled = true;
                gridItems[0].GetComponent<TweenScale>().enabled = true;
                gridItems[0].GetComponent<UITexture>().color = Color.white;
                break;

            case "Shower":
                gridItems[1].GetComponent<BoxCollider>().enabled = true;
                gridItems[1].GetComponent<TweenScale>().enabled = true;
                gridItems[1].GetComponent<UITexture>().color = Color.white;

                gridItems[0].GetComponent<BoxCollider>().enabled = false;
                gridItems[0].GetComponent<TweenScale>().enabled = false;
                break;

            case "BodyWash":
                gridItems[2].GetComponent<BoxCollider>().enabled = true;
                gridItems[2].GetComponent<TweenScale>().enabled = true;
                gridItems[2].GetComponent<UITexture>().color = Color.white;
                
                gridItems[1].GetComponent<BoxCollider>().enabled = false;
                gridItems[1].GetComponent<TweenScale>().enabled = false;

                break;

            case "Sponge":
                gridItems[3].GetComponent<BoxCollider>().enabled = true;
                gridItems[3].GetComponent<TweenScale>().enabled = true;
                gridItems[3].GetComponent<UITexture>().color = Color.white;

                gridItems[2].GetComponent<BoxCollider>().enabled = false;
                gridItems[2].GetComponent<TweenScale>().enabled = false;
                break;

            case "Shampoo":
                gridItems[4].GetComponent<BoxCollider>().enabled = true;
                gridItems[4].GetComponent<TweenScale>().enabled = true;
                gridItems[4].GetComponent<UITexture>().color = Color.white;

                gridItems[3].GetComponent<BoxCollider>().enabled = false;
                gridItems[3].GetComponent<TweenScale>().enabled = false;
                break;

            case "Shower2":
                gridItems[5].GetComponent<BoxCollider>().enabled = true;
                gridItems[5].GetComponent<TweenScale>().enabled = true;
                gridItems[5].GetComponent<UITexture>().color = Color.white;

                gridItems[4].GetComponent<BoxCollider>().enabled = false;
                gridItems[4].GetComponent<TweenScale>().enabled = false;
                break;


            case "Towel":
                gridItems[6].GetComponent<BoxCollider>().enabled = true;
                gridItems[6].GetComponent<TweenScale>().enabled = true;
                gridItems[6].GetComponent<UITexture>().color = Color.white;

                gridItems[5].GetComponent<BoxCollider>().enabled = false;
                gridItems[5].GetComponent<TweenScale>().enabled = false;
                break;

            // Next changes no button; it hides the bottom grid object and the progress bar and
            // shows nextBtn.
            case "Next":
                progressBar.SetActive(false);
                bottomGrid.gameObject.SetActive(false);
                nextBtn.SetActive(true);
                break;


            default:
                break;
        }
    }

    public void OnNextBtnClicked()
    {
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.ItemsCollectionPanel);
    }
}

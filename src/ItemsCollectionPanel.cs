/*
 * Runs the bag-packing step. Start logs the screen, shows a banner, forces landscape and records
 * this as the last played state. Tapping the thinking bubble hides tapGesture, plays the bubble's
 * scale tween in reverse and enables each bag item's collider and scale tween so the items can be
 * tapped. The next button pushes the dress-up panel.
 */
using UnityEngine;

public class ItemsCollectionPanel : BasePanel
{


    public GameObject itemsGesture;
    public GameObject[] bagItems;

    public GameObject thinkingBubble;
    public GameObject tapGesture;

    void Start()
    {
		GoogleAnalytics.LogScreenView("Items Collection Screen");

        AdvertisementManager.Instance.ShowBannerAd();
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        GameManager.Instance.lastPlayed = GameNavigationController.GameState.ItemsCollectionPanel;
    }

    void Update()
    {
    
    }

    public void OnThinkingBubbleClicked()
    {
        SoundManager.Instance.PlayButtonClickSound();

        tapGesture.SetActive(false);

        thinkingBubble.GetComponent<TweenScale>().PlayReverse();
        itemsGesture.SetActive(true);
        for(int i = 0; i < bagItems.Length; i++)
        {
            bagItems[i].GetComponent<BoxCollider>().enabled = true;
            bagItems[i].GetComponent<TweenScale>().enabled = true;
        }
    }
    public void OnNextBtnClicked()
    {
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.DressupPanel);
    }

}

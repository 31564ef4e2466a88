/*
 * Handles the end screen. Start hides the banner and shows the game-over ad. Each button plays the
 * click sound, then either pops navigation back to the dress-up, conversation or main-menu state,
 * or pushes the rate-us or store panel. Sharing hides the buttons and shows the logos for 0.7
 * seconds before swapping them back.
 */
using UnityEngine;

public class FinalPanel : MonoBehaviour
{

    public GameObject buttons;
    public GameObject logos;
    private void Start()
    {
        AdvertisementManager.Instance.HideBannerAd();
        AdvertisementManager.Instance.ShowAd(eAdsLoop.GAMEOVER);
    }

    public void OnNextDressupPanelButtonClicked()
    {
		SoundManager.Instance.PlayButtonClickSound();

        GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.DressupPanel);
    }
    public void OnBacktoSelectionClicked()
    {
		SoundManager.Instance.PlayButtonClickSound();

        GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.ConversationPanel);
    }
    public void OnHomeButtonClicked()
    {
		SoundManager.Instance.PlayButtonClickSound();

        GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.MainMenu);
    }

    public void OnFeedBackClicked()
    {
		SoundManager.Instance.PlayButtonClickSound();

        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUsPanel);

    }

    public void OnShareButtonClicked()
    {
		SoundManager.Instance.PlayButtonClickSound();
        NativeShareTest.Instance.OnShare();

        buttons.SetActive(false);
        logos.SetActive(true);

        // Invoke finds the method by its name string, so renaming OnButtonsEnable would stop the
        // buttons from returning.
        Invoke("OnButtonsEnable", 0.7f);
    }
    public void OnStoreButtonclicked()
    {
		SoundManager.Instance.PlayButtonClickSound();

        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Store);
    }
    void OnButtonsEnable()
    {
        buttons.SetActive(true);
        logos.SetActive(false);
    }
}

/*
 * Drives the main menu. Start logs the screen, forces landscape, records the menu as last played,
 * sets the sound icons from the current volume, hides the banner and starts the menu music. Most
 * buttons play the click sound and push another panel. The sound button toggles the global
 * AudioListener volume between 0 and 1 and swaps the icons, with isPressed deciding which way the
 * next tap goes.
 */
using UnityEngine;

public class MainMenuPanel : BasePanel
{

    public GameObject soundOn;
    public GameObject soundOff;

    public TweenScale[] logo;

    /// <summary>
    /// True while the sound is on; Start sets it from AudioListener.volume.
    /// </summary>
    bool isPressed = true;

    void Start()
    {
		GoogleAnalytics.LogScreenView("Main Menu Screen");

        Screen.orientation = ScreenOrientation.LandscapeLeft;
        GameManager.Instance.lastPlayed = GameNavigationController.GameState.MainMenu;

        // The icons and isPressed follow the real volume, so after a muted start the first tap
        // unmutes.
        if (AudioListener.volume == 0)
        {
            isPressed = false;
            soundOff.SetActive(true);
            soundOn.SetActive(false);
        }
        else
        {
            soundOff.SetActive(false);
            soundOn.SetActive(true);
        }

        AdvertisementManager.Instance.HideBannerAd();

		SoundManager.Instance.PlayMenuBackgroundSound();
    }

    public void OnPlayButtonClicked()
    {
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.ConversationPanel);
        AdvertisementManager.Instance.ShowAd(eAdsLoop.MAINMENU);

		SoundManager.Instance.PlayButtonClickSound();
    }
    /// <summary>
    /// Only plays the click sound; it opens nothing.
    /// </summary>
    public void OnMoreGamesButtonClicked()
    {
		SoundManager.Instance.PlayButtonClickSound();
    }
    public void OnFeedBackClicked()
    {
		SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUsPanel);
    }

    public void OnStoreButtonClicked()
    {
		SoundManager.Instance.PlayButtonClickSound();

        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Store);
    }

    public void OnDailyBonusClicked()
    {
		SoundManager.Instance.PlayButtonClickSound();

        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.DailyBonusPopup);
    }

    public void OnPrivacyPolicyButtonClicked()
    {
		SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.PrivacyPolicyPanel);
    }

    /// <summary>
    /// Example: with isPressed true, volume drops to 0 before PlayButtonClickSound, so the muting
    /// tap makes no sound; the unmuting tap sets volume to 1 first, so its click is heard.
    /// AudioListener.volume is global, so every sound in the game follows it.
    /// </summary>
    public void OnSoundButtonClicked()
    {
        
                if (isPressed)
                {
                    AudioListener.volume = 0.0f;
					SoundManager.Instance.PlayButtonClickSound();

                    soundOff.SetActive(true);
                    soundOn.SetActive(false);
                    isPressed = false;
                }
                else
                {
                    AudioListener.volume = 1.0f;
					SoundManager.Instance.PlayButtonClickSound();

					soundOn.SetActive(true);
                    soundOff.SetActive(false);
                    isPressed = true;
                }
      
        }


    }

/*
 * Plays all game audio through two sources. The required AudioSource on this object holds the
 * background music, which is set as its clip and played. It also layers the short effects over
 * that music as one-shots. inGameLoopAudioSource plays one activity clip at a time, and each new
 * clip replaces the previous one. Every play method does nothing if its clip is unassigned. Muting
 * and unmuting act on both sources.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundManager : Singleton<SoundManager>
{
	
    public bool isSound = true;
    public bool isMultipleSounds = false;
    public AudioSource inGameLoopAudioSource;

    public AudioClip buttonClickSound;
    public AudioClip levelFailedSound;
    public AudioClip levelSuccessSound;
    public AudioClip trashSound;
    public AudioClip cameraClick;

    public AudioClip toothBrushSound;
    public AudioClip showerSound;
    public AudioClip soapSound;
    public AudioClip spongeSound;
    public AudioClip towelSound;

     

    public AudioClip doorKnockSound;
    public AudioClip mouseTrapSound;
    public AudioClip mouseEatSound;
    public AudioClip catMeowSound;
    public AudioClip boyFellOnGroundSound;
    public AudioClip typingSound;
    public AudioClip popUpSound;
    public AudioClip iapSuccessSound;
    public AudioClip dailyBonusSound;
    public AudioClip creamApplySound;

    public AudioClip menuBGSound;
    public AudioClip gameBGSound;
    public AudioClip endGameBGSound;

    AudioSource myAudioSource;
    void Awake()
    {
        myAudioSource = GetComponent<AudioSource>();

       // Unlike GameManager, this does no duplicate check, so each scene that contains a
       // SoundManager keeps its own copy alive.
       DontDestroyOnLoad(this.gameObject);
    }

    void Start()
    {
        // isSound is read only here at startup and is not saved between sessions. The in-game loop
        // source's mute state is left as set in the inspector.
        if (!isSound)
        {
            myAudioSource.mute = true;
        }
        else
        {
            myAudioSource.mute = false;
        }
        if (isMultipleSounds)
        {
            PlayMenuBackgroundSound();
        }
        else
        {
            PlayBackgroundSound();  
        }
        // If the chosen background clip is unassigned, this still starts whatever clip the source
        // already holds.
        if (!myAudioSource.isPlaying)
        {
            myAudioSource.Play();
        }
    }
    public void PlayCreamApplySound()
    {
        // Only the cream sound stops the loop first. The other loop methods rely on assigning a
        // new clip and calling Play, which restarts the source with that clip.
        StopInGameLoop();
        if (creamApplySound)
        {
            inGameLoopAudioSource.clip = creamApplySound;
            inGameLoopAudioSource.Play();
        }
    }
    public void PlayToothBrushSound()
    {
        if (toothBrushSound)
        {
            inGameLoopAudioSource.clip = toothBrushSound;
            inGameLoopAudioSource.Play();
        }
    }
    public void PlayShowerSound()
    {
        if (showerSound)
        {
            inGameLoopAudioSource.clip = showerSound;
            inGameLoopAudioSource.Play();
        }
    }
    public void PlaySoapSound()
    {
        if (soapSound)
        {
            inGameLoopAudioSource.clip = soapSound;
            inGameLoopAudioSource.Play();
        }
    }
    public void PlaySpongeSound()
    {
        if (spongeSound)
        {
            inGameLoopAudioSource.clip = spongeSound;
            inGameLoopAudioSource.Play();
        }
    }
    public void PlayTowelSound()
    {
        if (towelSound)
        {
            inGameLoopAudioSource.clip = towelSound;
            inGameLoopAudioSource.Play();
        }
    }

    public void PlayTypingSound()
    {
        if (typingSound)
        {
            inGameLoopAudioSource.clip = typingSound;
            inGameLoopAudioSource.Play();
        }
    }

    /// <summary>
    /// The source's clip is left in place, so a later Play on it would replay the last activity
    /// sound.
    /// </summary>
    public void StopInGameLoop()
    {
        inGameLoopAudioSource.Stop();
    }
    public void PlayBackgroundSound()
    {
        if (gameBGSound)
        {
            myAudioSource.clip = gameBGSound;
            myAudioSource.Play();
        }
    }
    /// <summary>
    /// PlayOneShot layers the end-game clip over the current background music rather than replacing
    /// it.
    /// </summary>
    public void PlayEndGameSound()
    {
        if (endGameBGSound)
        {
            myAudioSource.PlayOneShot(endGameBGSound);
        }
    }
    public void PlayMenuBackgroundSound()
    {
        if (menuBGSound)
        {
            myAudioSource.clip = menuBGSound;
            myAudioSource.Play();
        }
    }
    /// <summary>
    /// All one-shot effects go through the main source, so they follow its mute and keep the
    /// background clip unchanged.
    /// </summary>
    public void PlayButtonClickSound()
    {
        if (buttonClickSound)
        {
            myAudioSource.PlayOneShot(buttonClickSound);
        }
    }
    public void PlayCameraClickSound()
    {
        if (cameraClick)
        {
            myAudioSource.PlayOneShot(cameraClick);
        }
    }
    public void PlayTrashSound()
    {
        if (trashSound)
        {
            myAudioSource.PlayOneShot(trashSound);
        }
    }
    public void PlayDoorKnockSound()
    {
        if (doorKnockSound)
        {
            myAudioSource.PlayOneShot(doorKnockSound);
        }
    }
    public void PlayMouseTrapSound()
    {
        if (mouseTrapSound)
        {
            myAudioSource.PlayOneShot(mouseTrapSound);
        }
    }
    public void PlayMouseEatSound()
    {
        if (mouseEatSound)
        {
            myAudioSource.PlayOneShot(mouseEatSound);
        }
    }
    public void PlayCatMeowSound()
    {
        if (catMeowSound)
        {
            myAudioSource.PlayOneShot(catMeowSound);
        }
    }
    public void PlayBoyFellOnGroundSound()
    {
        if (boyFellOnGroundSound)
        {
            myAudioSource.PlayOneShot(boyFellOnGroundSound);
        }
    }

    public void PlayLevelFailedSound()
    {
        if (levelFailedSound)
        {
            myAudioSource.PlayOneShot(levelFailedSound);
        }
    }
    public void PlayLevelCompleteSound()
    {
        if (levelSuccessSound)
        {
            myAudioSource.PlayOneShot(levelSuccessSound);
        }
    }

    public void PlayPopUpSound()
    {
        if (popUpSound)
        {
            myAudioSource.PlayOneShot(popUpSound);
        }
    }

    public void PlayIAPSucessSound()
    {
        if (iapSuccessSound)
        {
            myAudioSource.PlayOneShot(iapSuccessSound);
        }
    }

    public void PlayDailyBonusSound()
    {
        if (dailyBonusSound)
        {
            myAudioSource.PlayOneShot(dailyBonusSound);
        }
    }

    // Callback for the UI Buttons to mute the  game sound
    public void PlayMuteSound()
    {
        // Both sources are muted, not stopped, so clips keep their playback position and are heard
        // again on unmute.
        isSound = false;
        myAudioSource.mute = true;
        inGameLoopAudioSource.mute = true;
    }

    // Callback for the UI Buttons to unmute the  game sound
    public void PlayUnMuteSound()
    {
        // Restores both sources. isSound is set back to true here, but the next Start is the only
        // place that reads it.
        isSound = true;
        myAudioSource.mute = false;
        inGameLoopAudioSource.mute = false;
    }
}

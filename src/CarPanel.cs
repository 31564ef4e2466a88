/*
 * Runs a timed mini-game in portrait. OnPlayButtonClicked starts the scrolling background. On
 * later plays it also starts the round right away. A first play goes through two tutorial steps
 * that pause and resume the background, and OnTapRight starts the round at the end. A round means
 * cheese respawning every 5 s plus the OnActivateNextHurdle countdown, which speeds up the
 * background and ends with the retry panel. GameManager flags decide whether the tutorial and the
 * skip button appear.
 */
using UnityEngine;
using System.Collections;

public class CarPanel : BasePanel {

	public GameObject[] movingBg;
    public CarController	_controller;
	public GameObject[] cheese;
	public GameObject blackPanel;
	public GameObject[] roadColliders;
	public GameObject[] tutorial;
	public GameObject[] roadObjects;

	public GameObject retryPanel;
	public GameObject skipBtn;

	/// <summary>
	/// Holds the seconds left. It is re-read from secs on each tick, so the label holds the real
	/// count.
	/// </summary>
	int time;
	public GameObject clock;
	public UILabel mins;
	public UILabel secs;

	// Use this for initialization
	void Start () {
		Screen.orientation = ScreenOrientation.Portrait;

		GoogleAnalytics.LogScreenView("Mini Game Screen");

		if (Singleton<GameManager>.Instance.miniGamePlayed) {
			skipBtn.SetActive (true);
		}
		AdvertisementManager.Instance.HideBannerAd();
	}



    private void OnCheeseReactivate()
    {
        // The int overload of Range excludes its upper bound, so first is 0–2 and last is 3–9, and
        // cheese needs at least 10 entries. For example, first 1 and last 5 turn on cheese 1 to 5.
        int first = UnityEngine.Random.Range(0, 3);
        int last = UnityEngine.Random.Range(3, 10);

        for (int i = first; i <= last; i++)
        {
            cheese[i].SetActive(true);
        }

    }

	/// <summary>
	/// Raises the button clicked event.
	/// </summary>
	public void OnPlayButtonClicked()
	{
		blackPanel.SetActive (false);
		movingBg [0].GetComponent<background_movement> ().enabled = true;
		movingBg [1].GetComponent<background_movement> ().enabled = true;


		if (Singleton<GameManager>.Instance.OncePlayed) {
			
			// This branch must stay in step with OnTapRight, which starts the same round after the
			// tutorial.
			InvokeRepeating ("OnCheeseReactivate", 0f, 5f);
			StartCoroutine ("OnActivateNextHurdle");
			for (int i = 0; i < roadObjects.Length; i++) {
				roadObjects [i].SetActive (true);
			}
			roadColliders [0].SetActive (true);
			roadColliders [1].SetActive (true);
		} else {
			Invoke ("ActiveFirstTutorial", 1.5f);
		}
	
	}

	void ActiveFirstTutorial () {
		tutorial [0].SetActive (true);
		movingBg [0].GetComponent<background_movement> ().enabled = false;
		movingBg [1].GetComponent<background_movement> ().enabled = false;
	}

	void ActiveSecondTutorial () {
		tutorial [1].SetActive (true);
		movingBg [0].GetComponent<background_movement> ().enabled = false;
		movingBg [1].GetComponent<background_movement> ().enabled = false;
	}

	public void OnTapLeft () {
		tutorial [0].SetActive (false);
		movingBg [0].GetComponent<background_movement> ().enabled = true;
		movingBg [1].GetComponent<background_movement> ().enabled = true;
		// The second tutorial step follows 1.5 s after the first is tapped. OnTapRight then starts
		// the round and sets OncePlayed, so later plays skip the tutorial.
		Invoke ("ActiveSecondTutorial", 1.5f);

	}

	public void OnTapRight () {
		tutorial [1].SetActive (false);
		movingBg [0].GetComponent<background_movement> ().enabled = true;
		movingBg [1].GetComponent<background_movement> ().enabled = true;
		InvokeRepeating ("OnCheeseReactivate", 0f, 5f);
		StartCoroutine ("OnActivateNextHurdle");
		for (int i = 0; i < roadObjects.Length; i++) {
			roadObjects [i].SetActive (true);
		}
		roadColliders [0].SetActive (true);
		roadColliders [1].SetActive (true);
		Singleton<GameManager>.Instance.OncePlayed = true;
	}


	public void OnSkipClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PushPanel (Singleton<GameManager>.Instance.lastPlayed);
	}

	public void OnRetryClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.MiniGamePanel);
	}


	IEnumerator OnActivateNextHurdle () {
		yield return new WaitForSeconds (1f);
		mins.text = "0";
		secs.text = "59";
		// After a 1 s wait there are 59 ticks of 1 s, so a round lasts about 60 s. Background
		// speed steps to 0.8, 1 and 1.2 as time reaches 45, 30 and 15.
		time = int.Parse (secs.text);
		while (time > 0) {
			yield return new WaitForSeconds (1f);
			// A hurdle hides the clock: the countdown and the cheese stop, and the run is not played.
			if (!clock.activeSelf) {
				CancelInvoke ("OnCheeseReactivate");
				yield break;
			}
			time = int.Parse (secs.text);
			time = time - 1;
			secs.text = time.ToString ();
			if (time == 45) {
				movingBg[0].GetComponent<background_movement> ().speed.y = 0.8f;
				movingBg[1].GetComponent<background_movement> ().speed.y = 0.8f;
			}
			if (time == 30) {
				movingBg[0].GetComponent<background_movement> ().speed.y = 1f;
				movingBg[1].GetComponent<background_movement> ().speed.y = 1f;
			}
			if (time == 15) {
				movingBg[0].GetComponent<background_movement> ().speed.y = 1.2f;
				movingBg[1].GetComponent<background_movement> ().speed.y = 1.2f;
			}
		}
		// Only a completed countdown sets miniGamePlayed, and that flag shows the skip button on
		// later visits.
		Singleton<GameManager>.Instance.miniGamePlayed = true;
		clock.SetActive (false);
		movingBg [0].GetComponent<background_movement> ().enabled = false;
		movingBg [1].GetComponent<background_movement> ().enabled = false;
		retryPanel.SetActive (true);
	}
}

/*
 * Plays the morning bedroom story in landscape. Start runs OnJimStanding, which swaps Jim's pose,
 * shows his dialog and then two options. Option1 goes straight to ShowerPanel. Option2 runs
 * OnMomResponseToChoice, which types Jim's line, plays knocks, shows mommy and then calls
 * OnTaptoContinue itself to begin the stages. Each later tap runs OnConversationStart with the
 * current count, stepping through stages 0 to 4. Stage 4 sets choicesPlayed and pushes
 * ShowerPanel, and once choicesPlayed is set the skip button appears on later visits.
 */
using UnityEngine;
using System.Collections;

public class Conversation1Panel : BasePanel {

	/// <summary>
	/// The expressions.
	/// </summary>
	public GameObject momExpressions;

	/// <summary>
	/// The mom dialogue.
	/// </summary>
	public GameObject momDialog;

	/// <summary>
	/// The dad dialogue.
	/// </summary>
	public GameObject dadDialog;

	/// <summary>
	/// The mom text.
	/// </summary>
	public UILabel momText;

	/// <summary>
	/// The dad text.
	/// </summary>
	public UILabel dadText;

	/// <summary>
	/// The option1.
	/// </summary>
	public GameObject option1;

	/// <summary>
	/// The option2.
	/// </summary>
	public GameObject option2;
	public GameObject taptoContinue;
	public GameObject tapGesture;
	public GameObject skipBtn;

	/// <summary>
	/// Stage counter. OnTaptoContinue reads it and increments it after each stage starts. Its first
	/// use, from OnMomResponseToChoice, runs stage 0.
	/// </summary>
	int count;
	public GameObject[] jim;
	public GameObject mommy;

	public UILabel typeWriterLabel;
	public UILabel momTypeWriterLabel;

	// Use this for initialization
	void Start () {
		GoogleAnalytics.LogScreenView("Story Line Screen");
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// Stored so that CarPanel's skip button can return to this panel.
		Singleton<GameManager>.Instance.lastPlayed = GameNavigationController.GameState.ConversationPanel;
		if (Singleton<GameManager>.Instance.choicesPlayed) {
			skipBtn.SetActive (true);
		}
		AdvertisementManager.Instance.HideBannerAd();
		Singleton<SoundManager>.Instance.PlayBackgroundSound ();
		StartCoroutine ("OnJimStanding");
	}

	/// <summary>
	/// Raises the skip clicked event.
	/// </summary>
	public void OnSkipClicked () {
		// Skips to ShowerPanel without setting choicesPlayed. The button only appears once that
		// flag is already true.
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.ShowerPanel);
	}

	/// <summary>
	/// After 2 s, jim[0] is swapped for jim[1] and the dialog opens. The typing sound starts 0.2 s
	/// later and runs 1 s. option1 appears 0.8 s after that, and option2 one second later.
	/// </summary>
	IEnumerator OnJimStanding () {
		yield return new WaitForSeconds (2f);
		jim [0].SetActive (false);
		jim [1].SetActive (true);

		dadDialog.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		Singleton<SoundManager>.Instance.PlayTypingSound ();
		yield return new WaitForSeconds (1f);
		Singleton<SoundManager>.Instance.StopInGameLoop ();
		yield return new WaitForSeconds (0.8f);
		option1.SetActive (true);
		yield return new WaitForSeconds (1f);
		option2.SetActive (true);
	}

	public void OnTaptoContinue () {
		
		tapGesture.SetActive (false);
		tapGesture.GetComponent<TweenScale> ().ResetToBeginning ();
		taptoContinue.SetActive (false);
		// The coroutine receives count by copy, so the increment below does not change the stage
		// that is running.
		StartCoroutine (OnConversationStart (count));
		count++;
	}

	/// <summary>
	/// Every stage ends by showing the tap gesture and, 1 s later, taptoContinue, including stage 4
	/// after it has pushed ShowerPanel. Stages 1 to 4 close the open dialog with a reversed
	/// TweenScale before opening the next one. Each line is written to both the plain label and the
	/// typewriter label so they match.
	/// </summary>
	IEnumerator OnConversationStart (int count) {
		switch (count) {
		case 0:

			momDialog.SetActive (true);
			momText.text = "Jim it’s me, get up and get ready for the school.";
			// The typewriter label is switched off, then turned back on a second later with fresh
			// text. ResetToBeginning restarts the typing from the first character.
			momTypeWriterLabel.gameObject.SetActive (false);

			yield return new WaitForSeconds (1f);
			momTypeWriterLabel.gameObject.SetActive (true);
			momTypeWriterLabel.text = "Jim it’s me, get up and get ready for the school.";
			momTypeWriterLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
			Singleton<SoundManager>.Instance.PlayTypingSound ();
			yield return new WaitForSeconds (3.5f);
			Singleton<SoundManager>.Instance.StopInGameLoop ();

			break;

		case 1:
			
			momDialog.GetComponent<TweenScale> ().PlayReverse ();
			yield return new WaitForSeconds (1f);
			momDialog.SetActive (false);
			dadDialog.SetActive (true);
			dadDialog.GetComponent<TweenScale> ().PlayForward ();
			dadText.text = "Mom I am not feeling good.";
			typeWriterLabel.gameObject.SetActive (false);

			yield return new WaitForSeconds (1f);
			typeWriterLabel.gameObject.SetActive (true);
			typeWriterLabel.text = "Mom I am not feeling good.";
			typeWriterLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
			Singleton<SoundManager>.Instance.PlayTypingSound ();
			yield return new WaitForSeconds (2f);
			Singleton<SoundManager>.Instance.StopInGameLoop ();
			yield return new WaitForSeconds (1f);
		
			break;

		case 2: 
			
			dadDialog.GetComponent<TweenScale> ().PlayReverse ();
			yield return new WaitForSeconds (1f);
			dadDialog.SetActive (false);
			momDialog.SetActive (true);
			momExpressions.SetActive (true);
			momDialog.GetComponent<TweenScale> ().PlayForward ();
			momTypeWriterLabel.gameObject.SetActive (false);

			yield return new WaitForSeconds (1f);
			momTypeWriterLabel.gameObject.SetActive (true);
			momTypeWriterLabel.text = "Jim you are lying again, I know why you are saying this";
			momTypeWriterLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
			momText.text = "Jim you are lying again, I know why you are saying this";
			Singleton<SoundManager>.Instance.PlayTypingSound ();
			yield return new WaitForSeconds (3.8f);
			Singleton<SoundManager>.Instance.StopInGameLoop ();
			break;

		case 3: 

			momDialog.GetComponent<TweenScale> ().PlayReverse ();
			yield return new WaitForSeconds (2f);
			// Mom speaks twice in a row, so the same box is shrunk, toggled off and on, and grown
			// again for the next line.
			momDialog.SetActive (false);
			momDialog.SetActive (true);
			momDialog.GetComponent<TweenScale> ().PlayForward ();
			momTypeWriterLabel.gameObject.SetActive (false);

			yield return new WaitForSeconds (1f);
			momTypeWriterLabel.gameObject.SetActive (true);
			momTypeWriterLabel.text = "If those guys bullied you again I will take them to the principle office";
			momTypeWriterLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
			momText.text = "If those guys bullied you again I will take them to the principle office";
			Singleton<SoundManager>.Instance.PlayTypingSound ();
			yield return new WaitForSeconds (5f);
			Singleton<SoundManager>.Instance.StopInGameLoop ();

			break;
		case 4: 

			momDialog.GetComponent<TweenScale> ().PlayReverse ();
			yield return new WaitForSeconds (2f);
			momDialog.SetActive (false);
			momDialog.SetActive (true);
			momDialog.GetComponent<TweenScale> ().PlayForward ();
			momText.text = "So get up and get ready for your school.";
			momTypeWriterLabel.gameObject.SetActive (false);

			yield return new WaitForSeconds (1f);
			momTypeWriterLabel.gameObject.SetActive (true);
			momTypeWriterLabel.text = "So get up and get ready for your school.";
			momTypeWriterLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
			Singleton<SoundManager>.Instance.PlayTypingSound ();
			yield return new WaitForSeconds (3.3f);
			Singleton<SoundManager>.Instance.StopInGameLoop ();
			yield return new WaitForSeconds (1f);
			Singleton<GameManager>.Instance.choicesPlayed = true;
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.ShowerPanel);
			break;
		}
		tapGesture.SetActive (true);
		tapGesture.GetComponent<TweenScale> ().PlayForward ();
		yield return new WaitForSeconds (1f);
		taptoContinue.SetActive (true);
	}


	public void OnOptionSelected (string name) {
		// From here on, Jim's typed lines go through typeWriterLabel, while dadText holds the full
		// text.
		dadText.gameObject.GetComponent<TypewriterEffect> ().enabled = false;
		option1.SetActive (false);
		option2.SetActive (false);
		switch (name) {
		case "Option1":
			dadText.text = "I should take shower and get ready for the school";
			Singleton<GameManager>.Instance.choicesPlayed = true;
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.ShowerPanel);

			break;
		case "Option2":
			typeWriterLabel.text = "I will tell mom that I am sick and take a day off";
			typeWriterLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
			dadText.text = "I will tell mom that I am sick and take a day off";
			StartCoroutine ("OnMomResponseToChoice");
			break;


		}
	}


	/// <summary>
	/// Runs about 10.8 s in total: 3.2 s of typing, 1 s, two knocks 0.3 s apart, 2.5 s, 0.8 s of
	/// typing for "Who is it?", and 1 s. Then mommy shows and the dialog shrinks for 2 s before
	/// stage 0 starts.
	/// </summary>
	IEnumerator OnMomResponseToChoice () {
		Singleton<SoundManager>.Instance.PlayTypingSound ();
		yield return new WaitForSeconds (3.2f);
		Singleton<SoundManager>.Instance.StopInGameLoop ();

		yield return new WaitForSeconds (1f);
		Singleton<SoundManager>.Instance.PlayDoorKnockSound ();
		yield return new WaitForSeconds (0.3f);
		Singleton<SoundManager>.Instance.PlayDoorKnockSound ();
		yield return new WaitForSeconds (2.5f);
		dadText.text = "Who is it?";
		typeWriterLabel.text = "Who is it?";
		typeWriterLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
		Singleton<SoundManager>.Instance.PlayTypingSound ();
		yield return new WaitForSeconds (0.8f); 
		Singleton<SoundManager>.Instance.StopInGameLoop ();
		yield return new WaitForSeconds (1f);
		mommy.SetActive (true);
		dadDialog.GetComponent<TweenScale> ().PlayReverse ();
		yield return new WaitForSeconds (2f);
		// Calling OnTaptoContinue here starts stage 0 and advances count without any tap.
		OnTaptoContinue ();

	}
}

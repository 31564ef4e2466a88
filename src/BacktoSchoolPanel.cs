/*
 * Plays a timed, tap-driven cutscene in landscape. Start launches OnGeorgeDialogBox, which shows
 * George, Sid and George's typed line and then the tap prompt. Each OnTaptoContinue hides the
 * prompt and runs OnConversationStart with the current count before incrementing it, so taps step
 * through stages 0 to 4 in order. Stage 0 ends with two choice buttons. OnOptionSelected fills in
 * Jim's reply and, through OnJimResponseToChoice1, brings the prompt back. Later stages swap
 * character textures, switch to scene4 and finally open finalPanel through OnNextBtnClicked.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BacktoSchoolPanel : BasePanel {

	[Header("Scene 1")]
	public GameObject scene1;
	public GameObject george;
	public GameObject sid;
	public GameObject jim;
	public GameObject[] jimExpressions;
	public GameObject georgeDialogBox;
	public GameObject jimDialogBox;
	public UILabel jimText;
	public GameObject option1;
	public GameObject option2;

	[Header("Scene 2")]
	public GameObject scene2;
	public GameObject jimfalling; 

	[Header("Scene 3")]
	public GameObject scene3;

	[Header("Scene 4")]
	public GameObject scene4;
	public Texture[] jimTex;
	public Texture[] georgeTex;
	public Texture[] sidTex;
	public GameObject bagOnFloor;
	public GameObject cat;
	public GameObject meow;
	public GameObject taptoContinue;
	public GameObject tapGesture;
	public GameObject nextBtn;
	public GameObject finalPanel;

	/// <summary>
	/// Counts the taps handled so far. OnTaptoContinue passes it to OnConversationStart and then
	/// increments it, so the first tap runs stage 0.
	/// </summary>
	int count;

	public UILabel typeWriterLabel;
	public UILabel georgeTypeWriterLabel;

	// Use this for initialization
	void Start () {


		GoogleAnalytics.LogScreenView("Going to School Screen");
		StartCoroutine ("OnGeorgeDialogBox");
		Singleton<SoundManager>.Instance.PlayEndGameSound ();
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// Stored so that CarPanel's skip button, which pushes lastPlayed, can return to this
		// panel.
		Singleton<GameManager>.Instance.lastPlayed = GameNavigationController.GameState.BacktoSchoolPanel;


	}
	
	// Update is called once per frame
	void Update () {
		
	}


	/// <summary>
	/// The tap prompt appears about 12 s after Start: 2 s before George and Sid show, 2 s more for
	/// the box, 1 s before the text, 6 s between the typing sound and StopInGameLoop, and then 1 s.
	/// </summary>
	IEnumerator  OnGeorgeDialogBox () {
		yield return new WaitForSeconds (2f);
		george.SetActive (true);
		sid.SetActive (true);

		yield return new WaitForSeconds (2f);
		georgeDialogBox.SetActive (true);
		yield return new WaitForSeconds (1f);
		georgeTypeWriterLabel.gameObject.SetActive (true);
		Singleton<SoundManager>.Instance.PlayTypingSound ();
		yield return new WaitForSeconds (6f);
		Singleton<SoundManager>.Instance.StopInGameLoop ();
		yield return new WaitForSeconds(1f);
		tapGesture.SetActive (true);
		tapGesture.GetComponent<TweenScale> ().PlayForward ();
		taptoContinue.SetActive (true);

	}

	public void OnTaptoContinue () {

		tapGesture.SetActive (false);
		tapGesture.GetComponent<TweenScale> ().ResetToBeginning ();
		taptoContinue.SetActive (false);
		// The coroutine receives count by value, so it keeps this stage number even though the
		// field is incremented right after.
		StartCoroutine (OnConversationStart (count));
		count++;
	}

	/// <summary>
	/// Each stage depends on the one before it. Stage 1 hides the options that stage 0 showed, and
	/// stages 1 and 2 read index 0 and index 1 of jimTex, sidTex and georgeTex, so each of these
	/// arrays needs at least two textures. A count of 5 or more matches no case and does nothing.
	/// </summary>
	IEnumerator OnConversationStart (int count) {

		switch (count) {

		case 0: 
			
			yield return new WaitForSeconds (1f);
			georgeDialogBox.GetComponent<TweenScale> ().PlayReverse ();
			yield return new WaitForSeconds (1f);
			georgeDialogBox.SetActive (false);
			jimDialogBox.SetActive (true);
			typeWriterLabel.gameObject.SetActive (false);

			yield return new WaitForSeconds (1f);
			typeWriterLabel.gameObject.SetActive (true);
			Singleton<SoundManager>.Instance.PlayTypingSound ();
			yield return new WaitForSeconds (1.5f);
			Singleton<SoundManager>.Instance.StopInGameLoop ();
			option1.SetActive (true);

			yield return new WaitForSeconds (1f);
			option2.SetActive (true);

			// Only the gesture returns here, not taptoContinue. The full prompt comes back after a
			// choice is made, in OnJimResponseToChoice1.
			tapGesture.SetActive (true);
			tapGesture.GetComponent<TweenScale> ().PlayForward ();

			break;

		case 1:

			yield return new WaitForSeconds (1f);
			option1.SetActive (false);
			option2.SetActive (false);
			jimDialogBox.GetComponent<TweenScale> ().PlayReverse ();

			yield return new WaitForSeconds (2f);
			Singleton<SoundManager>.Instance.PlayBoyFellOnGroundSound ();
			jimExpressions [0].SetActive (false);
			jimExpressions [1].SetActive (false);
			// Jim is moved by copying the local position of the jimfalling marker, so the spot
			// only matches if the marker and jim share a parent.
			jim.transform.localPosition = jimfalling.transform.localPosition;
			jim.GetComponent<UITexture> ().mainTexture = jimTex [0];
			// MakePixelPerfect resizes each widget to its new texture. Without it, the new art
			// would keep the old size.
			jim.GetComponent<UITexture>().MakePixelPerfect ();
			sid.GetComponent<UITexture> ().mainTexture = sidTex [0];
			sid.GetComponent<UITexture> ().MakePixelPerfect ();
			george.GetComponent<UITexture> ().mainTexture = georgeTex [0];
			george.GetComponent<UITexture> ().MakePixelPerfect ();
			bagOnFloor.SetActive (true);

			tapGesture.SetActive (true);
			tapGesture.GetComponent<TweenScale> ().PlayForward ();
			taptoContinue.SetActive (true);

			break;

		case 2: 
			
			jim.GetComponent<UITexture> ().mainTexture = jimTex [1];
			jim.GetComponent<UITexture>().MakePixelPerfect ();
			sid.GetComponent<UITexture> ().mainTexture = sidTex [1];
			sid.GetComponent<UITexture> ().MakePixelPerfect ();
			george.GetComponent<UITexture> ().mainTexture = georgeTex [1];
			george.GetComponent<UITexture> ().MakePixelPerfect ();
			bagOnFloor.SetActive (false);
			cat.SetActive (true);
			meow.SetActive (true);

			yield return new WaitForSeconds (2f);
			tapGesture.SetActive (true);
			tapGesture.GetComponent<TweenScale> ().PlayForward ();
			taptoContinue.SetActive (true);
			Singleton<SoundManager>.Instance.PlayCatMeowSound ();

			break;

		case 3: 
			// Sid and George tween back while scene2 is hidden. The 2 s wait lets the tweens play
			// before scene1 is switched off.
			sid.GetComponent<TweenPosition> ().PlayReverse ();
			george.GetComponent<TweenPosition> ().PlayReverse ();
			scene2.SetActive (false);

			yield return new WaitForSeconds (2f);
			scene1.SetActive (false);
			scene3.SetActive (false);
			scene4.SetActive (true);
			tapGesture.SetActive (true);
			tapGesture.GetComponent<TweenScale> ().PlayForward ();
			taptoContinue.SetActive (true);

			break;

		case 4:
			StartCoroutine ("OnNextBtnClicked");
			break;
		}

	}




	/// <summary>
	/// name comes from the option buttons. "Option1" and "Option2" put Jim's reply into both
	/// jimText and the typewriter label, and they restart the effect from the first character. Any
	/// other name only hides both buttons.
	/// </summary>
	public void OnOptionSelected (string name) {
		option1.SetActive (false);
		option2.SetActive (false);
		switch (name) {
		case "Option1":
			jimText.text = "Why are you calling me with the names?";
			typeWriterLabel.text = "Why are you calling me with the names?";
			typeWriterLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
			StartCoroutine ("OnJimResponseToChoice1");
			break;

		case "Option2":
			jimText.text = "I should run away and ignore George.";
			typeWriterLabel.text = "I should run away and ignore George. ";
			typeWriterLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
			StartCoroutine ("OnJimResponseToChoice1");
			break;


		}
	}

	/// <summary>
	/// Both choices use this. After 2.5 s of typing sound it restores the full tap prompt, which
	/// the next stage (stage 1) needs.
	/// </summary>
	IEnumerator OnJimResponseToChoice1 () {
		
		option1.SetActive (false);
		option2.SetActive (false);
		Singleton<SoundManager>.Instance.PlayTypingSound ();
		yield return new WaitForSeconds (2.5f);
		Singleton<SoundManager>.Instance.StopInGameLoop ();
		taptoContinue.SetActive (true);
		tapGesture.SetActive (true);
		tapGesture.GetComponent<TweenScale> ().PlayForward ();
	}


	IEnumerator OnNextBtnClicked () {

		finalPanel.SetActive (true);
		yield return new WaitForSeconds (1f);
		tapGesture.SetActive (false);
		taptoContinue.SetActive (false);
	}
}

using UnityEngine;
using System.Collections;

public class MiniGamePopup : MonoBehaviour {
	
	public TweenPosition popup;
	public GameObject 	maximizeBtn;
	public GameObject gesture;
	public GameObject popupGesture;
	
	// Use this for initialization
	void Start () {
		// The hint gesture shows until the mini-game has been opened once. That flag persists
		// across sessions in PlayerPrefs.
		if(!GameManager.Instance.MiniGame_Clicked)
			gesture.SetActive(true);
		else
			gesture.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnMaximizeClicked()
	{
		// The popup gesture appears one second after the popup starts opening.
		StartCoroutine("OnPopupGestureActive");
		gesture.SetActive(false);
		popup.gameObject.SetActive(true);
		popup.PlayForward();
		maximizeBtn.GetComponent<TweenScale>().PlayReverse();
		maximizeBtn.GetComponent<UI2DSpriteAnimation>().enabled = false;
	}
	
	public void OnMinimizeClicked()
	{
		// The maximize button returns after one second, while the popup's reverse tween runs. A
		// popup gesture still pending from the maximize is dropped.
		StopCoroutine("OnPopupGestureActive");
		StartCoroutine("ActivateGesture");
		popup.PlayReverse();
		maximizeBtn.GetComponent<UI2DSpriteAnimation>().enabled = true;
	}
	
	IEnumerator ActivateGesture()
	{
		popupGesture.SetActive(false);
		yield return new WaitForSeconds(1);
		maximizeBtn.SetActive(true);
		maximizeBtn.GetComponent<TweenScale>().PlayForward();
	}
	
	IEnumerator OnPopupGestureActive()
	{
		yield return new WaitForSeconds(1);
		popupGesture.SetActive(true);
		popupGesture.GetComponent<TweenScale>().ResetToBeginning();
		popupGesture.GetComponent<TweenScale>().PlayForward();
	}
	
	public void OnPopupClicked()
	{
		// Saved before navigating so the hint gesture stays hidden on later visits.
		GameManager.Instance.MiniGame_Clicked = true; 
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.MiniGamePanel);
	}
}

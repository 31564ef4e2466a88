/*
 * Shows for five seconds, plays its TweenAlpha forward, then pops itself one second later.
 */
using UnityEngine;

public class StoreCongratzPopup : BasePanel
{
	
	void Start()
	{
		Invoke("HidePopup", 5.0f);	
	}
	
	void HidePopup()
	{
		this.gameObject.GetComponent<TweenAlpha>().PlayForward();
		Invoke("PopPanel", 1.0f);
	}

	void PopPanel()
	{
		GameNavigationController.Instance.PopMenu();
	}
	
}

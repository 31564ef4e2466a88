/*
 * The OK button plays a click and pops this panel.
 */
using UnityEngine;

public class PrivacyPolicyPanel : BasePanel
{
	void Start()
	{
		
	}


	public void OnOkButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();

		GameNavigationController.Instance.PopMenu();
	}
}

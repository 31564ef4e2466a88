/*
 * Shows the consent prompt only while Ads_Enabled is false; otherwise it enables analytics and
 * goes straight to the main menu. Agreeing sets the flag, enables analytics, shows the tick and
 * pushes the main menu one second later.
 */
using UnityEngine;
using System.Collections;

public class GDPRConsent : BasePanel {

    public GameObject tick;
    public GameObject panelContainer;

    void Start()
    {
		if(GameManager.Instance.Ads_Enabled == true)
		{
			GameManager.Instance.OnAnalyticsComponentEnable();
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.MainMenu);
		}
		else
		{
			panelContainer.GetComponent<TweenScale>().PlayForward();
		}
    }
	
	
	void Update()
	{
		
	}

    public void OnAgree(GameObject Obj)
    {
        GameManager.Instance.Ads_Enabled = true;
		GameManager.Instance.OnAnalyticsComponentEnable();
		GoogleAnalytics.LogScreenView("GDPRConsent Screen");

        Obj.GetComponent<TweenScale>().enabled = false;
        tick.SetActive(true);
        // StartCoroutine by string only works while the coroutine keeps the name OnResumeGame.
        StartCoroutine("OnResumeGame");
    }

    IEnumerator OnResumeGame()
    {
        yield return new WaitForSeconds(1.0f);
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.MainMenu);
    }
}

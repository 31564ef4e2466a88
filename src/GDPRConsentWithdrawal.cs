/*
 * Agreeing logs the withdrawal, clears Ads_Enabled, hides the banner, disables analytics, shows
 * the tick and after one second pops back to the GDPRConsentPopup state. The cross only pops this
 * panel.
 */
using UnityEngine;
using System.Collections;

public class GDPRConsentWithdrawal : BasePanel {

    public GameObject tick;
    void Start()
    {
    }
	
	
	void Update()
	{
		
	}

    public void OnAgree()
    {
		GoogleAnalytics.LogEvent("GDPR", "GDPR WITHDRAWAL", "Agree", 0);
        GameManager.Instance.Ads_Enabled = false;
		AdvertisementManager.Instance.HideBannerAd();
		GameManager.Instance.OnAnalyticsComponentDisable();
        tick.SetActive(true);
        StartCoroutine("OnResumeGame");
    }

    public void OnCross()
    {
        GameNavigationController.Instance.PopMenu();
    }

    IEnumerator OnResumeGame()
    {
        yield return new WaitForSeconds(1.0f);
        GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.GDPRConsentPopup);
    }


}

/*
 * Rating popup. Start collects starsRoot's children in hierarchy order as the stars, and tapping a
 * star fills that many stars from the first. Rate pops the panel, then sends one to three stars to
 * a feedback email and 0 or more than three to the store page; Not Now logs an event and pops.
 */
using UnityEngine;
using System.Collections.Generic;

public class RateScript : BasePanel {
	
	public Texture emptyStar;
	public Texture fullStar;
	
	string rateUsURL = "market://details?id=" + Constants.GAME_BUNDLE_ID;
	
	List<GameObject> stars;
	
	public GameObject starsRoot;
	
	int currentStars = 1;
	
	void Start()
	{
        stars = new List<GameObject>();
        foreach(Transform tran in starsRoot.transform)
        {
            stars.Add(tran.gameObject);
        }
        
		currentStars = 1;
		
	}
	
	void DisableAll()
	{
		foreach(GameObject gObj in stars)
		{
			gObj.GetComponent<UITexture>().mainTexture = emptyStar;
		}
	}
	void Enable(int count)
	{
		DisableAll();
		for(int i = 0; i < count; i++)
		{
			stars[i].GetComponent<UITexture>().mainTexture = fullStar;
		}
	}
	
	public void btnStarClicked(GameObject star)
	{
		SoundManager.Instance.PlayButtonClickSound();
		// Star object names must be integers; for example, "3" fills stars 0 to 2. A non-numeric
		// name throws FormatException, and a number above the star count throws in Enable.
		int num = int.Parse(star.gameObject.name);
		Enable(num);	
		currentStars = num;
	}
	
	public void btnNotNow()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GoogleAnalytics.LogEvent("Feedback", "Not Now", "Button Clicked", 0);
		GameNavigationController.Instance.PopMenu();
	}
	public void btnRate()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
		// Example: 2 stars goes to email, while 4 or 0 goes to the store; a negative count matches
		// neither branch, so nothing opens.
		if(currentStars <= 3 && currentStars > 0)
		{
			GoogleAnalytics.LogEvent("Feedback", "Rate", "Email", 0);
			SendEmail();
		}
		else if(currentStars > 3 || currentStars == 0)
		{
			GoogleAnalytics.LogEvent("Feedback", "Rate", "Store", 0);
			Application.OpenURL(rateUsURL);
		}
	}
	
	void SendEmail()
	{
		string email = "info@feedback.example";
        string subject = MyEscapeURL("Deficiencies in " + Constants.GAME_NAME);
        string body = MyEscapeURL("Hello! Following is what I think can improve the game " + Constants.GAME_NAME + "\nSent from Android");
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}
	
	static string MyEscapeURL (string url)
    {
        return WWW.EscapeURL(url).Replace("+","%20");
    }
	
	
	
}

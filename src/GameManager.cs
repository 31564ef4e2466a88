/*
 * Persistent game-wide state kept alive across scenes. Awake loads the four clothing dictionaries
 * from DataProvider. Pausing works by setting Time.timeScale. Two flags are stored in PlayerPrefs
 * as 1 or 0. Each time the app goes to the background, it schedules a reminder notification. The
 * analytics and ad components are switched on or off together.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.SimpleAndroidNotifications;

public class GameManager :Singleton<GameManager> {
	
	public  Player player;
	public bool 	isPaused = false;
	public  bool 	choicesPlayed= false;
	public  bool miniGamePlayed=  false;
	public  bool isSoundPaused = false;
	public  bool onUnlockCharacterClicked = false;
	public  bool OncePlayed= false;
	
	public Dictionary<string,BaseItem> ShirtsDictionary;
	public Dictionary<string,BaseItem> PantsDictionary;
	public Dictionary<string,BaseItem> CapsDictionary;
	public Dictionary<string,BaseItem> ShoesDictionary;
	public GameNavigationController.GameState	lastPlayed;
	public const string  MINIGAME_CLICKED = "MINIGAME_CLICKED";
	
	public void PauseGame(){
		isPaused = true;
		// A time scale of 0 makes Time.deltaTime zero, which stops frame-based motion such as the
		// background scrolling.
		Time.timeScale = 0;
	}
	
	public void UnPauseGame(){
		isPaused = false;
		Time.timeScale = 1;
	}
	
	void Awake(){
		// Any extra object tagged GameManager destroys its own GameObject. The first one is kept
		// across scene loads, and the dictionaries are loaded in either branch.
		if(GameObject.FindGameObjectsWithTag ("GameManager").Length>1)
		{
			Destroy(this.gameObject);
		}
		else
		{
			DontDestroyOnLoad(this.gameObject);
		}

		ShirtsDictionary = DataProvider.GetShirtDictionary();
		PantsDictionary = DataProvider.GetPantsDictionary();
		ShoesDictionary = DataProvider.GetShoesDictionary();
		CapsDictionary = DataProvider.GetCapsDictionary();
        Instance.isSoundPaused = false;
	}

	public void OnDestroy() {
		// applicationIsQuitting is set only when no object tagged GameManager remains.
		if (GameObject.FindGameObjectsWithTag("GameManager").Length < 1) {
			applicationIsQuitting = true;
		}
	}

	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
			ScheduleLocalNotification();
	}

	void ScheduleLocalNotification()
	{
        string[] messages = new string[]{
            "Play " + Constants.GAME_NAME + " to show your creativity",
			"New categories waiting just for you, "+ Constants.GAME_NAME+" now!",
			"Select from range of colors. "+ Constants.GAME_NAME+" now!"
		};
		// The reminder is due eight hours after the app is paused. The integer overload of
		// Random.Range excludes its upper bound, so the index is 0, 1 or 2.
		TimeSpan time = new TimeSpan(8,0,0);
		NotificationManager.SendWithAppIcon(time,Constants.GAME_NAME,messages[UnityEngine.Random.Range(0,messages.Length)],new Color(0, 0.6f, 1),NotificationIcon.Bell);
	}
	
	public bool MiniGame_Clicked
	{
		get{ 
			// The key is absent until first set and defaults to 0, so the flag reads false on a
			// fresh install. MiniGamePopup sets it true when the popup is clicked.
			return PlayerPrefs.GetInt(MINIGAME_CLICKED,0)==0?false:true;}
		set{
			PlayerPrefs.SetInt(MINIGAME_CLICKED,value? 1:0);
		}
	}
	
	public const string ADS_ENABLED = "ADS_ENABLED";
	public GameObject _adsManager;
	public GameObject _analytics;
	
	public bool Ads_Enabled
	{
		get{
			// Like MiniGame_Clicked, this defaults to false until something stores 1.
			return PlayerPrefs.GetInt(ADS_ENABLED,0)==0?false:true;
		}
		set{
			PlayerPrefs.SetInt(ADS_ENABLED,value? 1:0);
		}
	}
	
	public void OnAnalyticsComponentDisable()
	{
		// Requires _analytics to carry both analytics components and _adsManager to carry an
		// AdvertisementManager; otherwise GetComponent returns null and the call throws.
		_analytics.GetComponent<GoogleAnalyticsV4>().enabled = false;
		_analytics.GetComponent<GoogleAnalytics>().enabled = false;
		_adsManager.GetComponent<AdvertisementManager>().enabled = false;
	}
	
	public void OnAnalyticsComponentEnable()
	{
		_analytics.GetComponent<GoogleAnalyticsV4>().enabled = true;
		_analytics.GetComponent<GoogleAnalytics>().enabled = true;
		_adsManager.GetComponent<AdvertisementManager>().enabled = true;
	}
}

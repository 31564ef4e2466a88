/// <summary>
/// Ad moments: the first two show interstitials, the third a rewarded video.
/// </summary>
public enum eAdsLoop {
	MAINMENU,
	GAMEOVER,
	INCENTIVIZED
}

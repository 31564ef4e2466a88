/*
 * Marks with a tick each daily-bonus item already unlocked in GameManager. The check runs once, in
 * Start.
 */
using UnityEngine;

public class DailyBonusPopup : BasePanel {
	public GameObject[] tick;
	// Use this for initialization
	void Start () {
		OnDailyBonusTickMark ();
	}

	/// <summary>
	/// The tick indices map to fixed entries: 0–3 are key "4" of caps, pants, shirts and shoes, and
	/// 4 and 5 are key "3" of caps and pants. Ticks are only ever switched on here, never off.
	/// </summary>
	public void OnDailyBonusTickMark () {
		if (!Singleton<GameManager>.Instance.CapsDictionary ["4"].isLocked) {
			tick [0].SetActive (true);
		}
		if (!Singleton<GameManager>.Instance.PantsDictionary ["4"].isLocked) {
			tick [1].SetActive (true);
		}
		if (!Singleton<GameManager>.Instance.ShirtsDictionary ["4"].isLocked) {
			tick [2].SetActive (true);
		}
		if (!Singleton<GameManager>.Instance.ShoesDictionary ["4"].isLocked) {
			tick [3].SetActive (true);
		}
		if (!Singleton<GameManager>.Instance.CapsDictionary ["3"].isLocked) {
			tick [4].SetActive (true);
		}
		if (!Singleton<GameManager>.Instance.PantsDictionary ["3"].isLocked) {
			tick [5].SetActive (true);
		}
	}

	public void OnCloseButtonClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
	}
}

using UnityEngine;

/// <summary>
/// Sits beside GoogleAnalyticsV4 and forwards to it only while enabled, that is after consent.
/// </summary>
public class GoogleAnalytics : MonoBehaviour {

	static GoogleAnalytics instance;

	void Awake() {
		instance = this;
	}

	public static void LogScreenView(string title) {
		if (instance && instance.enabled)
			instance.GetComponent<GoogleAnalyticsV4>().LogScreen(title);
	}

	public static void LogEvent(string category, string action, string label, long value) {
		if (instance && instance.enabled)
			instance.GetComponent<GoogleAnalyticsV4>().LogEvent(category, action, label, value);
	}
}

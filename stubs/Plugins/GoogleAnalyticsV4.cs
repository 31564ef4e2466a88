// Stand-in for the Google Analytics plug-in component: screens and events are logged as [analytics] lines.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public void LogScreen(string title)
	{
		Debug.Log("[analytics] screen " + title);
	}

	public void LogEvent(string category, string action, string label, long value)
	{
		Debug.Log("[analytics] event " + category + " / " + action + " / " + label + " / " + value);
	}
}

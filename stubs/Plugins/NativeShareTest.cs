// Stand-in for the native share sheet plug-in component: opening the sheet is logged as a [share] line.
using UnityEngine;

public class NativeShareTest : MonoBehaviour
{
	public static NativeShareTest Instance;

	void Awake()
	{
		Instance = this;
	}

	public void OnShare()
	{
		Debug.Log("[share] share sheet opened");
	}
}

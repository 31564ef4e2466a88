/*
 * An empty MonoBehaviour base; panel scripts such as WatchVideoPopup derive from it.
 */
using UnityEngine;

public class BasePanel : MonoBehaviour {
}

using UnityEngine;

/// <summary>
/// Instance is the live object of type T: the one kept, else one found in the scene, else a new
/// GameObject with T, unless the application is quitting.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour, new()
{
	static T instance;
	protected static bool applicationIsQuitting = false;

	public static T Instance
	{
		get
		{
			if (!instance)
				instance = FindObjectOfType<T>();
			if (!instance && !applicationIsQuitting)
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			return instance;
		}
	}
}

// Stand-in for Unity's player loop: the scene's root objects and the frame loop (Start, Update, coroutines, LateUpdate, Destroy), run by the host and the tests.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameLength = 0.02f;
		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<GameObject> pendingDestroy = new List<GameObject>();
		internal static double time;
		internal static long frameCount;

		internal static bool Due(MonoBehaviour.Routine routine)
		{
			return frameCount >= routine.frame && time >= routine.at - 1e-5;
		}

		static List<MonoBehaviour> Behaviours()
		{
			var found = new List<MonoBehaviour>();
			foreach (GameObject root in roots.ToArray())
				foreach (Component c in root.ActiveComponents())
					if (c is MonoBehaviour b)
						found.Add(b);
			return found;
		}

		static bool Running(MonoBehaviour b)
		{
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		public static void Frame(float length)
		{
			frameCount++;
			// Every frame lasts frameLength times timeScale; Unity measures real elapsed time.
			Time.deltaTime = length * Time.timeScale;
			time += Time.deltaTime;
			List<MonoBehaviour> behaviours = Behaviours();
			foreach (MonoBehaviour b in behaviours)
				if (!b.started && Running(b))
				{
					b.started = true;
					b.SendMessage("Start");
				}
			foreach (MonoBehaviour b in behaviours)
				if (b.started && Running(b))
					b.SendMessage("Update");
			foreach (MonoBehaviour b in behaviours)
				if (b.gameObject.activeInHierarchy)
					b.RunDue();
			foreach (MonoBehaviour b in behaviours)
				if (b.started && Running(b))
					b.SendMessage("LateUpdate");
			DestroyPending();
		}

		public static void Run(float seconds)
		{
			for (float done = 0; done < seconds - 1e-4f; done += frameLength)
				Frame(frameLength);
		}

		static void DestroyPending()
		{
			while (pendingDestroy.Count > 0)
			{
				GameObject go = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				if (go.destroyed)
					continue;
				List<Component> components = new List<Component>(go.AllComponents());
				if (go.transform.parent != null)
					go.transform.parent.children.Remove(go.transform);
				roots.Remove(go);
				foreach (Component c in components)
				{
					c.gameObject.destroyed = true;
					if (c is MonoBehaviour b && b.awoken)
					{
						b.StopAll();
						b.SendMessage("OnDestroy");
					}
				}
			}
		}

		/// <summary>
		/// Ends the application: pause and quit messages, every object destroyed, PlayerPrefs saved,
		/// then the clock, volume and screen start afresh for the next launch.
		/// </summary>
		public static void Quit()
		{
			foreach (MonoBehaviour b in Behaviours())
				if (Running(b))
				{
					b.SendMessage("OnApplicationPause", true);
					b.SendMessage("OnApplicationQuit");
				}
			pendingDestroy.AddRange(roots);
			DestroyPending();
			PlayerPrefs.Save();
			time = 0;
			Time.timeScale = 1;
			AudioListener.current = 1;
			Screen.current = ScreenOrientation.LandscapeLeft;
		}
	}
}

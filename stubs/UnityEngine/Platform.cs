// Stand-in for Unity's Time, Screen, Application, Debug, Random, WWW and the script attributes.
using System;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum ScreenOrientation
	{
		Portrait,
		LandscapeLeft
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		internal static ScreenOrientation current = ScreenOrientation.LandscapeLeft;

		public static ScreenOrientation orientation
		{
			get { return current; }
			set
			{
				if (value != current)
					Debug.Log("[screen] orientation " + value);
				current = value;
			}
		}

		/// <summary>
		/// Takes effect at once, while Unity applies the new resolution only after the current
		/// frame ends.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Application
	{
		public static string persistentDataPath { get { return AppContext.BaseDirectory; } }

		public static void OpenURL(string url)
		{
			Debug.Log("[url] " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public class WWW
	{
		public static string EscapeURL(string s)
		{
			return System.Net.WebUtility.UrlEncode(s);
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}

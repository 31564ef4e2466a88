// Stand-in for Unity's audio, camera, texture, particle and Resources types; what a player would hear or see is logged.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		bool _mute;

		public bool mute
		{
			get { return _mute; }
			set
			{
				if (value != _mute)
					Debug.Log("[sound] mute " + (value ? "on" : "off"));
				_mute = value;
			}
		}

		public void Play()
		{
			isPlaying = clip != null;
			if (isPlaying)
				Debug.Log("[sound] Play " + clip.name);
		}

		public void Stop()
		{
			if (isPlaying)
				Debug.Log("[sound] Stop " + clip.name);
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			Debug.Log("[sound] PlayOneShot " + oneShot.name);
		}
	}

	public static class AudioListener
	{
		internal static float current = 1;

		public static float volume
		{
			get { return current; }
			set
			{
				if (value != current)
					Debug.Log("[sound] volume " + value);
				current = value;
			}
		}
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 1;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (go.GetComponent<Camera>() is Camera camera && camera.enabled)
						return camera;
				return null;
			}
		}

		/// <summary>
		/// Orthographic: the camera's position is the screen's centre and orthographicSize world
		/// units span half the screen height.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			// Ignores rect and the camera's rotation, unlike Unity, whose result falls inside the
			// camera's pixel rect and follows its orientation.
			float pixels = Screen.height / (2 * orthographicSize);
			Vector3 offset = (position - transform.position) * pixels;
			return new Vector3(Screen.width / 2f + offset.x, Screen.height / 2f + offset.y, position.z);
		}
	}

	public class Texture : Object
	{
		public int width;
		public int height;

		public Texture(string name, int width, int height)
		{
			this.name = name;
			this.width = width;
			this.height = height;
		}
	}

	public class ParticleSystem : Component
	{
		public void Play()
		{
			Debug.Log("[particles] Play " + name);
		}
	}

	public static class Resources
	{
		static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		/// <summary>
		/// Makes a prefab loadable under path; it leaves the scene, as an asset does.
		/// </summary>
		public static void Register(string path, GameObject prefab)
		{
			Engine.roots.Remove(prefab);
			prefab.isAsset = true;
			loaded[path] = prefab;
		}

		public static T Load<T>(string path) where T : Object
		{
			Object found;
			if (!loaded.TryGetValue(path, out found))
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
				if (typeof(T) != typeof(Texture) || !File.Exists(file))
					return null;
				byte[] png = File.ReadAllBytes(file);
				found = loaded[path] = new Texture(Path.GetFileName(path), BigEndian(png, 16), BigEndian(png, 20));
			}
			return found as T;
		}

		static int BigEndian(byte[] data, int at)
		{
			return data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3];
		}
	}
}

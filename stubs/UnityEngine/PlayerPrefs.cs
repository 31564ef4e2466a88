// Stand-in for Unity's PlayerPrefs: kept in memory, read at first use from a file in persistentDataPath, written by Save.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		public class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store;

		static string file { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

		static Store Prefs
		{
			get
			{
				if (store == null)
					store = File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) : new Store();
				return store;
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Prefs.ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Prefs.ints[key] = value;
		}

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return Prefs.strings.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Prefs.strings[key] = value;
		}

		public static void DeleteAll()
		{
			store = new Store();
		}

		public static void Save()
		{
			File.WriteAllText(file, JsonSerializer.Serialize(Prefs));
		}
	}
}

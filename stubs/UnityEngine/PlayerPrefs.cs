// Stand-in for Unity's PlayerPrefs: kept in <persistentDataPath>/prefs/PlayerPrefs.json, a folder of
// their own as on a device, which the game's clearing of its files (MyTools.FileDeleteAll) leaves alone.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store;
		static string loadedFrom;

		static string FilePath => Path.Combine(Application.persistentDataPath, "prefs", "PlayerPrefs.json");

		// Loaded on first use, and again whenever persistentDataPath points somewhere else.
		static Store Prefs
		{
			get
			{
				string path = FilePath;
				if (store == null || path != loadedFrom)
				{
					loadedFrom = path;
					store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
				}
				return store;
			}
		}

		static void Put<T>(Dictionary<string, T> d, string key, T value)
		{
			var p = Prefs;
			p.ints.Remove(key); p.floats.Remove(key); p.strings.Remove(key);
			d[key] = value;
			// Every set writes the whole file at once, whereas Unity keeps changes in memory until
			// Save is called or the application quits.
			Save();
		}

		public static bool HasKey(string key) => Prefs.ints.ContainsKey(key) || store.floats.ContainsKey(key) || store.strings.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => Prefs.ints.TryGetValue(key, out int v) ? v : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => Prefs.floats.TryGetValue(key, out float v) ? v : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Prefs.strings.TryGetValue(key, out string v) ? v : defaultValue;
		public static void SetInt(string key, int value) => Put(Prefs.ints, key, value);
		public static void SetFloat(string key, float value) => Put(Prefs.floats, key, value);
		public static void SetString(string key, string value) => Put(Prefs.strings, key, value);
		public static void DeleteKey(string key) { var p = Prefs; p.ints.Remove(key); p.floats.Remove(key); p.strings.Remove(key); Save(); }
		public static void DeleteAll() { Prefs.ints.Clear(); store.floats.Clear(); store.strings.Clear(); Save(); }

		public static void Save()
		{
			var p = Prefs;
			Directory.CreateDirectory(Path.GetDirectoryName(loadedFrom));
			File.WriteAllText(loadedFrom, JsonSerializer.Serialize(p, new JsonSerializerOptions { WriteIndented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
		}
	}
}

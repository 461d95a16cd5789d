// Replacement for the PRIDALIN toolkit's PlayerPrefsX (not the maker's code), written from its
// callers: saved settings by key. Get tells whether the key exists; Save writes them to a file in
// Application.persistentDataPath, read back at the next start, and they are also written when the
// program quits, as Unity's PlayerPrefs are.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace PRIDALIN
{
	public static class PlayerPrefsX
	{
		public class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefsX.json"); } }

		static Store Values
		{
			get
			{
				if (store == null)
				{
					store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
					Application.quitting += Save;
				}
				return store;
			}
		}

		public static bool GetInt(string key, out int value) { return Values.ints.TryGetValue(key, out value); }
		public static bool GetFloat(string key, out float value) { return Values.floats.TryGetValue(key, out value); }
		public static bool GetString(string key, out string value) { return Values.strings.TryGetValue(key, out value); }
		public static void SetInt(string key, int value) { Values.ints[key] = value; }
		public static void SetFloat(string key, float value) { Values.floats[key] = value; }
		public static void SetString(string key, string value) { Values.strings[key] = value; }

		public static void Save()
		{
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values, new JsonSerializerOptions { WriteIndented = true }));
		}
	}
}

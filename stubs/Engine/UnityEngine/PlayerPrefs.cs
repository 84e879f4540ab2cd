// Stand-in for UnityEngine.PlayerPrefs: ints and strings kept in a JSON file, written on each Set.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string _path = "PlayerPrefs.txt";
		static Dictionary<string, object> _prefs;

		internal static void Open(string path)
		{
			_path = path;
			_prefs = !File.Exists(path) ? new Dictionary<string, object>() : JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path))
				.ToDictionary(p => p.Key, p => p.Value.ValueKind == JsonValueKind.Number ? (object)p.Value.GetInt32() : p.Value.GetString());
		}

		public static bool HasKey(string key) { return _prefs.ContainsKey(key); }

		public static int GetInt(string key) { object _value; return _prefs.TryGetValue(key, out _value) && _value is int ? (int)_value : 0; }

		public static string GetString(string key) { object _value; return _prefs.TryGetValue(key, out _value) && _value is string ? (string)_value : ""; }

		public static void SetInt(string key, int value) { Set(key, value); }

		public static void SetString(string key, string value) { Set(key, value); }

		static void Set(string key, object value)
		{
			_prefs[key] = value;
			File.WriteAllText(_path, JsonSerializer.Serialize(_prefs));
		}
	}
}

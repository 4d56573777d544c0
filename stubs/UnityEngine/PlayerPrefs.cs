// Stand-in for the Unity engine's PlayerPrefs (no engine here): kept in memory, saved to one JSON file when FilePath is set.
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();

		/// <summary>Stand-in only: the JSON file that Save() writes; null keeps the values in memory only.</summary>
		public static string FilePath;

		public static void SetInt(string key, int value)
		{
			s_Values[key] = value;
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return s_Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			s_Values[key] = value ?? "";
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return s_Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static bool HasKey(string key)
		{
			return s_Values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			s_Values.Remove(key);
		}

		/// <summary>Writes every value to FilePath (when set) as {"ints":{..},"strings":{..}}.</summary>
		public static void Save()
		{
			if (string.IsNullOrEmpty(FilePath))
				return;
			using (FileStream fs = new FileStream(FilePath, FileMode.Create))
			using (Utf8JsonWriter w = new Utf8JsonWriter(fs, new JsonWriterOptions { Indented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
			{
				w.WriteStartObject();
				w.WriteStartObject("ints");
				foreach (KeyValuePair<string, object> kv in s_Values)
					if (kv.Value is int)
						w.WriteNumber(kv.Key, (int)kv.Value);
				w.WriteEndObject();
				w.WriteStartObject("strings");
				foreach (KeyValuePair<string, object> kv in s_Values)
					if (kv.Value is string)
						w.WriteString(kv.Key, (string)kv.Value);
				w.WriteEndObject();
				w.WriteEndObject();
			}
		}

		/// <summary>Stand-in only: sets FilePath and replaces the values in memory with the file's, if it exists.</summary>
		public static void Load(string path)
		{
			FilePath = path;
			s_Values.Clear();
			if (!File.Exists(path))
				return;
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
			{
				JsonElement section;
				if (doc.RootElement.TryGetProperty("ints", out section))
					foreach (JsonProperty p in section.EnumerateObject())
						s_Values[p.Name] = p.Value.GetInt32();
				if (doc.RootElement.TryGetProperty("strings", out section))
					foreach (JsonProperty p in section.EnumerateObject())
						s_Values[p.Name] = p.Value.GetString();
			}
		}

		internal static void ResetState()
		{
			s_Values.Clear();
			FilePath = null;
		}
	}
}

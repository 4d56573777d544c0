using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Localised texts, read once from data/Localization.json (a flat object of key to text).
/// </summary>
public static class Globals
{
	static Dictionary<string, object> texts;

	/// <summary>
	/// The text of a key; a key the file does not hold comes back as it is.
	/// </summary>
	public static string GetText(string key)
	{
		if (texts == null)
		{
			texts = new Dictionary<string, object>();
			string json = RGPlugins.PluginsManager.GetFileData("Localization.json");
			if (!string.IsNullOrEmpty(json))
			{
				texts = MiniJSON.Json.Deserialize(json) as Dictionary<string, object>;
			}
			else
			{
				Debug.LogError("Localization.json not found");
			}
		}
		object text;
		if (key != null && texts.TryGetValue(key, out text))
		{
			return text.ToString();
		}
		return key;
	}
}

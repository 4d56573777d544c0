using System.IO;
using UnityEngine;

/// <summary>
/// Moves data tables between their objects and JSON files: the plug-in's file data on the way in,
/// a file under the project's data path on the way out.
/// </summary>
public static class SyncManager
{
	/// <summary>
	/// Writes data as JSON to path, taken relative to Application.dataPath.
	/// </summary>
	public static void SaveData<T>(T data, string path, bool prettyPrint)
	{
		string fullPath = Path.Combine(Application.dataPath, path);
		string directory = Path.GetDirectoryName(fullPath);
		if (!string.IsNullOrEmpty(directory))
			Directory.CreateDirectory(directory);
		File.WriteAllText(fullPath, JsonUtility.ToJson(data, prettyPrint));
		Debug.Log("SyncManager saved " + typeof(T).Name + " to " + fullPath);
	}

	/// <summary>
	/// Reads fileName through the plug-in and returns its JSON as a T, or the default of T when the
	/// plug-in has no such file.
	/// </summary>
	public static T ReadDataFromPlugin<T>(string fileName, bool logData)
	{
		string json = RGPlugins.PluginsManager.GetFileData(fileName);
		if (logData)
			Debug.Log(fileName + " : " + json);
		if (json == null)
		{
			Debug.LogWarning("SyncManager: no plug-in data for " + fileName);
			return default(T);
		}
		return JsonUtility.FromJson<T>(json);
	}
}

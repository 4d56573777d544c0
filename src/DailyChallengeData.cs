/*
 * ScriptableObject holding the daily challenge word list. It can save the list through
 * SyncManager, load it from the plugin-provided file, or reload it from the copy under
 * Application.dataPath. CreatePMFile and ReloadFromPMFile call the save and local-read paths.
 */
using System;
using System.IO;
using UnityEngine;

[CreateAssetMenu(fileName = "DailyChallengeData", menuName = "Config/DailyChallenge", order = 0)]
public class DailyChallengeData : ScriptableObject
{
    public DailyChallengeWordData data;
    /// <summary>
    /// Forward slashes, which every platform takes; combined with Application.dataPath in ReadDataFromLocalFile.
    /// </summary>
    public const string projectFilePath =  "Resources/SeldeTroData/game_variable_api_files/cdn_files/DailyChallengeWordData.txt";

    public void SaveData()
    {
        SyncManager.SaveData<DailyChallengeWordData>(data, projectFilePath, true);
    }

    public void ReadDataFromPlugin()
    {
        data = SyncManager.ReadDataFromPlugin<DailyChallengeWordData>("DailyChallengeWordData.txt", false);
    }

	public void ReadDataFromLocalFile()
    {
        // Application.dataPath points at the project's Assets folder, so the relative path
        // resolves inside it.
        string wordDataPath = Path.Combine(Application.dataPath, projectFilePath);
        // A missing file throws.
        StreamReader fileReader = new StreamReader(wordDataPath);
        string dataAsJson = fileReader.ReadToEnd();
        fileReader.Close();
        // A new object replaces data; the JSON is expected in the form {"words":[...]}.
        data = JsonUtility.FromJson<DailyChallengeWordData>(dataAsJson);
		Debug.LogError(dataAsJson);
    }

    public void CreatePMFile()
    {
        SaveData();
    }

    public void ReloadFromPMFile()
    {
        ReadDataFromLocalFile();
    }

}




[System.Serializable]
public class DailyChallengeWordData
{
    public string[] words;
}

// Stand-in for the phone platform helpers (NativeManager, AndroidPermissionUtil, RGMoreGameManger, PlayerPrefsX): each prints what it would do.
using UnityEngine;

public static class NativeManager
{
	public static void NativeAndroidShare()
	{
		Debug.Log("Share: native share sheet opened");
	}
}

public static class AndroidPermissionUtil
{
	public static void OpenAppSettings()
	{
		Debug.Log("Permissions: app settings opened");
	}
}

/// <summary>The cross-promotion ("more games") screen.</summary>
public class RGMoreGameManger
{
	static RGMoreGameManger instance;

	public static RGMoreGameManger Instance
	{
		get
		{
			if (instance == null)
				instance = new RGMoreGameManger();
			return instance;
		}
	}

	public bool bIsMoreGameInitilized = true;

	public void ShowMoreGames()
	{
		Debug.Log("More games: screen shown");
	}
}

/// <summary>Booleans kept in PlayerPrefs as ints (1 true, 0 false).</summary>
public static class PlayerPrefsX
{
	public static bool GetBool(string key)
	{
		return PlayerPrefs.GetInt(key, 0) == 1;
	}

	public static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}
}

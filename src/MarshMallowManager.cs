using UnityEngine;

/// <summary>
/// Runtime-permission prompt: remembers that the player was sent to the app settings to grant a
/// permission, and notes the return to the game.
/// </summary>
public class MarshMallowManager : MonoBehaviour
{
	public static bool hasUserGoneToSettings;

	void OnApplicationFocus(bool hasFocus)
	{
		if (hasFocus && hasUserGoneToSettings)
		{
			hasUserGoneToSettings = false;
			Debug.Log("Permission: back from the app settings");
		}
	}
}

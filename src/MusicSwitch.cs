using UnityEngine;

/// <summary>
/// The settings panel's music switch: a tap turns the music off or on. DataManager keeps the choice
/// and AudioManager follows it.
/// </summary>
public class MusicSwitch : MonoBehaviour
{
	public UILabel musicState;

	void OnEnable()
	{
		musicState.text = DataManager.instance.getMusicState() ? "ON" : "OFF";
	}

	void OnClick()
	{
		DataManager.instance.setMusicState(!DataManager.instance.getMusicState());
		AudioManager.instance.FollowMusicSwitch();
		OnEnable();
	}
}

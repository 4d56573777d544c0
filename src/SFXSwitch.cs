using UnityEngine;

/// <summary>
/// The settings panel's sound-effects switch: a tap turns the sound effects off or on. DataManager
/// keeps the choice; the callers of AudioManager and EnvironmentAudioController read it.
/// </summary>
public class SFXSwitch : MonoBehaviour
{
	public UILabel sfxState;

	void OnEnable()
	{
		sfxState.text = DataManager.instance.getSFXState() ? "ON" : "OFF";
	}

	void OnClick()
	{
		DataManager.instance.setSFXState(!DataManager.instance.getSFXState());
		OnEnable();
	}
}

using UnityEngine;

/// <summary>
/// Plays the sound effects and the background music. Music plays only while DataManager's music
/// switch is on, and stops or comes back as the switch changes.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public static AudioManager instance;

	public AudioClip backgroundMusic_Menu;
	public AudioSource musicSource;

	AudioClip currentMusic;
	float currentVolume;
	bool musicWanted;
	bool musicPlaying;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		playBackgroundMusic(true, backgroundMusic_Menu, 0.3f);
	}

	/// <summary>
	/// Follows the settings switch: music that is wanted starts when the switch turns on and stops
	/// when it turns off.
	/// </summary>
	public void FollowMusicSwitch()
	{
		bool shouldPlay = musicWanted && DataManager.instance.getMusicState();
		if (shouldPlay != musicPlaying)
		{
			SetMusicPlaying(shouldPlay);
		}
	}

	/// <summary>
	/// Plays one sound effect. Callers check DataManager.getSFXState() themselves.
	/// </summary>
	public void playSoundEffect(SoundEffects soundEffect)
	{
		Debug.Log("Sound: " + soundEffect);
	}

	/// <summary>
	/// Starts (play true) or stops the looping background music.
	/// </summary>
	public void playBackgroundMusic(bool play, AudioClip clip, float volume)
	{
		musicWanted = play;
		currentMusic = clip;
		currentVolume = volume;
		SetMusicPlaying(play && DataManager.instance.getMusicState());
	}

	/// <summary>
	/// Leaves the environment sound zone of the run: the menu music comes back.
	/// </summary>
	public void ResetTriggerZone()
	{
		playBackgroundMusic(true, backgroundMusic_Menu, 0.3f);
	}

	void SetMusicPlaying(bool play)
	{
		musicPlaying = play;
		musicSource.enabled = play;
		if (play)
		{
			Debug.Log("Music: " + (currentMusic != null ? currentMusic.name : "none") + " at volume " + currentVolume);
		}
		else
		{
			Debug.Log("Music: off");
		}
	}
}

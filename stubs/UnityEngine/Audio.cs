// Stand-in for the Unity engine's audio (no engine here): AudioSource keeps its clip, volume and playing state; nothing sounds.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioListener : Behaviour
	{
		/// <summary>Whether all sound is paused; kept as set.</summary>
		public static bool pause { get; set; }

		internal static void ResetState()
		{
			pause = false;
		}
	}

	public class AudioSource : Behaviour
	{
		[NonSerialized]
		bool m_Playing;

		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool playOnAwake = true;

		/// <summary>True from Play (with a clip) until Stop, while the source is active and enabled.</summary>
		public bool isPlaying
		{
			get { return m_Playing && m_EnabledState; }
		}

		public void Play()
		{
			if (clip != null && m_EnabledState)
				m_Playing = true;
		}

		public void Stop()
		{
			m_Playing = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
		}

		internal override void OnEngineEnable()
		{
			if (playOnAwake)
				Play();
		}

		internal override void OnEngineDisable()
		{
			m_Playing = false;
		}
	}
}

// Stand-in for the Unity engine's audio (no engine here): AudioSource keeps its clip and playing state; nothing sounds.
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
		public bool playOnAwake = true;

		public void Play()
		{
			if (clip != null && m_EnabledState)
				m_Playing = true;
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

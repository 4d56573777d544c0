// Stand-in for the Unity engine's animation types (no engine here): curves, clips, Animator and Animation keeping their state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Serializable]
	public struct Keyframe
	{
		public float time;
		public float value;

		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
		}
	}

	/// <summary>A curve of keys; Evaluate interpolates linearly between them and holds the end values outside.</summary>
	[Serializable]
	public class AnimationCurve
	{
		List<Keyframe> m_Keys = new List<Keyframe>();

		public AnimationCurve()
		{
		}

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		public Keyframe[] keys
		{
			get { return m_Keys.ToArray(); }
			set
			{
				m_Keys = new List<Keyframe>(value);
				m_Keys.Sort((a, b) => a.time.CompareTo(b.time));
			}
		}

		/// <summary>Adds a key in time order; returns its index, or -1 when a key already sits at that time.</summary>
		public int AddKey(float time, float value)
		{
			return AddKey(new Keyframe(time, value));
		}

		public int AddKey(Keyframe key)
		{
			int i = 0;
			while (i < m_Keys.Count && m_Keys[i].time < key.time)
				i++;
			if (i < m_Keys.Count && m_Keys[i].time == key.time)
				return -1;
			m_Keys.Insert(i, key);
			return i;
		}

		public float Evaluate(float time)
		{
			if (m_Keys.Count == 0)
				return 0f;
			if (time <= m_Keys[0].time)
				return m_Keys[0].value;
			for (int i = 1; i < m_Keys.Count; i++)
			{
				Keyframe a = m_Keys[i - 1];
				Keyframe b = m_Keys[i];
				if (time <= b.time)
					return b.time > a.time ? a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time) : b.value;
			}
			return m_Keys[m_Keys.Count - 1].value;
		}
	}

	/// <summary>Holds the curves set on it, by path, type and property.</summary>
	public class AnimationClip : Object
	{
		[NonSerialized]
		readonly Dictionary<string, AnimationCurve> m_Curves = new Dictionary<string, AnimationCurve>();

		static string Key(string relativePath, Type type, string propertyName)
		{
			return relativePath + "|" + type.FullName + "|" + propertyName;
		}

		/// <summary>Sets the curve; a null curve removes it (with its .x/.y/.z parts).</summary>
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			string key = Key(relativePath, type, propertyName);
			if (curve != null)
			{
				m_Curves[key] = curve;
				return;
			}
			foreach (string k in new List<string>(m_Curves.Keys))
				if (k == key || k.StartsWith(key + "."))
					m_Curves.Remove(k);
		}
	}

	/// <summary>Keeps its parameters.</summary>
	public class Animator : Behaviour
	{
		[NonSerialized]
		readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();

		public float speed = 1f;

		public void SetTrigger(string name)
		{
			m_Bools[name] = true;
		}
	}

	/// <summary>The legacy Animation component: plays when enabled if playAutomatically, stops when disabled.</summary>
	public class Animation : Behaviour
	{
		[NonSerialized]
		bool m_Playing;

		public bool playAutomatically = true;

		public bool Play()
		{
			m_Playing = true;
			return true;
		}

		internal override void OnEngineEnable()
		{
			if (playAutomatically)
				Play();
		}

		internal override void OnEngineDisable()
		{
			m_Playing = false;
		}
	}
}

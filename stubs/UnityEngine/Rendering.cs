// Stand-in for the Unity engine's rendering types (no engine here): renderers, materials, shader globals, textures, particles hold values; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		protected Texture()
		{
		}
	}

	/// <summary>A blank texture.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
		}
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();
		static readonly Dictionary<int, Vector4> s_Vectors = new Dictionary<int, Vector4>();

		/// <summary>A stable id per property name for the whole run.</summary>
		public static int PropertyToID(string name)
		{
			int id;
			if (!s_Ids.TryGetValue(name, out id))
			{
				id = s_Ids.Count + 1;
				s_Ids[name] = id;
			}
			return id;
		}

		public static void SetGlobalVector(int nameID, Vector4 value)
		{
			s_Vectors[nameID] = value;
		}

		public static Vector4 GetGlobalVector(int nameID)
		{
			Vector4 v;
			return s_Vectors.TryGetValue(nameID, out v) ? v : Vector4.zero;
		}

		internal static void ResetState()
		{
			s_Vectors.Clear();
		}
	}

	/// <summary>Keeps its texture and colour.</summary>
	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		public Shader shader;

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		/// <summary>A copy of source, with its values.</summary>
		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			mainTexture = source.mainTexture;
			color = source.color;
		}
	}

	public class Renderer : Component
	{
		[NonSerialized]
		bool m_Instanced;

		public Material sharedMaterial;

		/// <summary>This renderer's own copy of its material, made on first use (a default one when it has none).</summary>
		public Material material
		{
			get
			{
				if (!m_Instanced)
				{
					sharedMaterial = sharedMaterial == null ? new Material((Shader)null) : new Material(sharedMaterial);
					sharedMaterial.name += " (Instance)";
					m_Instanced = true;
				}
				return sharedMaterial;
			}
			set
			{
				sharedMaterial = value;
				m_Instanced = true;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	/// <summary>Keeps its playing/paused/stopped state; plays when its object becomes active (play on awake).</summary>
	public class ParticleSystem : Component
	{
		enum State { Stopped, Playing, Paused }

		[NonSerialized]
		State m_State = State.Stopped;

		public bool isPlaying
		{
			get { return m_State == State.Playing; }
		}

		public bool isPaused
		{
			get { return m_State == State.Paused; }
		}

		/// <summary>Plays this system and those under it.</summary>
		public void Play()
		{
			Set(State.Playing, true);
		}

		public void Pause(bool withChildren)
		{
			Set(State.Paused, withChildren);
		}

		public void Stop()
		{
			Set(State.Stopped, true);
		}

		void Set(State state, bool withChildren)
		{
			ParticleSystem[] systems = withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new ParticleSystem[] { this };
			foreach (ParticleSystem ps in systems)
			{
				if (state == State.Paused && ps.m_State != State.Playing)
					continue;
				if (state == State.Playing && !ps.m_GameObject.activeInHierarchy)
					continue;
				ps.m_State = state;
			}
		}

		internal override void OnEngineEnable()
		{
			m_State = State.Playing;
		}

		internal override void OnEngineDisable()
		{
			m_State = State.Stopped;
		}
	}
}

// Stand-in for the Unity engine's Component and Behaviour (no engine here).
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;
		internal bool m_Awoken;
		/// <summary>True between the engine's enable (OnEnable) and disable (OnDisable) of this component.</summary>
		internal bool m_EnabledState;

		public GameObject gameObject
		{
			get { return m_GameObject; }
		}

		public Transform transform
		{
			get { return (object)m_GameObject == null ? null : m_GameObject.transform; }
		}

		public override string name
		{
			get { return (object)m_GameObject == null ? base.name : m_GameObject.name; }
			set
			{
				if ((object)m_GameObject == null)
					base.name = value;
				else
					m_GameObject.name = value;
			}
		}

		/// <summary>Whether the engine should treat the component as enabled (Behaviour.enabled).</summary>
		internal virtual bool WantsEnabled
		{
			get { return true; }
		}

		/// <summary>Engine hook for stand-in components: the component became active and enabled.</summary>
		internal virtual void OnEngineEnable()
		{
		}

		/// <summary>Engine hook for stand-in components: the component stopped being active and enabled.</summary>
		internal virtual void OnEngineDisable()
		{
		}

		public T GetComponent<T>()
		{
			return m_GameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return m_GameObject.GetComponentsInChildren<T>(includeInactive);
		}

		public void SendMessage(string methodName)
		{
			m_GameObject.SendMessage(methodName);
		}
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		/// <summary>Enabling or disabling an active behaviour calls its OnEnable/OnDisable.</summary>
		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value)
					return;
				m_Enabled = value;
				if (!m_Destroyed)
					EngineLoop.SyncComponent(this);
			}
		}

		public bool isActiveAndEnabled
		{
			get { return m_EnabledState; }
		}

		internal override bool WantsEnabled
		{
			get { return m_Enabled; }
		}
	}
}

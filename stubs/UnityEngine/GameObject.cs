// Stand-in for the Unity engine's GameObject (no engine here): components, activation, messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		readonly Transform m_Transform;
		string m_Tag = "Untagged";

		/// <summary>
		/// A plain field here, so any number is kept, whereas Unity's layer property logs an error
		/// for values outside 0 to 31.
		/// </summary>
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			m_Transform = (Transform)AttachSilently(typeof(Transform));
			EngineLoop.Register(this);
		}

		public Transform transform
		{
			get { return m_Transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public string tag
		{
			get { return m_Tag; }
			// Any string is accepted here, whereas Unity throws when the tag is not defined in the
			// project.
			set { m_Tag = value; }
		}

		public bool activeSelf
		{
			get { return m_ActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (m_Destroyed)
					return false;
				for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
					if (!t.m_GameObject.m_ActiveSelf)
						return false;
				return true;
			}
		}

		/// <summary>Activates or deactivates the object; components whose active state changes get OnEnable/OnDisable.</summary>
		public void SetActive(bool value)
		{
			// A destroyed object is silently ignored here, whereas Unity throws a
			// MissingReferenceException when SetActive is called on a destroyed GameObject.
			if (m_Destroyed || m_ActiveSelf == value)
				return;
			m_ActiveSelf = value;
			EngineLoop.SyncHierarchy(this);
		}

		// ---- Components ----------------------------------------------------------------

		internal Component AttachSilently(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null)
				EngineLoop.RegisterBehaviour(mb);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>Adds the component (and those its RequireComponent attributes name); Awake/OnEnable run at once when the object is active.</summary>
		public Component AddComponent(Type componentType)
		{
			if (componentType == null)
				throw new ArgumentNullException("componentType");
			if (!typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
			{
				Debug.LogError("AddComponent asking for invalid type " + componentType.Name);
				return null;
			}
			if (componentType == typeof(Transform))
				return m_Transform;
			foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type needed in new Type[] { req.m_Type0, req.m_Type1, req.m_Type2 })
				{
					if (needed == null || GetComponent(needed) != null)
						continue;
					AddComponent(needed == typeof(Collider) ? typeof(BoxCollider) : needed);
				}
			}
			Component c = AttachSilently(componentType);
			EngineLoop.SyncComponent(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && c is T)
					return (T)(object)c;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && c is T)
					list.Add((T)(object)c);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentInChildren<T>(false);
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			CollectInChildren(this, includeInactive, list);
			return list.ToArray();
		}

		static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !go.activeInHierarchy)
				return;
			foreach (Component c in go.m_Components)
				if (!c.m_Destroyed && c is T)
					list.Add((T)(object)c);
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
				CollectInChildren(child.m_GameObject, includeInactive, list);
		}

		// ---- Messages ------------------------------------------------------------------

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		/// <summary>
		/// Calls the method of that name (any access; taking value or nothing) on every MonoBehaviour of
		/// this object, active or not; logs an error when none has it.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			if (m_Destroyed)
				return;
			bool received = false;
			foreach (Component c in m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb != null && !mb.m_Destroyed && Messages.Send(mb, methodName, value))
					received = true;
			}
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}
}

// Stand-in for the Unity engine's player loop (no engine here): the frame step, activation and focus messages, destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Stand-in only: the host and the tests drive the engine through this class.
	/// </summary>
	public static class EngineLoop
	{
		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<Object> s_PendingDestroy = new List<Object>();
		internal static bool s_InStep;
		internal static bool s_InEndOfFrame;

		/// <summary>The live GameObjects, inactive ones included, in creation order.</summary>
		public static IEnumerable<GameObject> AllObjects
		{
			get { return s_Objects.ToArray(); }
		}

		internal static void Register(GameObject go)
		{
			s_Objects.Add(go);
		}

		internal static void RegisterBehaviour(MonoBehaviour b)
		{
			s_Behaviours.Add(b);
		}

		/// <summary>Destroys every object without messages and puts all engine state back to its start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in s_Objects)
			{
				foreach (Component c in go.m_Components)
				{
					c.m_Destroyed = true;
					c.m_EnabledState = false;
				}
				go.m_Destroyed = true;
			}
			s_Objects.Clear();
			s_Behaviours.Clear();
			s_PendingDestroy.Clear();
			s_InStep = false;
			s_InEndOfFrame = false;
			Scheduler.Clear();
			Time.ResetState();
			PlayerPrefs.ResetState();
			Application.ResetState();
			WWW.ResetState();
			Shader.ResetState();
			Random.ResetState();
			AudioListener.ResetState();
		}

		/// <summary>
		/// Runs one frame: time advances by dt (scaled by Time.timeScale), then Start, Update, coroutine
		/// resumption, LateUpdate, end-of-frame coroutines and the pending Destroy calls.
		/// </summary>
		public static void Step(float dt)
		{
			Time.Advance(dt);
			s_InStep = true;
			try
			{
				WWW.CompletePending();
				MonoBehaviour[] behaviours = s_Behaviours.ToArray();
				foreach (MonoBehaviour b in behaviours)
					if (!b.m_Destroyed && b.m_EnabledState && !b.m_Started)
					{
						b.m_Started = true;
						Messages.Send(b, "Start", null);
					}
				foreach (MonoBehaviour b in behaviours)
					if (!b.m_Destroyed && b.m_EnabledState && b.m_Started)
						Messages.Send(b, "Update", null);
				Scheduler.ResumeWaiting();
				foreach (MonoBehaviour b in s_Behaviours.ToArray())
					if (!b.m_Destroyed && b.m_EnabledState && b.m_Started)
						Messages.Send(b, "LateUpdate", null);
				s_InEndOfFrame = true;
				Scheduler.ResumeEndOfFrame();
				s_InEndOfFrame = false;
				while (s_PendingDestroy.Count > 0)
				{
					Object[] pending = s_PendingDestroy.ToArray();
					s_PendingDestroy.Clear();
					foreach (Object o in pending)
						DestroyNow(o, true);
				}
			}
			finally
			{
				s_InStep = false;
				s_InEndOfFrame = false;
			}
		}

		/// <summary>The application gains or loses focus: OnApplicationFocus goes to every active and enabled behaviour.</summary>
		public static void Focus(bool hasFocus)
		{
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
				if (!b.m_Destroyed && b.m_EnabledState)
					Messages.Send(b, "OnApplicationFocus", hasFocus);
		}

		// ---- Activation ----------------------------------------------------------------

		/// <summary>Brings the components of go and its descendants in line with their active state.</summary>
		internal static void SyncHierarchy(GameObject go)
		{
			if (go.m_Destroyed)
				return;
			foreach (Component c in go.m_Components.ToArray())
				SyncComponent(c);
			foreach (Transform child in go.transform.m_Children.ToArray())
				SyncHierarchy(child.m_GameObject);
		}

		/// <summary>Awake on first activation, OnEnable/OnDisable when the active-and-enabled state changes.</summary>
		internal static void SyncComponent(Component c)
		{
			if (c.m_Destroyed)
				return;
			GameObject go = c.m_GameObject;
			MonoBehaviour mb = c as MonoBehaviour;
			if (go.activeInHierarchy && !c.m_Awoken)
			{
				c.m_Awoken = true;
				if ((object)mb != null)
					Messages.Send(mb, "Awake", null);
			}
			if (c.m_Destroyed)
				return;
			bool wanted = go.activeInHierarchy && c.WantsEnabled;
			if (wanted && !c.m_EnabledState)
			{
				c.m_EnabledState = true;
				c.OnEngineEnable();
				if ((object)mb != null)
					Messages.Send(mb, "OnEnable", null);
			}
			else if (!wanted && c.m_EnabledState)
			{
				c.m_EnabledState = false;
				c.OnEngineDisable();
				if ((object)mb != null)
					Messages.Send(mb, "OnDisable", null);
			}
			if ((object)mb != null && !go.activeInHierarchy)
				Scheduler.Stop(mb, co => true);
		}

		// ---- Destruction ---------------------------------------------------------------

		internal static void QueueDestroy(Object o)
		{
			if (!s_PendingDestroy.Contains(o))
				s_PendingDestroy.Add(o);
		}

		internal static void DestroyNow(Object o, bool messages)
		{
			if (Object.IsNull(o))
				return;
			GameObject go = o as GameObject;
			Component comp = o as Component;
			if ((object)go != null)
				DestroyGameObject(go);
			else if (comp is Transform)
				Debug.LogError("Destroying the transform component is not allowed; destroy the GameObject instead.");
			else if ((object)comp != null)
			{
				Disable(comp);
				Kill(comp);
				comp.m_GameObject.m_Components.Remove(comp);
			}
			else
				o.m_Destroyed = true;
		}

		static void DestroyGameObject(GameObject go)
		{
			List<GameObject> all = new List<GameObject>();
			Collect(go, all);
			foreach (GameObject g in all)
				foreach (Component c in g.m_Components.ToArray())
					Disable(c);
			foreach (GameObject g in all)
			{
				foreach (Component c in g.m_Components.ToArray())
					Kill(c);
				g.m_Destroyed = true;
				s_Objects.Remove(g);
			}
			Transform t = go.transform;
			if ((object)t.m_Parent != null)
				t.m_Parent.m_Children.Remove(t);
		}

		static void Collect(GameObject go, List<GameObject> all)
		{
			all.Add(go);
			foreach (Transform child in go.transform.m_Children)
				Collect(child.m_GameObject, all);
		}

		static void Disable(Component c)
		{
			if (c.m_Destroyed || !c.m_EnabledState)
				return;
			c.m_EnabledState = false;
			c.OnEngineDisable();
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null)
				Messages.Send(mb, "OnDisable", null);
		}

		static void Kill(Component c)
		{
			if (c.m_Destroyed)
				return;
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null && c.m_Awoken)
				Messages.Send(mb, "OnDestroy", null);
			c.m_Destroyed = true;
			if ((object)mb != null)
			{
				Scheduler.Stop(mb, co => true);
				s_Behaviours.Remove(mb);
			}
		}
	}

	/// <summary>Finds and calls the engine's message methods by reflection (any access, base classes included).</summary>
	internal static class Messages
	{
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<(Type, string, Type), MethodInfo> s_Cache = new Dictionary<(Type, string, Type), MethodInfo>();

		static bool IsEngineBase(Type t)
		{
			return t == null || t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour)
				|| t == typeof(MonoBehaviour) || t == typeof(ScriptableObject);
		}

		/// <summary>The most derived method of that name taking no argument or one that accepts arg (no value fills no value-type parameter).</summary>
		internal static MethodInfo Find(Type type, string name, object arg)
		{
			Type argType = arg == null ? null : arg.GetType();
			(Type, string, Type) key = (type, name, argType);
			MethodInfo found;
			if (s_Cache.TryGetValue(key, out found))
				return found;
			for (Type t = type; !IsEngineBase(t) && found == null; t = t.BaseType)
			{
				int bestScore = 0;
				foreach (MethodInfo m in t.GetMethods(Declared))
				{
					if (m.Name != name || m.IsGenericMethodDefinition)
						continue;
					ParameterInfo[] ps = m.GetParameters();
					int score = 0;
					if (ps.Length == 0)
						score = arg == null ? 3 : 1;
					else if (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg)))
						score = arg == null ? 2 : 3;
					if (score > bestScore)
					{
						bestScore = score;
						found = m;
					}
				}
			}
			s_Cache[key] = found;
			return found;
		}

		/// <summary>Invokes m, letting its exceptions through unwrapped.</summary>
		internal static object Invoke(MethodInfo m, object target, object arg)
		{
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
				args = new object[] { arg };
			return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		/// <summary>Invokes m like the engine does: an exception is logged; a returned IEnumerator runs as a coroutine.</summary>
		internal static void Call(MethodInfo m, object target, object arg)
		{
			try
			{
				IEnumerator routine = Invoke(m, target, arg) as IEnumerator;
				MonoBehaviour mb = target as MonoBehaviour;
				if (routine != null && (object)mb != null)
					mb.StartCoroutine(routine);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}

		/// <summary>Calls the message on the behaviour if it has it; returns whether it had it.</summary>
		internal static bool Send(object target, string name, object arg)
		{
			MethodInfo m = Find(target.GetType(), name, arg);
			if (m == null)
				return false;
			Call(m, target, arg);
			return true;
		}
	}
}

// Stand-in for the Unity engine's Object base class (no engine here): names, fake null, Destroy, Instantiate, Find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		string m_Name = "";
		internal bool m_Destroyed;

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		/// <summary>Reference equality; a destroyed object also equals null.</summary>
		public override bool Equals(object other)
		{
			if (other == null)
				return m_Destroyed;
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return RuntimeHelpers.GetHashCode(this);
		}

		internal static bool IsNull(Object o)
		{
			return (object)o == null || o.m_Destroyed;
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = IsNull(x);
			bool yNull = IsNull(y);
			if (xNull || yNull)
				return xNull && yNull;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		// ---- Destroy -------------------------------------------------------------------

		/// <summary>Destroys the object at the end of the current frame (the next EngineLoop.Step).</summary>
		public static void Destroy(Object obj)
		{
			if (IsNull(obj))
				return;
			EngineLoop.QueueDestroy(obj);
		}

		// ---- Find ----------------------------------------------------------------------

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in EngineLoop.AllObjects)
			{
				if (!go.activeInHierarchy)
					continue;
				// Only components are matched, so FindObjectOfType<GameObject>() gives null and
				// FindObjectsOfType<GameObject>() an empty array in this stub, while Unity returns
				// the active GameObjects themselves.
				foreach (Component c in go.m_Components)
					if (type.IsInstanceOfType(c) && !c.m_Destroyed)
						return c;
			}
			return null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in EngineLoop.AllObjects)
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.m_Components)
				{
					T t = c as T;
					if ((object)t != null && !c.m_Destroyed)
						found.Add(t);
				}
			}
			return found.ToArray();
		}

		// ---- Instantiate ---------------------------------------------------------------

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Cloner.Clone(original, null);
		}
	}

	/// <summary>
	/// Deep copy for Instantiate: the GameObject with its descendants and components, every field of
	/// each component copied, references into the copied hierarchy remapped to the copies.
	/// </summary>
	internal static class Cloner
	{
		const BindingFlags InstanceFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		sealed class RefComparer : IEqualityComparer<object>
		{
			public static readonly RefComparer Instance = new RefComparer();
			public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
			public int GetHashCode(object o) { return RuntimeHelpers.GetHashCode(o); }
		}

		public static Object Clone(Object original, Transform parent)
		{
			if (Object.IsNull(original))
				throw new ArgumentException("The Object you want to instantiate is null.");

			GameObject srcRoot = original as GameObject;
			Component srcComponent = original as Component;
			if (srcComponent != null)
				srcRoot = srcComponent.gameObject;

			if ((object)srcRoot == null)
				return CloneAsset(original);

			Dictionary<object, object> map = new Dictionary<object, object>(RefComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CreateCopy(srcRoot, null, map, pairs);
			root.name = srcRoot.name + "(Clone)";

			foreach (KeyValuePair<Component, Component> pair in pairs)
				CopyComponent(pair.Key, pair.Value, map);

			Transform rt = root.transform;
			Transform st = srcRoot.transform;
			if (parent == null)
			{
				rt.m_LocalPosition = st.position;
				rt.m_LocalRotation = st.rotation;
			}
			else
				rt.SetParentInternal(parent, false);

			EngineLoop.SyncHierarchy(root);

			if (srcComponent != null)
				return (Object)map[srcComponent];
			return root;
		}

		static GameObject CreateCopy(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject dst = new GameObject(src.name);
			dst.m_ActiveSelf = src.m_ActiveSelf;
			dst.tag = src.tag;
			dst.layer = src.layer;
			map[src] = dst;

			Transform st = src.transform;
			Transform dt = dst.transform;
			dt.m_LocalPosition = st.m_LocalPosition;
			dt.m_LocalRotation = st.m_LocalRotation;
			dt.m_LocalScale = st.m_LocalScale;
			map[st] = dt;
			if (parent != null)
			{
				dt.m_Parent = parent;
				parent.m_Children.Add(dt);
			}

			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed)
					continue;
				Component copy = dst.AttachSilently(c.GetType());
				map[c] = copy;
				pairs.Add(new KeyValuePair<Component, Component>(c, copy));
			}
			foreach (Transform child in st.m_Children)
				CreateCopy(child.gameObject, dt, map, pairs);
			return dst;
		}

		static bool IsEngineBase(Type t)
		{
			return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)
				|| t == typeof(Transform) || t == typeof(object);
		}

		static void CopyComponent(Component src, Component dst, Dictionary<object, object> map)
		{
			Behaviour sb = src as Behaviour;
			if (sb != null)
				((Behaviour)dst).m_Enabled = sb.m_Enabled;
			for (Type t = src.GetType(); t != null && !IsEngineBase(t); t = t.BaseType)
				CopyFields(t, src, dst, map);
		}

		static void CopyFields(Type t, object src, object dst, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in t.GetFields(InstanceFields))
			{
				if (f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType) || f.IsInitOnly)
					continue;
				f.SetValue(dst, Remap(f.GetValue(src), map));
			}
		}

		static bool IsPlainSerializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t))
				return false;
			if (!t.IsDefined(typeof(SerializableAttribute), false) || t.Assembly == typeof(object).Assembly)
				return false;
			string ns = t.Namespace ?? "";
			return !ns.StartsWith("System");
		}

		internal static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null)
				return null;
			Type t = value.GetType();
			if (t.IsPrimitive || t.IsEnum || value is string)
				return value;

			Object uo = value as Object;
			if ((object)uo != null)
			{
				object mapped;
				return map.TryGetValue(uo, out mapped) ? mapped : value;
			}

			object done;
			if (!t.IsValueType && map.TryGetValue(value, out done))
				return done;

			Array array = value as Array;
			if (array != null)
			{
				Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
				map[value] = copy;
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}

			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(t);
				map[value] = list;
				foreach (object item in (IList)value)
					list.Add(Remap(item, map));
				return list;
			}

			if (IsPlainSerializable(t))
			{
				object copy = t.IsValueType ? value : CreateObject(t);
				if (!t.IsValueType)
					map[value] = copy;
				for (Type bt = t; bt != null && bt != typeof(object) && bt != typeof(ValueType); bt = bt.BaseType)
					CopyFields(bt, value, copy, map);
				return copy;
			}
			return value;
		}

		static object CreateObject(Type t)
		{
			ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (ctor != null)
				return ctor.Invoke(null);
			return RuntimeHelpers.GetUninitializedObject(t);
		}

		/// <summary>Assets (ScriptableObject, Material, textures...) are copied field by field.</summary>
		static Object CloneAsset(Object original)
		{
			Type t = original.GetType();
			Object copy = (Object)CreateObject(t);
			Dictionary<object, object> map = new Dictionary<object, object>(RefComparer.Instance);
			map[original] = copy;
			for (Type bt = t; bt != null && bt != typeof(Object); bt = bt.BaseType)
				CopyFields(bt, original, copy, map);
			copy.name = original.name + "(Clone)";
			return copy;
		}
	}
}

// Stand-in for the Unity engine's Transform (no engine here): hierarchy, positions (world = parent + local), rotation, scale.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		internal Vector3 m_LocalPosition = Vector3.zero;
		internal Quaternion m_LocalRotation = Quaternion.identity;
		internal Vector3 m_LocalScale = Vector3.one;

		protected Transform()
		{
		}

		// ---- Hierarchy -----------------------------------------------------------------

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value, true); }
		}

		public int childCount
		{
			get { return m_Children.Count; }
		}

		public Transform GetChild(int index)
		{
			if (index < 0 || index >= m_Children.Count)
				throw new UnityException("Transform child out of bounds");
			return m_Children[index];
		}

		public void SetParent(Transform parent)
		{
			SetParent(parent, true);
		}

		/// <summary>Moves this transform under parent (appended as last child); activation follows the new parent.</summary>
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (m_Destroyed || (object)parent == (object)m_Parent)
				return;
			SetParentInternal(parent, worldPositionStays);
			EngineLoop.SyncHierarchy(m_GameObject);
		}

		internal void SetParentInternal(Transform parent, bool worldPositionStays)
		{
			for (Transform t = parent; (object)t != null; t = t.m_Parent)
				if ((object)t == this)
				{
					Debug.LogError("Cannot make a transform a child of itself or of its own descendant.");
					return;
				}
			Vector3 worldPos = position;
			Quaternion worldRot = rotation;
			if ((object)m_Parent != null)
				m_Parent.m_Children.Remove(this);
			m_Parent = parent;
			if ((object)parent != null)
				parent.m_Children.Add(this);
			if (worldPositionStays)
			{
				position = worldPos;
				rotation = worldRot;
			}
		}

		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in t.m_Children)
					if (child.m_GameObject.name == part)
					{
						next = child;
						break;
					}
				if ((object)next == null)
					return null;
				t = next;
			}
			return t;
		}

		/// <summary>Enumerates the direct children by index, like the engine (live, not a copy).</summary>
		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < m_Children.Count; i++)
				yield return m_Children[i];
		}

		// ---- Placement -----------------------------------------------------------------

		public Vector3 localPosition
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		public Vector3 position
		{
			// World position here is just the sum of local positions up the chain, ignoring the
			// parents' rotation and scale, unlike Unity, which applies them: a child at local
			// (1,0,0) under a parent turned 90° about y sits at parent + (0,0,-1) in Unity but
			// parent + (1,0,0) here; the setter below undoes only that sum.
			get { return (object)m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
			set { m_LocalPosition = (object)m_Parent == null ? value : value - m_Parent.position; }
		}

		public Quaternion rotation
		{
			get { return (object)m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { m_LocalRotation = (object)m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}

		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message)
		{
		}
	}
}

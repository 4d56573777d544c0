// Stand-in for the Unity engine's physics types (no engine here): colliders and bodies hold their flags; no simulation.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
	}

	public struct LayerMask
	{
		static readonly Dictionary<string, int> s_Layers = new Dictionary<string, int>
		{
			{ "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 },
			{ "Player", 8 }, { "AI", 9 }
		};

		/// <summary>The layer's index from the fixed table, or -1 for an unknown name.</summary>
		public static int NameToLayer(string layerName)
		{
			int layer;
			return s_Layers.TryGetValue(layerName, out layer) ? layer : -1;
		}

	}
}

// Stand-in for NGUI's UICamera (the last hit of a tap) and NGUITools (adding children).
using UnityEngine;

public class UICamera : MonoBehaviour
{
	/// <summary>Where the last tap hit; the host sets it when it delivers a tap.</summary>
	public static RaycastHit lastHit;
}

public static class NGUITools
{
	/// <summary>Instantiates the prefab under parent, keeping the prefab's local position and scale.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		Vector3 position = prefab.transform.localPosition;
		Vector3 scale = prefab.transform.localScale;
		go.transform.parent = parent.transform;
		go.transform.localPosition = position;
		go.transform.localScale = scale;
		go.layer = parent.layer;
		return go;
	}
}

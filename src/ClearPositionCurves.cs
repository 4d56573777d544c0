/*
 * Removes the localPosition animation curves from a clip for a node and its descendants, recursing
 * only into children whose names contain "Xtra". Each curve path is built as slash-joined names
 * relative to the starting node, which itself uses an empty path.
 */
using UnityEngine;

public class ClearPositionCurves : MonoBehaviour {

	public static void ClearPositionCurveRecursively (Transform node, string nodename, AnimationClip anim)
	{
		int i = 0;
		// Recursively clear child node curves
		for (i=0;i<node.childCount;i++) {

			Transform child = node.GetChild(i);

			if(child.name.Contains("Xtra"))
			{
				if (nodename.Length>0) {
					ClearPositionCurveRecursively (child,nodename + "/" + child.name, anim);
				} else {
					ClearPositionCurveRecursively (child, child.name, anim);
				}
			}
		}

		anim.SetCurve (nodename, typeof(Transform), "localPosition", null);
		Debug.LogError(nodename);
	}
}

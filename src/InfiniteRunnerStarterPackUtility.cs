/*
 * Two helpers: a recursive show/hide for a transform hierarchy, and a quadratic Bezier point
 * evaluator.
 */
using UnityEngine;

public static class InfiniteRunnerStarterPackUtility
{
    public static void ActiveRecursively(this Transform obj, bool active)
    {
        if (obj == null)
        {
            return;
        }

        if (obj.gameObject == null)
        {
            return;
        }

        foreach (Transform child in obj)
        {
            ActiveRecursively(child, active);
        }

        obj.gameObject.SetActive(active);
    }

    public static Vector3 CalculateBezierPoint(Vector3 p0, Vector3 p1, Vector3 p2, float t)
    {
        float oneMinusT = 1f - t;
        // Computes (1-t)²p0 + 2t(1-t)p1 + t²p2, so t=0 gives p0, t=1 gives p2, and t=0.5 weighs
        // the points 0.25, 0.5, 0.25.
        return oneMinusT * oneMinusT * p0 + 2f * t * oneMinusT * p1 + t * t * p2;
    }
}

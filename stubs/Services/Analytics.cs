// Stand-in for the analytics and log services (RGAnalyticsManager, DebugUtils): one printed line per event.
using UnityEngine;

public static class RGAnalyticsManager
{
	public static string LastCollidedObstacleName;

	public static void SendEvent_LittleSingham(string category, string action, params string[] rest)
	{
		Debug.Log("Analytics: " + category + "," + action + (rest.Length > 0 ? "," + string.Join(",", rest) : ""));
	}
}

public static class DebugUtils
{
	public static void Log(string message)
	{
		Debug.Log(message);
	}

	public static void Log1(string message)
	{
		Debug.Log(message);
	}
}

// Stand-in for the plug-in kit's log and toast helpers (RGPluginsLogs, AndroidUtil): one printed line each.
using UnityEngine;

namespace RGPlugins
{
	public static class RGPluginsLogs
	{
		public static void Log(string message)
		{
			Debug.Log(message);
		}
	}

	public enum ToastDuration
	{
		Short,
		Long,
	}

	public enum ToastPosition
	{
		bottom,
		center,
		top,
	}

	/// <summary>Android's toast, printed as one line.</summary>
	public static class AndroidUtil
	{
		public static void ShowToast(string msg, ToastDuration duration, ToastPosition position)
		{
			Debug.Log("Toast: " + msg);
		}
	}
}

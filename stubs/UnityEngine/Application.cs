// Stand-in for the Unity engine's Application and Screen (no engine here): reachability, URLs and quitting print.
using System;

namespace UnityEngine
{
	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2
	}

	public static class Application
	{
		static NetworkReachability s_Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>Settable in the stand-in: the host's "network on|off" switches it.</summary>
		public static NetworkReachability internetReachability
		{
			get { return s_Reachability; }
			set { s_Reachability = value; }
		}

		/// <summary>Raised by Quit after the PlayerPrefs are saved.</summary>
		public static event Action quitting;

		public static bool isPlaying
		{
			get { return true; }
		}

		public static string dataPath
		{
			get { return AppContext.BaseDirectory; }
		}

		public static void OpenURL(string url)
		{
			Console.Out.WriteLine("Application.OpenURL: " + url);
		}

		/// <summary>Saves the PlayerPrefs, prints "Application.Quit" and raises quitting.</summary>
		public static void Quit()
		{
			PlayerPrefs.Save();
			Console.Out.WriteLine("Application.Quit");
			Action handler = quitting;
			if (handler != null)
				handler();
		}

		internal static void ResetState()
		{
			s_Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			quitting = null;
		}
	}

	public static class Screen
	{
		public static int width
		{
			get { return 1280; }
		}

		public static int height
		{
			get { return 720; }
		}
	}
}

// Stand-in for the Unity engine's Debug log (no engine here): one printed line per call.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static string Text(object message)
		{
			return message == null ? "Null" : message.ToString();
		}

		public static void Log(object message)
		{
			Console.Out.WriteLine(Text(message));
		}

		public static void LogWarning(object message)
		{
			Console.Out.WriteLine("Warning: " + Text(message));
		}

		public static void LogError(object message)
		{
			Console.Out.WriteLine("Error: " + Text(message));
		}

		/// <summary>Prints the exception's type, message and the place it was thrown.</summary>
		public static void LogException(Exception exception)
		{
			string where = "";
			if (exception.StackTrace != null)
			{
				string[] frames = exception.StackTrace.Split('\n');
				where = " " + frames[0].Trim();
			}
			Console.Out.WriteLine("Exception: " + exception.GetType().Name + ": " + exception.Message + where);
		}
	}
}

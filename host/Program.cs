/*
 * Runs a text-driven session against the built scene, whose PlayerPrefs file is GAME_PREFS or
 * playerprefs.json when that variable is empty or unset. After two frames it reads standard input
 * one line at a time and sends each command to the scene, to Application.internetReachability or
 * to the focus state. The loop ends at end of input or once Application.quitting has fired, and
 * PlayerPrefs.Save is called here only in the first case.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The start: loads the game's scene, runs its frames and reads one typed command a line.
	/// PlayerPrefs are kept in the file that GAME_PREFS names (playerprefs.json by default).
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			var prefs = Environment.GetEnvironmentVariable("GAME_PREFS");
			var scene = Scene.Build(string.IsNullOrEmpty(prefs) ? "playerprefs.json" : prefs);
			scene.Frames(2);
			bool quit = false;
			Application.quitting += () => quit = true;
			string line;
			while (!quit && (line = Console.ReadLine()) != null)
			{
				// Splitting at most once keeps the argument whole: "click Foo Bar" gives "click"
				// and "Foo Bar", while a blank line gives no parts and is skipped.
				var parts = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length == 0)
					continue;
				// With two spaces after the command the second part keeps a leading space, which
				// Trim removes.
				string arg = parts.Length > 1 ? parts[1].Trim() : "";
				switch (parts[0])
				{
					case "click":
						if (!scene.Click(arg))
							Console.WriteLine("Unknown click type: " + arg);
						break;
					case "wait":
						float seconds;
						// The invariant culture makes "0.5" parse the same on every system locale,
						// while "0,5" is rejected.
						if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
							scene.Wait(seconds);
						else
							Console.WriteLine("wait takes a number of seconds");
						break;
					case "touch":
						if (!scene.Touch(arg))
							Console.WriteLine("Unknown object: " + arg);
						break;
					case "network":
						if (arg == "on" || arg == "off")
							Application.internetReachability = arg == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
						else
							Console.WriteLine("network takes on or off");
						break;
					case "focus":
						if (arg == "on" || arg == "off")
						{
							EngineLoop.Focus(arg == "on");
							scene.Frames(1);
						}
						else
							Console.WriteLine("focus takes on or off");
						break;
					case "show":
						Console.Write(scene.Show());
						break;
					case "quit":
						Application.Quit();
						break;
					default:
						Console.WriteLine("Unknown command: " + parts[0]);
						break;
				}
			}
			// Reached with quit still false only when input ran out.
			if (!quit)
				PlayerPrefs.Save();
			return 0;
		}
	}
}

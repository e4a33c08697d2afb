// dotnet run --project example -- [--editor] [--prefs FILE] [scene] [command ...]
// Plays a scene (0 menu, 1 level one, 2 level two, splash) on the stand-in engine; see README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// How many values each command takes after its name; a name missing here is rejected as
	/// unknown, and a finger number after press, drag or release is read apart from these.
	/// </summary>
	static readonly Dictionary<string, int> arity = new () {
		["wait"] = 1, ["tap"] = 2, ["press"] = 2, ["drag"] = 2, ["release"] = 0,
		["key"] = 1, ["scroll"] = 1, ["tilt"] = 3, ["send"] = 2
	};

	public static int Main (string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		var player = new Player (Console.Out);
		// This must come after the Player is built, because its Engine.Reset sets PrefsPath back
		// to null.
		Engine.PrefsPath = "playerprefs.txt";
		int i = 0;
		// Options must come before the scene and the commands; the first argument that does not
		// start with -- ends them.
		for (; i < args.Length && args [i].StartsWith ("--"); i++)
			if (args [i] == "--editor")
				Application.platform = RuntimePlatform.WindowsEditor;
			else if (args [i] == "--prefs" && i + 1 < args.Length)
				Engine.PrefsPath = args [++i];
			else
				return Usage ("unknown option " + args [i]);
		// The scene is optional: when the next argument is neither splash nor an integer, scene 0
		// loads and that argument is read as the first command, so tap 0.5 0.5 alone taps the
		// menu.
		player.Load (i < args.Length && (args [i] == "splash" || int.TryParse (args [i], out _)) ? args [i++] : "0");
		player.PrintScreen ();
		while (i < args.Length && !Engine.HasQuit) {
			int start = i;
			string command = args [i++];
			if (!arity.TryGetValue (command, out int count) || i + count > args.Length)
				return Usage ("unknown command or missing values: " + command);
			string[] values = args [i..(i + count)];
			i += count;
			// A 1 or 2 right after press, drag or release picks the finger; any other value is
			// left for the next command, so release wait 1 releases finger 1 and then waits.
			int finger = command is "press" or "drag" or "release" && i < args.Length && args [i] is "1" or "2" ? int.Parse (args [i++]) : 1;
			Console.WriteLine ("> " + string.Join (' ', args [start..i]));
			float Number (int k) => float.Parse (values [k], CultureInfo.InvariantCulture);
			try {
				switch (command) {
				case "wait": player.Wait (Number (0)); break;
				case "tap": player.Tap (Number (0), Number (1)); break;
				case "press": player.Press (Number (0), Number (1), finger); break;
				case "drag": player.Drag (Number (0), Number (1), finger); break;
				case "release": player.Release (finger); break;
				case "key": player.Key (values [0]); break;
				case "scroll": player.Scroll (Number (0)); break;
				case "tilt": player.Tilt (Number (0), Number (1), Number (2)); break;
				case "send": player.Send (values [0], values [1]); break;
				}
			} catch (Exception e) when (e is FormatException or ArgumentException) {
				// A number that does not parse, or a key name that KeyCode lacks, ends the run
				// with exit code 1.
				return Usage (e.Message);
			}
			player.PrintScreen ();
		}
		// The Unity player saves the prefs when it quits.
		PlayerPrefs.Save ();
		return 0;
	}

	static int Usage (string problem)
	{
		Console.Error.WriteLine (problem);
		Console.Error.WriteLine ("usage: [--editor] [--prefs FILE] [0|1|2|splash] [wait S | tap X Y | press X Y [F] | drag X Y [F] | release [F] | key NAME | scroll D | tilt X Y Z | send OBJECT METHOD] ...");
		return 1;
	}
}

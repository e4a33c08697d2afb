// The host's part, as the Unity player plays a scene: loads it through Application.LoadLevel, runs
// frames, feeds the pointer, keys, scroll and tilt, and prints what happens and what the screen
// shows. Positions are fractions of the screen from its top-left.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class Player
{
	readonly TextWriter output;
	int printed, frames;
	List<(string line, int count)> block = new ();

	public Player (TextWriter output = null)
	{
		this.output = output ?? TextWriter.Null;
		Engine.Reset ();
		Scenes.Register ();
	}

	public void Load (string scene)
	{
		Application.LoadLevel (scene == "splash" ? Scenes.Splash : int.Parse (scene));
		Frame ();
	}

	public void Frame ()
	{
		if (Engine.HasQuit)
			return;
		Engine.Frame ();
		Print (Engine.Output.Skip (printed));
		printed = Engine.Output.Count;
	}

	public void Wait (float seconds)
	{
		for (int i = 0; i < MathF.Round (seconds / Engine.Step); i++)
			Frame ();
	}

	public void Press (float x, float y, int finger = 1)
	{
		Engine.Press (finger, x * Screen.width, y * Screen.height);
		Frame ();
	}

	public void Drag (float x, float y, int finger = 1)
	{
		Engine.Move (finger, x * Screen.width, y * Screen.height);
		Frame ();
	}

	public void Release (int finger = 1)
	{
		Engine.Release (finger);
		Frame ();
	}

	public void Tap (float x, float y)
	{
		Press (x, y);
		Release ();
	}

	public void Key (string name)
	{
		Engine.Key (Enum.Parse<KeyCode> (name));
		Frame ();
	}

	public void Scroll (float delta)
	{
		Engine.Scroll (delta);
		Frame ();
	}

	public void Tilt (float x, float y, float z)
	{
		Engine.Tilt (new Vector3 (x, y, z));
		Frame ();
	}

	// Calls a public method on the scripts of the named object, as SendMessage does.
	public void Send (string objectName, string method)
	{
		GameObject target = GameObject.Find (objectName);
		if (target)
			target.SendMessage (method);
		else
			Debug.LogError ("No object named " + objectName);
		Frame ();
	}

	// What comes again on the following frames is printed once, with a count.
	void Print (IEnumerable<string> lines)
	{
		var frame = new List<(string line, int count)> ();
		foreach (string line in lines)
			if (frame.Count > 0 && frame [^1].line == line)
				frame [^1] = (line, frame [^1].count + 1);
			else
				frame.Add ((line, 1));
		if (frame.SequenceEqual (block)) {
			frames++;
			return;
		}
		Flush ();
		block = frame;
		frames = 1;
	}

	void Flush ()
	{
		foreach (var (line, count) in block)
			output.WriteLine (count * frames > 1 ? $"{line} (x{count * frames})" : line);
		block = new ();
	}

	public void PrintScreen ()
	{
		Flush ();
		output.WriteLine (Screen.lockCursor ? "screen (cursor locked):" : "screen:");
		foreach (Drawn d in Engine.Gui)
			output.WriteLine (FormattableString.Invariant (
				$"  {d.Kind} {d.Content} at {d.Rect.x / Screen.width:0.000} {d.Rect.y / Screen.height:0.000} size {d.Rect.width / Screen.width:0.000} {d.Rect.height / Screen.height:0.000}"));
	}
}

// Each test plays a fresh player through the example's scenes. The engine's state and the game's
// statics are static, so the tests run one at a time and the statics start as at launch.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Playing
{
	static readonly Dictionary<FieldInfo, object> statics = typeof (GameManager).Assembly.GetTypes ()
		.SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where (f => !f.IsLiteral && !f.IsInitOnly).ToDictionary (f => f, f => f.GetValue (null));
	protected readonly Player player;

	protected Playing ()
	{
		foreach (var (field, value) in statics)
			field.SetValue (null, value);
		player = new Player ();
	}

	protected static GameObject Find (string name) => GameObject.Find (name);
	protected static T Find<T> (string name) where T : Component => GameObject.Find (name).GetComponent<T> ();
	protected static GameManager Game => Find<GameManager> ("Main Camera");
	protected static bool Shows (string content) => Engine.Gui.Any (d => d.Content == content);
	protected static int Heard (string clip) => Engine.Output.Count (line => line == "sound: " + clip);
	protected static string Label (int index) => Engine.Gui.Where (d => d.Kind == "label").ElementAt (index).Content;
	protected static float Distance (GameObject o) => Vector3.Distance (o.transform.position, Find ("Player").transform.position);
	protected static float Yaw => Find ("Main Camera").transform.eulerAngles.y;

	// Turns the view by a drag from the middle of the screen: at sensitivity 1, a drag across the
	// screen turns it 320 degrees.
	protected void Aim (float degrees)
	{
		player.Press (0.5f, 0.5f);
		player.Drag (0.5f + degrees / 320, 0.5f);
		player.Release ();
	}

	protected void AimAt (string name)
	{
		Vector3 to = Find (name).transform.position - Find ("Main Camera").transform.position;
		float yaw = MathF.Atan2 (to.x, to.z) * Mathf.Rad2Deg - Yaw;
		Aim ((yaw % 360 + 540) % 360 - 180);
	}

	protected void Kill (params string[] names)
	{
		foreach (string name in names) {
			GameObject enemy = Find (name);
			AimAt (name);
			Fire (() => Game.hit.collider?.gameObject == enemy, 8);
			WaitUntil (() => !enemy, 3);
		}
	}

	// Holds the fire button until the condition holds, or for at most the given seconds.
	protected void Fire (Func<bool> until, float seconds = 10)
	{
		player.Press (0.93f, 0.8f);
		for (int i = 0; i < seconds / Engine.Step && !until (); i++)
			player.Frame ();
		player.Release ();
	}

	protected void WaitUntil (Func<bool> condition, float seconds = 60)
	{
		for (int i = 0; i < seconds / Engine.Step && !condition (); i++)
			player.Frame ();
		Assert.True (condition ());
	}

	// The pause dialog's slider from 5 at its top to -5 at its bottom.
	protected void SetSensitivity (float value)
	{
		player.Tap (0.03f, 0.07f);
		player.Tap (0.435f, 0.4f + (5 - value) / 10 * 0.37f);
		player.Tap (0.508f, 0.4f);
	}
}

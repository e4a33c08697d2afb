// A plain stand-in for the Unity engine (not Unity's code): the player loop and what the host
// (the example, or a test) uses to load scenes, run frames, feed input and read what was shown.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public record struct Drawn (string Kind, string Content, Rect Rect);

	public static class Engine
	{
		public const float Step = 0.02f;
		public static readonly Dictionary<int, Action> Scenes = new ();
		// What a player would notice, in order: log lines, sounds heard, scenes loaded, links, ads, quit.
		public static readonly List<string> Output = new ();
		// What the last frame's OnGUI calls drew.
		public static readonly List<Drawn> Gui = new ();
		public static string PrefsPath;
		public static bool HasQuit;

		internal static readonly List<GameObject> objects = new ();
		static readonly List<(Object obj, float due)> doomed = new ();
		static readonly List<Pending> invokes = new ();
		static readonly List<Routine> routines = new ();
		static HashSet<(Collider, Collider)> touching = new ();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new ();
		internal static int? nextLevel;

		class Pending { public MonoBehaviour owner; public string method; public float due, repeat; }
		class Routine { public MonoBehaviour owner; public IEnumerator routine; public float due; }

		public static void Record (string line) => Output.Add (line);

		// An object made here is an asset, such as a prefab: it is not in the scene and never runs.
		public static GameObject Prefab (string name) => new (name) { isAsset = true };

		// A fresh player: no scene, no input, time 0, default settings, prefs not read yet.
		public static void Reset ()
		{
			Clear ();
			nextLevel = null;
			Output.Clear ();
			Gui.Clear ();
			HasQuit = false;
			PrefsPath = null;
			PlayerPrefs.Forget ();
			Time.frameCount = 0;
			Time.time = 0;
			Input.Reset ();
			Screen.width = 1280;
			Screen.height = 720;
			Screen.lockCursor = false;
			Application.platform = RuntimePlatform.Android;
			AudioListener.volume = 1;
		}

		static void Clear ()
		{
			foreach (GameObject o in objects)
				foreach (Object c in o.components.Append<Object> (o))
					c.destroyed = true;
			objects.Clear ();
			doomed.Clear ();
			invokes.Clear ();
			routines.Clear ();
			touching.Clear ();
		}

		static void LoadLevel ()
		{
			int level = nextLevel.Value;
			nextLevel = null;
			Active<MonoBehaviour> ().ForEach (Disable);
			Clear ();
			Application.loadedLevel = level;
			Record ("scene: " + level);
			Scenes [level] ();
		}

		public static void Frame ()
		{
			if (nextLevel != null)
				LoadLevel ();
			Time.frameCount++;
			Time.time = (float)(Time.frameCount * (double)Step);
			List<MonoBehaviour> scripts = Active<MonoBehaviour> ();
			foreach (MonoBehaviour script in scripts)
				if (Runs (script) && !script.started) {
					script.started = true;
					Call (script, "Start");
				}
			Run (scripts, "Update");
			RunInvokes ();
			foreach (Routine r in routines.Where (r => Due (r.due)).ToList ())
				Advance (r);
			PhysicsStep ();
			Run (scripts, "LateUpdate");
			Gui.Clear ();
			Run (scripts, "OnGUI");
			foreach (Animation animation in Active<Animation> ())
				animation.Advance (Step);
			foreach (var d in doomed.Where (d => Due (d.due)).ToList ()) {
				doomed.Remove (d);
				if (d.obj)
					DestroyNow (d.obj);
			}
			Input.EndFrame ();
			if (nextLevel != null)
				LoadLevel ();
		}

		static void Run (List<MonoBehaviour> scripts, string method)
		{
			foreach (MonoBehaviour script in scripts)
				if (Runs (script) && script.started)
					Call (script, method);
		}

		// As in Unity, a script hears OnDisable only while it runs: when it is switched off, or when
		// its object is destroyed or its scene unloaded.
		internal static void Disable (MonoBehaviour script)
		{
			if (Runs (script))
				Call (script, "OnDisable");
		}

		static bool Runs (MonoBehaviour script) => script && script.gameObject.inScene && script.isActiveAndEnabled;
		static bool Due (float due) => due <= Time.time + 1e-4f;

		// Calls a script's method by name, as Unity does; an exception is logged and play goes on.
		internal static bool Call (MonoBehaviour script, string name, params object[] args)
		{
			Type type = script.GetType ();
			if (!methods.TryGetValue ((type, name, args.Length), out MethodInfo method))
				methods [(type, name, args.Length)] = method = type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length == args.Length);
			if (method == null)
				return false;
			try {
				method.Invoke (script, args);
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException.GetType ().Name + ": " + e.InnerException.Message + " (" + type.Name + "." + name + ")");
			}
			return true;
		}

		internal static IEnumerable<GameObject> Live () => objects.Where (o => o.inScene && o.activeInHierarchy);
		internal static List<T> Active<T> () => Live ().SelectMany (o => o.components.OfType<T> ()).ToList ();

		internal static void Schedule (MonoBehaviour owner, string method, float delay, float repeat) =>
			invokes.Add (new Pending { owner = owner, method = method, due = Time.time + delay, repeat = repeat });
		internal static void Unschedule (MonoBehaviour owner, string method) =>
			invokes.RemoveAll (p => ReferenceEquals (p.owner, owner) && p.method == method);

		// Invokes keep firing on a disabled script, as in Unity.
		static void RunInvokes ()
		{
			foreach (Pending p in invokes.Where (p => Due (p.due)).OrderBy (p => p.due).ToList ()) {
				if (!invokes.Contains (p))
					continue;
				if (p.repeat > 0)
					p.due += p.repeat;
				else
					invokes.Remove (p);
				if (!Call (p.owner, p.method))
					Debug.LogError ("Trying to Invoke method: " + p.owner.GetType ().Name + "." + p.method + " couldn't be called.");
			}
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			Advance (new Routine { owner = owner, routine = routine });
			return new Coroutine ();
		}

		static void Advance (Routine r)
		{
			routines.Remove (r);
			if (!r.routine.MoveNext ())
				return;
			r.due = Time.time + (r.routine.Current is WaitForSeconds wait ? wait.seconds : Step / 2);
			routines.Add (r);
		}

		internal static void DestroyLater (Object obj, float t) => doomed.Add ((obj, Time.time + t));

		static void DestroyNow (Object obj)
		{
			if (obj is GameObject o) {
				foreach (Transform child in o.transform.children.ToList ())
					DestroyNow (child.gameObject);
				o.components.OfType<MonoBehaviour> ().ToList ().ForEach (Disable);
				o.transform.parent = null;
				objects.Remove (o);
				o.components.ForEach (Forget);
				o.destroyed = true;
			} else if (obj is Component c) {
				if (c is MonoBehaviour script)
					Disable (script);
				c.gameObject.components.Remove (c);
				Forget (c);
			}
		}

		static void Forget (Component c)
		{
			c.destroyed = true;
			invokes.RemoveAll (p => ReferenceEquals (p.owner, c));
			routines.RemoveAll (r => ReferenceEquals (r.owner, c));
		}

		// Moves bodies by their velocity, then tells both objects of each pair, one of them with a
		// rigidbody, whose boxes began to overlap.
		static void PhysicsStep ()
		{
			foreach (Rigidbody body in Active<Rigidbody> ())
				body.transform.position += body.velocity * Step;
			List<Collider> colliders = Active<Collider> ();
			var boxes = colliders.Select (c => c.Box ()).ToList ();
			var bodies = colliders.Select (c => (bool)c.rigidbody).ToList ();
			var now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					if ((bodies [i] || bodies [j]) && Collider.Overlap (boxes [i], boxes [j]) && now.Add ((a, b)) && !touching.Contains ((a, b))) {
						Collide (a.gameObject, b.gameObject);
						Collide (b.gameObject, a.gameObject);
					}
				}
			touching = now;
		}

		static void Collide (GameObject target, GameObject other)
		{
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour> ().ToList ())
				Call (script, "OnCollisionEnter", new Collision { gameObject = other });
		}

		// Pointer positions are screen pixels counted from the top-left, as the GUI counts them.
		public static void Press (int finger, float x, float y) => Input.Set (finger, x, y, TouchPhase.Began);
		public static void Move (int finger, float x, float y) => Input.Set (finger, x, y, TouchPhase.Moved);
		public static void Release (int finger) => Input.Lift (finger);
		public static void Key (KeyCode key) => Input.keys.Add (key);
		public static void Scroll (float delta) => Input.scroll = delta;
		public static void Tilt (Vector3 acceleration) => iPhoneInput.acceleration = acceleration;
	}
}

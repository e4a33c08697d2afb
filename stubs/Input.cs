// A plain stand-in for the Unity engine (not Unity's code): input fed by the host, the screen and
// the clock. As in Unity, the mouse and touch positions count y from the bottom of the screen.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Unity also has a Canceled phase, which this stub lacks.
	/// </summary>
	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public enum KeyCode { Escape }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		// Finger 1 is also the mouse, as on a device; the editor has no touches.
		static readonly Touch?[] fingers = new Touch?[2];
		static Vector2 mouse;
		internal static readonly HashSet<KeyCode> keys = new ();
		internal static float scroll;

		public static Touch[] touches => Application.platform == RuntimePlatform.WindowsEditor
			? new Touch[0] : fingers.Where (f => f != null).Select (f => f.Value).ToArray ();
		public static int touchCount => touches.Length;
		public static Touch GetTouch (int index) => touches [index];
		public static Vector3 mousePosition => mouse;
		/// <summary>
		/// Only button 0 can read as held here, while Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButton (int button) => button == 0 && fingers [0] is { phase: not TouchPhase.Ended };
		public static bool GetKeyDown (KeyCode key) => keys.Contains (key);
		public static bool anyKeyDown => keys.Count > 0 || fingers.Any (f => f?.phase == TouchPhase.Began);
		/// <summary>
		/// An unknown axis name gives 0 in this stub, unlike Unity, which throws an
		/// ArgumentException.
		/// </summary>
		public static float GetAxis (string axisName) => axisName switch {
			"Mouse X" => fingers [0] is { phase: TouchPhase.Moved } f ? f.deltaPosition.x : 0,
			"Mouse Y" => fingers [0] is { phase: TouchPhase.Moved } f ? f.deltaPosition.y : 0,
			"Mouse ScrollWheel" => scroll,
			_ => 0
		};

		internal static Vector2 guiPointer => new (mouse.x, Screen.height - mouse.y);
		internal static bool Released (Rect rect) => fingers [0] is { phase: TouchPhase.Ended } && rect.Contains (guiPointer);
		internal static bool Holding (Rect rect) => GetMouseButton (0) && rect.Contains (guiPointer);

		internal static void Set (int finger, float x, float y, TouchPhase phase)
		{
			var position = new Vector2 (x, Screen.height - y);
			Vector2 last = fingers [finger - 1]?.position ?? position;
			fingers [finger - 1] = new Touch { position = position, deltaPosition = position - last, phase = phase };
			if (finger == 1)
				mouse = position;
		}

		internal static void Lift (int finger)
		{
			if (fingers [finger - 1] is Touch touch)
				fingers [finger - 1] = touch with { phase = TouchPhase.Ended, deltaPosition = default };
		}

		internal static void EndFrame ()
		{
			for (int i = 0; i < fingers.Length; i++)
				if (fingers [i] is Touch touch)
					fingers [i] = touch.phase == TouchPhase.Ended ? null : touch with { phase = TouchPhase.Stationary, deltaPosition = default };
			keys.Clear ();
			scroll = 0;
		}

		internal static void Reset ()
		{
			fingers [0] = fingers [1] = null;
			mouse = default;
			keys.Clear ();
			scroll = 0;
			iPhoneInput.acceleration = new Vector3 (0, 0, -1);
		}
	}

	// The accelerometer; a device lying flat, face up, reads (0, 0, -1).
	public static class iPhoneInput
	{
		public static Vector3 acceleration { get; internal set; } = new (0, 0, -1);
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static bool lockCursor { get; set; }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime => Engine.Step;
		public static int frameCount { get; internal set; }
	}
}

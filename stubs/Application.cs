// A plain stand-in for the Unity engine (not Unity's code): the application, the log, saved
// settings and loaded resources.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor = 7, Android = 11 }

	public enum AndroidActivityIndicatorStyle { Large = 0 }

	public static class Application
	{
		/// <summary>
		/// Unity's platform is read-only and reports where the game runs; this stub defaults to
		/// Android and lets the host set it.
		/// </summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static int loadedLevel { get; internal set; }
		// The scene loads at the end of the frame, through the host's builder for it.
		public static void LoadLevel (int index) => Engine.nextLevel = index;
		/// <summary>
		/// This only records the link, where Unity would open it.
		/// </summary>
		public static void OpenURL (string url) => Engine.Record ("url: " + url);
		public static void Quit ()
		{
			Engine.Record ("quit");
			Engine.HasQuit = true;
		}
	}

	public static class Handheld
	{
		static AndroidActivityIndicatorStyle style;
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) => Handheld.style = style;
		public static void StartActivityIndicator () => Engine.Record ("activity indicator: " + style);
	}

	public static class Debug
	{
		public static void Log (object message) => Engine.Record ("log: " + message);
		public static void LogError (object message) => Engine.Record ("error: " + message);
		/// <summary>
		/// DrawLine and DrawRay do nothing here; Unity draws them in the editor's Scene view.
		/// </summary>
		public static void DrawLine (Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	// Kept in the file that the host names: read on first use, written by Save.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static Dictionary<string, object> Values => values ??= Read ();

		static Dictionary<string, object> Read ()
		{
			var read = new Dictionary<string, object> ();
			if (Engine.PrefsPath != null && File.Exists (Engine.PrefsPath))
				foreach (string[] f in File.ReadAllLines (Engine.PrefsPath).Select (line => line.Split ('\t', 3)))
					read [f [1]] = f [0] switch {
						"int" => int.Parse (f [2], CultureInfo.InvariantCulture),
						"float" => float.Parse (f [2], CultureInfo.InvariantCulture),
						_ => f [2]
					};
			return read;
		}

		internal static void Forget () => values = null;
		public static void SetInt (string key, int value) => Values [key] = value;
		public static int GetInt (string key) => Values.GetValueOrDefault (key) is int i ? i : 0;
		public static void SetFloat (string key, float value) => Values [key] = value;
		public static float GetFloat (string key) => Values.GetValueOrDefault (key) is float f ? f : 0;
		public static void SetString (string key, string value) => Values [key] = value;
		public static string GetString (string key) => Values.GetValueOrDefault (key) as string ?? "";

		public static void Save ()
		{
			if (Engine.PrefsPath != null)
				File.WriteAllLines (Engine.PrefsPath, Values.Select (p =>
					(p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + p.Key + "\t" + Convert.ToString (p.Value, CultureInfo.InvariantCulture)));
		}
	}

	// Textures are the placeholder PNGs in the Resources folder beside the build.
	public static class Resources
	{
		public static Object Load (string path, Type systemTypeInstance)
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists (file))
				return null;
			byte[] png = File.ReadAllBytes (file);
			return new Texture2D { name = path, width = BinaryPrimitives.ReadInt32BigEndian (png.AsSpan (16)), height = BinaryPrimitives.ReadInt32BigEndian (png.AsSpan (20)) };
		}
	}
}

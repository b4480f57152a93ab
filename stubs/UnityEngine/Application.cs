// A stand-in for the Unity engine (not Unity): the application and its build list, resources,
// player prefs, the console, time, input, the screen and the orthographic camera.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine {

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application {
		// A desktop platform unless the host sets one.
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static int levelCount { get { return Host.scenes.Count; } }

		// Takes effect at the end of the frame.
		public static void LoadLevel (string name) {
			int index = Host.scenes.FindIndex (s => s.Key == name);
			if (index < 0) Debug.LogError ("Level '" + name + "' couldn't be loaded because it is not in the build list");
			else LoadLevel (index);
		}

		/// <summary>
		/// An index outside the build list is not checked here, unlike Unity, which logs an error
		/// and loads nothing; Load then fails when it reads scenes at that index.
		/// </summary>
		public static void LoadLevel (int index) { Host.pendingLevel = index; }

		// There is no renderer: the screenshot is a blank PNG of the screen's size.
		public static void CaptureScreenshot (string filename) {
			MemoryStream pixels = new MemoryStream ();
			using (ZLibStream z = new ZLibStream (pixels, CompressionLevel.Fastest, true))
				for (int y = 0; y < Screen.height; y++) z.Write (new byte[1 + 3 * Screen.width], 0, 1 + 3 * Screen.width);
			using (BinaryWriter png = new BinaryWriter (File.Create (filename))) {
				png.Write (new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
				byte[] header = new byte[13];
				BigEndian (Screen.width).CopyTo (header, 0);
				BigEndian (Screen.height).CopyTo (header, 4);
				header[8] = 8;
				header[9] = 2;
				Chunk (png, "IHDR", header);
				Chunk (png, "IDAT", pixels.ToArray ());
				Chunk (png, "IEND", new byte[0]);
			}
		}

		static byte[] BigEndian (int w) { return new[] { (byte)(w >> 24), (byte)(w >> 16), (byte)(w >> 8), (byte)w }; }

		static void Chunk (BinaryWriter png, string type, byte[] data) {
			byte[] body = new byte[4 + data.Length];
			for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
			data.CopyTo (body, 4);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body) {
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
			}
			png.Write (BigEndian (data.Length));
			png.Write (body);
			png.Write (BigEndian ((int)~crc));
		}
	}

	public static class Resources {
		// The file Resources/path.* beside the game's assembly, by its ending; null when none.
		public static Object Load (string path) {
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path);
			string[] found = Directory.Exists (Path.GetDirectoryName (file))
				? Directory.GetFiles (Path.GetDirectoryName (file), Path.GetFileName (file) + ".*") : new string[0];
			if (found.Length == 0) return null;
			Object asset;
			switch (Path.GetExtension (found[0])) {
				case ".xml": case ".txt": asset = new TextAsset { text = File.ReadAllText (found[0]) }; break;
				// A .png loads as a 1 by 1 texture with none of the file's pixels, where Unity
				// gives the image at its own size.
				case ".png": asset = new Texture2D (1, 1); break;
				case ".wav": asset = new AudioClip (); break;
				case ".ogv": asset = new MovieTexture (); break;
				case ".mat": asset = new Material (); break;
				default: return null;
			}
			asset.name = path;
			return asset;
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Kept in memory only and emptied by Host.Reset, whereas Unity saves player prefs so they
		/// last from one run to the next.
		/// </summary>
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static int GetInt (string key) { int v; return ints.TryGetValue (key, out v) ? v : 0; }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogWarning (object message) { Console.WriteLine ("Warning: " + message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
		public static void DrawRay (Vector3 start, Vector3 dir) { }
	}

	// Each frame is 0.02 s times timeScale.
	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	// Set by the host.
	public static class Input {
		internal static Vector3 mouse;
		internal static bool held, down, up;
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static string keyUp;

		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButton (int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && up; }
		public static bool GetKeyUp (string name) { return keyUp == name; }
		/// <summary>
		/// Gives the set value at once, with no smoothing, and 0 for an axis never set, where Unity
		/// eases keyboard axes toward their target and throws for an axis name the input settings
		/// don't define.
		/// </summary>
		public static float GetAxis (string axisName) { float v; return axes.TryGetValue (axisName, out v) ? v : 0; }
	}

	// Set by the host before a scene is built.
	public static class Screen {
		public static int width = 1024, height = 768;
	}

	// Orthographic, looking along +z; orthographicSize is the half height in world units.
	public class Camera : Behaviour {
		public float orthographicSize = 5;

		public static Camera main {
			get {
				GameObject[] cameras = GameObject.FindGameObjectsWithTag ("MainCamera");
				return cameras.Length > 0 ? cameras[0].GetComponent<Camera> () : null;
			}
		}

		float Scale { get { return 2 * orthographicSize / Screen.height; } }

		public Vector3 ScreenToWorldPoint (Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3 (c.x + (p.x - Screen.width / 2f) * Scale, c.y + (p.y - Screen.height / 2f) * Scale, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3 ((p.x - c.x) / Scale + Screen.width / 2f, (p.y - c.y) / Scale + Screen.height / 2f, p.z - c.z);
		}

		public Ray ScreenPointToRay (Vector3 p) {
			return new Ray (ScreenToWorldPoint (new Vector3 (p.x, p.y, 0)), Vector3.forward);
		}
	}
}

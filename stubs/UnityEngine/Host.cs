// A stand-in for the Unity engine (not Unity): the host's side. It holds the one world, gives the
// build list, loads scenes, runs frames, sets input, reads the screen and the objects, and runs
// the typed commands of ../../../shared/ENGINE.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine {

	public static class Host {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float until;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> destroys = new List<Object> ();
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		internal static readonly List<GUIControl> drawn = new List<GUIControl> ();
		internal static int pendingLevel = -1;
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo> ();
		static List<Component> waking;
		static int frame;

		// The controls drawn in the last frame, and the exceptions that messages threw.
		public static IList<GUIControl> Drawn { get { return drawn; } }
		public static readonly List<Exception> Exceptions = new List<Exception> ();

		public static void Reset () {
			foreach (GameObject go in objects.ToArray ()) DestroyNow (go);
			objects.Clear ();
			destroys.Clear ();
			scenes.Clear ();
			drawn.Clear ();
			routines.Clear ();
			Exceptions.Clear ();
			PlayerPrefs.ints.Clear ();
			Input.axes.Clear ();
			Physics.Reset ();
			pendingLevel = -1;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.mouse = new Vector3 (512, 384, 0);
			Input.held = Input.down = Input.up = false;
			Input.keyUp = GUI.typed = null;
			GUI.focus = -1;
			Screen.width = 1024;
			Screen.height = 768;
			Application.platform = RuntimePlatform.LinuxPlayer;
		}

		public static void AddScene (string name, Action build) { scenes.Add (new KeyValuePair<string, Action> (name, build)); }

		// Keeps an object out of the scene, to serve as a prefab.
		public static GameObject Prefab (GameObject go) {
			objects.Remove (go);
			foreach (Transform child in go.transform) Prefab (child.gameObject);
			return go;
		}

		public static void LoadLevel (string name) {
			Application.LoadLevel (name);
			if (pendingLevel >= 0) Load ();
		}

		// Destroys every object not kept, builds the scene, wakes it and sends OnLevelWasLoaded.
		static void Load () {
			int index = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent == null && !go.kept) DestroyNow (go);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			waking = new List<Component> ();
			try {
				scenes[index].Value ();
			} finally {
				List<Component> woken = waking;
				waking = null;
				foreach (Component c in woken) Send (c, "Awake", null);
			}
			foreach (MonoBehaviour b in Behaviours ()) Send (b, "OnLevelWasLoaded", index);
		}

		public static void Frame () {
			frame++;
			// Unity measures deltaTime from the real time between frames, so it varies; here every
			// frame advances game time by the same amount.
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			StartNew ();
			foreach (MonoBehaviour b in Behaviours ())
				if (b.started && b.enabled) Send (b, "Update", null);
			foreach (Routine r in routines.ToArray ()) {
				if (!r.owner || !r.owner.gameObject) routines.Remove (r);
				else if (r.frame < frame && Time.time >= r.until) Advance (r);
			}
			StartNew ();
			// Physics steps once a frame, after Update and the coroutines, while Unity runs its
			// fixed steps before Update, as many per frame as the elapsed time calls for, possibly
			// none.
			Physics.Step ();
			GUI.BeginFrame ();
			// OnGUI is sent once a frame, while Unity calls it several times a frame, once for
			// each layout, repaint and input event.
			foreach (MonoBehaviour b in Behaviours ())
				if (b.started && b.enabled) {
					GUI.skin = null;
					Send (b, "OnGUI", null);
				}
			foreach (Object o in destroys.ToArray ()) DestroyNow (o);
			destroys.Clear ();
			if (pendingLevel >= 0) Load ();
			Input.down = Input.up = false;
			Input.keyUp = GUI.typed = null;
		}

		// As in Unity, a behaviour starts before its first update and its first physics step.
		static void StartNew () {
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.started && b.enabled) {
					b.started = true;
					Send (b, "Start", null);
				}
		}

		public static void Frames (int count) {
			for (int i = 0; i < count; i++) Frame ();
		}

		// Runs that many seconds of frames at the normal time scale.
		public static void Wait (float seconds) { Frames ((int)Math.Round (seconds / 0.02f)); }

		// Screen coordinates as the screen prints them: y down from the top.
		public static void Move (float x, float y) {
			Input.mouse = new Vector3 (x, Screen.height - y, 0);
			Frame ();
		}

		public static void Press (float x, float y) {
			Input.held = Input.down = true;
			Move (x, y);
		}

		public static void Release (float x, float y) {
			Input.held = false;
			Input.up = true;
			Move (x, y);
		}

		public static void Click (float x, float y) {
			Press (x, y);
			Release (x, y);
		}

		public static void Axis (string name, float value) {
			Input.axes[name] = value;
			Frame ();
		}

		public static void Key (string key) {
			Input.keyUp = key;
			Frame ();
		}

		public static void Type (string text) {
			GUI.typed = text;
			Frame ();
		}

		public static void Quit () {
			foreach (MonoBehaviour b in Behaviours ()) Send (b, "OnApplicationQuit", null);
		}

		public static string Objects () {
			StringBuilder s = new StringBuilder ();
			foreach (GameObject go in objects)
				s.AppendLine (go.name + "  tag " + go.tag + "  active " + go.active + "  " + go.transform.position
					+ (go.transform.parent == null ? "" : "  parent " + go.transform.parent.name));
			return s.ToString ();
		}

		public static string Show (string name) {
			GameObject go = objects.Find (o => o.name == name);
			if (go == null) return "no object " + name + "\n";
			StringBuilder s = new StringBuilder ();
			foreach (Component c in go.components) {
				s.AppendLine (c.GetType ().Name);
				foreach (MemberInfo m in c.GetType ().GetMembers (BindingFlags.Instance | BindingFlags.Public)) {
					if (m.DeclaringType.IsAssignableFrom (typeof (Component))) continue;
					object value;
					try {
						if (m is FieldInfo) value = ((FieldInfo)m).GetValue (c);
						else if (m is PropertyInfo && ((PropertyInfo)m).GetIndexParameters ().Length == 0) value = ((PropertyInfo)m).GetValue (c);
						else continue;
					} catch (Exception e) {
						value = e.InnerException == null ? e.Message : e.InnerException.Message;
					}
					IEnumerable list = value as IEnumerable;
					if (list != null && !(value is string) && !(value is Transform)) {
						List<string> items = new List<string> ();
						foreach (object item in list) items.Add (item == null ? "null" : item.ToString ());
						value = "[" + string.Join (", ", items) + "]";
					}
					s.AppendLine ("  " + m.Name + " = " + value);
				}
			}
			return s.ToString ();
		}

		// Reads one command a line until quit or the end of the input.
		public static void Run (TextReader input, TextWriter output) {
			string line;
			while ((line = input.ReadLine ()) != null) {
				string[] w = line.Trim ().Split (new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
				if (w.Length == 0) continue;
				try {
					switch (w[0]) {
						case "click": Click (Number (w[1]), Number (w[2])); break;
						case "press": Press (Number (w[1]), Number (w[2])); break;
						case "move": Move (Number (w[1]), Number (w[2])); break;
						case "release": Release (Number (w[1]), Number (w[2])); break;
						case "axis": Axis (w[1], Number (w[2])); break;
						case "key": Key (w[1]); break;
						case "type": Type (line.Trim ().Substring (4).Trim ()); break;
						case "wait": Wait (Number (w[1])); break;
						case "screen": foreach (GUIControl c in drawn) output.WriteLine (c); break;
						case "objects": output.Write (Objects ()); break;
						case "show": output.Write (Show (line.Trim ().Substring (4).Trim ())); break;
						case "quit": Quit (); return;
						default: output.WriteLine ("unknown command: " + w[0]); break;
					}
				} catch (Exception e) {
					output.WriteLine (e.Message);
				}
				output.Flush ();
			}
		}

		static float Number (string s) { return float.Parse (s, System.Globalization.CultureInfo.InvariantCulture); }

		internal static GameObject ObjectOf (Object o) { return o as GameObject ?? ((Component)o).gameObject; }

		internal static List<GameObject> Live () {
			return objects.FindAll (go => !go.destroyed && go.activeInHierarchy);
		}

		static List<MonoBehaviour> Behaviours () {
			List<MonoBehaviour> list = new List<MonoBehaviour> ();
			foreach (GameObject go in Live ())
				foreach (Component c in go.components)
					if (c is MonoBehaviour && !c.destroyed) list.Add ((MonoBehaviour)c);
			return list;
		}

		internal static void Awake (Component c) {
			if (waking != null) waking.Add (c);
			else Send (c, "Awake", null);
		}

		static void DestroyNow (Object o) {
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go == null) {
				o.destroyed = true;
				((Component)o).gameObject.components.Remove ((Component)o);
				return;
			}
			foreach (Transform child in go.transform) DestroyNow (child.gameObject);
			if (go.transform.parent != null) go.transform.parent = null;
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove (go);
		}

		internal static Type FindType (string name) {
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies ())
				foreach (Type t in a.GetTypes ())
					if (t.Name == name && typeof (Component).IsAssignableFrom (t)) return t;
			throw new ArgumentException ("no component type " + name);
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator steps) {
			Routine r = new Routine ();
			r.owner = owner;
			r.steps = steps;
			routines.Add (r);
			Advance (r);
			return new Coroutine ();
		}

		// yield null goes on in the next frame; WaitForSeconds after that much game time.
		static void Advance (Routine r) {
			try {
				if (!r.steps.MoveNext ()) {
					routines.Remove (r);
					return;
				}
			} catch (Exception e) {
				routines.Remove (r);
				Report (e);
				return;
			}
			// Any other yielded value, a nested coroutine included, resumes in the next frame,
			// where Unity waits until a yielded coroutine has finished.
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.until = wait == null ? 0 : Time.time + wait.seconds;
			r.frame = frame;
		}

		internal static void SendAll (GameObject go, string message, object argument) {
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour && !c.destroyed) Send (c, message, argument);
		}

		// Messages are found by name, public or not, with or without their one parameter.
		static void Send (Component target, string message, object argument) {
			string key = target.GetType ().FullName + "." + message;
			MethodInfo m;
			if (!messages.TryGetValue (key, out m)) {
				for (Type t = target.GetType (); m == null && t != typeof (MonoBehaviour) && t != null; t = t.BaseType)
					foreach (MethodInfo candidate in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (candidate.Name == message && candidate.GetParameters ().Length <= 1) m = candidate;
				messages[key] = m;
			}
			if (m == null) return;
			try {
				// A message that returns IEnumerator, such as a coroutine Start, is called and its
				// enumerator dropped, so none of its body runs, where Unity runs such a message as
				// a coroutine.
				m.Invoke (target, m.GetParameters ().Length == 1 ? new[] { argument } : null);
			} catch (TargetInvocationException e) {
				Report (e.InnerException);
			}
		}

		static void Report (Exception e) {
			Exceptions.Add (e);
			Console.WriteLine (e);
		}
	}
}

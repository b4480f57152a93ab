// A stand-in for the Unity engine (not Unity): objects, components, transforms and coroutines,
// only as far as the game's scripts use them. See ../../../shared/ENGINE.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// Objects here are plain C# instances kept in Host's lists, and a destroyed one equals null
	/// through the operators below. A GameObject keeps its Transform first among its components.
	/// Instantiate copies an object tree through GameObject.Copy, rewires the copied fields, then
	/// passes each new component to Host.Awake. Transforms hold only position and rotation, with no
	/// scale.
	/// </summary>
	public class Object {
		string _name;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		// A destroyed object is false and equals null, as in Unity.
		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) {
			bool aLive = a, bLive = b;
			return aLive && bLive ? ReferenceEquals (a, b) : aLive == bLive;
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }

		public override string ToString () { return name + " (" + GetType ().FullName + ")"; }

		public static void Destroy (Object o) {
			if (o) Host.destroys.Add (o);
		}

		public static void DontDestroyOnLoad (Object o) {
			Host.ObjectOf (o).kept = true;
		}

		public static Object Instantiate (Object original) {
			Transform t = Host.ObjectOf (original).transform;
			return Instantiate (original, t.position, t.rotation);
		}

		// Copies the object, its children and its components' field values; references into the
		// original point into the copy.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = Host.ObjectOf (original);
			Dictionary<Object, Object> map = new Dictionary<Object, Object> (ReferenceEqualityComparer.Instance);
			GameObject copy = source.Copy (null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			List<Component> created = new List<Component> ();
			foreach (KeyValuePair<Object, Object> pair in map) {
				Component c = pair.Value as Component;
				if (c == null || c is Transform) continue;
				created.Add (c);
				// Every instance field, private ones included, is copied and remapped, and arrays
				// are cloned. Unity copies only serialized fields and gives other private fields
				// their default values, so state that Unity would reset survives a clone here.
				for (Type t = c.GetType (); t != typeof (Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue (c, Remap (f.GetValue (pair.Key), map));
			}
			foreach (Component c in created) Host.Awake (c);
			return original is Component ? map[original] : copy;
		}

		static object Remap (object value, Dictionary<Object, Object> map) {
			Object o = value as Object, copy;
			if (!ReferenceEquals (o, null) && map.TryGetValue (o, out copy)) return copy;
			Array array = value as Array;
			if (array == null) return value;
			array = (Array)array.Clone ();
			for (int i = 0; i < array.Length; i++) array.SetValue (Remap (array.GetValue (i), map), i);
			return array;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		public string tag = "Untagged";
		public int layer;
		public bool active = true;
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Host.objects.Add (this);
		}

		internal bool activeInHierarchy {
			get {
				for (Transform t = transform; t != null; t = t._parent)
					if (!t.gameObject.active) return false;
				return true;
			}
		}

		internal GameObject Copy (Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject (name);
			copy.tag = tag;
			copy.layer = layer;
			copy.active = active;
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component c in components) {
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance (c.GetType (), true);
				n.gameObject = copy;
				copy.components.Add (n);
				map[c] = n;
			}
			foreach (Transform child in transform) child.gameObject.Copy (copy.transform, map);
			return copy;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component AddComponent (string className) { return AddComponent (Host.FindType (className)); }

		Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance (type, true);
			c.gameObject = this;
			components.Add (c);
			Host.Awake (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T && !c.destroyed) return (T)c;
			return null;
		}

		public Component GetComponent (string type) {
			foreach (Component c in components)
				if (c.GetType ().Name == type && !c.destroyed) return c;
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter> (); } }

		public static GameObject Find (string name) { return Host.Live ().Find (go => go.name == name); }

		public static GameObject[] FindGameObjectsWithTag (string tag) { return Host.Live ().FindAll (go => go.tag == tag).ToArray (); }

		/// <summary>
		/// Every primitive gets a plain Renderer and the box Collider, even a sphere, where Unity
		/// adds a mesh filter, a mesh renderer and a SphereCollider.
		/// </summary>
		public static GameObject CreatePrimitive (PrimitiveType type) {
			GameObject go = new GameObject (type.ToString ());
			go.AddComponent<Renderer> ();
			go.AddComponent<Collider> ();
			return go;
		}
	}

	public class Component : Object {
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public Component GetComponent (string type) { return gameObject.GetComponent (type); }

		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Animation animation { get { return gameObject.animation; } }
		public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine (IEnumerator routine) { return Host.StartCoroutine (this, routine); }

		public Coroutine StartCoroutine (string methodName, object value) {
			MethodInfo m = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return StartCoroutine ((IEnumerator)m.Invoke (this, new object[] { value }));
		}

		public static void print (object message) { Debug.Log (message); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component, IEnumerable {
		internal Transform _parent;
		readonly List<Transform> children = new List<Transform> ();
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;

		/// <summary>
		/// No scale is kept, so a parent's scale never stretches a child's offset as it does in
		/// Unity.
		/// </summary>
		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent == null ? value : Quaternion.Inverse (_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation {
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse (_parent.rotation) * value; }
		}

		// Setting the parent keeps the world position and rotation.
		public Transform parent {
			get { return _parent; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (_parent != null) _parent.children.Remove (this);
				_parent = value;
				if (value != null) value.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public int childCount { get { return children.Count; } }
		public int GetChildCount () { return children.Count; }
		public Transform GetChild (int index) { return children[index]; }

		public Transform FindChild (string path) {
			Transform t = this;
			foreach (string part in path.Split ('/')) {
				t = t.children.Find (c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public bool IsChildOf (Transform parent) {
			for (Transform t = this; t != null; t = t._parent)
				if (t == parent) return true;
			return false;
		}

		public void Translate (Vector3 translation) { position += rotation * translation; }
		public void Rotate (Vector3 axis, float angle) { rotation = rotation * Quaternion.AngleAxis (angle, axis); }
		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
		public Vector3 InverseTransformPoint (Vector3 point) { return Quaternion.Inverse (rotation) * (point - position); }

		public IEnumerator GetEnumerator () { return new List<Transform> (children).GetEnumerator (); }
	}
}

// A stand-in for the Unity engine (not Unity): rigidbodies, box colliders, the spring joint, ray
// casts and the overlap messages; no gravity and no collision response.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// Step moves bodies by their velocity, then tests every pair of enabled colliders as boxes,
	/// and keeps the touching pairs between steps so that Enter and Exit fire once per contact.
	/// </summary>
	[Flags]
	public enum RigidbodyConstraints {
		FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		/// <summary>
		/// Rotation is never simulated, so the FreezeRotation flags change nothing.
		/// </summary>
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezeAll = 126
	}

	public class Rigidbody : Component {
		public bool isKinematic;
		public float mass = 1;
		public float drag;
		public float angularDrag = 0.05f;
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public RigidbodyConstraints constraints;

		public Vector3 position { get { return transform.position; } }
		public Quaternion rotation { get { return transform.rotation; } }
		public Vector3 worldCenterOfMass { get { return transform.position + centerOfMass; } }

		/// <summary>
		/// The velocity changes at once, scaled by Time.deltaTime, where Unity applies the force at
		/// the next physics step.
		/// </summary>
		public void AddForce (Vector3 force) { velocity += force / mass * Time.deltaTime; }
	}

	// A box around its object's position; the host gives its size.
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = Vector3.one;

		internal Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t._parent)
					if (t.rigidbody) return t.rigidbody;
				return null;
			}
		}

		internal bool Overlaps (Collider other) {
			Vector3 d = transform.position - other.transform.position;
			Vector3 s = (size + other.size) / 2;
			return Math.Abs (d.x) < s.x && Math.Abs (d.y) < s.y && Math.Abs (d.z) < s.z;
		}
	}

	public class SpringJoint : Component {
		public Rigidbody connectedBody;
		public Vector3 anchor, axis;
		public float spring, damper, maxDistance;
	}

	public class Collision {
		public GameObject gameObject;
		public Transform transform;
		public Vector3 relativeVelocity;
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
		public Transform transform { get { return rigidbody ? rigidbody.transform : collider.transform; } }
	}

	public static class Physics {
		static Dictionary<Tuple<Collider, Collider>, bool> touching = new Dictionary<Tuple<Collider, Collider>, bool> ();

		internal static void Reset () { touching.Clear (); }

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) {
			return Raycast (new Ray (origin, direction), out hit, distance);
		}

		// The nearest enabled collider that the ray crosses within the distance; as in Unity,
		// objects on layer 2, Ignore Raycast, are passed over.
		public static bool Raycast (Ray ray, out RaycastHit hit, float distance) {
			hit = new RaycastHit ();
			float nearest = distance;
			foreach (Collider c in Colliders ()) {
				if (c.gameObject.layer == 2) continue;
				// A ray that starts inside a box hits it at distance 0, while Unity's Raycast
				// misses colliders that contain its origin.
				float enter = 0, exit = distance;
				Vector3 p = c.transform.position;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] lo = { p.x - c.size.x / 2, p.y - c.size.y / 2, p.z - c.size.z / 2 };
				float[] hi = { p.x + c.size.x / 2, p.y + c.size.y / 2, p.z + c.size.z / 2 };
				for (int i = 0; i < 3 && enter <= exit; i++) {
					if (Math.Abs (d[i]) < 1e-6f) {
						if (o[i] < lo[i] || o[i] > hi[i]) enter = float.MaxValue;
						continue;
					}
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					enter = Math.Max (enter, Math.Min (t1, t2));
					exit = Math.Min (exit, Math.Max (t1, t2));
				}
				if (enter <= exit && enter < nearest) {
					nearest = enter;
					hit.collider = c;
					hit.distance = enter;
				}
			}
			return hit.collider != null;
		}

		static List<Collider> Colliders () {
			List<Collider> list = new List<Collider> ();
			foreach (GameObject go in Host.Live ())
				foreach (Collider c in go.components.FindAll (c => c is Collider && !c.destroyed))
					if (c.enabled) list.Add (c);
			return list;
		}

		// Moves the bodies, brings each spring joint's body along on its free axes, then sends the
		// overlap messages.
		internal static void Step () {
			List<Component> all = new List<Component> ();
			foreach (GameObject go in Host.Live ()) all.AddRange (go.components.FindAll (c => !c.destroyed));
			foreach (Component c in all) {
				Rigidbody body = c as Rigidbody;
				if (body == null || body.isKinematic) continue;
				body.velocity *= Math.Max (0, 1 - body.drag * Time.deltaTime);
				Move (body, body.velocity * Time.deltaTime);
			}
			// The body is placed at the anchor outright, and spring, damper and maxDistance are
			// ignored, unlike Unity's SpringJoint.
			foreach (Component c in all) {
				SpringJoint joint = c as SpringJoint;
				if (joint != null && joint.connectedBody)
					Move (joint.connectedBody, joint.transform.position + joint.anchor - joint.connectedBody.transform.position);
			}

			List<Collider> colliders = Colliders ();
			Dictionary<Tuple<Collider, Collider>, bool> now = new Dictionary<Tuple<Collider, Collider>, bool> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					bool trigger = a.isTrigger || b.isTrigger;
					// As in Unity: parts of one body never meet; a trigger needs a body, a
					// collision a body that is not kinematic.
					if (ra == rb && ra != null) continue;
					if (trigger ? !ra && !rb : !(ra && !ra.isKinematic) && !(rb && !rb.isKinematic)) continue;
					if (!a.Overlaps (b)) continue;
					Tuple<Collider, Collider> key = Tuple.Create (a, b);
					now[key] = trigger;
					if (!touching.ContainsKey (key)) Send (a, b, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger);
					// Unlike Unity, no OnCollisionStay is ever sent.
					if (trigger) Send (a, b, "OnTriggerStay", true);
				}
			foreach (KeyValuePair<Tuple<Collider, Collider>, bool> pair in touching)
				if (!now.ContainsKey (pair.Key) && pair.Key.Item1 && pair.Key.Item2)
					Send (pair.Key.Item1, pair.Key.Item2, pair.Value ? "OnTriggerExit" : "OnCollisionExit", pair.Value);
			touching = now;
		}

		// FreezePosition constraints hold that axis.
		static void Move (Rigidbody body, Vector3 move) {
			if ((body.constraints & RigidbodyConstraints.FreezePositionX) != 0) move.x = 0;
			if ((body.constraints & RigidbodyConstraints.FreezePositionY) != 0) move.y = 0;
			if ((body.constraints & RigidbodyConstraints.FreezePositionZ) != 0) move.z = 0;
			body.transform.position += move;
		}

		static void Send (Collider a, Collider b, string message, bool trigger) {
			Host.SendAll (a.gameObject, message, trigger ? (object)b : Meet (a, b));
			Host.SendAll (b.gameObject, message, trigger ? (object)a : Meet (b, a));
		}

		static Collision Meet (Collider self, Collider other) {
			Rigidbody rs = self.attachedRigidbody, ro = other.attachedRigidbody;
			Collision c = new Collision ();
			c.gameObject = other.gameObject;
			c.transform = other.transform;
			c.relativeVelocity = (ro ? ro.velocity : Vector3.zero) - (rs ? rs.velocity : Vector3.zero);
			return c;
		}
	}
}

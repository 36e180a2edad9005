// Stand-in for the Unity engine (UnityEngine): plain 2D physics. Box colliders, gravity, dynamic
// bodies stopped by solid colliders, trigger and collision messages, and OverlapCircle.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public struct LayerMask {
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1f;
		public bool isKinematic;
		internal Vector2 force;
		/// <summary>A force over the next step, on a mass of 1.</summary>
		public void AddForce(Vector2 f) { force = force + f; }
	}

	/// <summary>A box: size and offset from its object's position.</summary>
	public class Collider2D : Behaviour {
		public Vector2 size = new Vector2(1f, 1f);
		public Vector2 offset;
		public bool isTrigger;
		internal Vector2 center { get { Vector2 p = transform.position; return p + offset; } }
	}

	public class Collision2D {
		public Collider2D collider;
		public GameObject gameObject;
	}

	public static class Physics2D {
		public static Vector2 gravity = new Vector2(0f, -9.81f);
		internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		/// <summary>The first active collider on the layers of the mask within radius of point.</summary>
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) {
			foreach (Collider2D c in Colliders().Keys) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Vector2 o = c.center, h = c.size * 0.5f;
				float dx = point.x - Math.Clamp(point.x, o.x - h.x, o.x + h.x);
				float dy = point.y - Math.Clamp(point.y, o.y - h.y, o.y + h.y);
				if (dx * dx + dy * dy <= radius * radius) return c;
			}
			return null;
		}

		/// <summary>The active colliders, each with the body that moves it (its own or a parent's).</summary>
		static Dictionary<Collider2D, Rigidbody2D> Colliders() {
			var found = new Dictionary<Collider2D, Rigidbody2D>();
			foreach (GameObject g in Engine.objects) {
				if (!g || !g.activeInHierarchy) continue;
				Collider2D c = g.GetComponent<Collider2D>();
				if (c == null || !c.enabled) continue;
				Rigidbody2D body = null;
				for (Transform t = g.transform; t != null && body == null; t = t.parent) body = t.GetComponent<Rigidbody2D>();
				found[c] = body;
			}
			return found;
		}

		internal static void Step(float dt) {
			var colliders = Colliders();
			var bodies = new HashSet<Rigidbody2D>();
			foreach (GameObject g in Engine.objects) {
				Rigidbody2D b = g.GetComponent<Rigidbody2D>();
				if (b && g.activeInHierarchy) bodies.Add(b);
			}
			foreach (Rigidbody2D b in bodies) {
				if (!b.isKinematic) b.velocity = b.velocity + (gravity * b.gravityScale + b.force) * dt;
				b.force = Vector2.zero;
				b.transform.Translate(b.velocity * dt);
			}
			// a dynamic body stops on a solid collider, along the shallower overlap
			foreach (var a in colliders) {
				if (a.Key.isTrigger || a.Value == null || a.Value.isKinematic) continue;
				foreach (var o in colliders) {
					if (!o.Key.isTrigger && o.Value != a.Value) Push(a.Value, a.Key, o.Key);
				}
			}
			var now = new HashSet<(Collider2D, Collider2D)>();
			var list = new List<Collider2D>(colliders.Keys);
			for (int i = 0; i < list.Count; i++) {
				for (int j = i + 1; j < list.Count; j++) {
					Collider2D a = list[i], o = list[j];
					bool trigger = a.isTrigger || o.isTrigger;
					if (colliders[a] != colliders[o] && Overlap(a, o, trigger ? 0f : 0.01f)) now.Add((a, o));
				}
			}
			foreach (var (a, o) in now) {
				if (contacts.Contains((a, o))) continue;
				if (a.isTrigger || o.isTrigger) {
					a.gameObject.SendMessage("OnTriggerEnter2D", o, SendMessageOptions.DontRequireReceiver);
					o.gameObject.SendMessage("OnTriggerEnter2D", a, SendMessageOptions.DontRequireReceiver);
				} else {
					a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = o, gameObject = o.gameObject }, SendMessageOptions.DontRequireReceiver);
					o.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = a, gameObject = a.gameObject }, SendMessageOptions.DontRequireReceiver);
				}
			}
			// Only trigger pairs get an exit message here. A solid pair that comes apart gets no
			// OnCollisionExit2D, which Unity does send.
			foreach (var (a, o) in contacts) {
				if (now.Contains((a, o)) || !(a.isTrigger || o.isTrigger) || !colliders.ContainsKey(a) || !colliders.ContainsKey(o)) continue;
				a.gameObject.SendMessage("OnTriggerExit2D", o, SendMessageOptions.DontRequireReceiver);
				o.gameObject.SendMessage("OnTriggerExit2D", a, SendMessageOptions.DontRequireReceiver);
			}
			contacts = now;
		}

		static bool Overlap(Collider2D a, Collider2D o, float touch) {
			Vector2 d = a.center - o.center;
			return Math.Abs(d.x) < (a.size.x + o.size.x) / 2f + touch && Math.Abs(d.y) < (a.size.y + o.size.y) / 2f + touch;
		}

		static void Push(Rigidbody2D body, Collider2D a, Collider2D o) {
			Vector2 d = a.center - o.center;
			float px = (a.size.x + o.size.x) / 2f - Math.Abs(d.x);
			float py = (a.size.y + o.size.y) / 2f - Math.Abs(d.y);
			if (px <= 0f || py <= 0f) return;
			if (px < py) {
				float s = d.x < 0f ? -px : px;
				body.transform.Translate(new Vector3(s, 0f, 0f));
				if (body.velocity.x * s < 0f) body.velocity.x = 0f;
			} else {
				float s = d.y < 0f ? -py : py;
				body.transform.Translate(new Vector3(0f, s, 0f));
				if (body.velocity.y * s < 0f) body.velocity.y = 0f;
			}
		}
	}
}

// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and transforms.
// Plain C#, no rendering; only the members that the project's scripts, the start and the tests call.
using System.Collections.Generic;

namespace UnityEngine {

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }

	public class Object {
		public string name;
		internal bool destroyed;
		static int nextId;
		internal int id = ++nextId;

		// As in Unity, a destroyed object equals null and is false.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return (a || b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return id; }

		internal Object Clone() {
			Object copy = (Object)MemberwiseClone();
			copy.id = ++nextId;
			return copy;
		}

		/// <summary>Destroys the game object at the end of the frame.</summary>
		public static void Destroy(Object obj) { Engine.destroyQueue.Add((GameObject)obj); }
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).keep = true; }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Engine.Instantiate(original, position);
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; internal set; } = true;
		public readonly Transform transform;
		internal bool keep;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>Adds a component while a scene or prefab is built; it wakes with the scene.</summary>
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) {
				if (c is T t) return t;
			}
			return null;
		}

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy && !Engine.loading) Engine.Wake(this);
		}

		public static GameObject Find(string name) {
			foreach (GameObject g in Engine.objects) {
				if (g.name == name && g && g.activeInHierarchy) return g;
			}
			return null;
		}

		/// <summary>Calls the method on every component, private too, with the value or without
		/// parameters. Inactive or destroyed objects get nothing.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			if (!this || !activeInHierarchy) return;
			foreach (Component c in components.ToArray()) Engine.Call(c, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			gameObject.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		/// <summary>Calls the method by name after a delay in scaled time.</summary>
		public void Invoke(string methodName, float time) {
			Engine.invokes.Add((this, methodName, Time.time + time));
		}
	}

	/// <summary>Position only: no rotation or scale. A child keeps its offset from its parent.</summary>
	public sealed class Transform : Component {
		public Vector3 localPosition;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public void Translate(Vector3 translation) { position = position + translation; }
		public void Translate(float x, float y, float z, Space relativeTo) { Translate(new Vector3(x, y, z)); }
	}
}

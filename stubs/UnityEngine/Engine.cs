// Stand-in for the Unity player (UnityEngine): the scene list, scene loading, the lifecycle of the
// scripts, Invoke, delayed Destroy, Instantiate and the frame loop that the start runs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Time {
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Application {
		public static bool isEditor { get { return false; } }
		public static string persistentDataPath = ".";
		public static int loadedLevel;
		public static string loadedLevelName;
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		public static void LoadLevel(string name) { LoadLevel(Array.FindIndex(Engine.buildList, s => s.name == name)); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Engine {
		/// <summary>The build list: index, name and the builder that makes the scene.</summary>
		public static (string name, Action build)[] buildList;
		/// <summary>The scene's game objects; prefabs are kept out of it.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
		internal static readonly List<(MonoBehaviour who, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static bool loading;
		internal static int pendingLevel = -1;
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

		/// <summary>A new start: nothing of the last run is left.</summary>
		public static void Reset() {
			foreach (GameObject g in objects) Kill(g);
			objects.Clear();
			destroyQueue.Clear();
			invokes.Clear();
			pendingLevel = -1;
			Time.time = 0f;
			Time.timeScale = 1f;
			Input.Clear();
			GUI.drawn.Clear();
			Physics2D.contacts.Clear();
		}

		/// <summary>Takes a built object and its children out of the scene: a prefab.</summary>
		public static GameObject Prefab(GameObject g) {
			objects.Remove(g);
			foreach (Transform t in g.transform.children) Prefab(t.gameObject);
			return g;
		}

		/// <summary>Destroys what is not kept, builds the scene, then wakes what it built.</summary>
		public static void Load(int index) {
			foreach (GameObject g in objects) {
				Transform root = g.transform;
				while (root.parent != null) root = root.parent;
				if (!root.gameObject.keep) Kill(g);
			}
			objects.RemoveAll(g => g.destroyed);
			int first = objects.Count;
			Application.loadedLevel = index;
			Application.loadedLevelName = buildList[index].name;
			loading = true;
			buildList[index].build();
			loading = false;
			foreach (GameObject g in objects.GetRange(first, objects.Count - first)) {
				if (g.activeInHierarchy) WakeOne(g);
			}
			Flush();
		}

		/// <summary>One frame: Start, FixedUpdate and a physics step, OnMouseDown, Update, due Invokes, OnGUI,
		/// then destruction and any pending scene load.</summary>
		public static void Frame() {
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours()) {
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy && b) {
					b.started = true;
					Call(b, "Start", null);
				}
			}
			if (Time.deltaTime > 0f) {
				Each("FixedUpdate");
				Physics2D.Step(Time.deltaTime);
			}
			if (Input.mouseDownOn != null) Input.mouseDownOn.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
			Each("Update");
			var due = invokes.FindAll(i => i.due <= Time.time);
			invokes.RemoveAll(i => i.due <= Time.time);
			foreach (var i in due) {
				if (i.who) Call(i.who, i.method, null);
			}
			GUI.drawn.Clear();
			Each("OnGUI");
			GUI.click = null;
			Flush();
			Input.EndFrame();
			if (pendingLevel >= 0) {
				int level = pendingLevel;
				pendingLevel = -1;
				Load(level);
			}
		}

		static List<MonoBehaviour> Behaviours() {
			var list = new List<MonoBehaviour>();
			foreach (GameObject g in objects) {
				foreach (Component c in g.components) {
					if (c is MonoBehaviour b) list.Add(b);
				}
			}
			return list;
		}

		static void Each(string method) {
			foreach (MonoBehaviour b in Behaviours()) {
				if (b.started && b.enabled && b.gameObject.activeInHierarchy && b) Call(b, method, null);
			}
		}

		/// <summary>Awake and OnEnable for an object that becomes active, and its children.</summary>
		internal static void Wake(GameObject g) {
			if (!g.activeInHierarchy) return;
			WakeOne(g);
			foreach (Transform t in g.transform.children.ToArray()) Wake(t.gameObject);
		}

		static void WakeOne(GameObject g) {
			foreach (Component c in g.components.ToArray()) {
				if (!(c is MonoBehaviour b)) continue;
				if (!b.awoken) {
					b.awoken = true;
					Call(b, "Awake", null);
				}
				if (b.enabled) Call(b, "OnEnable", null);
			}
		}

		/// <summary>Calls a method by name on a component, private too, with the value when it takes
		/// one. As in Unity, an exception is written out and the frame goes on.</summary>
		internal static void Call(Component c, string name, object value) {
			Type type = c.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo[] found)) {
				found = Array.FindAll(type.GetMethods(Members), m => m.Name == name && m.GetParameters().Length < 2);
				Array.Sort(found, (a, b) => b.GetParameters().Length - a.GetParameters().Length);
				methods[(type, name)] = found;
			}
			foreach (MethodInfo m in found) {
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && !ps[0].ParameterType.IsInstanceOfType(value)) continue;
				try {
					m.Invoke(c, ps.Length == 0 ? null : new[] { value });
				} catch (TargetInvocationException e) {
					Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
				}
				return;
			}
		}

		static void Kill(GameObject g) {
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Transform t in g.transform.children) Kill(t.gameObject);
		}

		static void Flush() {
			foreach (GameObject g in destroyQueue.ToArray()) Kill(g);
			destroyQueue.Clear();
			objects.RemoveAll(g => g.destroyed);
		}

		/// <summary>Copies an object with its children and components; references inside the copy
		/// point at the copy.</summary>
		internal static Object Instantiate(Object original, Vector3 position) {
			GameObject root = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(root, null, map);
			foreach (Object o in map.Values) {
				for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(Members | BindingFlags.DeclaredOnly)) {
						if (f.GetValue(o) is Object v && map.TryGetValue(v, out Object mapped)) f.SetValue(o, mapped);
					}
				}
			}
			copy.transform.position = position;
			if (!loading) Wake(copy);
			return map[original];
		}

		static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map) {
			var copy = new GameObject(g.name) { tag = g.tag, layer = g.layer, activeSelf = g.activeSelf };
			map[g] = copy;
			map[g.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = g.transform.localPosition;
			foreach (Component c in g.components) {
				if (c is Transform) continue;
				var k = (Component)c.Clone();
				k.gameObject = copy;
				if (k is MonoBehaviour b) b.awoken = b.started = false;
				copy.components.Add(k);
				map[c] = k;
			}
			foreach (Transform t in g.transform.children) Copy(t.gameObject, copy.transform, map);
			return copy;
		}
	}
}

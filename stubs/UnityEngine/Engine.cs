// A plain stand-in for the Unity engine, not the engine itself: game objects, components, coroutines
// and the frame step that the host runs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class GameObject {
		public string name;
		public Transform transform;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		/// <summary>A new object joins the loaded scene with its own Transform.</summary>
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public void SetActive (bool value) { activeSelf = value; }

		/// <summary>Adds the component and calls its Awake.</summary>
		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			component.Call("Awake", null);
			return component;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public Component GetComponent (string type) { return components.Find(c => c.GetType().Name == type); }

		/// <summary>Calls the method of that name on each component that has one.</summary>
		public void SendMessage (string method, object value) {
			foreach (Component component in components.ToArray())
				component.Call(method, value);
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }

		internal void Call (string method, object value) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}

	/// <summary>A child's position follows its parent's; there is no rotation.</summary>
	public class Transform : Component {
		public Transform parent;
		Vector3 local;

		public Vector3 position {
			get { return parent == null ? local : parent.position + local; }
			set { local = parent == null ? value : value - parent.position; }
		}

		public Transform root { get { return parent == null ? this : parent.root; } }
	}

	public class MonoBehaviour : Component {
		internal bool started;

		/// <summary>Runs to the first yield at once; the frame step resumes it when its wait has passed.</summary>
		public void StartCoroutine (IEnumerator routine) { Engine.Resume(routine); }
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>The host's side of the engine: the loaded scene and one frame step.</summary>
	public static class Engine {
		public static List<GameObject> scene = new List<GameObject>();
		static Dictionary<IEnumerator, double> routines = new Dictionary<IEnumerator, double>();
		static double clock;

		internal static void Resume (IEnumerator routine) {
			if (routine.MoveNext())
				routines[routine] = clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
			else
				routines.Remove(routine);
		}

		/// <summary>Drops the scene and the coroutines of its scripts.</summary>
		public static void Clear () {
			scene.Clear();
			routines.Clear();
		}

		public static List<MonoBehaviour> Scripts () {
			return scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		/// <summary>Start once before a script's first Update, Update, the coroutines whose wait has
		/// passed in scaled time, then OnGUI; the key and tap last one frame, ended touches are lifted
		/// and the others stay down as Stationary.</summary>
		public static void Step (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started).ToList()) {
				script.started = true;
				script.Call("Start", null);
			}
			foreach (MonoBehaviour script in scripts)
				script.Call("Update", null);
			foreach (IEnumerator routine in routines.Where(r => r.Value <= clock + 1e-4).Select(r => r.Key).ToList())
				Resume(routine);
			GUI.drawn.Clear();
			foreach (MonoBehaviour script in Scripts())
				script.Call("OnGUI", null);
			Input.key = KeyCode.None;
			GUI.tap = null;
			Input.down.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < Input.down.Count; i++) {
				Touch touch = Input.down[i];
				touch.phase = TouchPhase.Stationary;
				Input.down[i] = touch;
			}
		}
	}
}

// Stand-in for the Unity engine's object model and frame loop (UnityEngine): objects, components,
// the life cycle messages in Unity's order, coroutines and level loading. Nothing is rendered.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool dying, destroyed;

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		// Takes effect at the end of the frame; from the call on, the object gets no more messages.
		public static void Destroy(Object o)
		{
			if (o != null && !o.dying) { o.dying = true; Engine.doomed.Add(o); }
		}

		/// <summary>
		/// Only a GameObject can be copied here and the rotation is ignored, unlike Unity, which
		/// also clones components and applies the rotation.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Clone(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			Engine.Wake(copy);
			return copy;
		}

		public static void DontDestroyOnLoad(Object o)
		{
			Transform t = o is GameObject ? ((GameObject)o).transform : ((Component)o).transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.roots.Add(this);
		}

		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		/// <summary>
		/// No OnEnable or OnDisable is sent here, unlike Unity, which sends them when an object is
		/// switched on or off.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			if (value) Engine.Wake(this);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			if (transform != null && !Engine.loading) Engine.Wake(this);
			return c;
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			c.name = name;
			components.Add(c);
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.active = active;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
				if (!(c is Transform)) copy.Attach(c.Copy());
			foreach (Transform child in transform.children) child.gameObject.Clone(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		// The object itself comes first, then its active children, depth first.
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.Tree(gameObject))
				foreach (Component c in go.components) if (c is T) found.Add((T)c);
			return found.ToArray();
		}

		internal Component Copy()
		{
			Component c = (Component)MemberwiseClone();
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null) b.awoken = b.started = false;
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		// Runs to the first yield at once, then a step a frame; a yielded WWW holds it until done.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) Engine.routines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(this, routine));
		}
	}

	public class Transform : Component
	{
		Transform up;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return up; }
			set
			{
				if (up != null) up.children.Remove(this); else Engine.roots.Remove(gameObject);
				up = value;
				if (up != null) up.children.Add(this); else Engine.roots.Add(gameObject);
			}
		}

		Vector3 scale { get { return up == null ? localScale : Mul(up.scale, localScale, false); } }

		public Vector3 position
		{
			// Position combines only the parents' offsets and scales, with no rotation, unlike
			// Unity.
			get { return up == null ? localPosition : up.position + Mul(up.scale, localPosition, false); }
			set { localPosition = up == null ? value : Mul(up.scale, value - up.position, true); }
		}

		static Vector3 Mul(Vector3 s, Vector3 v, bool divide)
		{
			return divide ? new Vector3(v.x / s.x, v.y / s.y, v.z / s.z) : new Vector3(v.x * s.x, v.y * s.y, v.z * s.z);
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }
	}

	// The frame loop that Unity runs; the host builds the levels, sets the input and calls Frame.
	public static class Engine
	{
		public static List<GameObject> roots = new List<GameObject>();
		public static string[] levels = new string[0];
		public static System.Action<string> build;
		internal static bool loading;
		internal static string pending;
		internal static List<Object> doomed = new List<Object>();
		internal static List<KeyValuePair<MonoBehaviour, IEnumerator>> routines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		static GameObject over, pressed;

		// A template outside the level, for Instantiate.
		public static GameObject Prefab(GameObject go)
		{
			roots.Remove(go);
			return go;
		}

		// The live, active objects of the level, depth first.
		public static List<GameObject> Objects()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject root in roots.ToArray()) all.AddRange(Tree(root));
			return all;
		}

		internal static List<GameObject> Tree(GameObject go)
		{
			List<GameObject> all = new List<GameObject>();
			if (!go.active || go.dying) return all;
			all.Add(go);
			foreach (Transform t in go.transform.children.ToArray()) all.AddRange(Tree(t.gameObject));
			return all;
		}

		static bool Live(MonoBehaviour b)
		{
			if (b == null || b.dying) return false;
			for (Transform t = b.transform; t != null; t = t.parent)
				if (!t.gameObject.active || t.gameObject.dying) return false;
			return true;
		}

		static void Call(MonoBehaviour b, string message, object[] args)
		{
			if (!Live(b)) return;
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
		}

		public static void Send(GameObject go, string message, params object[] args)
		{
			foreach (Component c in go.components.ToArray()) Call(c as MonoBehaviour, message, args);
		}

		static void Phase(string message)
		{
			foreach (GameObject go in Objects())
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.started) Call(b, message, null);
				}
		}

		internal static void Wake(GameObject go)
		{
			if (!roots.Contains(go) && go.transform.parent == null) return;
			foreach (GameObject o in Tree(go))
				foreach (Component c in o.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && !b.awoken) { b.awoken = true; Call(b, "Awake", null); }
				}
		}

		public static void Frame()
		{
			// Every frame lasts one sixtieth of a second times timeScale here, unlike Unity, which
			// measures real elapsed time.
			Time.deltaTime = Time.timeScale / 60;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (GameObject go in Objects())
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.awoken && !b.started) { b.started = true; Call(b, "Start", null); }
				}
			// FixedUpdate runs once per frame here, unlike Unity, which runs it on its own fixed
			// timestep, zero or more times a frame.
			if (Time.timeScale > 0) Phase("FixedUpdate");
			// The object under the mouse is whatever the host puts in Input.over, unlike Unity,
			// which finds it by casting from the camera.
			if (Input.over != over)
			{
				if (over != null) Send(over, "OnMouseExit");
				over = Input.over;
				if (over != null) Send(over, "OnMouseEnter");
			}
			if (over != null && Input.GetMouseButtonDown(0)) { pressed = over; Send(over, "OnMouseDown"); }
			if (pressed != null && Input.GetMouseButtonUp(0)) { Send(pressed, "OnMouseUp"); pressed = null; }
			// No LateUpdate is sent here, unlike Unity, which calls it after Update.
			Phase("Update");
			foreach (KeyValuePair<MonoBehaviour, IEnumerator> r in routines.ToArray())
			{
				WWW www = r.Value.Current as WWW;
				if (!Live(r.Key) || ((www == null || www.isDone) && !r.Value.MoveNext())) routines.Remove(r);
			}
			GUI.shown.Clear();
			Phase("OnGUI");
			foreach (Object o in doomed.ToArray()) Remove(o);
			doomed.Clear();
			if (pending != null) Load(pending, true);
		}

		/// <summary>
		/// No OnDestroy is sent here, unlike Unity.
		/// </summary>
		static void Remove(Object o)
		{
			Component c = o as Component;
			if (c != null)
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			GameObject go = (GameObject)o;
			go.transform.parent = null;
			roots.Remove(go);
			Kill(go);
		}

		static void Kill(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform t in go.transform.children) Kill(t.gameObject);
		}

		// Ends the level's objects but the kept ones, builds the new level and wakes it; a LoadLevel
		// also sends OnLevelWasLoaded to every live behaviour.
		public static void Load(string level, bool loadLevel)
		{
			pending = null;
			foreach (GameObject root in roots.ToArray())
				if (!root.kept) { roots.Remove(root); Kill(root); }
			Application.loadedLevel = System.Array.IndexOf(levels, level);
			Time.timeSinceLevelLoad = 0;
			loading = true;
			build(level);
			loading = false;
			foreach (GameObject root in roots.ToArray()) Wake(root);
			if (!loadLevel) return;
			foreach (GameObject go in Objects()) Send(go, "OnLevelWasLoaded", Application.loadedLevel);
		}
	}
}

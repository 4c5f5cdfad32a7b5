// Stand-in for Unity's components (UnityEngine): camera, renderers, text, animator, audio and 2D
// physics, with only the members the game's scripts call. Plain: nothing is drawn, played or moved.
using System.Collections.Generic;

namespace UnityEngine
{
	// Orthographic, on the host's screen.
	public class Camera : Component
	{
		public float orthographicSize = 5;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.Objects())
				{
					Camera camera = go.GetComponent<Camera>();
					if (camera != null) return camera;
				}
				return null;
			}
		}

		float pixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			return new Vector3(d.x * pixelsPerUnit + Screen.width / 2f, d.y * pixelsPerUnit + Screen.height / 2f, d.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return transform.position + new Vector3((p.x - Screen.width / 2f) / pixelsPerUnit, (p.y - Screen.height / 2f) / pixelsPerUnit, p.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1);
		Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { return floats[name]; }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		public string sortingLayerName;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class MeshRenderer : Renderer { }

	// Missing art: a blank placeholder with a name.
	public class Sprite : Object { }

	public class TextMesh : Component
	{
		public string text = "";
	}

	// Keeps its state name; a trigger moves it along the transitions that the level gives it.
	public class Animator : Component
	{
		public string state = "";
		public Dictionary<string, string> transitions = new Dictionary<string, string>();
		Dictionary<string, object> values = new Dictionary<string, object>();

		public void Play(string stateName) { state = stateName; }

		public void SetTrigger(string name)
		{
			string next;
			if (transitions.TryGetValue(state + "/" + name, out next)) state = next;
		}

		public void SetBool(string name, bool value) { values[name] = value; }
		public void SetFloat(string name, float value) { values[name] = value; }

		public bool GetBool(string name)
		{
			object value;
			return values.TryGetValue(name, out value) && (bool)value;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { name = state }; }
	}

	public struct AnimatorStateInfo
	{
		internal string name;
		public bool IsName(string stateName) { return name == stateName; }
	}

	public class AudioSource : Component
	{
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	// Keeps its velocity; no gravity or motion of its own.
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public void AddForce(Vector2 force) { velocity += force * Time.deltaTime; }
	}

	public class Collider2D : Component
	{
		public bool isTrigger;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
	}

	public static class Physics2D
	{
		// The nearest solid collider on the ray's side of the origin, but the caster's own.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			RaycastHit2D hit = new RaycastHit2D();
			float nearest = float.MaxValue;
			foreach (GameObject go in Engine.Objects())
			{
				Collider2D c = go.GetComponent<Collider2D>();
				Vector2 d = (Vector2)go.transform.position - origin;
				float along = d.x * direction.x + d.y * direction.y;
				if (c == null || c.dying || c.isTrigger || (d.x == 0 && d.y == 0) || along < 0 || along >= nearest) continue;
				nearest = along;
				hit.collider = c;
				hit.point = origin + direction * along;
			}
			return hit;
		}

		// A contact that the host reports: collision messages for a solid collider, trigger messages
		// for a trigger, to both sides.
		public static void Touch(GameObject a, GameObject b)
		{
			Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
			if (ca == null || cb == null || ca.dying || cb.dying) return;
			if (cb.isTrigger)
			{
				Engine.Send(a, "OnTriggerEnter2D", cb);
				Engine.Send(b, "OnTriggerEnter2D", ca);
			}
			else
			{
				Engine.Send(a, "OnCollisionEnter2D", new Collision2D { gameObject = b });
				Engine.Send(b, "OnCollisionEnter2D", new Collision2D { gameObject = a });
			}
		}
	}
}

// Stand-in for the engine's scripting API (UnityEngine): only the members that the scripts call,
// and the host side (Engine) that the example drives. No rendering and no physics: a ray from the
// orthographic camera hits the first enabled box, one unit wide, that holds the touched point.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum KeyCode { Escape }

	public struct Vector3 {
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Mathf.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Color {
		public static readonly Color white = new Color { r = 1, g = 1, b = 1, a = 1 };
		public static readonly Color gray = new Color { r = 0.5f, g = 0.5f, b = 0.5f, a = 1 };
		public float r, g, b, a;

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public static class Mathf {
		public static float Clamp(float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}
	}

	public static class Time {
		/// <summary>
		/// Unity measures deltaTime for each frame; here it is always 1/60 second.
		/// </summary>
		public static float deltaTime = 1 / 60f;
	}

	public static class Input {
		public static Vector3 acceleration;
		public static Vector3 mousePosition;
		// Host side: what this frame has of the back key and the touch.
		public static KeyCode? keyDown;
		public static bool mouseDown, mouseUp;

		public static bool GetKeyDown(KeyCode key) {
			return keyDown == key;
		}

		/// <summary>
		/// Unity also reports buttons 1 and 2; this stub only ever reports button 0.
		/// </summary>
		public static bool GetMouseButtonDown(int button) {
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp(int button) {
			return button == 0 && mouseUp;
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Unity's PlayerPrefs is saved to disk between runs; this dictionary lives only in memory
		/// and is lost when the process ends.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) {
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) {
			ints[key] = value;
		}
	}

	public static class Application {
		public static int loadedLevel;
		public static string loadedLevelName { get { return Engine.scenes[loadedLevel]; } }

		public static void LoadLevel(int index) {
			Engine.pending = index;
		}

		public static void LoadLevel(string name) {
			int index = Array.IndexOf(Engine.scenes, name);
			if (index < 0)
				Console.WriteLine("no scene " + name);
			else
				Engine.pending = index;
		}

		public static void OpenURL(string url) {
			Console.WriteLine("OpenURL " + url);
		}
	}

	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		/// <summary>
		/// Unity calls Awake on a new script added to an active object; this stub calls nothing
		/// until the next frame's Start.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage(string methodName, object value) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>())
				Engine.Call(script, methodName, value);
		}

		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }
	}

	public class Transform : Component {
		public Vector3 position;
		public Transform parent;

		public void Translate(float x, float y, float z) {
			position = new Vector3(position.x + x, position.y + y, position.z + z);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class SpriteRenderer : Component {
		public Color color = Color.white;
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
	}

	public class Collider2D : Component {
		public bool isTrigger;
	}

	public class Collision2D {
		public Collider2D collider;
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public class Camera {
		public static readonly Camera main = new Camera();

		/// <summary>
		/// Unity turns screen pixels into a world ray; this stub uses the screen point unchanged as
		/// the world origin.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray { origin = position };
		}
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = default(RaycastHit);
			foreach (GameObject o in Engine.objects) {
				BoxCollider box = o.GetComponent<BoxCollider>();
				Vector3 gap = o.transform.position - ray.origin;
				if (o.activeInHierarchy && box != null && box.enabled && Math.Abs(gap.x) <= 0.5f && Math.Abs(gap.y) <= 0.5f) {
					hit.collider = box;
					return true;
				}
			}
			return false;
		}
	}

	// Host side: the loaded scene's objects, the frame, and loading scenes from the list in build order.
	public static class Engine {
		public static string[] scenes;
		public static Action<int> makeScene;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static int pending = -1;

		public static void Frame() {
			EachScript(script => {
				Begin(script);
				Call(script, "Update");
			});
			if (pending < 0)
				return;
			Application.loadedLevel = pending;
			pending = -1;
			objects.Clear();
			makeScene(Application.loadedLevel);
			Console.WriteLine("loaded " + Application.loadedLevelName);
			EachScript(Begin);
		}

		static void EachScript(Action<MonoBehaviour> act) {
			foreach (GameObject o in objects)
				if (o.activeInHierarchy)
					foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>())
						act(script);
		}

		static void Begin(MonoBehaviour script) {
			if (script.started)
				return;
			script.started = true;
			Call(script, "Start");
		}

		// The engine calls a script's messages by name, private as they are; an exception is printed
		// and the frame goes on.
		internal static void Call(MonoBehaviour script, string methodName, params object[] args) {
			MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try {
				method.Invoke(script, args);
			}
			catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}
	}
}

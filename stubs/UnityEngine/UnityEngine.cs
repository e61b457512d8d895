// A stand-in for the Unity engine, not Unity itself: only the members that src/Assets calls, and Engine,
// a plain player loop for a host to drive. No rendering, sound, collisions, gravity or rotation maths.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		static int lastId;
		int id = ++lastId;
		public string name;

		public int GetInstanceID() => id;

		/// <summary>
		/// Unlike Unity, which calls Awake on a new instance, the copied components here get no
		/// Awake call.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var prefab = (GameObject)original;
			var clone = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag };
			foreach (var c in prefab.components.Skip(1)) clone.Add((Component)c.MemberwiseClone());
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		/// <summary>
		/// Removal here is immediate and only for a GameObject. Unity delays destruction until
		/// after the current Update loop and can also destroy components.
		/// </summary>
		public static void Destroy(Object obj) => Engine.scene.Remove(obj as GameObject);
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		internal void Add(Component c) {
			c.gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T();
			Add(c);
			c.Call("Awake");
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public static GameObject Find(string name) => Engine.scene.Find(g => g.name == name);
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.Find(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.FindAll(g => g.tag == tag).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal void Call(string message) =>
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
	}

	public class Transform : Component { public Vector3 position; public Quaternion rotation; }
	public class MonoBehaviour : Component { internal bool started; }
	public class Collider : Component { public bool enabled = true; }
	public class MeshCollider : Collider { }
	public class CapsuleCollider : Collider { }

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);
		/// <summary>
		/// Only the size is filled. Unity's bounds is in world space and also carries the centre.
		/// </summary>
		public Bounds bounds => new Bounds { size = size };
	}

	public class Rigidbody : Component {
		public bool isKinematic;
		internal Vector3 velocity;
		public void AddForce(Vector3 force) => velocity = velocity + force * Time.deltaTime;
	}

	public class AudioClip : Object { }
	public class AudioSource : Component { public AudioClip clip; public bool mute; }
	public struct Bounds { public Vector3 size; }
	public struct Quaternion { }

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public float this[int index] => index == 0 ? x : index == 1 ? y : z;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b + a * -1) * System.Math.Clamp(t, 0f, 1f);

		public override string ToString() => string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	public static class Input {
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<string> keys = new HashSet<string>();

		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
		public static bool GetKeyDown(string name) => keys.Contains(name);
	}

	/// <summary>
	/// This is a fixed 0.02 every frame, whereas in Unity, Update sees the measured frame time.
	/// </summary>
	public static class Time { public static float deltaTime => 0.02f; }
	public static class Application { public static int targetFrameRate = -1; }
	public static class Debug { public static void Log(object message) => System.Console.WriteLine(message); }
	public static class Mathf { public static float Round(float f) => (float)System.Math.Round(f); }

	public static class Resources {
		internal static List<(string path, Object asset)> assets = new List<(string, Object)>();

		public static Object[] LoadAll(string path) => assets.Where(a => a.path == path).Select(a => a.asset).ToArray();
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	// Not Unity's: what the editor and the player loop do, for a host to call.
	public static class Engine {
		internal static List<GameObject> scene = new List<GameObject>();

		public static void Clear() {
			scene.Clear();
			Resources.assets.Clear();
			Input.axes.Clear();
			Input.keys.Clear();
		}

		public static void HoldAxis(string axisName, float value) => Input.axes[axisName] = value;

		public static void PressKey(string name) => Input.keys.Add(name);

		public static void AddResource(string path, GameObject asset) {
			scene.Remove(asset);
			Resources.assets.Add((path, asset));
		}

		public static void Frame() {
			var behaviours = scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (var b in behaviours.Where(b => !b.started)) {
				b.started = true;
				b.Call("Start");
			}
			foreach (var b in behaviours) b.Call("FixedUpdate");
			foreach (var r in scene.SelectMany(g => g.components).OfType<Rigidbody>().Where(r => !r.isKinematic))
				r.transform.position = r.transform.position + r.velocity * Time.deltaTime;
			foreach (var b in behaviours) b.Call("Update");
			Input.keys.Clear();
		}
	}
}

namespace UnityEngine.Audio {
	public class AudioMixer : Object { }
}

// A stand-in for the Unity engine: not Unity, and no part of it. It holds only the members that the game's
// scripts call, each doing its work, and the engine's own part for the host (example/): AddComponent,
// a builder for each level, and Application.Frame, which runs one frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// In this stub the object leaves the scene at once and only a GameObject is accepted.
		/// Unity destroys at the end of the current frame and also takes components.
		/// </summary>
		public static void Destroy(Object obj) { GameObject.scene.Remove((GameObject)obj); }

		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }

		// A new object with the original's name, tag and position and a copy of each of its components.
		public static Object Instantiate(Object original)
		{
			GameObject from = (GameObject)original;
			// The copy keeps the original's name in this stub, whereas Unity appends (Clone) to
			// it.
			GameObject copy = new GameObject(from.name) { tag = from.tag };
			copy.components.Clear();
			foreach (Component c in from.components)
				copy.components.Add(c.CopyTo(copy));
			Application.Send(copy, "Awake");
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public string name;
		public string tag;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public GameObject gameObject { get { return this; } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name) { return scene.Find(o => o.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return scene.Find(o => o.tag == tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		internal Component CopyTo(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class MonoBehaviour : Component { }
	public class Collider : Component { }
	public class GUIText : Component { public string text; }

	public class Transform : Component
	{
		public Vector3 position;
		Vector3 angles;

		public void Rotate(Vector3 eulerAngles)
		{
			angles = new Vector3(angles.x + eulerAngles.x, angles.y + eulerAngles.y, angles.z + eulerAngles.z);
		}

		public void Translate(Vector3 translation)
		{
			position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		public void Normalize()
		{
			// In this stub a zero vector becomes NaN. Unity sets a vector too short to normalize
			// to zero.
			this = this * (1 / (float)Math.Sqrt(sqrMagnitude));
		}

		public static Vector3 operator *(Vector3 v, float d) { return new Vector3(v.x * d, v.y * d, v.z * d); }
	}

	public struct Vector2 { }

	public enum KeyCode { Return }

	public struct Touch { public int tapCount; }

	// The input of the current frame, which the host sets before each frame.
	public static class Input
	{
		public static List<KeyCode> keysDown = new List<KeyCode>();
		public static List<Touch> touches = new List<Touch>();
		public static Vector3 acceleration;

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Time
	{
		// Each frame lasts a sixtieth of a second.
		public static float deltaTime = 1f / 60;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max) { return random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Application
	{
		public static Dictionary<int, Action> levels = new Dictionary<int, Action>();
		public static int loadedLevel;
		static int? levelToLoad;
		static HashSet<Tuple<GameObject, GameObject>> touching = new HashSet<Tuple<GameObject, GameObject>>();

		public static void LoadLevel(int index) { levelToLoad = index; }

		// One frame: Update, then OnTriggerEnter for colliders that came within 1 unit, then a level asked for.
		public static void Frame()
		{
			foreach (GameObject o in GameObject.scene.ToArray())
				Send(o, "Update");

			GameObject[] solid = GameObject.scene.Where(o => o.GetComponent<Collider>() != null).ToArray();
			HashSet<Tuple<GameObject, GameObject>> now = new HashSet<Tuple<GameObject, GameObject>>();
			for (int i = 0; i < solid.Length; i++)
				for (int j = i + 1; j < solid.Length; j++)
				{
					Vector3 a = solid[i].transform.position, b = solid[j].transform.position;
					// Here any two collider objects closer than 1 unit trigger each other. Unity
					// also needs a trigger collider and a Rigidbody on one of them.
					if (new Vector3(a.x - b.x, a.y - b.y, a.z - b.z).sqrMagnitude >= 1)
						continue;
					Tuple<GameObject, GameObject> pair = Tuple.Create(solid[i], solid[j]);
					now.Add(pair);
					if (touching.Contains(pair))
						continue;
					Send(solid[i], "OnTriggerEnter", solid[j].GetComponent<Collider>());
					Send(solid[j], "OnTriggerEnter", solid[i].GetComponent<Collider>());
				}
			touching = now;

			if (levelToLoad == null)
				return;
			loadedLevel = levelToLoad.Value;
			levelToLoad = null;
			GameObject.scene.RemoveAll(o => !o.kept);
			int first = GameObject.scene.Count;
			levels[loadedLevel]();
			foreach (GameObject o in GameObject.scene.Skip(first).ToArray())
				Send(o, "Awake");
		}

		// Calls the named method, private or public, on each of the object's components that has it, as Unity does.
		internal static void Send(GameObject o, string message, params object[] args)
		{
			foreach (Component c in o.components.ToArray())
			{
				MethodInfo method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke(c, args);
			}
		}
	}
}

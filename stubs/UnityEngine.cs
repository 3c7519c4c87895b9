// Stand-in for the Unity engine: only the members this project's scripts call, and Frames, a small
// frame driver of its own that runs the scene the way the engine's player loop would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var o = (GameObject)original;
			var copy = new GameObject(o.name) { tag = o.tag };
			copy.SetActive(o.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in o.components)
				copy.components.Add(c.CopyTo(copy));
			return copy;
		}

		/// <summary>
		/// Removes the object from the scene at once and does nothing for a component argument;
		/// Unity destroys only after the current frame, and destroying a component removes that
		/// component.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Frames.scene.Remove(obj as GameObject);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			((obj as Component)?.gameObject ?? (GameObject)obj).kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Frames.scene.Add(this);
		}

		/// <summary>
		/// Only sets the flag; Unity also calls OnEnable or OnDisable on the object's behaviours.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Frames.scene.FirstOrDefault(o => o.activeSelf && o.tag == tag);
		}

		/// <summary>
		/// A method no component has is silently skipped; Unity by default logs an error for a
		/// missing receiver.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (var c in components)
				c.Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		internal bool awoken, started;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal Component CopyTo(GameObject owner)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			c.awoken = c.started = false;
			return c;
		}

		internal void Call(string method, params object[] args)
		{
			const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			GetType().GetMethod(method, any)?.Invoke(this, args);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Frames.invokes.Add((this, methodName, Frames.clock + time));
		}
	}

	public class Collider : Component { }
	public class Animator : Behaviour { }
	public class Material : Object { }

	public struct Quaternion { }

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static float Distance(Vector3 a, Vector3 b)
		{
			float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
			return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime => Frames.step * timeScale;
	}

	public static class Application
	{
		public static int loadedLevel;

		/// <summary>
		/// Clears the old objects and runs the set-up within this call; Unity completes the level
		/// change on a later frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Frames.scene.RemoveAll(o => !o.kept);
			loadedLevel = index;
			if (Frames.scenes.TryGetValue(index, out var setup))
				setup();
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Held in memory only; Unity keeps these values on disk between runs.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out var v) ? v : 0;
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	/// <summary>Not engine API: the scene, the set-up of each scene index and fixed 0.02 s frames.</summary>
	public static class Frames
	{
		public const float step = 0.02f;
		public static readonly List<GameObject> scene = new List<GameObject>();
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new();
		internal static float clock;

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / step); n > 0; n--)
			{
				Each(c => { if (!c.awoken) { c.awoken = true; c.Call("Awake"); c.Call("OnEnable"); } });
				Each(c => { if (!c.started) { c.started = true; c.Call("Start"); } });
				Each(c => c.Call("Update"));
				clock += Time.deltaTime;
				foreach (var i in invokes.Where(i => i.due <= clock).ToList())
				{
					invokes.Remove(i);
					if (scene.Contains(i.target.gameObject))
						i.target.Call(i.method);
				}
			}
		}

		static void Each(Action<Component> call)
		{
			foreach (var o in scene.ToList())
				foreach (var c in o.components.ToList())
					if (o.activeSelf && scene.Contains(o))
						call(c);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}
}

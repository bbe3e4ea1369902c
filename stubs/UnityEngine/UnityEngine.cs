// A plain stand-in for the Unity engine (4.x API), not the engine: only the members that src/ and the
// start call. One scene of GameObjects, run a frame at a time by Engine.RunFrame; sound is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public static Vector3 operator *(Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public override string ToString() { return string.Format("({0:0.#}, {1:0.#}, {2:0.#})", x, y, z); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public class Object
	{
		public string name;

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.scene)
				foreach (Component c in go.components)
					if (go.activeSelf && type.IsInstanceOfType(c))
						return c;
			return null;
		}

		public static void Destroy(Object obj) { Engine.scene.Remove(obj as GameObject); }

		public static void DontDestroyOnLoad(Object target) { }

		// The original is a component: its object is copied with a copy of each component, as active as
		// the original, and the copy of that component is returned.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Component source = (Component)original, copy = null;
			GameObject go = new GameObject(source.gameObject.name + "(Clone)");
			go.SetActive(false);
			foreach (Component c in source.gameObject.components)
			{
				if (c is Transform)
					continue;
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = go;
				go.components.Add(clone);
				if (c == source)
					copy = clone;
			}
			go.transform.position = position;
			go.SetActive(source.gameObject.activeSelf);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public void SetActive(bool value)
		{
			active = value;
			if (value)
				foreach (Component c in components.ToArray())
					c.Wake();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (active)
				c.Wake();
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		// Calls the method, private ones too, on each component, as the UI's buttons do.
		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
				c.Call(methodName);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.scene)
				if (go.active && go.tag == tag)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				Call("Awake");
			}
		}

		internal object Call(string method)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke(this, null);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public void Translate(Vector3 translation) { position = position + translation; }
	}

	public class Camera : Component
	{
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(string methodName)
		{
			Routine routine = new Routine();
			routine.owner = this;
			routine.name = methodName;
			routine.body = (IEnumerator)Call(methodName);
			Engine.routines.Add(routine);
			routine.Step();
		}

		public void StopCoroutine(string methodName)
		{
			Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);
		}
	}

	class Routine
	{
		public MonoBehaviour owner;
		public string name;
		public IEnumerator body;
		public float wait;

		// Runs the body to its next yield; a WaitForSeconds holds it for that much scaled time.
		public void Step()
		{
			if (!body.MoveNext())
				Engine.routines.Remove(this);
			else
				wait = body.Current is WaitForSeconds ? ((WaitForSeconds)body.Current).seconds : 0;
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// Kept in PlayerPrefs.txt in the working folder, a "key=value" line each, so they outlast a run.
	public static class PlayerPrefs
	{
		public static int GetInt(string key)
		{
			foreach (string line in Lines())
				if (line.StartsWith(key + "="))
					return int.Parse(line.Substring(key.Length + 1));
			return 0;
		}

		public static void SetInt(string key, int value)
		{
			List<string> lines = Lines().FindAll(line => !line.StartsWith(key + "="));
			lines.Add(key + "=" + value);
			File.WriteAllLines("PlayerPrefs.txt", lines);
		}

		static List<string> Lines()
		{
			return new List<string>(File.Exists("PlayerPrefs.txt") ? File.ReadAllLines("PlayerPrefs.txt") : new string[0]);
		}
	}

	public static class Resources
	{
		// An AudioClip named path where a file of that name lies in Resources/ beside the program.
		public static Object Load(string path)
		{
			if (Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").Length == 0)
				return null;
			AudioClip clip = new AudioClip();
			clip.name = path;
			return clip;
		}
	}

	public class AudioClip : Object
	{
	}

	// Heard as printed lines: the object's name, what it does, the clip and the volume.
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		private float level = 1;

		public float volume
		{
			get { return level; }
			set
			{
				if (level != value)
					Console.WriteLine(gameObject.name + ": volume " + value);
				level = value;
			}
		}

		public void Play() { Say("plays", clip); }
		public void PlayOneShot(AudioClip clip) { Say("plays once", clip); }
		public void Stop() { Say("stops", clip); }

		void Say(string what, AudioClip sound)
		{
			Console.WriteLine(gameObject.name + ": " + what + " " + (sound == null ? "nothing" : sound.name) + " at volume " + level);
		}
	}

	public static class Application
	{
		public static void Quit() { Environment.Exit(0); }
	}

	// The engine's loop, for the start and tests.
	public static class Engine
	{
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();

		// Start before a first Update, Update while the object is active, then coroutines whose wait passed.
		public static void RunFrame(float length)
		{
			Time.deltaTime = length * Time.timeScale;
			foreach (GameObject go in scene.ToArray())
				foreach (Component c in go.components.ToArray())
					if (go.activeSelf)
					{
						if (!c.started)
						{
							c.started = true;
							c.Call("Start");
						}
						c.Call("Update");
					}
			foreach (Routine routine in routines.ToArray())
				if (routines.Contains(routine) && (routine.wait -= Time.deltaTime) <= 0)
					routine.Step();
		}
	}
}

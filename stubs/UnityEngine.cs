// A plain stand-in of the Unity 4.6 engine, not the engine: just the types and members that the
// game's scripts in src/ call, written from those calls, so that the scripts build and run on .NET.
// Engine is the host's part: it creates the scene's objects, steps frames and runs Invoke calls.
// Nothing is rendered, simulated or played; what would reach a device prints one line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();

		/// <summary>A fresh start: no objects, no pending calls, empty PlayerPrefs, time running.</summary>
		public static void Reset()
		{
			EndScene();
			PlayerPrefs.store.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			AudioListener.pause = false;
		}

		internal static void EndScene()
		{
			objects.Clear();
			invokes.Clear();
		}

		/// <summary>One frame of the given seconds: Start once, then Update, then the Invoke calls now due.</summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			var running = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
			foreach (var b in running.Where(b => !b.started))
			{
				b.started = true;
				b.Call("Start", null);
			}
			foreach (var b in running)
				b.Call("Update", null);
			foreach (var call in invokes.Where(c => c.Item3 <= Time.time).OrderBy(c => c.Item3).ToList())
			{
				invokes.Remove(call);
				call.Item1.Call(call.Item2, null);
			}
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		public void SetActive(bool value) { activeSelf = value; }
		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return GetComponent<Transform>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>Hands an event to each of this object's scripts that has a method of that name.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				b.Call(methodName, value);
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Light light { get { return GetComponent<Light>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(Tuple.Create(this, methodName, Time.time + time));
		}

		internal void Call(string methodName, object value)
		{
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		List<Transform> children = new List<Transform>();

		public void SetParent(Transform parent) { parent.children.Add(this); }

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>Moves by the given amounts; rotation isn't simulated, so local and world axes are one.</summary>
		public void Translate(float x, float y, float z)
		{
			position = new Vector3(position.x + x, position.y + y, position.z + z);
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> flags = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { flags[name] = value; }
		public bool GetBool(string name) { bool value; return flags.TryGetValue(name, out value) && value; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination;
	}

	public class Light : Behaviour { }

	public class Collider : Component { }

	public class AudioClip
	{
		public string name;
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("AudioSource on " + gameObject.name + " plays " + clip.name); }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		internal static float time;
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> store = new Dictionary<string, object>();
		public static void SetInt(string key, int value) { store[key] = value; }
		public static void SetString(string key, string value) { store[key] = value; }
		public static int GetInt(string key) { object value; return store.TryGetValue(key, out value) && value is int ? (int)value : 0; }
		public static string GetString(string key) { object value; return store.TryGetValue(key, out value) && value is string ? (string)value : ""; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static void OpenURL(string url) { Console.WriteLine("Opening URL " + url); }

		/// <summary>Ends the current scene: its objects stop running and their pending calls are dropped.</summary>
		public static void LoadLevel(string name)
		{
			Console.WriteLine("Loading level " + name);
			Engine.EndScene();
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour { }

	public class Button : Behaviour { }

	public class Text : Behaviour
	{
		public string text;
	}
}

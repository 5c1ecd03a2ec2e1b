// Stand-in for the Unity engine (UnityEngine): the objects, messages, PlayerPrefs, log and
// settings that the game's scripts and the example call, held in memory. Not the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		bool destroyed;

		public static implicit operator bool(Object obj)
		{
			return (object)obj != null && !obj.destroyed;
		}

		// Destroys a GameObject with its scripts, or one script; each destroyed script gets OnDestroy.
		public static void DestroyImmediate(Object obj)
		{
			if (obj is GameObject go)
			{
				foreach (var script in go.components.ToArray())
					DestroyImmediate(script);
				GameObject.live.Remove(go);
			}
			else if (obj is Component script)
			{
				script.gameObject.components.Remove(script);
				GameObject.Send(script, "OnDestroy", null);
			}
			obj.destroyed = true;
		}

		// Scenes are never unloaded here, so every object outlives a load.
		public static void DontDestroyOnLoad(Object target)
		{
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			// Also finds scripts on inactive objects, unlike Unity, which by default finds only
			// active ones.
			return GameObject.live.SelectMany(go => go.components).OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> live = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string name;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			live.Add(this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Sends Awake even to an inactive object, unlike Unity, which waits until the object
			// is activated.
			var script = new T { gameObject = this };
			components.Add(script);
			Send(script, "Awake", null);
			return script;
		}

		// Calls the method, public or not, on each of this object's scripts that has it.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var script in components.ToArray())
				Send(script, methodName, value);
		}

		internal static void Send(Component script, string methodName, object value)
		{
			var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// A missing method is passed over silently, unlike Unity's default SendMessage, which
			// logs an error when no receiver is found.
			if (method != null)
				method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return ints.TryGetValue(key, out var value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public enum RuntimePlatform { OSXPlayer, IPhonePlayer, LinuxPlayer }

	public static class Application
	{
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(int index)
		{
			// Only records and logs the index; no scene is reloaded, so every object keeps its
			// state.
			loadedLevel = index;
			Debug.Log("LoadLevel: " + index);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class AudioListener
	{
		public static bool pause;
	}
}

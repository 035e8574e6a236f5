// Stand-in for the engine's player (UnityEngine): the frame loop that sends the scripts their
// messages, level loading from scenes that the host builds in code, input the host feeds, a fixed
// 800 x 550 screen, and the engine's effects (logs, sounds, URLs, quit) printed as they happen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The builders of the levels, by name.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<string> texts = new List<string>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static string pending;
		/// <summary>The click and the key of the next frame.</summary>
		public static Vector2? click;
		public static KeyCode? key;
		public static bool quit;

		/// <summary>Drops every object, then builds the level.</summary>
		public static void Start(string level)
		{
			objects.Clear();
			pending = null;
			quit = false;
			Load(level);
		}

		/// <summary>An object outside the scene, for Instantiate to copy.</summary>
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			objects.Remove(go);
			return go;
		}

		static void Load(string level)
		{
			objects.RemoveAll(o => !o.kept);
			Application.loadedLevelName = level;
			Console.WriteLine("[level] " + level);
			int built = objects.Count;
			scenes[level]();
			foreach (GameObject o in objects.Skip(built).ToList()) Awake(o);
		}

		static List<MonoBehaviour> Behaviours() { return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList(); }

		internal static void Awake(GameObject o)
		{
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList()) if (b) Send(b, "Awake");
		}

		/// <summary>One frame; true when it ended by loading a level.</summary>
		public static bool Frame()
		{
			// Objects made by a Start are started in the same frame.
			List<MonoBehaviour> all = Behaviours();
			while (all.Any(b => b && !b.started))
			{
				foreach (MonoBehaviour b in all) if (b && !b.started) { b.started = true; Send(b, "Start"); }
				all = Behaviours();
			}
			// OnGUI runs once for the frame's click, if there is one, then once to draw.
			string[] messages = { "Update", "LateUpdate", "OnGUI", "OnGUI" };
			foreach (string message in messages.Take(click == null ? 3 : 4))
			{
				if (message == "OnGUI") texts.Clear();
				foreach (MonoBehaviour b in all) if (b && b.started)
				{
					GUI.matrix = Matrix4x4.identity;
					Send(b, message);
				}
				if (message == "OnGUI") click = null;
			}
			key = null;
			if (pending == null) return false;
			string level = pending;
			pending = null;
			Load(level);
			return true;
		}

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Calls the behaviour's method of that name, public or not; a script's exception is printed, as the engine logs it.</summary>
		internal static void Send(MonoBehaviour b, string message)
		{
			string id = b.GetType().FullName + "." + message;
			MethodInfo m;
			if (!methods.TryGetValue(id, out m))
				methods[id] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try
			{
				if (m != null) m.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("[error] " + e.InnerException);
			}
		}
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.key == key; }
	}

	public static class Time
	{
		public static float deltaTime { get { return 1f / 50; } }
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 550; } }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>min to max - 1.</summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Resources
	{
		public static void UnloadUnusedAssets() { }
	}

	public static class Application
	{
		public static string loadedLevelName;
		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pending = name; }
		public static void Quit() { Console.WriteLine("[quit]"); Engine.quit = true; }
		public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("[sound] " + clip.name); }
	}

	/// <summary>A curve without keys, as the host's blank one: it is 0 everywhere.</summary>
	public class AnimationCurve
	{
		public float Evaluate(float time) { return 0; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
}

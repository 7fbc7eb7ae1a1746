// Stand-in for the Unity engine: only what the game's scripts call, and a plain player loop in place of the engine's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum KeyCode { Space }

	public class GameObject
	{
		internal readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		public bool activeSelf { get; private set; } = true;

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			var script = new T { gameObject = this };
			scripts.Add(script);
			PlayerLoop.scripts.Add(script);
			return script;
		}

		// Calls the method on every script that has one; a method that returns IEnumerator runs as a coroutine.
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (var script in scripts.ToList())
				received |= script.Call(methodName, value);
			if (!received)
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class MonoBehaviour
	{
		public GameObject gameObject { get; internal set; }
		internal bool started;

		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

		internal bool Call(string methodName, object value)
		{
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			var parameters = method.GetParameters().Select((parameter) => Convert.ChangeType(value, parameter.ParameterType)).ToArray();
			if (method.Invoke(this, parameters) is IEnumerator routine)
				PlayerLoop.Resume(routine);
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// The engine's part, shared by the example and the tests: a key pressed for the next frame, and frames of a fixed step.
	public static class PlayerLoop
	{
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static readonly HashSet<string> keys = new HashSet<string>();
		static readonly List<(IEnumerator routine, double until)> coroutines = new List<(IEnumerator routine, double until)>();
		static double time;
		public static bool quit;

		// Presses the key and runs the one frame in which it is down.
		public static void Press(string key)
		{
			keys.Add(key);
			Frame();
		}

		// Each frame: Start once on a script that has not started, then Update, then the coroutines that are due.
		public static void Frame()
		{
			time += Time.deltaTime;
			foreach (var script in scripts.Where((script) => !script.started).ToList())
			{
				script.started = true;
				script.Call("Start", null);
			}
			foreach (var script in scripts.ToList())
				script.Call("Update", null);
			foreach (var coroutine in coroutines.Where((coroutine) => coroutine.until <= time).ToList())
			{
				coroutines.Remove(coroutine);
				Resume(coroutine.routine);
			}
			keys.Clear();
		}

		public static void Run(float seconds)
		{
			for (int frame = 0; frame < Math.Round(seconds / Time.deltaTime) && !quit; frame++)
				Frame();
		}

		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
				coroutines.Add((routine, time + ((WaitForSeconds)routine.Current).seconds));
		}

		// A new run: no scripts, keys or coroutines, level 0; the prefs file stays, as on a device.
		public static void Reset()
		{
			scripts.Clear();
			keys.Clear();
			coroutines.Clear();
			quit = false;
			Application.loadedLevel = 0;
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Input
	{
		public static bool GetKeyDown(string name) { return PlayerLoop.keys.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString().ToLowerInvariant()); }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Console.WriteLine("Level " + index);
		}

		public static void Quit()
		{
			PlayerLoop.quit = true;
			Console.WriteLine("Quit");
		}

		public static void OpenURL(string url) { Console.WriteLine("Open " + url); }

		// No renderer here: the file is a blank placeholder.
		public static void CaptureScreenshot(string filename, int superSize)
		{
			File.WriteAllBytes(filename, new byte[0]);
			Console.WriteLine("Screenshot " + filename);
		}
	}

	// Kept in a file in the working folder, so that a new run goes on from the last one.
	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";

		static Dictionary<string, string> Load()
		{
			return File.Exists(path) ? File.ReadAllLines(path).Select((line) => line.Split('=')).ToDictionary((pair) => pair[0], (pair) => pair[1]) : new Dictionary<string, string>();
		}

		static void Set(string key, string value)
		{
			var values = Load();
			values[key] = value;
			File.WriteAllLines(path, values.Select((pair) => pair.Key + "=" + pair.Value));
		}

		public static int GetInt(string key, int defaultValue) { return Load().TryGetValue(key, out var value) ? int.Parse(value) : defaultValue; }
		public static float GetFloat(string key, float defaultValue) { return Load().TryGetValue(key, out var value) ? float.Parse(value) : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString()); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// min included, max excluded.
		public static int Range(int min, int max) { return random.Next(min, max); }
	}
}

namespace UnityEngine.UI
{
	public class Text
	{
		public string text { get; set; }
	}
}

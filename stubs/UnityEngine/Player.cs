// Stand-in for the Unity engine (not Unity itself): time, input, screen, saved settings,
// application and scene calls, as the scripts use them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		// Kept across scene loads.
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		public static int touchCount => Engine.touch.HasValue ? 1 : 0;
		public static Touch GetTouch(int index) => new Touch { position = Engine.touch.Value };
		public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);
	}

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 800;
	}

	// Int and float values; Save writes them to the file the host names, read back on the next run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string path;

		internal static void Load(string file)
		{
			path = file;
			values.Clear();
			if (!File.Exists(file)) return;
			foreach (string[] p in File.ReadAllLines(file).Select(l => l.Split(' ')).Where(p => p.Length == 3))
				values[p[1]] = p[0] == "i" ? int.Parse(p[2]) : (object)float.Parse(p[2], CultureInfo.InvariantCulture);
		}

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;

		public static void Save() =>
			File.WriteAllLines(path, values.Select(kv => (kv.Value is int ? "i " : "f ") + kv.Key + " " + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel => Engine.loadedLevel;
		public static void LoadLevel(string name) => Engine.LoadLevel(Engine.SceneIndex(name), 0);
		public static void LoadLevel(int index) => Engine.LoadLevel(index, 0);
		public static AsyncOperation LoadLevelAsync(string name) => Engine.LoadLevel(Engine.SceneIndex(name), Engine.AsyncLoadFrames);
		public static void Quit() => Engine.quit = true;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}
}

namespace UnityEngine.SceneManagement
{
	// The scenes in build order (index = position); the host adds each with the code that builds it.
	public static class SceneManager
	{
		internal static readonly List<(string, Action)> scenes = new List<(string, Action)>();

		public static void AddScene(string name, Action build)
		{
			int i = scenes.FindIndex(s => s.Item1 == name);
			if (i < 0) scenes.Add((name, build)); else scenes[i] = (name, build);
		}
	}
}

// Stand-in for the Unity engine: the frame loop that sends the engine's messages, with time, screen,
// levels, saved settings and the console. The host (the example and the tests) drives it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's part of the engine: runs frames, taps the screen and reads back what the last
	/// OnGUI pass showed; Restart drops the whole scene, as quitting the game does.
	/// </summary>
	public static class Host
	{
		public static readonly List<(string text, Rect rect)> Shown = new List<(string text, Rect rect)>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static string pendingLevel;
		internal static int frameCount;
		internal static Vector2? click;
		static Vector2? nextClick;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Click(float x, float y) { nextClick = new Vector2(x, y); }

		public static void Frame(float seconds)
		{
			frameCount++;
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var b in Behaviours().Where(b => !b.awoken)) {
				b.awoken = true;
				Send(b, "Awake");
			}
			foreach (var b in Behaviours().Where(b => b.enabled && !b.started)) {
				b.started = true;
				Send(b, "Start");
			}
			if (Time.timeScale > 0) Each("FixedUpdate");
			Each("Update");
			foreach (var b in Behaviours())
				foreach (var c in b.coroutines.ToList())
					if (b.coroutines.Contains(c) && c.Ready && !c.Step()) b.coroutines.Remove(c);
			Camera.current = Active<Camera>().FirstOrDefault(c => c.enabled);
			foreach (var b in Behaviours())
				if (b.enabled && b.started && b.GetComponent<Renderer>() is Renderer r && r.enabled) Send(b, "OnWillRenderObject");
			Camera.current = null;
			Shown.Clear();
			click = nextClick;
			nextClick = null;
			Each("OnGUI");
			click = null;
			foreach (var o in pendingDestroy.ToList()) Remove(o);
			pendingDestroy.Clear();
			if (pendingLevel != null) {
				foreach (var g in GameObject.scene.Where(g => g.transform.parent == null && !g.kept).ToList()) Remove(g);
				Application.loadedLevelName = pendingLevel;
				pendingLevel = null;
			}
		}

		public static void Restart()
		{
			foreach (var g in GameObject.scene) {
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			GameObject.scene.Clear();
			pendingDestroy.Clear();
			pendingLevel = null;
			Application.loadedLevelName = "";
			Time.time = 0;
			Time.timeScale = 1;
		}

		static List<T> Active<T>() =>
			GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

		static List<MonoBehaviour> Behaviours() => Active<MonoBehaviour>();

		static void Each(string message)
		{
			foreach (var b in Behaviours())
				if (b.gameObject.activeInHierarchy && b.enabled && b.started) Send(b, message);
		}

		static void Send(MonoBehaviour b, string message)
		{
			var m = Method(b.GetType(), message);
			if (m != null && m.GetParameters().Length == 0) Invoke(m, b, null);
		}

		// The engine finds its messages by name on the script's class and its bases, whatever their access.
		internal static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out var found)) {
				for (var t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name);
				methods[(type, name)] = found;
			}
			return found;
		}

		internal static object Invoke(MethodInfo m, object target, object[] args) =>
			m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);

		static void Remove(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g) {
				foreach (var child in g.transform.children.ToList()) Remove(child.gameObject);
				g.components.ToList().ForEach(Remove);
				g.transform.SetParent(null);
				GameObject.scene.Remove(g);
			} else if (o is Component c) {
				c.gameObject.components.Remove(c);
				if (c is MonoBehaviour b && b.awoken) Send(b, "OnDestroy");
			}
			o.destroyed = true;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		// The device's density is unknown here, which the engine reports as 0.
		public static float dpi => 0;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum SystemLanguage { English, German, Japanese, Russian }

	public static class Application
	{
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static string loadedLevelName { get; internal set; } = "";
		public static string openedURL { get; private set; }

		// The level's objects replace the current ones at the end of the frame.
		public static void LoadLevel(string name) { Host.pendingLevel = name; }

		public static void OpenURL(string url) { openedURL = url; }
	}

	/// <summary>
	/// Saved settings, kept in a file beside the program so that they outlive a restart.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		static Dictionary<string, int> Load() =>
			File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();

		public static bool HasKey(string key) => Load().ContainsKey(key);

		public static int GetInt(string key) => Load().TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			var all = Load();
			all[key] = value;
			File.WriteAllLines(file, all.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll() { File.Delete(file); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}
}

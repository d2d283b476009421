// Stand-in for the game engine's frame loop and its static services (Time, Application, Input,
// Screen, Debug, PlayerPrefs, Resources, coroutines). The player, or a test, runs one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<(Object target, float time)> destroys = new List<(Object, float)>();
		static readonly List<(MonoBehaviour owner, float time, Action action)> timed = new List<(MonoBehaviour, float, Action)>();
		static string pendingScene;
		static bool building;

		public static IEnumerable<GameObject> SceneObjects => objects.Where(g => g.activeInHierarchy);

		public static void RegisterScene(string name, Action builder) => scenes[name] = builder;

		internal static void Load(string name)
		{
			if (!scenes.ContainsKey(name))
			{
				throw new ArgumentException("no scene \"" + name + "\"; scenes: " + string.Join(", ", scenes.Keys));
			}
			pendingScene = name;
		}

		// Runs one frame of 1/60 s.
		public static void Frame()
		{
			Time.time += Time.deltaTime;
			if (pendingScene != null)
			{
				LoadPending();
			}
			var scripts = objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (var s in scripts.Where(Runs).Where(s => !s.started))
			{
				s.started = true;
				s.Call("Start");
			}
			foreach (var s in scripts.Where(s => s.started && Runs(s)))
			{
				s.Call("Update");
			}
			foreach (var t in timed.Where(t => t.time <= Time.time + 1E-04f).ToList())
			{
				timed.Remove(t);
				if (t.owner != null && t.owner.gameObject.activeInHierarchy)
				{
					t.action();
				}
			}
			Physics.Step();
			foreach (var d in destroys.Where(d => d.time <= Time.time + 1E-04f).ToList())
			{
				destroys.Remove(d);
				Remove(d.target);
			}
			Input.EndFrame();
		}

		static bool Runs(MonoBehaviour s) => s && s.enabled && s.gameObject.activeInHierarchy;

		static void LoadPending()
		{
			foreach (var g in objects.ToList())
			{
				Remove(g);
			}
			objects = new List<GameObject>();
			destroys.Clear();
			timed.Clear();
			Application.loadedLevelName = pendingScene;
			building = true;
			scenes[pendingScene]();
			pendingScene = null;
			building = false;
			foreach (var s in objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
			{
				Awaken(s);
			}
		}

		// A component added outside a scene's building wakes at once.
		internal static void Added(Component c)
		{
			if (!building && c is MonoBehaviour s)
			{
				Awaken(s);
			}
		}

		static void Awaken(MonoBehaviour s)
		{
			if (!s.awoken)
			{
				s.awoken = true;
				s.Call("Awake");
			}
		}

		internal static void Destroy(Object obj, float t) => destroys.Add((obj, Time.time + t));

		internal static void Schedule(MonoBehaviour owner, float time, Action action) => timed.Add((owner, time, action));

		static void Remove(Object obj)
		{
			if (obj is GameObject g)
			{
				foreach (var child in g.transform.children.ToList())
				{
					Remove(child.gameObject);
				}
				foreach (var c in g.components)
				{
					c.destroyed = true;
				}
				g.transform.parent?.children.Remove(g.transform);
				objects.Remove(g);
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
			}
			if (obj != null)
			{
				obj.destroyed = true;
			}
		}

		// Takes an object and its children out of the scene, to be kept as a prefab.
		internal static void Detach(GameObject g)
		{
			objects.Remove(g);
			foreach (var child in g.transform.children)
			{
				Detach(child.gameObject);
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;

		// Runs the routine to its next yield and schedules the step after it.
		internal void Step()
		{
			if (routine.MoveNext())
			{
				float wait = routine.Current is WaitForSeconds w ? w.seconds : Time.deltaTime;
				Engine.Schedule(owner, Time.time + wait, Step);
			}
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Time
	{
		public static float time;
		/// <summary>
		/// Fixed at 1/60 s and advanced by exactly that on each Frame, unlike Unity, where
		/// deltaTime changes with the real time each frame takes.
		/// </summary>
		public static float deltaTime = 1f / 60f;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 in this stub, unlike Unity, where Screen.width and Screen.height
		/// report the actual window or display size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name) => Engine.Load(name);

		/// <summary>
		/// Returns nothing and loads just as LoadLevel does, unlike Unity, where LoadLevelAsync
		/// returns an AsyncOperation that tracks the load.
		/// </summary>
		public static void LoadLevelAsync(string name) => Engine.Load(name);
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool multiTouchEnabled;
		static bool down, up;

		/// <summary>
		/// Only button 0 is ever reported as pressed or released in this stub, unlike Unity, which
		/// also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && down;

		public static bool GetMouseButtonUp(int button) => button == 0 && up;

		// The next frame sees the button pressed, moved or released at this pixel.
		public static void Press(float x, float y)
		{
			mousePosition = new Vector3(x, y, 0f);
			down = true;
		}

		public static void Move(float x, float y) => mousePosition = new Vector3(x, y, 0f);

		public static void Release() => up = true;

		internal static void EndFrame() => down = up = false;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path) => assets.TryGetValue(path, out var asset) ? asset : null;

		// Registers a texture, or a GameObject taken out of the scene as a prefab.
		public static void Register(string path, Object asset)
		{
			if (asset is GameObject g)
			{
				Engine.Detach(g);
			}
			assets[path] = asset;
		}
	}

	// Kept in memory; with a file set, loaded from it and written on each change as key=value lines.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		public static void UseFile(string path)
		{
			file = path;
			if (File.Exists(path))
			{
				foreach (var line in File.ReadAllLines(path).Where(l => l.Contains('=')))
				{
					values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
			}
		}

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;

		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) ? v : defaultValue;

		public static void SetInt(string key, int value) => SetString(key, value.ToString());

		public static void SetString(string key, string value)
		{
			values[key] = value;
			if (file != null)
			{
				File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value));
			}
		}
	}
}

// Stands in for the Unity engine: the player loop, scene loading, time, input and the saved
// PlayerPrefs. Engine is the host's side, which example/ and the tests drive.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The loaded scene's objects.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<(Collider a, Collider b)> touching = new List<(Collider, Collider)>();
		internal static int frame;
		internal static double time;
		static string pendingScene;

		/// <summary>The build's scene list, in build order.</summary>
		public static string[] scenes = new string[0];
		/// <summary>Builds a scene's objects when Application.LoadLevel asks for it.</summary>
		public static Action<string> loader;
		public static Action<GameObject> onActiveChanged;

		/// <summary>Leaves no scene, no coroutine, time at 0 and timeScale 1.</summary>
		public static void Reset()
		{
			objects.Clear();
			coroutines.Clear();
			touching.Clear();
			pendingScene = null;
			time = frame = 0;
			Time.timeScale = 1;
		}

		internal static void LoadLevel(string name) => pendingScene = name;

		/// <summary>One frame, in Unity's order.</summary>
		public static void Step(float step = 0.02f)
		{
			frame++;
			Time.deltaTime = step * Time.timeScale;
			time += Time.deltaTime;
			foreach (var script in Scripts().Where(s => !s.awoken)) { script.awoken = true; script.Call("Awake", null); }
			foreach (var script in Scripts().Where(s => s.awoken && !s.started)) { script.started = true; script.Call("Start", null); }
			foreach (var (a, b) in touching.ToList())
			{
				a.gameObject.SendMessage("OnTriggerStay", b);
				b.gameObject.SendMessage("OnTriggerStay", a);
			}
			foreach (var body in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody>()).Where(r => r != null && !r.isKinematic))
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			Call(Scripts(), "Update");
			Resume(c => !c.AtEndOfFrame && time >= c.until - 1e-6);
			Call(Scripts(), "LateUpdate");
			GUI.drawn.Clear();
			Call(Scripts(), "OnGUI");
			Resume(c => c.AtEndOfFrame);
			Input.EndFrame();
			if (pendingScene != null) Load();
		}

		/// <summary>Runs frames for that many seconds of real time.</summary>
		public static void Run(float seconds, float step = 0.02f)
		{
			for (int i = 0; i < Math.Round(seconds / step); i++) Step(step);
		}

		/// <summary>Objects A and B start touching: trigger messages when either is a trigger, else collision ones.</summary>
		public static void Enter(GameObject a, GameObject b)
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (ca.isTrigger || cb.isTrigger)
			{
				touching.Add((ca, cb));
				a.SendMessage("OnTriggerEnter", cb);
				b.SendMessage("OnTriggerEnter", ca);
			}
			else
			{
				a.SendMessage("OnCollisionEnter", new Collision { collider = cb });
				b.SendMessage("OnCollisionEnter", new Collision { collider = ca });
			}
		}

		public static void Exit(GameObject a, GameObject b)
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (touching.RemoveAll(t => t == (ca, cb) || t == (cb, ca)) == 0) return;
			a.SendMessage("OnTriggerExit", cb);
			b.SendMessage("OnTriggerExit", ca);
		}

		static List<MonoBehaviour> Scripts() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		static void Call(IEnumerable<MonoBehaviour> scripts, string message)
		{
			foreach (var script in scripts.ToList())
				if (script.started && script.enabled && script.gameObject.activeInHierarchy) script.Call(message, null);
		}

		/// <summary>Resumes the due coroutines of live objects, from the frame after they yielded but for WaitForEndOfFrame; those of objects turned off stop, as in Unity.</summary>
		static void Resume(Func<Coroutine, bool> due)
		{
			foreach (var c in coroutines.ToList())
			{
				if (!c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
				else if ((c.AtEndOfFrame || c.frame < frame) && due(c) && !c.MoveNext()) coroutines.Remove(c);
			}
		}

		static void Load()
		{
			string name = pendingScene;
			objects.Clear();
			coroutines.Clear();
			touching.Clear();
			pendingScene = null;
			Application.loadedLevelName = name;
			Application.loadedLevel = Array.IndexOf(scenes, name);
			loader(name);
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static int loadedLevel;
		public static int targetFrameRate;

		public static void LoadLevel(string name) => Engine.LoadLevel(name);
		public static void LoadLevel(int index) => Engine.LoadLevel(Engine.scenes[index]);
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time => (float)Engine.time;
	}

	public enum KeyCode { Escape, UpArrow }

	/// <summary>Keys by Unity's names ("escape", "up", "left", "right"); the host presses, holds and releases them.</summary>
	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();

		public static bool GetKeyDown(KeyCode key) => down.Contains(Name(key));
		public static bool GetKey(string name) => held.Contains(name) || down.Contains(name);

		public static string Name(KeyCode key) => key.ToString().Replace("Arrow", "").ToLowerInvariant();

		/// <summary>Pressed for one frame.</summary>
		public static void Press(string name) => down.Add(name);

		public static void Hold(string name)
		{
			down.Add(name);
			held.Add(name);
		}

		public static void Release(string name) => held.Remove(name);

		internal static void EndFrame() => down.Clear();
	}

	/// <summary>Unity's saved store: kept in memory, and in a file where the host names one.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out int value) ? value : defaultValue;

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			if (file != null) File.WriteAllLines(file, values.Select(v => v.Key + "=" + v.Value));
		}

		/// <summary>Reads the saved values of that file, and saves there from now on.</summary>
		public static void Load(string path)
		{
			DeleteAll();
			file = path;
			if (!File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path))
			{
				var pair = line.Split('=');
				values[pair[0]] = int.Parse(pair[1]);
			}
		}

		public static void DeleteAll()
		{
			values.Clear();
			file = null;
		}
	}
}

// Stand-in for the Unity engine (UnityEngine): the player loop, scenes, time, input, saved
// preferences and the log. Player is the host's side: it registers the scenes, runs the frames
// and resets the world; there is no renderer, physics engine or audio output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		internal class Invocation { public MonoBehaviour owner; public string name; public double due; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Object> destroyQueue = new List<Object>();
		static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static double now;
		internal static int pendingScene = -1;
		static bool building;

		public static string scene { get; private set; }
		public static event Action<string> sceneLoaded;

		// Scenes get their build index in the order they are added.
		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }

		public static void Run(float seconds)
		{
			for (double end = now + seconds - 1e-6; now < end; ) Frame();
		}

		public static void Frame(float deltaTime = 1 / 60f)
		{
			while (pendingScene >= 0) Load();
			now += deltaTime;
			Time.deltaTime = deltaTime;
			Time.frameCount++;
			Input.BeginFrame();
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b && !b.started && b.enabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b && b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update");
			foreach (Coroutine r in routines.ToArray())
				if (!r.done && !r.endOfFrame && r.frame < Time.frameCount && now >= r.until) Resume(r);
			foreach (Invocation i in invokes.ToArray())
			{
				if (now < i.due || !invokes.Remove(i)) continue;
				if (i.owner) Call(i.owner, i.name);
			}
			foreach (Coroutine r in routines.ToArray())
				if (!r.done && r.endOfFrame) Resume(r);
			routines.RemoveAll(r => r.done);
			foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
			Input.EndFrame();
		}

		// Every object not kept by DontDestroyOnLoad goes, then the scene is built; its scripts wake
		// once it is whole, as when Unity has read a scene file.
		static void Load()
		{
			int index = pendingScene;
			pendingScene = -1;
			foreach (GameObject go in objects.ToArray())
				if (go && go.transform.parent == null && !go.kept) DestroyNow(go);
			int first = objects.Count;
			scene = scenes[index].Key;
			building = true;
			try { scenes[index].Value(); }
			finally { building = false; }
			foreach (GameObject go in objects.GetRange(first, objects.Count - first))
				if (go.transform.parent == null && go.activeInHierarchy) Activate(go, true);
			if (sceneLoaded != null) sceneLoaded(scene);
		}

		// Destroys everything, kept objects too, and forgets the scenes: a new start of the program.
		public static void Reset()
		{
			for (int i = 0; i < 3; i++)
				foreach (GameObject go in objects.ToArray())
					if (go && go.transform.parent == null) DestroyNow(go);
			objects.Clear();
			behaviours.Clear();
			routines.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			scenes.Clear();
			pendingScene = -1;
			scene = null;
			now = 0;
			Time.frameCount = 0;
			Input.Clear();
			PlayerPrefs.Forget();
			AudioListener.volume = 1;
		}

		internal static void Added(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null) return;
			behaviours.Add(b);
			if (building || !c.gameObject.activeInHierarchy) return;
			b.awoken = true;
			Call(b, "Awake");
			if (b && b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
		}

		// Awake and OnEnable when an object comes into the hierarchy; OnDisable, and its
		// coroutines stopped, when it leaves.
		internal static void Activate(GameObject go, bool on)
		{
			if (building) return;
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			Scripts(go.transform, found);
			foreach (MonoBehaviour b in found)
			{
				if (!b) continue;
				if (on)
				{
					if (!b.awoken)
					{
						b.awoken = true;
						Call(b, "Awake");
					}
					if (b && b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
				}
				else
				{
					if (b.awoken && b.enabled) Call(b, "OnDisable");
					b.StopAllCoroutines();
				}
			}
		}

		static void Scripts(Transform t, List<MonoBehaviour> found)
		{
			foreach (Component c in t.gameObject.components)
				if (c is MonoBehaviour) found.Add((MonoBehaviour)c);
			foreach (Transform child in t.children)
				if (child.gameObject.active) Scripts(child, found);
		}

		internal static void DestroyNow(Object o)
		{
			if (!o) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				if (go.activeInHierarchy) Activate(go, false);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				Kill(go.transform);
				return;
			}
			Component c = (Component)o;
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && b.awoken && b.enabled && c.gameObject.activeInHierarchy) Call(b, "OnDisable");
			c.gameObject.components.Remove(c);
			Forget(c);
		}

		static void Kill(Transform t)
		{
			foreach (Transform child in t.children.ToArray()) Kill(child);
			foreach (Component c in t.gameObject.components) Forget(c);
			t.gameObject.destroyed = true;
			objects.Remove(t.gameObject);
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null) return;
			behaviours.Remove(b);
			b.StopAllCoroutines();
			b.CancelInvoke();
		}

		// Messages are found by name, private or public, on the script's own class and its bases.
		internal static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && found == null) found = m;
			methods[key] = found;
			return found;
		}

		internal static void Call(MonoBehaviour b, string name)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m != null) Call(b, m, null);
		}

		// An exception is logged and the loop goes on, as in Unity.
		internal static void Call(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try
			{
				IEnumerator routine = m.Invoke(b, args) as IEnumerator;
				if (routine != null) b.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (ArgumentException e) { Debug.LogException(e); }
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.Log("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine r = new Coroutine { owner = owner, routine = routine, name = name };
			routines.Add(r);
			Resume(r);
			return r;
		}

		static void Resume(Coroutine r)
		{
			bool more;
			try { more = r.routine.MoveNext(); }
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (!more) r.done = true;
			if (r.done) return;
			object yielded = r.routine.Current;
			r.frame = Time.frameCount;
			r.endOfFrame = yielded is WaitForEndOfFrame;
			r.until = yielded is WaitForSeconds ? now + ((WaitForSeconds)yielded).seconds : -1;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float time { get { return (float)Player.now; } }
		/// <summary>
		/// Returns the simulated clock, the same value as Time.time, which only moves when Frame
		/// runs. In Unity it is real time since startup.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)Player.now; } }
	}

	public enum KeyCode
	{
		None = 0, Escape = 27, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, A = 97, D = 100,
		Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
	}

	// Keys and mouse buttons, fed by the host with SetKey and mousePosition; a press or release
	// counts in the next frame.
	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static HashSet<KeyCode> nextDown = new HashSet<KeyCode>(), nextUp = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; set; }

		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed && held.Add(key)) nextDown.Add(key);
			if (!pressed && held.Remove(key)) nextUp.Add(key);
		}

		internal static void BeginFrame()
		{
			down = nextDown;
			up = nextUp;
			nextDown = new HashSet<KeyCode>();
			nextUp = new HashSet<KeyCode>();
		}

		internal static void Clear()
		{
			held.Clear();
			nextDown.Clear();
			nextUp.Clear();
			EndFrame();
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
		}

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Debug
	{
		public static void Log(object message) { Application.Report(message == null ? "Null" : message.ToString(), "", LogType.Log); }
		public static void LogException(Exception e) { Application.Report(e.GetType().Name + ": " + e.Message, e.StackTrace, LogType.Exception); }
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		/// <summary>
		/// Here a writable field, which Game points at a temporary folder for each test. In Unity
		/// it is a read-only property set by the platform.
		/// </summary>
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SalonGame");
		public static bool isPlaying { get { return true; } }

		internal static void Report(string message, string stackTrace, LogType type)
		{
			if (logMessageReceived != null) logMessageReceived(message, stackTrace, type);
		}

		// The load happens before the next frame.
		public static void LoadLevel(int index) { Player.pendingScene = index; }

		public static void LoadLevel(string name)
		{
			int index = Player.SceneIndex(name);
			if (index < 0) Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else Player.pendingScene = index;
		}

		// No browser here: the address is logged.
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	// Saved to a file under Application.persistentDataPath, so a later run reads them back.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, int>();
				if (File.Exists(FilePath))
				{
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int split = line.LastIndexOf('=');
						if (split > 0) values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
					}
				}
				return values;
			}
		}

		internal static void Forget() { values = null; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void SetInt(string key, int value) { Values[key] = value; }

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		/// <summary>
		/// Only this call writes the file. Unity also writes preferences by itself when the
		/// application quits, which this stub never does.
		/// </summary>
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in Values) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(FilePath, lines);
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Does nothing in this stub and returns no value. Unity unloads the assets nothing
		/// references and returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }

		// Every live game object or component of type T, inactive ones too.
		public static T[] FindObjectsOfTypeAll<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Player.objects)
			{
				if (go is T) found.Add(go as T);
				foreach (Component c in go.components)
					if (c is T) found.Add(c as T);
			}
			return found.ToArray();
		}
	}
}

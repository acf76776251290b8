// Stands in for Unity's player loop, scene loading, Time, Application, Input, Screen and Debug.
// `Engine` is the host's side of it: it registers the scene builders, runs frames, feeds input and
// delivers the contacts that a physics engine would report.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public const float step = 0.02f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static List<(Object obj, float due)> doomed = new List<(Object, float)>();
		static List<(GameObject obj, GameObject other, Collider[] parts)> contacts = new List<(GameObject, GameObject, Collider[])>();
		static List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static bool loading;
		static int pendingLevel = -1;
		internal static double now;
		internal static int level = -1;
		/// <summary>Exceptions thrown by scripts so far; Unity logs them and goes on.</summary>
		public static int exceptions;
		/// <summary>The device the scripts run on.</summary>
		public static RuntimePlatform platform;

		internal class Invocation { public MonoBehaviour target; public string method; public float due, rate; }

		public static void AddScene(string name, Action build) => scenes.Add((name, build));

		/// <summary>Forgets every object, timer and saved preference: a fresh start for a test.</summary>
		public static void Reset()
		{
			foreach (var g in objects.ToArray()) DestroyNow(g);
			invokes.Clear(); coroutines.Clear(); doomed.Clear(); contacts.Clear(); scenes.Clear();
			now = 0; exceptions = 0; level = pendingLevel = -1; platform = RuntimePlatform.Android;
			Debug.logged.Clear();
			PlayerPrefs.Forget();
			Input.Lift(); Input.Advance();
			Random.Reset();
		}

		/// <summary>Marks an object built by a scene builder as a prefab: outside the scene, never messaged.</summary>
		public static GameObject Prefab(GameObject go) { go.prefab = true; return go; }

		internal static IEnumerable<GameObject> SceneObjects() =>
			objects.ToArray().Where(g => !g.destroyed && !g.transform.root.gameObject.prefab);

		public static void Load(int index)
		{
			foreach (var g in objects.ToArray().Where(g => !g.transform.root.gameObject.keep)) DestroyNow(g);
			contacts.Clear();
			level = index;
			loading = true;
			try { scenes[index].build(); }
			finally { loading = false; }
			foreach (var g in SceneObjects().Where(g => g.transform.parent == null)) SyncTree(g);
		}
		internal static int IndexOf(string name) => scenes.FindIndex(s => s.name == name);
		internal static string NameOf(int index) => index < 0 ? "" : scenes[index].name;
		internal static void LoadLater(int index) => pendingLevel = index;

		// Brings a script's Awake, OnEnable and OnDisable up to date with its object's state.
		internal static void Sync(Component c)
		{
			if (loading || !(c is MonoBehaviour b)) return;
			GameObject g = b.gameObject;
			bool active = !b.destroyed && !g.destroyed && !g.transform.root.gameObject.prefab && g.activeInHierarchy;
			if (active && !b.awoken) { b.awoken = true; b.Call("Awake"); }
			bool live = active && b.enabled && !b.destroyed;
			if (live == b.live) return;
			b.live = live;
			b.Call(live ? "OnEnable" : "OnDisable");
		}
		internal static void SyncTree(GameObject g)
		{
			foreach (var c in g.components.ToArray()) Sync(c);
			foreach (Transform child in g.transform) SyncTree(child.gameObject);
		}

		internal static void Destroy(Object obj, float delay) => doomed.Add((obj, (float)now + delay));

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject g)
			{
				foreach (Transform child in g.transform) DestroyNow(child.gameObject);
				foreach (var c in g.components.ToArray()) DestroyNow(c);
				g.transform.parent?.children.Remove(g.transform);
				objects.Remove(g);
			}
			else
			{
				var c = (Component)obj;
				obj.destroyed = true;
				if (c is MonoBehaviour b && b.live) { b.live = false; b.Call("OnDisable"); }
				c.gameObject.components.Remove(c);
			}
			obj.destroyed = true;
		}

		static void ForEachLive(string message, Func<MonoBehaviour, bool> when)
		{
			foreach (var g in SceneObjects().ToArray())
				foreach (var b in g.components.OfType<MonoBehaviour>().ToArray())
					if (b.live && !b.destroyed && when(b)) b.Call(message);
		}

		/// <summary>One frame of the player loop: Start, FixedUpdate and physics, Update, invokes, coroutines, then destruction and a pending scene load.</summary>
		public static void Frame()
		{
			Input.Advance();
			ForEachLive("Start", b => !b.started && (b.started = true));
			ForEachLive("FixedUpdate", b => b.started);
			Physics.Step(step);
			foreach (var (obj, other, parts) in contacts.ToArray())
				if (obj && other) obj.SendMessage("OnCollisionStay", new Collision(other, parts), SendMessageOptions.DontRequireReceiver);
			ForEachLive("Update", b => b.started);
			foreach (var i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || i.due > now + 0.0005) continue;
				if (i.rate < 0 || !i.target) invokes.Remove(i);
				else i.due += i.rate;
				if (i.target) i.target.Call(i.method);
			}
			foreach (var c in coroutines.ToArray())
			{
				if (!c.owner || !c.owner.gameObject.activeInHierarchy || c.stack.Count == 0) coroutines.Remove(c);
				else if (c.wakeAt <= now + 0.0005) c.Step();
			}
			foreach (var d in doomed.ToArray())
				if (d.due <= now + 0.0005) { doomed.Remove(d); if (d.obj) DestroyNow(d.obj); }
			if (pendingLevel >= 0) { int l = pendingLevel; pendingLevel = -1; Load(l); }
			now += step;
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Mathf.Max(1, (int)Math.Round(seconds / step)); i++) Frame();
		}

		/// <summary>The parts colliders of obj rest on other until Leave: OnCollisionStay every step.</summary>
		public static void Touch(GameObject obj, GameObject other, Collider[] parts) => contacts.Add((obj, other, parts));
		public static void Leave(GameObject obj, GameObject other)
		{
			contacts.RemoveAll(c => c.obj == obj && c.other == other);
			obj.SendMessage("OnCollisionExit", new Collision(other, new Collider[0]), SendMessageOptions.DontRequireReceiver);
		}

		public static void Quit() => PlayerPrefs.Save();
	}

	public static class Time
	{
		public static float time => (float)Engine.now;
		public static float deltaTime => Engine.step;
		public static float smoothDeltaTime => Engine.step;
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Application
	{
		// The scripts run as on a device.
		public static bool isEditor => false;
		public static RuntimePlatform platform => Engine.platform;
		public static int loadedLevel => Engine.level;
		public static string loadedLevelName => Engine.NameOf(Engine.level);
		public static void LoadLevel(int index) => Engine.LoadLater(index);
		public static void LoadLevel(string name) => Engine.LoadLater(Engine.IndexOf(name));
		public static void OpenURL(string url) => Debug.Log("Open URL: " + url);
	}

	public static class Screen
	{
		public static int width => 960;
		public static int height => 640;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static List<Touch> fingers = new List<Touch>();
		static List<Vector2> pressed = new List<Vector2>();
		static bool lifting, mouseDown;
		public static Touch[] touches { get; private set; } = new Touch[0];
		public static Vector3 mousePosition { get; set; }
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

		/// <summary>A finger, and mouse button 0, goes down at screen point x, y on the next frame and stays down.</summary>
		public static void Tap(float x, float y) => pressed.Add(new Vector2(x, y));
		/// <summary>All fingers go up on the next frame.</summary>
		public static void Lift() => lifting = true;

		internal static void Advance()
		{
			fingers.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < fingers.Count; i++)
				fingers[i] = new Touch { position = fingers[i].position, phase = lifting ? TouchPhase.Ended : TouchPhase.Stationary };
			mouseDown = pressed.Count > 0;
			foreach (var p in pressed)
			{
				fingers.Add(new Touch { position = p, phase = TouchPhase.Began });
				mousePosition = p;
			}
			pressed.Clear();
			lifting = false;
			touches = fingers.ToArray();
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
		internal static readonly HashSet<string> logged = new HashSet<string>();

		// Each exception is printed once, however often it repeats, as Unity's console collapses them.
		internal static void LogException(Exception e)
		{
			Engine.exceptions++;
			string text = "Exception: " + e.GetType().Name + " in " + e.TargetSite?.DeclaringType?.Name + "." + e.TargetSite?.Name + ": " + e.Message;
			if (logged.Add(text)) Console.WriteLine(text);
		}
	}
}

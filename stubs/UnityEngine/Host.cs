// Stand-in for the Unity engine: the host's frame loop, the pointer, time, screen and application.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's side, kept small: name the builder of each level, step a frame, put the pointer
	/// down, move it and lift it, draw gizmos. What a player would see or hear goes to output.
	/// </summary>
	public static class Host
	{
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static TextWriter output = Console.Out;
		public static bool quit;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static string nextLevel;
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
		static bool building, pressed, wasPressed;
		static Vector2 pointer, lastPointer;
		static double now;

		public static void Down(float x, float y) { pressed = true; Move(x, y); }
		public static void Move(float x, float y) => pointer = new Vector2(x, y);
		public static void Up() => pressed = false;

		/// <summary>One frame, in Unity's order.</summary>
		public static void Step(float seconds)
		{
			if (nextLevel != null) Load();
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			Time.time = (float)now;
			ReadPointer();
			foreach (var s in Scripts())
				if (!s.awoken && s.gameObject.activeInHierarchy) { s.awoken = true; Send(s, "Awake"); }
			foreach (var s in Scripts())
				if (s.awoken && !s.started && Live(s)) { s.started = true; Send(s, "Start"); }
			Send("Update");
			foreach (var c in coroutines.ToArray())
				if (coroutines.Contains(c) && now > c.resumeAt) Resume(c);
			Send("LateUpdate");
			Triggers();
			Send("OnGUI");
		}

		/// <summary>OnDrawGizmos on every script, then OnDrawGizmosSelected on the named object, as the editor draws them.</summary>
		public static void DrawGizmos(string selected)
		{
			foreach (var s in Scripts()) Send(s, "OnDrawGizmos");
			foreach (var s in Scripts().Where(s => s.gameObject.name == selected)) Send(s, "OnDrawGizmosSelected");
		}

		internal static void Print(string line)
		{
			if (!building) output.WriteLine(line);
		}

		/// <summary>Sets a value that a player sees or hears, and prints the line only when it changes.</summary>
		internal static void Set<T>(ref T field, T value, string line)
		{
			if (!Equals(field, value)) Print(line);
			field = value;
		}

		internal static void Resume(Coroutine c)
		{
			if (c.routine.MoveNext())
				c.resumeAt = now + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
			else
				coroutines.Remove(c);
		}

		internal static List<Collider> Colliders() =>
			objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();

		static List<MonoBehaviour> Scripts() =>
			objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		static bool Live(MonoBehaviour s) => s.enabled && s.gameObject.activeInHierarchy;

		static void Load()
		{
			objects.Clear();
			coroutines.Clear();
			overlaps.Clear();
			GUI.labels.Clear();
			Print("load level " + nextLevel);
			building = true;
			levels[nextLevel]();
			building = false;
			nextLevel = null;
		}

		static void ReadPointer()
		{
			bool moved = pointer.x != lastPointer.x || pointer.y != lastPointer.y;
			Input.down = pressed && !wasPressed;
			Input.up = !pressed && wasPressed;
			Input.held = pressed;
			Input.touchCount = pressed || wasPressed ? 1 : 0;
			Input.touch = new Touch
			{
				phase = Input.down ? TouchPhase.Began : Input.up ? TouchPhase.Ended : moved ? TouchPhase.Moved : TouchPhase.Stationary,
				position = pointer
			};
			wasPressed = pressed;
			lastPointer = pointer;
		}

		/// <summary>OnTriggerEnter on the scripts of both objects when a trigger and another collider begin to overlap.</summary>
		static void Triggers()
		{
			var colliders = Colliders();
			var current = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
					current.Add((a, b));
					if (overlaps.Contains((a, b))) continue;
					foreach (var s in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(s, "OnTriggerEnter", b);
					foreach (var s in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(s, "OnTriggerEnter", a);
				}
			overlaps = current;
		}

		static void Send(string message)
		{
			foreach (var s in Scripts())
				if (s.started && Live(s)) Send(s, message);
		}

		static void Send(MonoBehaviour s, string message, params object[] args)
		{
			var key = (s.GetType(), message);
			if (!messages.TryGetValue(key, out var method))
				messages[key] = method = s.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			method?.Invoke(s, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public TouchPhase phase { get; internal set; }
		public Vector2 position { get; internal set; }
	}

	/// <summary>One pointer that is both the finger and, as on a phone, the mouse.</summary>
	public static class Input
	{
		internal static bool held, down, up;
		internal static Touch touch;

		public static int touchCount { get; internal set; }
		public static Vector3 mousePosition => touch.position;

		public static Touch GetTouch(int index) => touch;
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int seed { set => random = new System.Random(value); }

		/// <summary>max is excluded.</summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Application
	{
		/// <summary>The level is swapped in at the start of the next frame.</summary>
		public static void LoadLevel(string name)
		{
			if (Host.levels.ContainsKey(name))
				Host.nextLevel = name;
			else
				Host.Print($"level {name} is not in this build");
		}

		public static void OpenURL(string url) => Host.Print("open url " + url);

		public static void Quit()
		{
			Host.quit = true;
			Host.Print("quit");
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Print(message.ToString());
		public static void Log(object message, Object context) => Log(message);
	}
}

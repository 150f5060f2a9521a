// Stand-in for the Unity engine: the host side, which example/ and tests use to play the engine's
// part (build settings, resources, screen, pointer, frames). Not part of the engine's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		/// <summary>Game time that one frame advances, in seconds.</summary>
		public const float step = 0.02f;

		/// <summary>Every line the game showed or played, as printed.</summary>
		public static readonly List<string> log = new List<string>();
		public static bool quit;

		internal sealed class Level { public int index; public string name; public Action build; }
		internal sealed class Routine { public MonoBehaviour owner; public IEnumerator body; public double wake; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static System.Random random = new System.Random();
		internal static bool building;
		static readonly List<Level> levels = new List<Level>();
		static double time;

		public static void SetScreen(int width, int height) {
			Screen.width = width;
			Screen.height = height;
		}

		/// <summary>Registers a level of the build settings; build creates its objects.</summary>
		public static void AddLevel(int index, string name, Action build) {
			levels.RemoveAll(l => l.index == index);
			levels.Add(new Level { index = index, name = name, build = build });
		}

		public static void AddResource(string path, Object asset) {
			resources[path] = asset;
		}

		public static void Seed(int seed) {
			random = new System.Random(seed);
		}

		/// <summary>The pointer goes down at (x, y) for the next frame.</summary>
		public static void Press(float x, float y) {
			Input.mousePosition = new Vector3(x, y, 0);
			Input.down = true;
		}

		/// <summary>The pointer comes up at (x, y) for the next frame.</summary>
		public static void Release(float x, float y) {
			Input.mousePosition = new Vector3(x, y, 0);
			Input.up = true;
		}

		public static void RunSeconds(float seconds) {
			RunFrames((int)Math.Ceiling(seconds / step - 1e-4));
		}

		public static void RunFrames(int count) {
			for (int i = 0; i < count; i++) {
				Frame();
			}
		}

		static void Frame() {
			time += step;
			List<MonoBehaviour> all = new List<MonoBehaviour>(Object.FindObjectsOfType<MonoBehaviour>());
			foreach (MonoBehaviour b in all) {
				if (Live(b) && !b.started) {
					b.started = true;
					Call(b, "Start");
				}
			}
			foreach (MonoBehaviour b in all) {
				if (Live(b)) Call(b, "Update");
			}
			foreach (Routine r in routines.ToArray()) {
				if (!r.owner.gameObject.activeInHierarchy) {
					routines.Remove(r);
				} else if (routines.Contains(r) && r.wake <= time + 1e-4) {
					Step(r);
				}
			}
			foreach (MonoBehaviour b in all) {
				if (Live(b)) Call(b, "LateUpdate");
			}
			Input.down = Input.up = false;
		}

		static bool Live(MonoBehaviour b) {
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static Level Find(Predicate<Level> match) {
			return levels.Find(match);
		}

		/// <summary>Unloads the current level's objects and builds the given one.</summary>
		internal static void Load(Level level) {
			if (level == null) {
				Debug.LogError("The level is not in the build settings.");
				return;
			}
			foreach (GameObject o in objects) {
				o.destroyed = true;
			}
			objects.Clear();
			routines.Clear();
			building = true;
			try {
				level.build();
			} finally {
				building = false;
			}
			Print("[level] " + level.index + " " + level.name + " loaded");
			foreach (GameObject o in objects.ToArray()) {
				o.Wake();
			}
		}

		/// <summary>Awake once in the component's life, then OnEnable, as its object goes live.</summary>
		internal static void Wake(Component c) {
			MonoBehaviour b = c as MonoBehaviour;
			if (building || b == null || !b.gameObject.activeInHierarchy) return;
			if (!b.awake) {
				b.awake = true;
				Call(b, "Awake");
			}
			if (b.enabled) Call(b, "OnEnable");
		}

		/// <summary>Calls a script's method by name, public or not; an exception is logged.</summary>
		internal static void Call(MonoBehaviour b, string name, params object[] args) {
			MethodInfo method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || method.GetParameters().Length != args.Length) return;
			try {
				method.Invoke(b, args);
			} catch (TargetInvocationException e) {
				Print("[exception] " + e.InnerException.GetType().Name + " in " + method.DeclaringType.Name + "." + name + ": " + e.InnerException.Message);
			}
		}

		internal static void Start(MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		/// <summary>Runs a coroutine to its next yield; WaitForSeconds sets when it goes on.</summary>
		static void Step(Routine r) {
			try {
				if (!r.body.MoveNext()) {
					routines.Remove(r);
					return;
				}
				WaitForSeconds wait = r.body.Current as WaitForSeconds;
				r.wake = wait == null ? time : time + wait.seconds;
			} catch (Exception e) {
				routines.Remove(r);
				Print("[exception] " + e.GetType().Name + " in a coroutine of " + r.owner.GetType().Name + ": " + e.Message);
			}
		}

		/// <summary>What the screen and speakers would give; nothing shows while a level is built.</summary>
		internal static void Print(string line) {
			if (building) return;
			line = line.Replace('\n', ' ');
			log.Add(line);
			Console.WriteLine(line);
		}
	}
}

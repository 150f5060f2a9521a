// Stand-in for the Unity engine: levels, screen, pointer, log, resources and the physics body.
// There is no physics engine: nothing moves or collides by itself.
namespace UnityEngine {

	public static class Application {

		public static bool isLoadingLevel {
			get { return false; }
		}

		public static bool CanStreamedLevelBeLoaded(int levelIndex) {
			return Engine.Find(l => l.index == levelIndex) != null;
		}

		public static bool CanStreamedLevelBeLoaded(string levelName) {
			return Engine.Find(l => l.name == levelName) != null;
		}

		public static void LoadLevel(int index) {
			Engine.Load(Engine.Find(l => l.index == index));
		}

		public static void LoadLevel(string name) {
			Engine.Load(Engine.Find(l => l.name == name));
		}

		public static void Quit() {
			Engine.quit = true;
			Engine.Print("[quit] the game quits");
		}
	}

	public static class Screen {
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public static class Input {

		internal static bool down, up;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp(int button) {
			return button == 0 && up;
		}
	}

	public static class Debug {

		public static void Log(object message) {
			Engine.Print("[log] " + message);
		}

		public static void LogError(object message) {
			Engine.Print("[error] " + message);
		}
	}

	public static class Resources {

		/// <summary>What the host registered under the path, or null.</summary>
		public static Object Load(string path) {
			Object asset;
			return Engine.resources.TryGetValue(path, out asset) ? asset : null;
		}
	}

	public static class Physics {
		public static Vector3 gravity;
	}

	/// <summary>Mass 1: a force changes the velocity by force times one frame's time.</summary>
	public sealed class Rigidbody : Component {

		public Vector3 velocity;
		public Vector3 angularVelocity;

		public void AddForce(Vector3 force) {
			velocity = velocity + force * Engine.step;
		}
	}

	public class Collider : Component {
	}

	public sealed class Collision {

		/// <summary>other is the object that was hit.</summary>
		public Collision(GameObject other) {
			gameObject = other;
		}

		public GameObject gameObject { get; private set; }
	}
}

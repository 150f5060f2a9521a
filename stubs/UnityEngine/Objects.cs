// Stand-in for the Unity engine: objects, components, scripts and their coroutines.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {

		public string name;

		/// <summary>The name, then the type, e.g. "Brazil (UnityEngine.Sprite)".</summary>
		public override string ToString() {
			return name + " (" + GetType().FullName + ")";
		}

		/// <summary>The components of type T on the level's active objects, in creation order.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object {
			List<T> found = new List<T>();
			foreach (GameObject o in Engine.objects.ToArray()) {
				if (!o.activeInHierarchy) continue;
				foreach (Component c in o.components) {
					if (c is T t) found.Add(t);
				}
			}
			return found.ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object {
			T[] found = FindObjectsOfType<T>();
			return found.Length > 0 ? found[0] : null;
		}
	}

	public sealed class GameObject : Object {

		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		bool _activeSelf = true;

		/// <summary>A new object belongs to the level being played or built.</summary>
		public GameObject(string name) {
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public Transform transform { get; private set; }

		public bool activeInHierarchy {
			get { return !destroyed && _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if (_activeSelf == value) return;
			_activeSelf = value;
			Engine.Print((value ? "[show] " : "[hide] ") + name);
			Wake();
		}

		internal void Wake() {
			foreach (Component c in components.ToArray()) {
				Engine.Wake(c);
			}
		}

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T t) return t;
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Engine.Wake(c);
			return c;
		}

		/// <summary>Calls the named method, public or not, on each script of this object.</summary>
		public void SendMessage(string methodName, object value) {
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour b) Engine.Call(b, methodName, value);
			}
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>() {
			for (Transform t = transform; t != null; t = t.parent) {
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	/// <summary>A script: the engine calls Awake, OnEnable, Start, Update and LateUpdate by name.</summary>
	public class MonoBehaviour : Behaviour {

		internal bool awake;
		internal bool started;

		/// <summary>Runs to the first yield now; the rest goes on with the frames while the object is active.</summary>
		public void StartCoroutine(IEnumerator routine) {
			Engine.Start(this, routine);
		}
	}

	public sealed class WaitForSeconds {

		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>Positions add up along the parents; the scenes here have no rotated parents, so
	/// rotation is the local one.</summary>
	public sealed class Transform : Component {

		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Quaternion rotation {
			get { return localRotation; }
			set { localRotation = value; }
		}
	}
}

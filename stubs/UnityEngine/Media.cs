// Stand-in for the Unity engine: pictures, materials, animation and sound. What a player would
// see or hear is printed as one line.
using System.Collections.Generic;

namespace UnityEngine {

	public class Texture : Object {
	}

	public sealed class Sprite : Object {
	}

	public sealed class Material : Object {
		public Texture mainTexture;
	}

	/// <summary>Each renderer has a material of its own, so material and sharedMaterial are one.</summary>
	public sealed class Renderer : Component {

		public Material sharedMaterial = new Material();

		public Material material {
			get { return sharedMaterial; }
		}
	}

	public sealed class Animator : Behaviour {

		readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();

		public bool GetBool(string name) {
			bool value;
			return _bools.TryGetValue(name, out value) && value;
		}

		public void SetBool(string name, bool value) {
			_bools[name] = value;
			Engine.Print("[animator] " + gameObject.name + ": " + name + " = " + value);
		}

		public void SetTrigger(string name) {
			Engine.Print("[animator] " + gameObject.name + ": " + name);
		}
	}

	public sealed class Animation : Behaviour {

		/// <summary>The clip last played; the host reads it.</summary>
		public string playing { get; private set; }

		public void Play(string animation) {
			playing = animation;
			Engine.Print("[animation] " + gameObject.name + ": " + animation);
		}

		public void CrossFade(string animation) {
			Play(animation);
		}
	}

	public sealed class AudioSource : Behaviour {
		public void Play() {
			Engine.Print("[sound] " + gameObject.name);
		}
	}
}

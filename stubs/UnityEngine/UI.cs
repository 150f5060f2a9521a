// Stand-in for the Unity engine's UI: a change on screen is printed as one line.
namespace UnityEngine.UI {

	public sealed class Text : Component {

		string _text;
		Color _color;

		public string text {
			get { return _text; }
			set {
				_text = value;
				Engine.Print("[text] " + gameObject.name + ": " + value);
			}
		}

		public Color color {
			get { return _color; }
			set {
				_color = value;
				Engine.Print("[colour] " + gameObject.name + ": " + value);
			}
		}
	}

	public sealed class Image : Component {

		Sprite _sprite;

		public Sprite sprite {
			get { return _sprite; }
			set {
				_sprite = value;
				Engine.Print("[image] " + gameObject.name + ": " + (value == null ? "none" : value.name));
			}
		}
	}

	public sealed class RawImage : Component {

		Texture _texture;

		public Texture texture {
			get { return _texture; }
			set {
				_texture = value;
				Engine.Print("[image] " + gameObject.name + ": " + (value == null ? "none" : value.name));
			}
		}
	}

	/// <summary>
	/// Unlike Unity's Button, this one has no onClick or interactable.
	/// </summary>
	public sealed class Button : Component {
	}
}

// Stand-in for the Unity engine's value types, sprites and textures: only what the scripts of src/
// and the host example call. A texture is known by its name alone; nothing is drawn.
using System.Globalization;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", x, y);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Quaternion {
		public static Quaternion identity {
			get { return new Quaternion(); }
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white {
			get { return new Color(1, 1, 1, 1); }
		}

		public static Color grey {
			get { return new Color(0.5f, 0.5f, 0.5f, 1); }
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.0}, {1:0.0}, {2:0.0}, {3:0.0})", r, g, b, a);
		}
	}

	// The part of a texture a sprite is cut from; nothing is cut here.
	public struct Rect {
		public Rect(float x, float y, float width, float height) {
		}
	}

	public class Texture2D : Object {
	}

	public class Sprite : Object {
		public Texture2D texture;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) {
			return new Sprite { texture = texture };
		}
	}
}

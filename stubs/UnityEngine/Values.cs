// Stand-in for the Unity engine: vectors, rotations, colours and its maths and random helpers.
namespace UnityEngine {

	public struct Vector3 {

		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero {
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion {

		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity {
			get { return new Quaternion(0, 0, 0, 1); }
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

		public static Color black {
			get { return new Color(0, 0, 0, 1); }
		}

		/// <summary>
		/// Writes plain floats, e.g. RGBA(0, 0, 0, 1); Unity's Color writes three decimals,
		/// RGBA(0.000, 0.000, 0.000, 1.000).
		/// </summary>
		public override string ToString() {
			return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
		}
	}

	public static class Mathf {
		public static float Abs(float f) {
			return System.Math.Abs(f);
		}
	}

	/// <summary>Draws from the engine's generator, which the host can seed.</summary>
	public static class Random {

		/// <summary>Both ends can be drawn.</summary>
		public static float Range(float min, float max) {
			return min + (float)(Engine.random.Next() / (double)(int.MaxValue - 1)) * (max - min);
		}

		/// <summary>max is never drawn.</summary>
		public static int Range(int min, int max) {
			return Engine.random.Next(min, max);
		}
	}
}

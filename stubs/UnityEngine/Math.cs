// Stand-in for the Unity engine: vectors, Mathf and Random.
namespace UnityEngine {

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public static class Mathf {
		public const float Deg2Rad = System.MathF.PI / 180f;

		public static float Tan (float f) {
			return System.MathF.Tan (f);
		}

		// Halves go to the even number, as in Unity.
		public static float Round (float f) {
			return System.MathF.Round (f);
		}

		public static float Lerp (float a, float b, float t) {
			t = System.Math.Clamp (t, 0f, 1f);
			return a + (b - a) * t;
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		// From min up to max, max left out.
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}
}

// Stand-in for the Unity engine's value types and helpers, with only the members that are called.
namespace UnityEngine
{
	public record struct Vector2 (float x, float y)
	{
		public static Vector2 one { get { return new Vector2 (1, 1); } }
		public static Vector2 zero { get { return new Vector2 (0, 0); } }
	}

	/// <summary>
	/// == is exact here; Unity's Vector3 == treats vectors within about 1e-5 as equal.
	/// </summary>
	public record struct Vector3 (float x, float y, float z)
	{
		public float magnitude { get { return (float) System.Math.Sqrt (x * x + y * y + z * z); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public record struct Color (float r, float g, float b, float a);

	public record struct Rect (float x, float y, float width, float height)
	{
		public float xMin { get { return x; } }
		public float yMin { get { return y; } }
		public float xMax { get { return x + width; } }
		public float yMax { get { return y + height; } }
	}

	public static class Mathf
	{
		public static int RoundToInt (float f) { return (int) System.Math.Round (f); }
		public static float Abs (float f) { return System.Math.Abs (f); }
	}

	public static class Random
	{
		static System.Random generador = new System.Random ();

		// The upper bound is excluded.
		public static int Range (int min, int max) { return generador.Next (min, max); }
		/// <summary>
		/// Never returns max; Unity's float Range includes both bounds.
		/// </summary>
		public static float Range (float min, float max) { return min + (float) generador.NextDouble () * (max - min); }
	}
}

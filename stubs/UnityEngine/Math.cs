// Stand-in for the Unity engine (not Unity itself): vectors, rotation, Mathf and Random.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public override string ToString() => "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ")";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		// Equal when closer than 1e-5, as in the engine.
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object o) => o is Vector3 v && this == v;
		public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

		float sqrMagnitude => x * x + y * y + z * z;
		internal static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

		// Returns the target itself when it is within reach.
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float dist = System.MathF.Sqrt(d.sqrMagnitude);
			return dist <= maxDistanceDelta || dist == 0 ? target : current + d * (maxDistanceDelta / dist);
		}

		public override string ToString() => ((Vector2)this).ToString();
	}

	public struct Quaternion
	{
		/// <summary>
		/// The struct has no fields, so identity carries no rotation, unlike Unity's identity of
		/// (0, 0, 0, 1); Instantiate here ignores its rotation argument.
		/// </summary>
		public static Quaternion identity => new Quaternion();
	}

	public static class Mathf
	{
		public static float Abs(float f) => System.Math.Abs(f);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		// The upper bound is excluded.
		public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
		// Both bounds are included.
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}
}

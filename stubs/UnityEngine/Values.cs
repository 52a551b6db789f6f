// Stand-in for the Unity engine (not the engine itself): the value types and maths that the game's
// scripts call.
using System;

namespace UnityEngine {

public struct Vector2 : IEquatable<Vector2> {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 zero { get { return new Vector2(0, 0); } }
	public static Vector2 one { get { return new Vector2(1, 1); } }
	public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
	public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
	public static Vector2 operator -(Vector2 a) { return new Vector2(-a.x, -a.y); }
	public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
	public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
	public static bool operator ==(Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
	public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
	public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
	public static float Angle(Vector2 from, Vector2 to) {
		float d = from.magnitude * to.magnitude;
		return d == 0 ? 0 : (float)(Math.Acos(Mathf.Clamp((from.x * to.x + from.y * to.y) / d, -1f, 1f)) * 180 / Math.PI);
	}
	public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	public bool Equals(Vector2 o) { return this == o; }
	public override bool Equals(object o) { return o is Vector2 v && this == v; }
	public override int GetHashCode() { return HashCode.Combine(x, y); }
	public override string ToString() { return "(" + x + ", " + y + ")"; }
}

public struct Vector3 : IEquatable<Vector3> {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public Vector3(float x, float y) : this(x, y, 0) { }
	public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	public static Vector3 one { get { return new Vector3(1, 1, 1); } }
	public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
	public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	public static Vector3 operator *(float d, Vector3 a) { return a * d; }
	public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
	public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
	public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
	public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDelta) {
		Vector3 d = target - current;
		float m = d.magnitude;
		return m <= maxDelta || m == 0 ? target : current + d / m * maxDelta;
	}
	public bool Equals(Vector3 o) { return this == o; }
	public override bool Equals(object o) { return o is Vector3 v && this == v; }
	public override int GetHashCode() { return HashCode.Combine(x, y, z); }
	public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
}

public struct Quaternion {
	public float x, y, z, w;
	public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color white { get { return new Color(1, 1, 1, 1); } }
	public static Color black { get { return new Color(0, 0, 0, 1); } }
	public static Color clear { get { return new Color(0, 0, 0, 0); } }
	public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
	public static bool operator !=(Color x, Color y) { return !(x == y); }
	public override bool Equals(object o) { return o is Color c && this == c; }
	public override int GetHashCode() { return HashCode.Combine(r, g, b, a); }
	public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
}

public struct Color32 {
	public byte r, g, b, a;
	public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	public static implicit operator Color32(Color c) {
		return new Color32((byte)Math.Round(Mathf.Clamp01(c.r) * 255), (byte)Math.Round(Mathf.Clamp01(c.g) * 255),
			(byte)Math.Round(Mathf.Clamp01(c.b) * 255), (byte)Math.Round(Mathf.Clamp01(c.a) * 255));
	}
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public Vector2 position { get { return new Vector2(x, y); } }
	public Vector2 size { get { return new Vector2(width, height); } }
	public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
	public static bool operator !=(Rect a, Rect b) { return !(a == b); }
	public override bool Equals(object o) { return o is Rect r && this == r; }
	public override int GetHashCode() { return HashCode.Combine(x, y, width, height); }
}

public struct Bounds {
	public Vector3 center, size;
	public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
	public Vector3 extents { get { return size * 0.5f; } }
	public Vector3 min { get { return center - extents; } }
	public Vector3 max { get { return center + extents; } }
	public bool Intersects(Bounds o) {
		return min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y;
	}
	public bool Contains(Vector3 p) { return p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y; }
}

public static class Mathf {
	public static float Abs(float f) { return Math.Abs(f); }
	public static int Abs(int i) { return Math.Abs(i); }
	public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
	public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
	public static float Sign(float f) { return f >= 0f ? 1f : -1f; }
	public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
	public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }
	public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	/// <summary>Critically damped spring toward target over about smoothTime seconds.</summary>
	public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime) {
		smoothTime = Math.Max(0.0001f, smoothTime);
		float omega = 2f / smoothTime, dt = Time.deltaTime;
		float x = omega * dt;
		float exp = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
		float change = current - target;
		float temp = (currentVelocity + omega * change) * dt;
		currentVelocity = (currentVelocity - omega * temp) * exp;
		float output = target + (change + temp) * exp;
		if (target - current > 0f == output > target) { output = target; currentVelocity = 0; }
		return output;
	}
}

public static class Random {
	static System.Random generator = new System.Random();
	public static void InitState(int seed) { generator = new System.Random(seed); }
	public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
	public static float value { get { return (float)generator.NextDouble(); } }
}
}

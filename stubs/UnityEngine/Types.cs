// Stand-in of the Unity engine (UnityEngine): math and value types, Time, Input, Screen, Camera, Physics, Application, Debug, attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 one { get { return new Vector2(1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public static float Distance(Vector2 a, Vector2 b) { return (a - b).magnitude; }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static bool operator ==(Vector2 a, Vector2 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector2 v && this == v; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) { this.x = x; this.y = y; z = 0; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }
		/// <summary>
		/// Unity throws for an index outside 0 to 2, but here any index other than 0 or 1 reads and
		/// writes z.
		/// </summary>
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public void Set(float nx, float ny, float nz) { x = nx; y = ny; z = nz; }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public static Vector3 MoveTowards(Vector3 a, Vector3 b, float korak) { Vector3 d = b - a; float m = d.magnitude; return m <= korak || m == 0 ? b : a + d / m * korak; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && this == v; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")"; }
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			return u * (2f * Vector3.Dot(u, v)) + v * (q.w * q.w - Vector3.Dot(u, u)) + Vector3.Cross(u, v) * (2f * q.w);
		}
		/// <summary>
		/// Abs makes q and -q equal here, as they are the same rotation; Unity's == compares the
		/// plain dot product, so there they are unequal.
		/// </summary>
		public static bool operator ==(Quaternion a, Quaternion b) { return Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w) > 0.999999f; }
		public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }
		public override bool Equals(object o) { return o is Quaternion q && this == q; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode() ^ w.GetHashCode(); }
		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
		public static Quaternion AngleAxis(float ugao, Vector3 osa)
		{
			osa = osa.normalized; float p = ugao * Mathf.Deg2Rad / 2f, s = (float)Math.Sin(p);
			return new Quaternion(osa.x * s, osa.y * s, osa.z * s, (float)Math.Cos(p));
		}
		public static Quaternion Euler(float x, float y, float z) { return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward); }
		public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }
		public Vector3 eulerAngles
		{
			get
			{
				float sx = 2f * (w * x - y * z);
				float ex = Math.Abs(sx) >= 1f ? Math.Sign(sx) * 90f : (float)Math.Asin(sx) * Mathf.Rad2Deg;
				float ey = (float)Math.Atan2(2f * (w * y + x * z), 1f - 2f * (x * x + y * y)) * Mathf.Rad2Deg;
				float ez = (float)Math.Atan2(2f * (w * z + x * y), 1f - 2f * (x * x + z * z)) * Mathf.Rad2Deg;
				return new Vector3(Mathf.Repeat(ex, 360f), Mathf.Repeat(ey, 360f), Mathf.Repeat(ez, 360f));
			}
		}
		/// <summary>
		/// Unity also keeps the result's up axis near Vector3.up, but this takes the shortest turn
		/// from forward, so the roll around the new forward axis can differ.
		/// </summary>
		public static Quaternion LookRotation(Vector3 napred) { return FromToRotation(Vector3.forward, napred); }
		public static Quaternion FromToRotation(Vector3 a, Vector3 b)
		{
			a = a.normalized; b = b.normalized;
			float d = Vector3.Dot(a, b);
			if (d < -0.999999f) return AngleAxis(180f, Math.Abs(a.x) < 0.9f ? Vector3.Cross(a, Vector3.right) : Vector3.Cross(a, Vector3.up));
			Vector3 c = Vector3.Cross(a, b);
			Quaternion q = new Quaternion(c.x, c.y, c.z, 1f + d);
			float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) { return Slerp(a, b, t); }
		/// <summary>
		/// Unity's Slerp is spherical, but this blends the components and normalizes them, so the
		/// angle does not grow evenly with t; Lerp shares the same blend.
		/// </summary>
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			Quaternion q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
			float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}
	}

	public struct Matrix4x4
	{
		/// <summary>
		/// A Matrix4x4 made with new or default has no array here, so MultiplyPoint3x4, * or
		/// inverse on it throws, while in Unity it is the all-zero matrix; only TRS, the product
		/// and inverse fill one.
		/// </summary>
		float[] m;
		float this[int r, int c] { get { return m[r * 4 + c]; } set { m[r * 4 + c] = value; } }
		public static Matrix4x4 TRS(Vector3 t, Quaternion q, Vector3 s)
		{
			Matrix4x4 r = new Matrix4x4 { m = new float[16] };
			Vector3 x = q * Vector3.right * s.x, y = q * Vector3.up * s.y, z = q * Vector3.forward * s.z;
			for (int i = 0; i < 3; i++) { r[i, 0] = x[i]; r[i, 1] = y[i]; r[i, 2] = z[i]; r[i, 3] = t[i]; }
			r[3, 3] = 1;
			return r;
		}
		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
		{
			Matrix4x4 r = new Matrix4x4 { m = new float[16] };
			for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) { float s = 0; for (int k = 0; k < 4; k++) s += a[i, k] * b[k, j]; r[i, j] = s; }
			return r;
		}
		public Vector3 MultiplyPoint3x4(Vector3 p)
		{
			Vector3 r = Vector3.zero;
			for (int i = 0; i < 3; i++) r[i] = this[i, 0] * p.x + this[i, 1] * p.y + this[i, 2] * p.z + this[i, 3];
			return r;
		}
		public Matrix4x4 inverse
		{
			get
			{
				double[,] a = new double[4, 8];
				for (int i = 0; i < 4; i++) { for (int j = 0; j < 4; j++) a[i, j] = this[i, j]; a[i, 4 + i] = 1; }
				for (int c = 0; c < 4; c++)
				{
					int p = c; for (int r = c + 1; r < 4; r++) if (Math.Abs(a[r, c]) > Math.Abs(a[p, c])) p = r;
					for (int j = 0; j < 8; j++) { double t = a[c, j]; a[c, j] = a[p, j]; a[p, j] = t; }
					double d = a[c, c]; if (Math.Abs(d) < 1e-12) d = 1e-12;
					for (int j = 0; j < 8; j++) a[c, j] /= d;
					for (int r = 0; r < 4; r++) if (r != c) { double f = a[r, c]; for (int j = 0; j < 8; j++) a[r, j] -= f * a[c, j]; }
				}
				Matrix4x4 rez = new Matrix4x4 { m = new float[16] };
				for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) rez[i, j] = (float)a[i, 4 + j];
				return rez;
			}
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
		public static Color yellow { get { return new Color(1, 0.92156863f, 0.015686275f); } }
		public static Color cyan { get { return new Color(0, 1, 1); } }
		public static Color magenta { get { return new Color(1, 0, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
		public static Color clear { get { return new Color(0, 0, 0, 0); } }
		public static Color Lerp(Color a, Color b, float t) { t = Mathf.Clamp01(t); return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t); }
		public static Color operator +(Color a, Color b) { return new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a); }
		public static Color operator -(Color a, Color b) { return new Color(a.r - b.r, a.g - b.g, a.b - b.b, a.a - b.a); }
		public static Color operator *(Color a, float d) { return new Color(a.r * d, a.g * d, a.b * d, a.a * d); }
		public static Color operator *(Color a, Color b) { return new Color(a.r * b.r, a.g * b.g, a.b * b.b, a.a * b.a); }
		public static Color operator /(Color a, float d) { return new Color(a.r / d, a.g / d, a.b / d, a.a / d); }
		public static bool operator ==(Color a, Color b) { return Math.Abs(a.r - b.r) + Math.Abs(a.g - b.g) + Math.Abs(a.b - b.b) + Math.Abs(a.a - b.a) < 1e-5f; }
		public static bool operator !=(Color a, Color b) { return !(a == b); }
		public override bool Equals(object o) { return o is Color c && this == c; }
		public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode(); }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
		public override string ToString() { return "RGBA(" + r.ToString("F3") + ", " + g.ToString("F3") + ", " + b.ToString("F3") + ", " + a.ToString("F3") + ")"; }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color32(Color c) { return new Color32(B(c.r), B(c.g), B(c.b), B(c.a)); }
		static byte B(float f) { return (byte)Math.Round(Mathf.Clamp01(f) * 255f); }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI, Deg2Rad = PI / 180f, Rad2Deg = 180f / PI, Infinity = float.PositiveInfinity, Epsilon = float.Epsilon;
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int i) { return Math.Abs(i); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }
		public static float Sign(float f) { return f >= 0f ? 1f : -1f; }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
		public static float Round(float f) { return (float)Math.Round(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float InverseLerp(float a, float b, float v) { return a != b ? Clamp01((v - a) / (b - a)) : 0f; }
		public static float MoveTowards(float a, float b, float d) { return Math.Abs(b - a) <= d ? b : a + Math.Sign(b - a) * d; }
		public static float Repeat(float t, float l) { return Clamp(t - Floor(t / l) * l, 0f, l); }
		public static float PingPong(float t, float l) { t = Repeat(t, l * 2f); return l - Math.Abs(t - l); }
	}

	public static class Random
	{
		static System.Random izvor = new System.Random();
		/// <summary>Seeds the generator (tests).</summary>
		public static void InitState(int seme) { izvor = new System.Random(seme); }
		public static int Range(int min, int max) { return max <= min ? min : izvor.Next(min, max); }
		/// <summary>
		/// Unity includes max in this float range; NextDouble stays below 1, so max itself is never
		/// returned here.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)izvor.NextDouble() * (max - min); }
		public static float value { get { return (float)izvor.NextDouble(); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float w, float h) { this.x = x; this.y = y; width = w; height = h; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 o, Vector3 d) { origin = o; direction = d.normalized; }
		public Vector3 GetPoint(float d) { return origin + direction * d; }
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		/// <summary>No physics here: a ray hits the active object that the host put under the pointer.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = -1)
		{
			hit = new RaycastHit();
			GameObject g = Engine.Pokazivac;
			if (g == null || !g.activeInHierarchy) return false;
			// Direction, maxDistance and layerMask are ignored, and point is the object's position
			// rather than a spot on its collider, unlike Unity; distance is measured from the
			// ray's origin to that position.
			hit = new RaycastHit { transform = g.transform, collider = g.GetComponent<Collider>(), point = g.transform.position, distance = Vector3.Distance(ray.origin, g.transform.position) };
			return true;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity) { return Raycast(new Ray(origin, direction), out hit, maxDistance); }
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		/// <summary>
		/// Unlike Unity, this is not wall-clock time: it moves only when Pomeri adds the same dt as
		/// unscaledTime, and Resetuj sets it back to zero.
		/// </summary>
		public static float realtimeSinceStartup { get; private set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		public static int frameCount { get { return Engine.Frejm; } }
		internal static void Pomeri(float dt)
		{
			unscaledDeltaTime = dt; deltaTime = dt * timeScale;
			time += deltaTime; unscaledTime += dt; realtimeSinceStartup += dt; timeSinceLevelLoad += deltaTime;
		}
		internal static void Resetuj() { time = deltaTime = unscaledTime = unscaledDeltaTime = realtimeSinceStartup = timeSinceLevelLoad = 0; timeScale = 1f; }
	}

	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Menu = 319, Mouse0 = 323 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
		public int tapCount { get; set; }
	}

	/// <summary>Input of the current frame, set by the host before a frame and cleared after it.</summary>
	public static class Input
	{
		internal static readonly bool[] dole = new bool[3], gore = new bool[3], drzi = new bool[3];
		internal static readonly HashSet<KeyCode> tasteriDole = new HashSet<KeyCode>(), tasteriGore = new HashSet<KeyCode>();
		static readonly List<Touch> dodiri = new List<Touch>();
		public static Vector3 mousePosition { get; set; }
		public static bool multiTouchEnabled = true;
		public static bool GetMouseButtonDown(int b) { return dole[b]; }
		public static bool GetMouseButtonUp(int b) { return gore[b]; }
		public static bool GetMouseButton(int b) { return drzi[b] || dole[b]; }
		public static bool GetKeyDown(KeyCode k) { return tasteriDole.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return tasteriGore.Contains(k); }
		/// <summary>
		/// In Unity, GetKey stays true while a key is held, but this reads the down set, so a key
		/// counts only in the frame Taster marks it.
		/// </summary>
		public static bool GetKey(KeyCode k) { return tasteriDole.Contains(k); }
		public static bool anyKeyDown { get { return tasteriDole.Count > 0 || dole[0]; } }
		public static int touchCount { get { return dodiri.Count; } }
		public static Touch[] touches { get { return dodiri.ToArray(); } }
		public static Touch GetTouch(int i) { return dodiri[i]; }

		/// <summary>The host: the pointer goes down (true) or up (false) at a screen point this frame.</summary>
		public static void Pritisak(bool pritisnut, Vector3 tacka)
		{
			mousePosition = tacka;
			if (pritisnut) { dole[0] = true; drzi[0] = true; } else { gore[0] = true; drzi[0] = false; }
			dodiri.Add(new Touch { fingerId = 0, position = tacka, phase = pritisnut ? TouchPhase.Began : TouchPhase.Ended, tapCount = 1 });
		}
		/// <summary>The host: a held pointer moves to a screen point this frame.</summary>
		public static void Pomeraj(Vector3 tacka)
		{
			mousePosition = tacka;
			dodiri.Add(new Touch { fingerId = 0, position = tacka, phase = TouchPhase.Moved, tapCount = 1 });
		}
		/// <summary>The host: a key goes down and up this frame.</summary>
		public static void Taster(KeyCode k) { tasteriDole.Add(k); tasteriGore.Add(k); }
		internal static void Ocisti() { Array.Clear(dole, 0, 3); Array.Clear(gore, 0, 3); tasteriDole.Clear(); tasteriGore.Clear(); dodiri.Clear(); }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }
	public static class Screen
	{
		public static int width = 720, height = 1280;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
		public static int sleepTimeout;
		public static float dpi = 320;
	}
	public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5f, nearClipPlane = 0.3f, farClipPlane = 1000f, fieldOfView = 60f, depth;
		public Color backgroundColor = Color.black;
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); } }
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 p = transform.position;
			// This is always an orthographic mapping from the camera's position: orthographic,
			// fieldOfView and the camera's rotation are ignored, unlike Unity. With the default
			// 720 by 1280 screen and orthographicSize 5, aspect is 0.5625, so screen x 720 maps to
			// p.x + 0.5 * 10 * 0.5625 = p.x + 2.8125.
			return new Vector3(p.x + (s.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect, p.y + (s.y / Screen.height - 0.5f) * 2f * orthographicSize, p.z + s.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 p = transform.position;
			return new Vector3(((w.x - p.x) / (2f * orthographicSize * aspect) + 0.5f) * Screen.width, ((w.y - p.y) / (2f * orthographicSize) + 0.5f) * Screen.height, w.z - p.z);
		}
		public Vector3 ScreenToViewportPoint(Vector3 s) { return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
		public Vector3 ViewportToWorldPoint(Vector3 v) { return ScreenToWorldPoint(new Vector3(v.x * Screen.width, v.y * Screen.height, v.z)); }
		public Vector3 WorldToViewportPoint(Vector3 w) { return ScreenToViewportPoint(WorldToScreenPoint(w)); }
		public Ray ScreenPointToRay(Vector3 s) { Vector3 o = ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane)); return new Ray(o, transform.forward); }
	}

	public enum RuntimePlatform { Android = 11, IPhonePlayer = 8, LinuxPlayer = 13 }
	public static class Application
	{
		public static int targetFrameRate = -1;
		public static bool runInBackground;
		/// <summary>
		/// These are fixed values: the platform always reads Android and the version 1.0, where
		/// Unity reports the running player and the build's version.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static string version { get { return "1.0"; } }
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/'); } }
		/// <summary>Saves live here: the folder named by the environment variable PERSISTENT_DATA_PATH, else a folder under the user's data folder.</summary>
		public static string persistentDataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(p)) p = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "pet-save");
				System.IO.Directory.CreateDirectory(p);
				return p;
			}
		}
		public static int loadedLevel { get { return Engine.TekucaScena; } }
		public static string loadedLevelName { get { return "Scene" + Engine.TekucaScena; } }
		public static int levelCount { get { return Engine.BrojScena; } }
		public static void LoadLevel(int i) { Engine.ZakaziScenu(i); }
		public static AsyncOperation LoadLevelAsync(int i) { return Engine.ZakaziScenu(i); }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
		public static void Quit() { Console.WriteLine("Application.Quit"); Engine.Ugasi(); }
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }
	public static class Debug
	{
		public static void Log(object poruka) { Console.WriteLine(poruka); }
		public static void Log(object poruka, Object kontekst) { Log(poruka); }
		public static void LogWarning(object poruka) { Console.WriteLine("Warning: " + poruka); }
		public static void LogError(object poruka) { Console.WriteLine("Error: " + poruka); }
		public static void LogException(Exception e) { Engine.Izuzetak(e); }
		public static void DrawLine(Vector3 a, Vector3 b, Color c = default(Color)) { }
		public static void DrawRay(Vector3 a, Vector3 d, Color c = default(Color)) { }
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	/// <summary>
	/// The arguments of these attributes are dropped; Unity's RangeAttribute, for one, keeps them
	/// in its min and max fields.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string h) { } }
	[AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
	[AttributeUsage(AttributeTargets.Field)] public class SpaceAttribute : Attribute { public SpaceAttribute(float h = 8) { } }
	[AttributeUsage(AttributeTargets.Field)] public class TextAreaAttribute : Attribute { public TextAreaAttribute(int a = 3, int b = 3) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class DisallowMultipleComponent : Attribute { }
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }
	public struct Scene
	{
		public int buildIndex { get; internal set; }
		/// <summary>
		/// Unity gives the scene asset's name; here the name is built from the index, so index 2
		/// gives Scene2.
		/// </summary>
		public string name { get { return "Scene" + buildIndex; } }
		public bool isLoaded { get { return true; } }
	}
	public static class SceneManager
	{
		public static UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
		public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.TekucaScena }; }
		public static void LoadScene(int i) { Engine.ZakaziScenu(i); }
		/// <summary>
		/// The mode is ignored: an Additive load is scheduled the same as a Single one here, unlike
		/// Unity.
		/// </summary>
		public static void LoadScene(int i, LoadSceneMode m) { Engine.ZakaziScenu(i); }
		public static AsyncOperation LoadSceneAsync(int i) { return Engine.ZakaziScenu(i); }
		public static int sceneCountInBuildSettings { get { return Engine.BrojScena; } }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 a);
	public delegate void UnityAction<T0, T1>(T0 a, T1 b);
}

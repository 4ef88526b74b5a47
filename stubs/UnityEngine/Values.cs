// Stand-in for the Unity engine (not the engine): value types and the static services the
// scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () ^ z.GetHashCode (); }
		public override string ToString () { return string.Format ("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	/// <summary>Rotations in the engine's order: z, then x, then y; keeps the angles it was made from.</summary>
	public struct Quaternion {
		public float x, y, z, w;
		Vector3 euler;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; euler = Vector3.zero; }

		static Quaternion axis (Vector3 a, float degrees) {
			float h = degrees * Mathf.Deg2Rad / 2, s = (float)Math.Sin (h);
			return new Quaternion (a.x * s, a.y * s, a.z * s, (float)Math.Cos (h));
		}

		public static Quaternion Euler (Vector3 e) {
			Quaternion q = axis (Vector3.up, e.y) * axis (Vector3.right, e.x) * axis (Vector3.forward, e.z);
			q.euler = e;
			return q;
		}

		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		/// <summary>
		/// Unity derives eulerAngles from the rotation itself, in 0 to 360; here it only returns
		/// the angles given to Euler, so a quaternion made by the constructor, multiplication or
		/// Inverse reports zero.
		/// </summary>
		public Vector3 eulerAngles { get { return euler; } }

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString () { return string.Format ("RGBA({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000})", r, g, b, a); }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector3 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public static class Mathf {
		public const float Deg2Rad = (float)(Math.PI / 180);
		public const float Rad2Deg = (float)(180 / Math.PI);
		public static float Abs (float f) { return Math.Abs (f); }
		public static float Sin (float f) { return (float)Math.Sin (f); }
		public static float Cos (float f) { return (float)Math.Cos (f); }
		public static float Atan (float f) { return (float)Math.Atan (f); }
		public static float Max (float a, float b) { return Math.Max (a, b); }
	}

	public static class Random {
		/// <summary>
		/// Seeded with 1 and reseeded by PlayerLoop.Reset, so values repeat from run to run, unlike
		/// Unity's generator, which is seeded differently at each launch.
		/// </summary>
		internal static System.Random generator = new System.Random (1);
		public static float Range (float min, float max) { return min + (float)generator.NextDouble () * (max - min); }
	}

	public static class Time {
		public static float time;
		public static float deltaTime;
	}

	public static class Screen {
		public static int width = 800;
		public static int height = 480;
	}

	public static class Application {
		public static int loadedLevel;
	}

	/// <summary>
	/// Only the names match Unity: there Escape is 27 and F9 is 290, so numeric casts differ.
	/// </summary>
	public enum KeyCode { None, Escape, F9 }

	/// <summary>What the host sets for the next frame; cleared after it.</summary>
	public static class Input {
		public static int touchCount;
		public static Vector3 mousePosition;
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		public static bool mouseDown, mouseHeld, mouseUp;
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }
		/// <summary>
		/// Only button 0 can report true; Unity also tracks the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButton (int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }

		internal static void clear () {
			touchCount = 0;
			keysDown.Clear ();
			mouseDown = mouseUp = false;
		}
	}

	public static class Debug {
		public static bool isDebugBuild = false;
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
	}

	public static class LayerMask {
		static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
			"motor", "biker", "moveObj", "rotatePlate", "rotateBucket" };
		public static int NameToLayer (string layerName) { return Array.IndexOf (layers, layerName); }
	}

	/// <summary>Kept in memory.</summary>
	public static class PlayerPrefs {
		internal static Dictionary<string, object> values = new Dictionary<string, object> ();
		public static int GetInt (string key, int defaultValue = 0) { return values.ContainsKey (key) ? (int)values[key] : defaultValue; }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static void Save () {}
	}

	/// <summary>A registry of assets by path; a registered GameObject is an asset, not in the world.</summary>
	public static class Resources {
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object> ();
		public static Object Load (string path) { return assets.ContainsKey (path) ? assets[path] : null; }
		public static void UnloadUnusedAssets () {}

		public static void Register (string path, Object asset) {
			assets[path] = asset;
			if (asset is GameObject) PlayerLoop.leave ((GameObject)asset);
		}
	}

	public static class RenderSettings {
		public static Color ambientLight;
	}
}

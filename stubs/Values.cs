// Stand-in for the Unity engine: vectors, rotations and the engine's static services (time,
// saved preferences, screen, levels, log), kept in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public float magnitude { get { return MathF.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return a + -b; }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		public override string ToString ()
		{
			return $"({x:F2}, {y:F2}, {z:F2})";
		}
	}

	public struct Quaternion
	{
		System.Numerics.Quaternion q;

		Quaternion (System.Numerics.Quaternion q)
		{
			this.q = q;
		}

		public static Quaternion identity { get { return new Quaternion (System.Numerics.Quaternion.Identity); } }

		// Unity's order: z around Z, then x around X, then y around Y, in degrees.
		public static Quaternion Euler (Vector3 e)
		{
			return new Quaternion (System.Numerics.Quaternion.CreateFromYawPitchRoll (e.y * MathF.PI / 180, e.x * MathF.PI / 180, e.z * MathF.PI / 180));
		}

		public static Quaternion Euler (float x, float y, float z)
		{
			return Euler (new Vector3 (x, y, z));
		}

		public static Quaternion Inverse (Quaternion a)
		{
			return new Quaternion (System.Numerics.Quaternion.Inverse (a.q));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) { return new Quaternion (a.q * b.q); }

		public static Vector3 operator * (Quaternion a, Vector3 v)
		{
			System.Numerics.Vector3 r = System.Numerics.Vector3.Transform (new System.Numerics.Vector3 (v.x, v.y, v.z), a.q);
			return new Vector3 (r.X, r.Y, r.Z);
		}

		public Vector3 eulerAngles {
			get {
				Vector3 f = this * Vector3.forward, u = this * Vector3.up, r = this * new Vector3 (1, 0, 0);
				return new Vector3 (Degrees (MathF.Asin (Math.Clamp (-f.y, -1, 1))), Degrees (MathF.Atan2 (f.x, f.z)), Degrees (MathF.Atan2 (r.y, u.y)));
			}
		}

		static float Degrees (float radians)
		{
			return (radians * 180 / MathF.PI + 360) % 360;
		}
	}

	public struct Matrix4x4
	{
		public float m00, m11, m22, m33;

		public static Matrix4x4 Scale (Vector3 v)
		{
			return new Matrix4x4 { m00 = v.x, m11 = v.y, m22 = v.z, m33 = 1 };
		}
	}

	public static class Mathf
	{
		public static float Clamp (float value, float min, float max)
		{
			// Math.Clamp throws when min exceeds max; Unity's Mathf.Clamp returns a value instead.
			return Math.Clamp (value, min, max);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class Time
	{
		/// <summary>
		/// Plain fields the host sets; in Unity, time and deltaTime are read-only and advance by
		/// themselves.
		/// </summary>
		public static float time, deltaTime, timeScale = 1;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only; Unity saves preferences to persistent storage.
		/// </summary>
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static void SetInt (string key, int value) { prefs [key] = value; }
		public static int GetInt (string key, int defaultValue = 0) { return prefs.TryGetValue (key, out object v) ? (int)v : defaultValue; }
		public static void SetString (string key, string value) { prefs [key] = value; }
		public static string GetString (string key, string defaultValue = "") { return prefs.TryGetValue (key, out object v) ? (string)v : defaultValue; }
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		// The host builds the named level's objects; this only records which level is loaded.
		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("OpenURL " + url);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("Error: " + message);
		}
	}
}

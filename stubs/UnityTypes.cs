// Stand-in for the Unity 4 engine (UnityEngine.dll), continued: its value types, which compute for real,
// and its static services. Input, the screen and OnGUI buttons are what the host (PlayerLoop) sets;
// PlayerPrefs are kept for the run; Android's Java bridge only prints what it is asked.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		internal float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this * (1 / m) : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static bool operator ==(Vector3 a, Vector3 b) { Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Unity's order: z first, then x, then y; degrees.
		public static Quaternion Euler(Vector3 euler) { return Axis(euler.y, 0, 1, 0) * Axis(euler.x, 1, 0, 0) * Axis(euler.z, 0, 0, 1); }

		static Quaternion Axis(float degrees, float x, float y, float z)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(x * s, y * s, z * s, (float)Math.Cos(half));
		}

		internal static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public static class Mathf
	{
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		internal static float Clamp01(float f) { return f < 0 ? 0 : f > 1 ? 1 : f; }

		public static float PingPong(float t, float length)
		{
			t -= (float)Math.Floor(t / (length * 2)) * length * 2;
			return length - Math.Abs(t - length);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max) { return min < max ? random.Next(min, max) : min; }
		/// <summary>
		/// Never returns max exactly here, since NextDouble stays below 1; Unity's float Range
		/// includes max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { Space, Escape }

	public enum RuntimePlatform { WindowsEditor, WindowsPlayer, WindowsWebPlayer, LinuxPlayer }

	public enum SystemLanguage { Chinese, English }

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return PlayerLoop.keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return PlayerLoop.keys.Contains(key); }
		// No mouse nor touch screen here: the host's taps reach NGUI's OnClick.
		public static bool GetMouseButtonUp(int button) { return false; }
		public static int touchCount { get { return 0; } }
	}

	public static class Application
	{
		public static int targetFrameRate;
		/// <summary>
		/// Always LinuxPlayer here; Unity reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		// From the machine's language.
		public static SystemLanguage systemLanguage {
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? SystemLanguage.Chinese : SystemLanguage.English; }
		}

		// The scene is built at the end of the frame.
		public static void LoadLevel(string name)
		{
			if (PlayerLoop.scenes.ContainsKey(name)) PlayerLoop.levelToLoad = name;
			else Console.WriteLine("Level '" + name + "' couldn't be loaded: it is not in the build");
		}

		public static void Quit() { PlayerLoop.quit = true; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 960 here; Unity gives the current window height in pixels.
		/// </summary>
		public static int height { get { return 960; } }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			Object prefab;
			return PlayerLoop.prefabs.TryGetValue(path, out prefab) ? prefab : null;
		}

		public static Object Load(string path, Type systemTypeInstance) { return Load(path); }
	}

	public class GUILayoutOption { }

	public static class GUILayout
	{
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static string TextArea(string text, params GUILayoutOption[] options) { return text; }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }

		// True once, in the frame the host presses the button of that text.
		public static bool Button(string text, params GUILayoutOption[] options)
		{
			if (text != PlayerLoop.guiButton) return false;
			PlayerLoop.guiButton = null;
			return true;
		}
	}

	public class AndroidJavaObject
	{
		protected string className;

		public AndroidJavaObject(string className) { this.className = className; }

		public void Call(string methodName, params object[] args)
		{
			Console.WriteLine("[Android] " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			Console.WriteLine("[Android] " + className + "." + fieldName);
			// Hands back a new wrapper whatever the field, so a FieldType that AndroidJavaObject
			// can't be cast to throws InvalidCastException; Unity reads the Java field's value.
			return (FieldType)(object)new AndroidJavaObject(className + "." + fieldName);
		}
	}
}

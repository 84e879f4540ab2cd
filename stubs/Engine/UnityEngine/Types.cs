// Stand-in for UnityEngine's value types and static services that the scripts call: Vector3, Color,
// Mathf, Random, Time, Input, Debug, Application, WWW and the yield instructions.
using System;
using System.Web;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
		public static Vector3 left { get { return new Vector3(-1f, 0f, 0f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1f; }

		public override string ToString() { return "(" + r + ", " + g + ", " + b + ")"; }
	}

	public static class Mathf
	{
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
	}

	public static class Random
	{
		static readonly System.Random _random = new System.Random();

		public static float Range(float min, float max) { return min + (float)_random.NextDouble() * (max - min); }
	}

	public static class Time
	{
		// One frame of the Player is 0.05 s of game time.
		public static float deltaTime { get { return 0.05f; } }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyUp(KeyCode key) { return key == KeyCode.Escape && Runtime._escapeUp; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public enum RuntimePlatform { Android }

	public enum SystemLanguage { English, Korean, Japanese, Spanish, Italian, German, French, Portuguese, ChineseTraditional, Russian, Finnish, Czech, Dutch }

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static SystemLanguage systemLanguage { get; internal set; }

		public static void LoadLevel(string name) { Runtime.LoadAtEndOfFrame(name); }
		public static AsyncOperation LoadLevelAsync(string name) { return Runtime.LoadAtEndOfFrame(name); }
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}

	public class AsyncOperation
	{
		internal bool _done;
	}

	public class WaitForSeconds
	{
		internal readonly float _seconds;

		public WaitForSeconds(float seconds) { _seconds = seconds; }
	}

	public class WWW
	{
		public static string EscapeURL(string s) { return HttpUtility.UrlEncode(s); }
	}
}

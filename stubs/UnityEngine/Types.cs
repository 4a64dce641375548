// Stand-in for Unity's value types and services that the game's scripts call: vectors, colours, Time,
// Random, Debug, Application, Resources, PlayerPrefs (kept in a file), audio, particles, colliders,
// Camera, Input and the yield instructions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public override string ToString() => Vector3.Format(x) + ", " + Vector3.Format(y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y) : this(x, y, 0) { }
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).Length() < 1e-4f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
		float Length() => MathF.Sqrt(x * x + y * y + z * z);
		public override bool Equals(object o) => o is Vector3 v && this == v;
		public override int GetHashCode() => (x, y, z).GetHashCode();
		internal static string Format(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);
		/// <summary>
		/// Prints only x and y, to two decimals and without parentheses, while Unity's
		/// Vector3.ToString shows all three components in parentheses.
		/// </summary>
		public override string ToString() => Format(x) + ", " + Format(y);
	}

	/// <summary>
	/// Holds Euler angles as given rather than the x, y, z, w values Unity stores, so no rotation
	/// maths is done.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity => new Quaternion();
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
		public static Color red => new Color(1, 0, 0, 1);
		public static Color green => new Color(0, 1, 0, 1);
		public override string ToString() => string.Join(",", new[] { r, g, b, a }.Select(Vector3.Format));
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public static class Time
	{
		internal static double timeAsDouble, unscaledTimeAsDouble;
		public static float timeScale = 1;
		public static float deltaTime, unscaledDeltaTime;
		internal static void Advance(float step)
		{
			unscaledDeltaTime = step;
			deltaTime = step * timeScale;
			unscaledTimeAsDouble += step;
			timeAsDouble += deltaTime;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();
		public static void InitState(int seed) => generator = new System.Random(seed);
		public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log(message?.ToString());
		public static void LogWarning(object message) => Engine.Log("Warning: " + message);
		public static void LogError(object message) => Engine.Log("Error: " + message);
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public class AsyncOperation { public bool isDone; }

	public static class Application
	{
		/// <summary>
		/// Always reports Android, where Unity reports the platform the game runs on.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static int loadedLevel => Engine.loadedScene;
		public static void LoadLevel(string name) => Engine.RequestLoad(Engine.SceneIndex(name));
		public static void LoadLevel(int index) => Engine.RequestLoad(index);
		public static AsyncOperation LoadLevelAsync(string name) => Engine.RequestLoad(Engine.SceneIndex(name));
		/// <summary>
		/// Only writes the URL to the log, where Unity opens it in the browser or system handler.
		/// </summary>
		public static void OpenURL(string url) => Engine.Log("OpenURL " + url);
	}

	public class Sprite : Object { }

	public static class Resources
	{
		// There is no art: every load gives a blank sprite named after its path.
		public static T Load<T>(string path) where T : Object, new() => new T { name = path };
	}

	public static class PlayerPrefs
	{
		static string path;
		static Dictionary<string, string> values = new Dictionary<string, string>();

		public static string FilePath
		{
			get => path;
			set
			{
				path = value;
				values = File.Exists(path)
					? File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
					: new Dictionary<string, string>();
			}
		}

		public static int GetInt(string key) => values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : 0;
		public static void SetInt(string key, int value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));
		public static string GetString(string key) => values.TryGetValue(key, out var v) ? v : "";
		public static void SetString(string key, string value)
		{
			values[key] = value;
			// The whole file is rewritten on every set, whereas Unity keeps changes in memory
			// until PlayerPrefs.Save or quitting.
			if (path != null) File.WriteAllLines(path, values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
	}

	public class Animator : Behaviour { }

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	public class ParticleEmitter : Component { public bool emit; }

	public class Collider2D : Behaviour { }
	public class BoxCollider2D : Collider2D { }
	public class CircleCollider2D : Collider2D { }

	public class Camera : Behaviour
	{
		public static Camera main = new Camera();
		// The camera sits 10 units in front of the canvas and maps screen points to world points one to one.
		public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(p.x, p.y, p.z - 10);
	}

	public static class Input
	{
		public static Vector3 mousePosition;
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class WaitForSecondsRealtime : YieldInstruction
	{
		internal float seconds;
		public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
	}
}

namespace UnityEngine.SceneManagement { internal static class SceneManagementNamespace { } }
namespace UnityEngine.Assertions { internal static class AssertionsNamespace { } }
namespace EasyMobile { internal static class EasyMobileNamespace { } }

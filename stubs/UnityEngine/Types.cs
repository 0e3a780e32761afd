// Stand-in for the Unity engine's small types and services: math, time, input, logging,
// Application, PlayerPrefs, audio, animation and physics components. It is not Unity; sounds,
// animations and screenshots are printed, not rendered. See README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this * (1f / magnitude) : zero;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1, 1, 1);
		public static Color black => new Color(0, 0, 0);
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
		public static bool Approximately(float a, float b) => Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), float.Epsilon * 8);
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		// The upper bound is excluded, as in Unity's int version.
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Time
	{
		// The stand-in runs a fixed step of 1/30 s.
		public static float deltaTime => 1f / 30f;
		public static float time { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print("[log] " + message);
		public static void LogError(object message) => Engine.Print("[error] " + message);
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	}

	public enum HideFlags { None = 0, HideAndDontSave = 61 }

	public static class Application
	{
		// Set by the scene, as the player settings would.
		public static string identifier = "com.company.product";
		public static string unityVersion = "stand-in";
		static string dataPath;

		/// <summary>
		/// Unity's persistentDataPath is read-only; this stub adds a setter, and until a path is
		/// set it falls back to a folder under the user's application-data folder named after
		/// identifier.
		/// </summary>
		public static string persistentDataPath
		{
			get => dataPath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d", identifier);
			set => dataPath = value;
		}

		public static void OpenURL(string url) => Engine.Print("[url] " + url);
	}

	public static class ScreenCapture
	{
		public static void CaptureScreenshot(string filename) => Engine.Print("[screenshot] " + filename);
	}

	// Kept in a file under persistentDataPath; the stand-in also saves on quit, as Unity does.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(FilePath))
					{
						foreach (var line in File.ReadAllLines(FilePath))
						{
							var pair = line.Split('=');
							values[pair[0]] = int.Parse(pair[1], CultureInfo.InvariantCulture);
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetInt(string key, int value) => Values[key] = value;

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
		}

		internal static void Reload() => values = null;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class HeaderAttribute : Attribute
	{
		/// <summary>
		/// The header text is dropped here, whereas Unity's HeaderAttribute keeps it in its header
		/// field.
		/// </summary>
		public HeaderAttribute(string header) { }
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}

	public class HideInInspector : Attribute { }

	public class CreateAssetMenuAttribute : Attribute
	{
		public string menuName { get; set; }
	}

	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so nothing is added; Unity adds the required component alongside
		/// the script that carries this attribute.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	public class Sprite : Object
	{
		public Sprite(string name) => this.name = name;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) => this.name = name;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }

		void OnEnable()
		{
			if (playOnAwake && clip != null) Play();
		}

		public void Play()
		{
			isPlaying = true;
			Engine.Print("[audio] play " + clip);
		}

		public void Pause()
		{
			isPlaying = false;
			Engine.Print("[audio] pause " + clip);
		}

		public void PlayOneShot(AudioClip clip) => Engine.Print("[sound] " + clip);
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// Any parameter name is stored on first set here; Unity's Animator keeps only the
		/// parameters defined in its controller and warns on others.
		/// </summary>
		Dictionary<string, object> values = new Dictionary<string, object>();
		public void SetBool(string name, bool value) => values[name] = value;
		public void SetFloat(string name, float value) => values[name] = value;
		public bool GetBool(string name) => values.TryGetValue(name, out var v) && (bool)v;
		public float GetFloat(string name) => values.TryGetValue(name, out var v) ? (float)v : 0f;

		internal override string Look()
		{
			return "at " + transform.position + string.Concat(values.OrderBy(p => p.Key).Select(p => " " + p.Key + "=" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}
	}

	public class Collider : Behaviour { }

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	// Moves its transform; it does not collide.
	public class CharacterController : Collider
	{
		public void Move(Vector3 motion) => transform.position += motion;
	}
}

// Stand-in for the Unity engine (not rebuilt here): the value types, settings, input, saved
// preferences, log and the plain components that the game's scripts call. Nothing is drawn,
// played or simulated: sound sources, art and bodies only keep what the scripts set on them.
using System;
using System.Collections.Generic;
using System.Globalization;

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

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator *(Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float distance = d.magnitude;
			return distance <= maxDistanceDelta || distance == 0 ? target : current + d * (maxDistanceDelta / distance);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	/// <summary>Kept as Euler angles in degrees, each in [0, 360).</summary>
	public struct Quaternion
	{
		Vector3 angles;

		public Vector3 eulerAngles { get { return angles; } }

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { angles = new Vector3(Degrees(x), Degrees(y), Degrees(z)) };
		}

		static float Degrees(float a)
		{
			return (a % 360 + 360) % 360;
		}

		public override string ToString()
		{
			return angles.ToString();
		}
	}

	public static class Mathf
	{
		public static float MoveTowards(float current, float target, float maxDelta)
		{
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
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

		public static Color yellow { get { return new Color(1, 0.92156863f, 0.015686275f, 1); } }

		public static Color white { get { return new Color(1, 1, 1, 1); } }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000})", r, g, b, a);
		}
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>One fixed frame, scaled by timeScale.</summary>
		public static float deltaTime { get { return Engine.frameLength * timeScale; } }
	}

	public static class Input
	{
		/// <summary>True during the one frame after the host presses the key.</summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.keysDown.Contains(key);
		}
	}

	public static class Application
	{
		public static string bundleIdentifier = "com.example.bikegame";

		public static int loadedLevel { get; internal set; }

		public static string loadedLevelName { get; internal set; }

		/// <summary>The scene is replaced at the end of the frame, not at once.</summary>
		public static void LoadLevel(int index)
		{
			Engine.pendingLoad = index;
		}

		public static void LoadLevel(string name)
		{
			Engine.pendingLoad = Engine.SceneIndex(name);
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.quit = true;
		}

		/// <summary>A device would open the address in its browser.</summary>
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		/// <summary>Not Unity: what is saved, for the host to show.</summary>
		public static readonly SortedDictionary<string, object> saved = new SortedDictionary<string, object>(StringComparer.Ordinal);

		public static int GetInt(string key)
		{
			return saved.TryGetValue(key, out object value) && value is int i ? i : 0;
		}

		public static void SetInt(string key, int value)
		{
			saved[key] = value;
		}

		public static string GetString(string key)
		{
			return saved.TryGetValue(key, out object value) && value is string s ? s : "";
		}

		public static void SetString(string key, string value)
		{
			saved[key] = value;
		}

		public static void DeleteAll()
		{
			saved.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class QualitySettings
	{
		internal static readonly string[] names = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
		internal static int level = names.Length / 2;

		public static int GetQualityLevel()
		{
			return level;
		}

		public static void IncreaseLevel()
		{
			if (level < names.Length - 1)
				level++;
		}

		public static void DecreaseLevel()
		{
			if (level > 0)
				level--;
		}
	}

	public class AudioClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;

		public void Play()
		{
		}

		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class Animation : Behaviour
	{
		/// <summary>The name of the clip now playing.</summary>
		public string playing;

		public void Play(string animation)
		{
			playing = animation;
		}
	}

	public class Animator : Behaviour
	{
	}

	/// <summary>No physics is simulated: a body only keeps the force it has taken.</summary>
	public class Rigidbody : Component
	{
		public Vector3 force;

		public void AddForce(Vector3 add)
		{
			force = force + add;
		}

		public void MoveRotation(Quaternion rot)
		{
			transform.rotation = rot;
		}
	}

	public class Collider : Component
	{
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1;
	}
}

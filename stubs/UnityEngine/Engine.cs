// A stand-in for Unity: time, input, the application, saved preferences, sound, materials and
// physics. No speaker and no screen: what a player would hear or see is printed as one line.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;
using static System.FormattableString;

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

		public override string ToString() => Invariant($"({x}, {y}, {z})");
	}

	/// <summary>
	/// This struct is empty, unlike Unity, whose Color holds r, g, b and a values.
	/// </summary>
	public struct Color
	{
	}

	public static class Time
	{
		// A power of two, so that game time adds up exactly.
		internal const float frame = 1f / 32;
		internal static double now;
		internal static int frameCount;
		static float scale = 1;

		public static float time => (float)now;
		public static float deltaTime { get; private set; }

		public static float timeScale
		{
			get => scale;
			set {
				if (scale != value)
					Object.Say(Invariant($"time scale {value}"));
				scale = value;
			}
		}

		/// <summary>
		/// Each frame adds a fixed 1/32 second times timeScale, unlike Unity, where a frame's
		/// length follows real time.
		/// </summary>
		internal static void Advance()
		{
			deltaTime = frame * scale;
			now += deltaTime;
			frameCount++;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) => (int)System.Math.Floor(f);
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		internal static KeyCode pressed;

		public static bool GetKeyDown(KeyCode key) => pressed == key;

		// Host side: the key is down in the next frame.
		public static void Press(KeyCode key) => pressed = key;
	}

	public static class Application
	{
		// Host side: the game asked to quit.
		public static bool hasQuit;

		public static string loadedLevelName => SceneManager.loaded;

		public static void LoadLevel(int index) => SceneManager.LoadScene(index);

		public static void OpenURL(string url) => Object.Say("open " + url);

		public static void Quit()
		{
			Object.Say("quit");
			hasQuit = true;
		}
	}

	// Kept in a plain text file in the working folder, one key and value a line, so that values
	// outlive a restart.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs = File.Exists(file)
			? File.ReadAllLines(file).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1])
			: new Dictionary<string, string>();

		static void Set(string key, string value)
		{
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(pair => pair.Key + "\t" + pair.Value));
		}

		public static int GetInt(string key, int defaultValue = 0) =>
			int.TryParse(GetString(key, null), CultureInfo.InvariantCulture, out var value) ? value : defaultValue;

		public static float GetFloat(string key, float defaultValue = 0) =>
			float.TryParse(GetString(key, null), CultureInfo.InvariantCulture, out var value) ? value : defaultValue;

		public static string GetString(string key, string defaultValue = "") => prefs.GetValueOrDefault(key, defaultValue);

		public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

		public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

		public static void SetString(string key, string value) => Set(key, value);

		public static void DeleteAll()
		{
			prefs.Clear();
			File.Delete(file);
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Object.Say("log: " + message);

		public static void LogError(object message) => Object.Say("error: " + message);
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		float level = 1;
		public AudioClip clip;
		public float spatialBlend;
		public bool playOnAwake = true, loop;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Any value is accepted here, unlike Unity, which clamps volume to the range 0 to 1.
		/// </summary>
		public float volume { get => level; set => Change(ref level, value, Invariant($"volume {value}")); }

		public void Play()
		{
			// isPlaying turns true even without a clip and stays true until Stop or Pause. In
			// Unity, a source without a clip does not play, and a clip that ends stops.
			isPlaying = true;
			Say(name + ": plays " + (clip ? clip.name + " " : "") + Invariant($"at volume {level}"));
		}

		public void Stop()
		{
			isPlaying = false;
			Say(name + ": stopped");
		}

		public void Pause()
		{
			isPlaying = false;
			Say(name + ": paused");
		}
	}

	public class Material : Object
	{
		public Material(string name)
		{
			this.name = name;
		}
	}

	public static class RenderSettings
	{
		internal static Material sky;

		public static Material skybox
		{
			get => sky;
			set {
				if (sky != value)
					Object.Say("skybox " + value?.name);
				sky = value;
			}
		}
	}

	public class Rigidbody : Component
	{
		bool kinematic;

		public bool isKinematic { get => kinematic; set => Change(ref kinematic, value, value ? "frozen" : "free"); }
	}
}

// Stand-in for the Unity engine's values and services (namespace UnityEngine): vectors, time, input,
// saved settings, levels and the screen. It is not the engine; the host sets what a phone would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// A point or direction in space.
	/// </summary>
	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 left => new Vector3(-1, 0, 0);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		/// <summary>
		/// The point t of the way from a to b, t kept within 0 to 1.
		/// </summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}

		/// <summary>
		/// Moves current toward target by at most maxDistanceDelta, landing on target when within it.
		/// </summary>
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var d = target - current;
			var length = MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
			return length <= maxDistanceDelta || length == 0f ? target : current + d * (maxDistanceDelta / length);
		}
	}

	/// <summary>
	/// A rotation; objects are made with none.
	/// </summary>
	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	/// <summary>
	/// A rectangle, here a camera's part of the screen from 0 to 1.
	/// </summary>
	public record struct Rect(float x, float y, float width, float height);

	public static class Mathf
	{
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}

		public static int Min(int a, int b)
		{
			return Math.Min(a, b);
		}

		public static int Max(int a, int b)
		{
			return Math.Max(a, b);
		}
	}

	/// <summary>
	/// Random numbers from one seed, so that a run repeats.
	/// </summary>
	public static class Random
	{
		static System.Random generator = new System.Random(0);

		public static void InitState(int seed)
		{
			generator = new System.Random(seed);
		}

		/// <summary>
		/// A whole number from min up to, but not including, max.
		/// </summary>
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public static class Time
	{
		/// <summary>
		/// Seconds of this frame: the host's frame step times timeScale.
		/// </summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum KeyCode
	{
		A,
		D,
		Escape
	}

	/// <summary>
	/// The phone's tilt and the keys, all set by the host.
	/// </summary>
	public static class Input
	{
		public static Vector3 acceleration;
		/// <summary>
		/// Keys held down.
		/// </summary>
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		/// <summary>
		/// Keys pressed in this frame.
		/// </summary>
		public static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key) || pressed.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return pressed.Contains(key);
		}
	}

	/// <summary>
	/// Saved whole numbers, kept as KEY=value lines in a text file so that they last from run to run.
	/// </summary>
	public static class PlayerPrefs
	{
		static string path;
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		internal static void Load(string file)
		{
			path = file;
			values.Clear();
			if (File.Exists(file))
			{
				foreach (var line in File.ReadAllLines(file).Where(l => l.Contains('=')))
				{
					values[line.Substring(0, line.IndexOf('='))] = int.Parse(line.Substring(line.IndexOf('=') + 1));
				}
			}
		}

		public static int GetInt(string key)
		{
			return values.TryGetValue(key, out var value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// Builds scene index from the host's scene table at the end of this frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Engine.levelToLoad = index;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open page: " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
		public static int sleepTimeout;
	}

	/// <summary>
	/// Values for Screen.sleepTimeout.
	/// </summary>
	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}
}

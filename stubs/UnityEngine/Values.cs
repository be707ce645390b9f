// A plain stand-in for the Unity engine, not the engine: plain values, time, input, scenes and saved settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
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

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 v, float f)
		{
			return new Vector3(v.x * f, v.y * f, v.z * f);
		}
	}

	public struct Quaternion
	{
		/// <summary>
		/// Returns an empty value here, unlike Unity, whose identity is the no-rotation quaternion
		/// with w 1.
		/// </summary>
		public static Quaternion identity { get { return new Quaternion(); } }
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

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
	}

	/// <summary>The host runs frames of Engine.step seconds; deltaTime is that step times timeScale.</summary>
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static void InitState(int seed)
		{
			generator = new System.Random(seed);
		}

		public static float Range(float min, float max)
		{
			// NextDouble stays below 1, so max is never returned here, unlike Unity's float Range,
			// which includes max.
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>Set by the host.</summary>
	public static class Input
	{
		public static Vector3 acceleration;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>Build order: 0 Main, 1 levelselection, 2 to 11 Level 1 to Level 10, as the host adds them.</summary>
	public static class Application
	{
		public static string loadedLevelName
		{
			get { return Engine.sceneName; }
		}

		public static int loadedLevel
		{
			get { return Engine.sceneIndex; }
		}

		/// <summary>The scene is swapped at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingLoad = name;
		}

		public static void LoadLevel(int index)
		{
			Engine.pendingLoad = index;
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	/// <summary>Kept in a plain file of "key TAB value" lines, written through on every SetInt.</summary>
	public static class PlayerPrefs
	{
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, int> store;

		public static string path
		{
			get { return file; }
			set { file = value; store = null; }
		}

		static Dictionary<string, int> Store
		{
			get
			{
				return store ?? (store = File.Exists(file)
					? File.ReadAllLines(file).Select(line => line.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1]))
					: new Dictionary<string, int>());
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Store.TryGetValue(key, out var value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Store[key] = value;
			File.WriteAllLines(file, Store.Select(p => p.Key + "\t" + p.Value));
		}

		public static void Save()
		{
		}
	}
}

// Stand-in for the Unity engine (the host program): the value types, services and components the
// game's scripts call. Physics moves rigidbodies only; nothing is rendered.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0f, 0f, 0f); }
		}

		public static Vector3 right
		{
			get { return new Vector3(1f, 0f, 0f); }
		}

		public static Vector3 up
		{
			get { return new Vector3(0f, 1f, 0f); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white
		{
			get { return new Color(1f, 1f, 1f, 1f); }
		}

		public static Color black
		{
			get { return new Color(0f, 0f, 0f, 1f); }
		}
	}

	public static class Mathf
	{
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}

	public static class Random
	{
		private static readonly System.Random source = new System.Random();

		/// <summary>An int from min up to, not including, max.</summary>
		public static int Range(int min, int max)
		{
			return source.Next(min, max);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime;

		public static float time;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum SystemLanguage
	{
		Chinese,
		ChineseSimplified,
		ChineseTraditional,
		English
	}

	public static class Application
	{
		public static bool runInBackground;

		/// <summary>The folder in the setting PERSISTENT_DATA_PATH, else runner under the user's local data.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
				{
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "runner");
				}
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>The device language, from LANG: zh_* is Chinese, anything else English.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? string.Empty;
				return lang.StartsWith("zh") ? SystemLanguage.Chinese : SystemLanguage.English;
			}
		}

		public static void LoadLevel(string name)
		{
			Host.LoadLevel(name);
		}

		public static void Quit()
		{
			// Only sets Host.quit here, while Unity's Application.Quit shuts the player down.
			Host.quit = true;
		}
	}

	/// <summary>Saved in PlayerPrefs.txt under persistentDataPath, one "key=value" a line.</summary>
	public static class PlayerPrefs
	{
		private static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		private static Dictionary<string, string> Read()
		{
			Dictionary<string, string> prefs = new Dictionary<string, string>();
			if (File.Exists(FilePath))
			{
				foreach (string line in File.ReadAllLines(FilePath))
				{
					int eq = line.IndexOf('=');
					prefs[line.Substring(0, eq)] = line.Substring(eq + 1);
				}
			}
			return prefs;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string value;
			return Read().TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value.ToString();
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in prefs)
			{
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(FilePath, lines);
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;

		public Vector3 velocity;

		internal void Simulate(float deltaTime)
		{
			if (useGravity)
			{
				velocity = velocity + Physics.gravity * deltaTime;
			}
			transform.position = transform.position + velocity * deltaTime;
		}
	}

	public class Collider : Component
	{
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;

		public Color color = Color.white;
	}

	/// <summary>Plays nothing: no clips ship with the stand-in.</summary>
	public class AudioSource : Component
	{
		public bool loop;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	/// <summary>Emits for duration seconds from its creation; alive while it or, with children, a child emits.</summary>
	public class ParticleSystem : Component
	{
		public float duration = 1f;

		private readonly float startTime = Time.time;

		public bool IsAlive(bool withChildren)
		{
			if (Time.time < startTime + duration)
			{
				return true;
			}
			foreach (Transform child in transform)
			{
				ParticleSystem system = child.GetComponent<ParticleSystem>();
				if (withChildren && system != null && system.IsAlive(true))
				{
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>A blank picture of its size.</summary>
	public class Texture2D : Object
	{
		public readonly int width;

		public readonly int height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public byte[] EncodeToJPG()
		{
			MemoryStream stream = new MemoryStream();
			new StbImageWriteSharp.ImageWriter().WriteJpg(new byte[width * height * 3], width, height, StbImageWriteSharp.ColorComponents.RedGreenBlue, stream, 75);
			return stream.ToArray();
		}
	}

	/// <summary>A local leaderboard: scores kept per board for this run.</summary>
	public static class Social
	{
		private static readonly SortedDictionary<string, List<long>> boards = new SortedDictionary<string, List<long>>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!boards.ContainsKey(board))
			{
				boards[board] = new List<long>();
			}
			boards[board].Add(score);
			boards[board].Sort();
			// The callback always gets true here, while Unity's passes whether the active social
			// platform accepted the score.
			callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			Debug.Log("Leaderboards: " + boards.Count);
			foreach (KeyValuePair<string, List<long>> board in boards)
			{
				Debug.Log(board.Key + ": " + string.Join(", ", board.Value));
			}
		}
	}

	public class HeaderAttribute : Attribute
	{
		/// <summary>
		/// The header text is dropped here, while Unity's HeaderAttribute keeps it in its header
		/// field.
		/// </summary>
		public HeaderAttribute(string header)
		{
		}
	}

	public class RangeAttribute : Attribute
	{
		/// <summary>
		/// The bounds are dropped here, while Unity's RangeAttribute keeps them in its min and max
		/// fields.
		/// </summary>
		public RangeAttribute(float min, float max)
		{
		}
	}
}

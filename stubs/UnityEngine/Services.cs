// Stand-in for the Unity engine (not on this machine): rendering, sound and animation parts that
// hold values and draw, sound and animate nothing; time, input, application, and PlayerPrefs kept
// in a file. Audio and page openings are printed through Engine.Output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
		public Texture mainTexture;
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material() { }

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			colors = new Dictionary<string, Color>(source.colors);
		}

		public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class AudioClip : Object
	{
		internal readonly float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float vol = 1f;
		bool playing;
		double startedAt;

		public float volume { get { return vol; } set { vol = Mathf.Clamp01(value); } }

		/// <summary>True from Play until Stop or until the clip's length has passed.</summary>
		public bool isPlaying { get { return playing && clip != null && Engine.Now < startedAt + clip.length; } }

		public void Play()
		{
			if (clip == null) return;
			playing = true;
			startedAt = Engine.Now;
			Engine.Output("audio " + gameObject.name + " " + clip.name);
		}

		public void Stop() { playing = false; }
	}

	/// <summary>The legacy animation component: plays and stops its one clip, named by clip.</summary>
	public class Animation : Behaviour
	{
		public string clip;
		bool playing;

		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public bool IsPlaying(string name) { return playing && name == clip; }
	}

	public struct AnimatorStateInfo
	{
		internal int hash;

		public int nameHash { get { return hash; } }
	}

	/// <summary>
	/// Holds parameters (a name and its hash are one parameter), speed and layer weights. It plays
	/// nothing: the current state is 0 until Play names one, as the host does for the animation system.
	/// </summary>
	public class Animator : Behaviour
	{
		public float speed = 1f;
		Dictionary<int, float> parameters = new Dictionary<int, float>();
		Dictionary<int, float> layerWeights = new Dictionary<int, float>();
		int state;

		/// <summary>A deterministic 32-bit hash (FNV-1a) of the name.</summary>
		public static int StringToHash(string name)
		{
			uint h = 2166136261;
			foreach (char c in name) h = (h ^ c) * 16777619;
			return (int)h;
		}

		public void Play(string stateName) { state = StringToHash(stateName); }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { hash = state }; }

		public float GetFloat(int id)
		{
			float v;
			return parameters.TryGetValue(id, out v) ? v : 0f;
		}

		public void SetFloat(int id, float value) { parameters[id] = value; }

		/// <summary>Moves toward the value, closing deltaTime / (dampTime + deltaTime) of the gap.</summary>
		public void SetFloat(int id, float value, float dampTime, float deltaTime)
		{
			float cur = GetFloat(id);
			parameters[id] = cur + (value - cur) * deltaTime / (dampTime + deltaTime);
		}

		public void SetBool(int id, bool value) { parameters[id] = value ? 1f : 0f; }
		public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
		public int GetInteger(int id) { return (int)GetFloat(id); }
		public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
		public void SetInteger(int id, int value) { parameters[id] = value; }
		public void SetInteger(string name, int value) { SetInteger(StringToHash(name), value); }
		public void SetLayerWeight(int layerIndex, float weight) { layerWeights[layerIndex] = weight; }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { G, M, P, T }

	/// <summary>Keys, mouse and axes as the host sets them; a press or release shows for one frame.</summary>
	public static class Input
	{
		static readonly HashSet<string> down = new HashSet<string>(), up = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static Vector3 mouse;

		public static Vector3 mousePosition { get { return mouse; } }

		public static float GetAxis(string axisName)
		{
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0f;
		}

		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString().ToLowerInvariant()); }
		public static bool GetKeyUp(string name) { return up.Contains(name); }
		public static bool GetMouseButtonDown(int button) { return down.Contains("mouse " + button); }
		public static bool GetMouseButtonUp(int button) { return up.Contains("mouse " + button); }

		internal static void Set(string name, bool pressed) { (pressed ? down : up).Add(name); }
		internal static void SetAxis(string name, float value) { axes[name] = Mathf.Clamp(value, -1f, 1f); }
		internal static void MoveMouse(float x, float y) { mouse = new Vector3(x, y, 0f); }

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
		}

		internal static void Reset()
		{
			EndFrame();
			axes.Clear();
			mouse = new Vector3(Camera.ScreenWidth / 2, Camera.ScreenHeight / 2, 0f);
		}
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; }

		/// <summary>Loads the named scene at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }

		/// <summary>Prints the page that the script asks a browser window to open.</summary>
		public static void ExternalEval(string script)
		{
			Match m = Regex.Match(script, @"window\.open\('([^']*)'");
			OpenURL(m.Success ? m.Groups[1].Value : script);
		}

		public static void OpenURL(string url) { Engine.Output("url " + url); }
	}

	public static class Screen
	{
		public static bool showCursor { get; set; }
	}

	public static class RenderSettings
	{
		public static Material skybox { get; set; }
	}

	public static class Debug
	{
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	/// <summary>
	/// Kept in a text file, one key a line, so values saved in one run are there in the next. The
	/// variable PLAYERPREFS_FILE names the file; by default it lies in the user's config folder.
	/// </summary>
	public static class PlayerPrefs
	{
		static string loadedFrom;
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();

		static string FilePath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
				if (!string.IsNullOrEmpty(path)) return path;
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "football-game", "PlayerPrefs.txt");
			}
		}

		static Dictionary<string, string> Values
		{
			get
			{
				string path = FilePath;
				if (path != loadedFrom)
				{
					loadedFrom = path;
					values.Clear();
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path))
						{
							string[] parts = line.Split('\t');
							if (parts.Length == 3) values[parts[0]] = parts[1] + parts[2];
						}
				}
				return values;
			}
		}

		/// <summary>Forgets what was read, so the next call reads the file again, as a new run does.</summary>
		internal static void Reload() { loadedFrom = null; }

		static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(loadedFrom)));
			List<string> lines = new List<string>();
			foreach (var pair in values) lines.Add(pair.Key + "\t" + pair.Value[0] + "\t" + pair.Value.Substring(1));
			File.WriteAllLines(loadedFrom, lines);
		}

		static string Get(string key, char type)
		{
			string v;
			return Values.TryGetValue(key, out v) && v[0] == type ? v.Substring(1) : null;
		}

		static void Set(string key, char type, string value)
		{
			Values[key] = type + value;
			Save();
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { return int.Parse(Get(key, 'I') ?? "0"); }
		public static string GetString(string key) { return Get(key, 'S') ?? ""; }
		public static void SetInt(string key, int value) { Set(key, 'I', value.ToString()); }
		public static void SetString(string key, string value) { Set(key, 'S', value); }

		public static void DeleteKey(string key)
		{
			if (Values.Remove(key)) Save();
		}
	}
}

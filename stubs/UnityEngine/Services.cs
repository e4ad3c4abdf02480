// Stand-in for the game engine's services: time, input, screen, log, application, device info,
// saved prefs (a file under persistentDataPath), resources (prefabs of the scene builder and text
// files beside the program), assets with no art (materials, textures, fonts, renderers,
// colliders), immediate-mode GUI and WWW (local files only: there is no network).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get { return EngineLoop.FrameTime * timeScale; } }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;
		internal static void Advance(float dt) { time += dt * timeScale; realtimeSinceStartup += dt; frameCount++; }
	}

	public static class Screen
	{
		public static int width = 912;
		public static int height = 684;
	}

	public enum KeyCode { None, Escape, Return, Space }

	public static class Input
	{
		private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		private static bool mouseHeld, mouseDown;
		public static Vector3 mousePosition;
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static float GetAxis(string axisName) { return 0f; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }

		/// <summary>The touch screen: a key is down for one frame, then up for the next.</summary>
		public static void PressKey(KeyCode key) { down.Add(key); }
		private static float drag;
		/// <summary>The touch screen: a finger down (moving dx a frame while held) or up.</summary>
		public static void SetMouse(bool held, float dx = 0f) { mouseDown = held && !mouseHeld; mouseHeld = held; drag = held ? dx : 0f; }
		internal static void EndFrame()
		{
			if (mouseHeld) mousePosition.x += drag;
			up.Clear();
			up.UnionWith(down);
			down.Clear();
			mouseDown = false;
		}
	}

	public static class Debug
	{
		/// <summary>Where log lines go: the console, or a test's own writer.</summary>
		public static TextWriter Writer = Console.Out;
		public static void Log(object message) { Writer.WriteLine(message); }
		public static void LogWarning(object message) { Writer.WriteLine(message); }
		public static void LogError(object message) { Writer.WriteLine(message); }
	}

	public enum SystemLanguage { Chinese, English, Indonesian, Unknown }

	public static class Application
	{
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static string persistentDataPath =
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MotorGame");
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
		/// <summary>The stand-in has one scene: it is built again at the end of the frame.</summary>
		public static void LoadLevel(int index) { EngineLoop.LoadLevel(); }
		public static void Quit() { PlayerPrefs.Save(); }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier = Environment.MachineName.ToLowerInvariant() + "-device";
		public static int processorCount { get { return Environment.ProcessorCount; } }
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, string> values;
		private static string loadedFrom;
		private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		private static Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFrom != FilePath)
				{
					loadedFrom = FilePath;
					values = File.Exists(FilePath)
						? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath))
						: new Dictionary<string, string>();
				}
				return values;
			}
		}
		public static string GetString(string key) { return GetString(key, string.Empty); }
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void DeleteAll() { Values.Clear(); }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values, Formatting.Indented));
		}
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset(string text) { this.text = text; }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		/// <summary>A prefab the scene builder registered, or a text file under Resources/ beside the program.</summary>
		public static Object Load(string path, Type type)
		{
			GameObject prefab = EngineLoop.Prefab(path);
			if (prefab != null && type.IsAssignableFrom(typeof(GameObject))) return prefab;
			if (!type.IsAssignableFrom(typeof(TextAsset))) return null;
			foreach (string ext in new[] { ".json", ".txt" })
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
				if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
			}
			return null;
		}
	}

	public class Material : Object
	{
		public int renderQueue = 2000;
		public readonly Dictionary<string, Vector2> textureOffsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string propertyName, Vector2 offset) { textureOffsets[propertyName] = offset; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	/// <summary>An image is only its bytes: there is no art and no decoder.</summary>
	public class Texture2D : Texture
	{
		internal byte[] bytes = new byte[0];
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public byte[] EncodeToPNG() { return bytes; }
	}

	public class Font : Object { }

	public class Renderer : Component
	{
		public Material material = new Material();
		public Material sharedMaterial { get { return material; } set { material = value; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public static class GUI
	{
		public static void Label(Rect position, string text) { }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Reads file:// addresses at once; any other address fails, as with no network.</summary>
	public class WWW
	{
		public readonly string url;
		public string error { get; private set; }
		public byte[] bytes { get; private set; }
		public bool isDone { get { return true; } }
		public WWW(string url)
		{
			this.url = url;
			string path = url.StartsWith("file://") ? url.Substring("file://".Length) : null;
			if (path != null && File.Exists(path)) bytes = File.ReadAllBytes(path);
			else error = path == null ? "Could not resolve host" : "Couldn't open file " + path;
		}
		public Texture2D texture { get { return new Texture2D(2, 2) { bytes = bytes ?? new byte[0], name = System.IO.Path.GetFileName(url) }; } }
	}
}

namespace UnityEngine
{
	/// <summary>A sound is only its name: there is no audio device.</summary>
	public class AudioClip : Object { }

	/// <summary>Keeps what it was told to play; nothing is heard.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void PlayOneShot(AudioClip sound) { }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
	}
}

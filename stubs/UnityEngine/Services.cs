// Stand-in for Unity (UnityEngine): Debug, Time, Application, PlayerPrefs, Resources, Screen, scenes and attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityStandIn;

namespace UnityEngine
{
	public class MissingReferenceException : Exception { public MissingReferenceException(string message) : base(message) { } }

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Debug
	{
		public static void Log(object message) { Engine.LogHandler(LogType.Log, message == null ? "Null" : message.ToString()); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Engine.LogHandler(LogType.Warning, message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Engine.LogHandler(LogType.Error, message == null ? "Null" : message.ToString()); }
		public static void LogException(Exception e) { Engine.LogHandler(LogType.Exception, e.ToString()); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float timeScale = 1f;
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		internal static void Reset() { time = 0; deltaTime = 0; timeScale = 1f; realtimeSinceStartup = 0; frameCount = 0; }
		/// <summary>
		/// Unity measures real elapsed time, but here every frame counts exactly Engine.FrameStep.
		/// It is multiplied by timeScale for deltaTime and time, and left unscaled for
		/// realtimeSinceStartup, which does not follow the wall clock.
		/// </summary>
		internal static void Advance()
		{
			deltaTime = Engine.FrameStep * timeScale;
			time += deltaTime;
			realtimeSinceStartup += Engine.FrameStep;
			frameCount++;
		}
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>
		/// The platform is always LinuxPlayer and internetReachability is always NotReachable,
		/// whatever the host; Unity reports the real platform and connection.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string persistentDataPath { get { return Engine.DataPath; } }
		public static string streamingAssetsPath { get { return Path.Combine(Engine.DataPath, "StreamingAssets"); } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }
		public static int targetFrameRate { get; set; }
		public static int loadedLevel { get { return Engine.LoadedScene; } }
		public static readonly List<string> OpenedUrls = new List<string>();
		/// <summary>
		/// Nothing is opened: the address is only recorded and logged, where Unity hands it to the
		/// system browser.
		/// </summary>
		public static void OpenURL(string url) { OpenedUrls.Add(url); Debug.Log("[Application.OpenURL] " + url); }
		public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
		public static AsyncOperation LoadLevelAsync(int index) { return Engine.RequestScene(index); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestScene(Engine.SceneIndex(name)); }
		// There is no renderer: a capture is a blank image of the screen's size, written where Unity writes it.
		public static void CaptureScreenshot(string fileName) { CaptureScreenshot(fileName, 1); }
		public static void CaptureScreenshot(string fileName, int superSize)
		{
			int k = Math.Max(1, superSize); // Unity: superSize multiplies the resolution
			Texture2D t = new Texture2D(Screen.width * k, Screen.height * k, TextureFormat.RGB24, false);
			t.ReadPixels(new Rect(0, 0, Screen.width * k, Screen.height * k), 0, 0);
			// As on the phone: the name is put under the persistent data path (the game passes "/EmmaTheCat/PhotoN.png").
			string path = fileName.StartsWith(Engine.DataPath) ? fileName : Path.Combine(Engine.DataPath, fileName.TrimStart('/'));
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, t.EncodeToPNG());
		}
		public static void Quit()
		{
			// As Unity quits: OnApplicationQuit, then every object is disabled and destroyed.
			Engine.CallAll("OnApplicationQuit", null);
			foreach (GameObject r in Engine.Roots()) Engine.DestroyNow(r);
			PlayerPrefs.Save();
			Engine.QuitRequested = true;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;
		static bool dirty;

		internal static void Load(string path)
		{
			values.Clear(); file = path; dirty = false;
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string key = Unescape(p[1]), v = Unescape(p[2]);
				if (p[0] == "i") values[key] = int.Parse(v, CultureInfo.InvariantCulture);
				else if (p[0] == "f") values[key] = float.Parse(v, CultureInfo.InvariantCulture);
				else values[key] = v;
			}
		}
		internal static void Flush()
		{
			if (!dirty || file == null) return;
			StringBuilder sb = new StringBuilder();
			foreach (var kv in values)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
			}
			File.WriteAllText(file, sb.ToString());
			dirty = false;
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}

		public static void SetInt(string key, int value) { values[key] = value; dirty = true; }
		public static void SetFloat(string key, float value) { values[key] = value; dirty = true; }
		public static void SetString(string key, string value) { values[key] = value ?? ""; dirty = true; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (values.Remove(key)) dirty = true; }
		public static void DeleteAll() { values.Clear(); dirty = true; }
		public static void Save() { Flush(); }
		// Not Unity's: lets the host list what is kept.
		public static IEnumerable<KeyValuePair<string, object>> All() { return values.OrderBy(kv => kv.Key, StringComparer.Ordinal).ToArray(); }
	}

	public class TextAsset : Object
	{
		readonly string content;
		public TextAsset(string text) { content = text; }
		public string text { get { return content; } }
		public byte[] bytes { get { return Encoding.UTF8.GetBytes(content); } }
		public override string ToString() { return content; }
	}

	public static class Resources
	{
		static List<string> folders;
		// Unity merges every Resources folder of the project; here they are those under src/.
		static IEnumerable<string> Folders()
		{
			if (folders != null) return folders;
			folders = new List<string>();
			string src = typeof(Resources).Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyMetadataAttribute), false)
				.Cast<System.Reflection.AssemblyMetadataAttribute>().Where(a => a.Key == "ProgramSrc").Select(a => a.Value).FirstOrDefault();
			if (src != null && Directory.Exists(src))
				folders.AddRange(Directory.GetDirectories(src, "Resources", SearchOption.AllDirectories).Where(f => !f.Contains(Path.DirectorySeparatorChar + "bin" + Path.DirectorySeparatorChar) && !f.Contains(Path.DirectorySeparatorChar + "obj" + Path.DirectorySeparatorChar)));
			return folders;
		}
		static readonly string[] textExtensions = { ".txt", ".xml", ".json", ".bytes", ".csv", ".html", ".htm", ".yaml" };
		static TextAsset LoadText(string path)
		{
			foreach (string f in Folders())
				foreach (string ext in textExtensions)
				{
					string file = Path.Combine(f, path + ext);
					if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
				}
			return null;
		}

		/// <summary>
		/// With no type, a path that matches no text, prefab or asset still yields a blank
		/// Texture2D; Unity's Load answers null for a path it does not find.
		/// </summary>
		public static Object Load(string path) { return (Object)LoadText(path) ?? (Object)Engine.Prefab(path) ?? Engine.Asset(path) ?? Placeholder(typeof(Texture2D), path); }
		public static Object Load(string path, Type type)
		{
			if (type == typeof(TextAsset)) return LoadText(path);
			if (type == typeof(GameObject)) return Engine.Prefab(path);
			Object asset = Engine.Asset(path);
			// For a missing path whose type has a placeholder (sprite, texture, material, audio
			// clip, font), this never gives null, unlike Unity.
			return asset != null && type.IsInstanceOfType(asset) ? asset : Placeholder(type, path);
		}
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		/// <summary>
		/// Nothing is unloaded, and the operation is already done when it is returned.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1f }; }

		// Art is blank: a placeholder named after its path.
		static Object Placeholder(Type type, string path)
		{
			string n = Path.GetFileName(path);
			if (type == typeof(Sprite)) { Texture2D t = new Texture2D(4, 4) { name = n }; return Sprite.Create(t, new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f)); }
			if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(4, 4) { name = n };
			if (type == typeof(Material)) return new Material((Shader)null) { name = n };
			if (type == typeof(AudioClip)) return new AudioClip { name = n };
			if (type == typeof(Font)) return new Font { name = n };
			return null;
		}
	}

	public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }
	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen
	{
		/// <summary>
		/// These are plain fields fixed at 1280×720, and any code may overwrite them; in Unity they
		/// are read-only properties that give the real screen size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
		public static ScreenOrientation orientation { get; set; }
		public static int sleepTimeout { get; set; }
	}

	public static class SystemInfo
	{
		public static string deviceName { get { return Environment.MachineName; } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
	}

	public static class JsonUtility
	{
		/// <summary>
		/// Unity's JsonUtility writes public fields and [SerializeField] private fields but no
		/// properties. This serializer, with IncludeFields set, also writes public properties and
		/// ignores the SerializeField attribute.
		/// </summary>
		static readonly System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };
		public static string ToJson(object obj) { return System.Text.Json.JsonSerializer.Serialize(obj, obj.GetType(), options); }
		public static T FromJson<T>(string json) { return System.Text.Json.JsonSerializer.Deserialize<T>(json, options); }
	}

	public static class Caching { public static bool ready { get { return true; } } }

	public static class RenderSettings { public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f); }

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
	}

	// Unity 4's iOS speaker switch; there is no device.
	public static class iPhoneSpeaker { public static void ForceToSpeaker() { } }

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public class PropertyAttribute : Attribute { }
	public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
	public class SpaceAttribute : PropertyAttribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
	public class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
	public class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
	public class HideInInspector : Attribute { }
	public class SerializeField : Attribute { }
	public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get { return Engine.LoadedSceneName; } }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene(); }
		public static void LoadScene(int index) { Engine.RequestScene(index); }
		public static void LoadScene(string name) { Engine.RequestScene(Engine.SceneIndex(name)); }
		public static AsyncOperation LoadSceneAsync(int index) { return Engine.RequestScene(index); }
		public static AsyncOperation LoadSceneAsync(string name) { return Engine.RequestScene(Engine.SceneIndex(name)); }
	}
}

// Stand-in for the game engine's platform services: Time, Application, PlayerPrefs, Resources, Screen, SystemInfo, QualitySettings, Debug, Input, WWW, AndroidJavaClass.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, unscaledDeltaTime, time, unscaledTime;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount;
		internal static void Reset() { deltaTime = unscaledDeltaTime = time = unscaledTime = 0; timeScale = 1; fixedDeltaTime = 0.02f; frameCount = 0; }
	}

	public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown }

	public static class Application
	{
		public static string loadedLevelName = "";
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
		public static string persistentDataPath { get { return Path.Combine(dataPath, "PersistentData"); } }

		/// <summary>The language of this machine's LANG (e.g. es_ES.UTF-8 is Spanish), English when unset or unknown.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				if (Host.Language.HasValue) return Host.Language.Value;
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				int i = Array.IndexOf(languageCodes, lang.Split('_', '.', '-')[0].ToLowerInvariant());
				if (i >= 0) return languages[i];
				return SystemLanguage.English;
			}
		}

		static readonly string[] languageCodes = { "es", "ca", "en", "fr", "hu", "nl", "de", "zh", "it", "ar", "pt", "lv", "tr", "ja" };
		static readonly SystemLanguage[] languages = { SystemLanguage.Spanish, SystemLanguage.Catalan, SystemLanguage.English, SystemLanguage.French, SystemLanguage.Hungarian, SystemLanguage.Dutch, SystemLanguage.German, SystemLanguage.Chinese, SystemLanguage.Italian, SystemLanguage.Arabic, SystemLanguage.Portuguese, SystemLanguage.Latvian, SystemLanguage.Turkish, SystemLanguage.Japanese };

		/// <summary>Destroys every root object not kept with DontDestroyOnLoad and sets the level name (at the end of the frame when called from a script).</summary>
		public static void LoadLevel(string name)
		{
			if (Host.inFrame) Host.pendingLevel = name; else Host.LoadLevel(name);
		}

		/// <summary>No browser here: prints the address.</summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		/// <summary>Sends OnApplicationQuit to every script and saves PlayerPrefs.</summary>
		public static void Quit()
		{
			Host.Broadcast("OnApplicationQuit", null);
			PlayerPrefs.Save();
			Host.QuitRequested = true;
		}
	}

	/// <summary>Kept in a file under persistentDataPath, so a second start sees the first one's data.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> data;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, object> Data
		{
			get
			{
				if (data != null) return data;
				data = new Dictionary<string, object>();
				// Each value is kept with its type: an int, a float ("f" before its digits) or a string ("s").
				if (File.Exists(FilePath))
					foreach (KeyValuePair<string, string> kv in JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)))
						data[kv.Key] = kv.Value[0] == 's' ? kv.Value.Substring(1) : kv.Value[0] == 'f' ? (object)float.Parse(kv.Value.Substring(1), CultureInfo.InvariantCulture) : int.Parse(kv.Value, CultureInfo.InvariantCulture);
				return data;
			}
		}

		internal static void Reload(bool keepSavedData)
		{
			data = null;
			if (!keepSavedData && File.Exists(FilePath)) File.Delete(FilePath);
		}

		public static void SetInt(string key, int value) { Data[key] = value; }
		public static void SetFloat(string key, float value) { Data[key] = value; }
		public static void SetString(string key, string value) { Data[key] = value ?? ""; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return Data.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return Data.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return Data.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static bool HasKey(string key) { return Data.ContainsKey(key); }
		public static void DeleteKey(string key) { Data.Remove(key); }
		public static void DeleteAll() { Data.Clear(); }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			var file = new Dictionary<string, string>();
			foreach (KeyValuePair<string, object> kv in Data)
				file[kv.Key] = kv.Value is string ? "s" + kv.Value : kv.Value is float ? "f" + ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : ((int)kv.Value).ToString(CultureInfo.InvariantCulture);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(file));
		}
	}

	public class TextAsset : Object
	{
		[NonSerialized] string m_Text = "";
		public TextAsset() { }
		public TextAsset(string text) { m_Text = text; }
		public string text { get { return m_Text; } }
		public override string ToString() { return m_Text; }
	}

	/// <summary>Loads from the build output's Resources folder: .txt/.json as TextAsset, a .prefab placeholder as an empty GameObject named after the file.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object asset;
			if (loaded.TryGetValue(path, out asset)) return asset;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string name = Path.GetFileName(path);
			foreach (string ext in new[] { ".txt", ".json", ".bytes" })
				if (File.Exists(file + ext)) asset = new TextAsset(File.ReadAllText(file + ext)) { name = name };
			if (asset == null && File.Exists(file + ".prefab")) asset = new GameObject(name, false);
			if (asset != null) loaded[path] = asset;
			return asset;
		}
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
		public static void SetResolution(int w, int h, bool fullScreen) { width = w; height = h; }
		internal static void Reset() { width = 1920; height = 1080; }
	}

	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	/// <summary>This machine's values.</summary>
	public static class SystemInfo
	{
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }
		public static string deviceModel { get { return Environment.MachineName + " (" + RuntimeInformation.OSArchitecture + ")"; } }
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
	}

	public static class QualitySettings
	{
		internal static int level;
		public static void SetQualityLevel(int index) { level = index; }
		public static int GetQualityLevel() { return level; }
	}

	/// <summary>The engine's log goes to standard error, so standard output shows only what the host prints.</summary>
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public enum KeyCode { Return, Space, R, Y, RightArrow, LeftArrow }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
	}

	/// <summary>Reads what the host set: keys pressed or released this frame, axes, mouse buttons, touches and pad names.</summary>
	public static class Input
	{
		internal static HashSet<KeyCode> pendingDown = new HashSet<KeyCode>(), pendingUp = new HashSet<KeyCode>();
		static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static Dictionary<int, bool> mouse = new Dictionary<int, bool>();
		internal static Touch[] touches = new Touch[0];
		internal static string[] joysticks = new string[0];

		internal static void BeginFrame()
		{
			down = new HashSet<KeyCode>(pendingDown); up = new HashSet<KeyCode>(pendingUp);
			pendingDown.Clear(); pendingUp.Clear();
		}
		internal static void EndFrame() { down.Clear(); up.Clear(); }
		internal static void Reset()
		{
			pendingDown.Clear(); pendingUp.Clear(); down.Clear(); up.Clear();
			axes.Clear(); mouse.Clear(); touches = new Touch[0]; joysticks = new string[0];
		}

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static bool GetMouseButton(int button) { bool v; return mouse.TryGetValue(button, out v) && v; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static string[] GetJoystickNames() { return (string[])joysticks.Clone(); }
	}

	/// <summary>A real download over HTTP (through the proxy that HttpClient.DefaultProxy or the machine sets), with its progress.</summary>
	public class WWW : IDisposable
	{
		volatile bool m_Done;
		float m_Progress;

		public WWW(string url)
		{
			Task.Run(async () =>
			{
				try
				{
					using (var client = new HttpClient())
					using (HttpResponseMessage response = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead))
					using (Stream s = await response.EnsureSuccessStatusCode().Content.ReadAsStreamAsync())
					{
						long total = response.Content.Headers.ContentLength ?? -1, read = 0;
						var chunk = new byte[8192];
						int n;
						while ((n = await s.ReadAsync(chunk, 0, chunk.Length)) > 0)
						{
							read += n;
							if (total > 0) m_Progress = (float)read / total;
						}
					}
				}
				catch (Exception e) { Debug.LogError("WWW " + url + ": " + e.Message); }
				m_Progress = 1f;
				m_Done = true;
			});
		}

		public bool isDone { get { return m_Done; } }
		public float progress { get { return m_Progress; } }
		/// <summary>Escapes a text for a URL, spaces as '+'.</summary>
		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
		/// <summary>The download's own connection is closed when it ends; nothing else is held.</summary>
		public void Dispose() { }
	}

	/// <summary>No Java VM here: keeps the class name it was made for.</summary>
	public class AndroidJavaClass
	{
		internal readonly string className;
		public AndroidJavaClass(string className) { this.className = className; }
	}
}

// Stand-in for Unity's platform services: Application, Screen, SystemInfo, Input (keys fed by
// EnginePlayer), PlayerPrefs (a file in EnginePlayer.PersistentDataPath), Debug (the console),
// JsonUtility (System.Text.Json over public and [SerializeField] fields), Handheld, Social
// (never signed in), AndroidJavaClass/Object (no Android here: they hold nothing).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum SystemLanguage { Chinese = 6, English = 10, Japanese = 22, Korean = 23, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
	public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }
	public enum DeviceType { Unknown, Handheld, Console, Desktop }
	public enum LogType { Error, Assert, Warning, Log, Exception }
	public enum KeyCode { None = 0, Return = 13, Escape = 27, Space = 32, Mouse0 = 323 }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		/// <summary>
		/// Always Android here, unlike Unity, which reports the platform it runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static int targetFrameRate { get; set; } = -1;
		public static string productName { get; set; } = "WelriMex";
		public static string version { get; set; } = "1.0.0";
		public static string dataPath { get { return EnginePlayer.DataPath; } }

		public static void OpenURL(string url)
		{
			// Only prints the address, while Unity opens it.
			Console.WriteLine("[OpenURL] " + url);
		}

		public static void Quit()
		{
			if (!EnginePlayer.HasQuit)
			{
				Engine.SendToAll("OnApplicationQuit");
				PlayerPrefs.Save();
				EnginePlayer.HasQuit = true;
			}
		}

		internal static void Log(string message, string stackTrace, LogType type)
		{
			(type == LogType.Log ? Console.Out : Console.Error).WriteLine((type == LogType.Log ? "" : "[" + type + "] ") + message
				+ (type == LogType.Exception ? "\n" + stackTrace : ""));
			logMessageReceived?.Invoke(message, stackTrace ?? "", type);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Application.Log(message?.ToString() ?? "Null", null, LogType.Log); }
		public static void LogWarning(object message) { Application.Log(message?.ToString() ?? "Null", null, LogType.Warning); }
		public static void LogError(object message) { Application.Log(message?.ToString() ?? "Null", null, LogType.Error); }
		public static void LogException(Exception exception) { Application.Log(exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception); }
	}

	public static class Screen
	{
		/// <summary>
		/// Settable defaults here, while Unity's width and height are read-only and report the real
		/// screen.
		/// </summary>
		public static int width { get; set; } = 720;
		public static int height { get; set; } = 1280;
		public static float dpi { get { return 320f; } }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get
			{
				// Hashes the machine name, so the value stays the same across runs on one machine,
				// while Unity takes a device identifier.
				byte[] hash = System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes("standin:" + Environment.MachineName));
				return Convert.ToHexString(hash).ToLowerInvariant();
			}
		}

		public static DeviceType deviceType { get { return DeviceType.Handheld; } }
		public static int systemMemorySize { get { return 4096; } }
		public static string operatingSystem { get { return "Android OS (stand-in)"; } }
		public static string deviceName { get { return "stand-in"; } }
		public static string deviceModel { get { return "stand-in player"; } }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> s_down = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; set; }

		internal static void Press(KeyCode key)
		{
			s_down.Add(key);
		}

		internal static void EndFrame()
		{
			s_down.Clear();
		}

		/// <summary>
		/// True only until the next EndFrame clears the set, not for as long as a key is held as in
		/// Unity.
		/// </summary>
		public static bool GetKey(KeyCode key) { return s_down.Contains(key); }
		public static bool GetMouseButton(int button) { return s_down.Contains(KeyCode.Mouse0 + button); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_values;
		static string s_file;

		static Dictionary<string, object> Values
		{
			get
			{
				string file = Path.Combine(EnginePlayer.PersistentDataPath, "PlayerPrefs.json");
				if (s_values == null || s_file != file)
				{
					s_file = file;
					s_values = new Dictionary<string, object>();
					if (File.Exists(file))
					{
						foreach (KeyValuePair<string, JsonElement> p in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)))
						{
							// Numbers with no decimal point load as ints, so a float saved as a
							// whole value, such as 3, comes back as an int that GetInt returns.
							s_values[p.Key] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString()
								: p.Value.TryGetInt32(out int i) && !p.Value.GetRawText().Contains('.') ? (object)i : p.Value.GetSingle();
						}
					}
				}
				return s_values;
			}
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			// Each set rewrites the file at once, while Unity keeps changes in memory until Save
			// or quit.
			Save();
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return Values.TryGetValue(key, out object v) && (v is float || v is int) ? Convert.ToSingle(v) : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void DeleteKey(string key)
		{
			Values.Remove(key);
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		public static void Save()
		{
			Directory.CreateDirectory(EnginePlayer.PersistentDataPath);
			File.WriteAllText(Path.Combine(EnginePlayer.PersistentDataPath, "PlayerPrefs.json"), JsonSerializer.Serialize(Values));
		}
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions s_options = new JsonSerializerOptions
		{
			NumberHandling = JsonNumberHandling.AllowReadingFromString,
			TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { SerializedFields } },
		};

		static readonly JsonSerializerOptions s_pretty = new JsonSerializerOptions(s_options) { WriteIndented = true };

		static void SerializedFields(JsonTypeInfo info)
		{
			if (info.Kind != JsonTypeInfoKind.Object)
			{
				return;
			}
			info.Properties.Clear();
			for (Type t = info.Type; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// There is no check for [Serializable] on a field's type, which Unity requires
					// of nested classes.
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
					{
						JsonPropertyInfo p = info.CreateJsonPropertyInfo(f.FieldType, f.Name);
						p.Get = f.GetValue;
						p.Set = f.SetValue;
						info.Properties.Add(p);
					}
				}
			}
		}

		public static string ToJson(object obj, bool prettyPrint = false)
		{
			return obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? s_pretty : s_options);
		}

		public static T FromJson<T>(string json)
		{
			return string.IsNullOrEmpty(json) ? default(T) : JsonSerializer.Deserialize<T>(json, s_options);
		}
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
		}
	}

	public static class GUIUtility
	{
		/// <summary>
		/// A string in memory, not the system clipboard that Unity uses.
		/// </summary>
		public static string systemCopyBuffer { get; set; } = "";
	}

	public static class GUILayout
	{
		public static void Space(float pixels)
		{
		}
	}

	// No Android here: Java objects hold nothing and every call returns the default.
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args)
		{
		}

		public void CallStatic(string methodName, params object[] args) { }
		public T GetStatic<T>(string fieldName) { return default(T); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}

	// Unity's Social API; the default platform is never signed in.
	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new Local();

		public static ILocalUser localUser
		{
			get { return Active.localUser; }
		}

		class Local : ISocialPlatform, ILocalUser
		{
			public ILocalUser localUser { get { return this; } }
			public bool authenticated { get { return false; } }
			public void Authenticate(Action<bool> callback) { callback?.Invoke(false); }
			public void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback?.Invoke(false); }
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
	}

	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
	}
}

// Stand-in of the Unity 4 engine's time, storage, resources and platform classes for running the game's scripts here (not the engine).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// time, deltaTime and smoothDeltaTime follow timeScale; unscaledDeltaTime does not.
	/// </summary>
	public static class Time
	{
		public static float timeScale = 1f;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float unscaledDeltaTime { get; private set; }

		internal static void Advance(float deltaTime)
		{
			unscaledDeltaTime = deltaTime;
			Time.deltaTime = deltaTime * timeScale;
			time += Time.deltaTime;
		}

		internal static void Reset()
		{
			time = deltaTime = unscaledDeltaTime = 0f;
			timeScale = 1f;
		}
	}

	public class WaitForSeconds
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> m_Values = new Dictionary<string, object>();

		public static void SetString(string key, string value)
		{
			m_Values[key] = value;
		}

		public static string GetString(string key)
		{
			object value;
			return m_Values.TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void SetInt(string key, int value)
		{
			m_Values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return m_Values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			m_Values.Remove(key);
		}
	}

	public enum SystemLanguage { English, Japanese, French, German, Portuguese, Chinese, Russian, Spanish, Korean, Unknown }

	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, IPhonePlayer, Android, LinuxPlayer }

	public static class Application
	{
		static readonly string[] m_LanguageCodes = { "en", "ja", "fr", "de", "pt", "zh", "ru", "es", "ko" };

		/// <summary>
		/// This machine's language, from the language code of the LANG environment variable.
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string code = (Environment.GetEnvironmentVariable("LANG") ?? "").Split('_', '.')[0];
				int index = Array.IndexOf(m_LanguageCodes, code);
				return index < 0 ? SystemLanguage.Unknown : (SystemLanguage)index;
			}
		}

		/// <summary>
		/// The folder that holds Resources/: the program's own folder.
		/// </summary>
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

		public static string persistentDataPath { get { return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData); } }

		public static RuntimePlatform platform
		{
			get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>
		/// The text asset Resources/path.* under dataPath; null when there is none.
		/// </summary>
		public static Object Load(string path)
		{
			string folder = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path));
			string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
			if (files.Length == 0)
				return null;
			return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(files[0]) };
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
			Console.Error.WriteLine(message);
		}
	}

	/// <summary>
	/// The Android player is not rebuilt: its UnityPlayer class holds one currentActivity object
	/// for the running activity.
	/// </summary>
	public class AndroidJavaObject : IDisposable
	{
		static Dictionary<string, object> m_Statics = new Dictionary<string, object>
		{
			{ "com.unity3d.player.UnityPlayer.currentActivity", new AndroidJavaObject("android.app.Activity") },
		};

		string m_ClassName;

		public AndroidJavaObject(string className)
		{
			m_ClassName = className;
		}

		public T GetStatic<T>(string fieldName)
		{
			object value;
			return m_Statics.TryGetValue(m_ClassName + "." + fieldName, out value) ? (T)value : default(T);
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}

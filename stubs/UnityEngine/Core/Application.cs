// Stand-in for UnityEngine's Application (Unity engine is not available here): a Linux desktop player
// whose data folder is the repo's Assets folder; Quit, OpenURL and LoadLevel go to the host (Player).
using System;
using System.IO;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public enum LogType
	{
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4,
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		OSXWebPlayer = 3,
		OSXDashboardPlayer = 4,
		WindowsWebPlayer = 5,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13,
		LinuxEditor = 16,
		WebGLPlayer = 17,
	}

	public enum SystemLanguage
	{
		Afrikaans = 0,
		Arabic = 1,
		Basque = 2,
		Belarusian = 3,
		Bulgarian = 4,
		Catalan = 5,
		Chinese = 6,
		Czech = 7,
		Danish = 8,
		Dutch = 9,
		English = 10,
		Estonian = 11,
		Faroese = 12,
		Finnish = 13,
		French = 14,
		German = 15,
		Greek = 16,
		Hebrew = 17,
		Hungarian = 18,
		Hugarian = 18,
		Icelandic = 19,
		Indonesian = 20,
		Italian = 21,
		Japanese = 22,
		Korean = 23,
		Latvian = 24,
		Lithuanian = 25,
		Norwegian = 26,
		Polish = 27,
		Portuguese = 28,
		Romanian = 29,
		Russian = 30,
		SerboCroatian = 31,
		Slovak = 32,
		Slovenian = 33,
		Spanish = 34,
		Swedish = 35,
		Thai = 36,
		Turkish = 37,
		Ukrainian = 38,
		Vietnamese = 39,
		ChineseSimplified = 40,
		ChineseTraditional = 41,
		Unknown = 42,
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		/// <summary>Every Debug message (and exception caught in a message) as it is logged.</summary>
		public static event LogCallback logMessageReceived;

		/// <summary>The scenes in the build; the host's scene is "Main".</summary>
		static readonly string[] s_Levels = { "Main" };

		public static string dataPath
		{
			get { return (Player.DataPath ?? string.Empty).Replace('\\', '/').TrimEnd('/'); }
		}

		public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }

		/// <summary>The PlayerPrefs folder (env GAME_PREFS_DIR), so each test keeps its own files.</summary>
		public static string persistentDataPath { get { return PlayerPrefs.Folder.Replace('\\', '/'); } }

		public static string temporaryCachePath { get { return Path.Combine(Path.GetTempPath(), "RunnerGame").Replace('\\', '/'); } }

		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static bool isMobilePlatform { get { return false; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static string version { get { return "1.0"; } }
		public static string productName { get { return "RunnerGame"; } }
		public static string unityVersion { get { return "5.6.0f3"; } }
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }

		public static string loadedLevelName { get; private set; } = "Main";
		public static int loadedLevel { get; private set; }
		public static int levelCount { get { return s_Levels.Length; } }
		public static bool isLoadingLevel { get { return Engine.s_PendingLevel != null; } }

		/// <summary>Sends OnApplicationQuit to the scene's behaviours and asks the host to stop (Player.QuitRequested).</summary>
		public static void Quit()
		{
			Engine.Quit();
		}

		public static void OpenURL(string url)
		{
			Action<string> handler = Player.OpenURLHandler;
			if (handler != null) handler(url);
		}

		/// <summary>At the end of this frame the scene is cleared (but DontDestroyOnLoad objects) and the host builds the level.</summary>
		public static void LoadLevel(string name)
		{
			Engine.s_PendingLevel = name;
		}

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= s_Levels.Length)
			{
				Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			LoadLevel(s_Levels[index]);
		}

		internal static void LevelLoaded(string name)
		{
			loadedLevelName = name;
			loadedLevel = Array.IndexOf(s_Levels, name);
		}

		internal static void Log(string condition, string stackTrace, LogType type)
		{
			LogCallback callback = logMessageReceived;
			if (callback != null) callback(condition, stackTrace, type);
		}

		internal static void Reset()
		{
			targetFrameRate = -1;
			runInBackground = false;
			loadedLevelName = s_Levels[0];
			loadedLevel = 0;
		}
	}
}

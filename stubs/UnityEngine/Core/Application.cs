// Stand-in for UnityEngine's Application (Unity engine is not available here): a Linux desktop player
// whose data folder is the repo's Assets folder; Quit, OpenURL and LoadLevel go to the host (Player).
using System;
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
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13,
	}

	public enum SystemLanguage
	{
		Chinese = 6,
		English = 10,
		Japanese = 22,
		Korean = 23,
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		/// <summary>Every Debug message (and exception caught in a message) as it is logged.</summary>
		public static event LogCallback logMessageReceived;

		public static string dataPath
		{
			get { return (Player.DataPath ?? string.Empty).Replace('\\', '/').TrimEnd('/'); }
		}

		/// <summary>The PlayerPrefs folder (env GAME_PREFS_DIR), so each test keeps its own files.</summary>
		public static string persistentDataPath { get { return PlayerPrefs.Folder.Replace('\\', '/'); } }

		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static bool isEditor { get { return false; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static string version { get { return "1.0"; } }
		public static int targetFrameRate { get; set; } = -1;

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

		internal static void Log(string condition, string stackTrace, LogType type)
		{
			LogCallback callback = logMessageReceived;
			if (callback != null) callback(condition, stackTrace, type);
		}

		internal static void Reset()
		{
			targetFrameRate = -1;
		}
	}
}

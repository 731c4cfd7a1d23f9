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

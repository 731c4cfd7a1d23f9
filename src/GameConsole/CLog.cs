/*
 * The game's log. Everything goes to UnityEngine.Debug (stderr on the stand-in). Plain logs and
 * warnings are dropped in a Live build; errors are always written.
 */
using UnityEngine;

namespace GameConsole
{
	public static class CLog
	{
		/// <summary>
		/// Set by GameMode.Awake from its BuildID.
		/// </summary>
		public static eBuildType BUILD_VER { get; set; }

		static bool IsVerbose
		{
			get { return BUILD_VER != eBuildType.Live; }
		}

		public static void Log(string Message)
		{
			if (IsVerbose)
				Debug.Log(Message);
		}

		/// <summary>
		/// Context is the object the message is about (may be null); it is named after the message.
		/// </summary>
		public static void Log(string Message, object Context)
		{
			if (IsVerbose)
				Debug.Log(Context != null ? Message + " (" + Context.ToString() + ")" : Message);
		}

		public static void LogWarning(string Message)
		{
			if (IsVerbose)
				Debug.LogWarning(Message);
		}

		public static void LogError(string Message)
		{
			Debug.LogError(Message);
		}

		public static void LogError(string Message, string Tag)
		{
			Debug.LogError("[" + Tag + "] " + Message);
		}
	}

	/// <summary>
	/// Platform and service traces; written in every build.
	/// </summary>
	public static class Trace
	{
		public static void Log(string Message)
		{
			Debug.Log(Message);
		}

		public static void LogError(string Message)
		{
			Debug.LogError(Message);
		}
	}
}

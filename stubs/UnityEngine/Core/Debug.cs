// Stand-in for UnityEngine's Debug (Unity engine is not available here): the log goes to stderr and to
// Application.logMessageReceived.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		internal static void Write(LogType type, object message, string stackTrace)
		{
			string text = message == null ? "Null" : message.ToString();
			string prefix;
			switch (type)
			{
				case LogType.Warning: prefix = "Warning: "; break;
				case LogType.Error: prefix = "Error: "; break;
				case LogType.Assert: prefix = "Assert: "; break;
				case LogType.Exception: prefix = "Exception: "; break;
				default: prefix = string.Empty; break;
			}
			Console.Error.WriteLine(prefix + text);
			Application.Log(text, stackTrace ?? string.Empty, type);
		}

		/// <summary>
		/// Log, LogWarning and LogError pass logMessageReceived an empty stack trace here, where
		/// Unity normally passes the script call stack.
		/// </summary>
		public static void Log(object message) { Write(LogType.Log, message, null); }
		public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
		public static void LogError(object message) { Write(LogType.Error, message, null); }

		public static void LogException(Exception exception)
		{
			Console.Error.WriteLine("Exception: " + exception);
			Application.Log(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? string.Empty, LogType.Exception);
		}

		public static void LogException(Exception exception, Object context) { LogException(exception); }
	}
}

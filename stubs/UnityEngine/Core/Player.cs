// Stand-in for the Unity player itself (Unity engine is not available here): what the host calls to
// run frames, feed input and reset the engine between runs.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine.StandIn
{
	public static class Player
	{
		/// <summary>Application.dataPath: the repo's Assets folder (env GAME_DATA_PATH, else the first "Assets" folder up from the program).</summary>
		public static string DataPath = DefaultDataPath();

		/// <summary>Application.LoadLevel(name) calls this at the end of the frame, after the old scene is gone.</summary>
		public static Action<string> LoadLevelHandler;

		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested;

		/// <summary>Application.OpenURL calls this.</summary>
		public static Action<string> OpenURLHandler;

		static string DefaultDataPath()
		{
			string env = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
			if (!string.IsNullOrEmpty(env)) return env;
			foreach (string start in new[] { AppContext.BaseDirectory, Environment.CurrentDirectory })
			{
				for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
				{
					string assets = Path.Combine(dir.FullName, "Assets");
					if (Directory.Exists(assets)) return assets;
				}
			}
			return Path.Combine(AppContext.BaseDirectory, "Assets");
		}

		/// <summary>Destroys every scene object and clears the engine's state (time, input, invokes, coroutines, loaded assets); re-reads PlayerPrefs.</summary>
		public static void Reset()
		{
			Engine.Reset();
		}

		/// <summary>
		/// One frame: time, physics step, Start, Update, answers posted by plugins, Invoke and coroutines, LateUpdate, the render
		/// pass, OnGUI, end-of-frame coroutines, pending destroys, a pending level load, then this
		/// frame's input edges are cleared.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Engine.Frame(deltaTime);
		}

		/// <summary>OnApplicationPause(paused) to every behaviour of the active scene.</summary>
		public static void SendApplicationPause(bool paused)
		{
			Engine.SendToAll("OnApplicationPause", paused, true);
		}

		/// <summary>A touch/left button press at the screen position, seen by Input during the next frame.</summary>
		public static void MouseDown(Vector3 screenPos)
		{
			Input.MouseDown(0, screenPos);
		}

		public static void MouseUp(Vector3 screenPos)
		{
			Input.MouseUp(0, screenPos);
		}

		/// <summary>GetKeyDown during the next frame, GetKey until KeyUp.</summary>
		public static void KeyDown(KeyCode key)
		{
			Input.KeyDown(key);
		}

		public static void KeyUp(KeyCode key)
		{
			Input.KeyUp(key);
		}

		/// <summary>Input.inputString for the next frame (what GUI.TextField takes in).</summary>
		public static void TypeText(string text)
		{
			Input.TypeText(text);
		}

		/// <summary>Every scene GameObject, active or not, depth first from the root objects.</summary>
		public static IEnumerable<GameObject> SceneObjects()
		{
			return Engine.SceneObjects(false);
		}
	}
}

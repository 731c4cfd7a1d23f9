// Stand-in for UnityEngine's Input (Unity engine is not available here): what the host sent for this
// frame (Player.MouseDown/KeyDown/TypeText...); the Down/Up edges last one frame. No touch screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4,
	}

	public struct Touch
	{
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
		static readonly bool[] s_MouseHeld = new bool[7];
		static readonly bool[] s_MouseDown = new bool[7];
		static readonly bool[] s_MouseUp = new bool[7];
		static string s_InputString = string.Empty;

		public static Vector3 mousePosition { get; private set; }
		public static string inputString { get { return s_InputString; } }

		public static int touchCount { get { return 0; } }

		public static Touch GetTouch(int index)
		{
			throw new ArgumentException("Index out of bounds.");
		}

		public static bool GetKeyDown(KeyCode key)
		{
			int button = MouseButtonOf(key);
			return button >= 0 ? s_MouseDown[button] : s_Down.Contains(key);
		}

		static int MouseButtonOf(KeyCode key)
		{
			return key >= KeyCode.Mouse0 && key <= KeyCode.Mouse6 ? key - KeyCode.Mouse0 : -1;
		}

		public static bool GetMouseButtonDown(int button) { return Valid(button) && s_MouseDown[button]; }
		public static bool GetMouseButtonUp(int button) { return Valid(button) && s_MouseUp[button]; }

		static bool Valid(int button)
		{
			if (button < 0 || button >= s_MouseHeld.Length) throw new ArgumentException("Invalid mouse button index.");
			return true;
		}

		// ------------------------------------------------------------------ fed by the host (Player)

		internal static void MouseDown(int button, Vector3 position)
		{
			// mousePosition changes only when the host sends a button press or release, so between
			// clicks it keeps the last click position, whereas Unity updates it every frame to
			// where the pointer is.
			mousePosition = position;
			s_MouseDown[button] = true;
			s_MouseHeld[button] = true;
		}

		internal static void MouseUp(int button, Vector3 position)
		{
			mousePosition = position;
			s_MouseUp[button] = true;
			s_MouseHeld[button] = false;
		}

		internal static void KeyDown(KeyCode key)
		{
			s_Down.Add(key);
			s_Held.Add(key);
			if (key == KeyCode.Return || key == KeyCode.KeypadEnter) s_InputString += "\n";
			else if (key == KeyCode.Backspace) s_InputString += "\b";
		}

		internal static void KeyUp(KeyCode key)
		{
			s_Up.Add(key);
			s_Held.Remove(key);
		}

		internal static void TypeText(string text)
		{
			s_InputString += text ?? string.Empty;
		}

		/// <summary>Clears this frame's edges and typed text.</summary>
		internal static void EndFrame()
		{
			s_Down.Clear();
			s_Up.Clear();
			Array.Clear(s_MouseDown, 0, s_MouseDown.Length);
			Array.Clear(s_MouseUp, 0, s_MouseUp.Length);
			s_InputString = string.Empty;
		}

		internal static void Reset()
		{
			EndFrame();
			s_Held.Clear();
			Array.Clear(s_MouseHeld, 0, s_MouseHeld.Length);
			mousePosition = Vector3.zero;
		}
	}

	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Clear = 12,
		Return = 13,
		Pause = 19,
		Escape = 27,
		Space = 32,
		Exclaim = 33,
		DoubleQuote = 34,
		Hash = 35,
		Dollar = 36,
		Percent = 37,
		Ampersand = 38,
		Quote = 39,
		LeftParen = 40,
		RightParen = 41,
		Asterisk = 42,
		Plus = 43,
		Comma = 44,
		Minus = 45,
		Period = 46,
		Slash = 47,
		Alpha0 = 48,
		Alpha1 = 49,
		Alpha2 = 50,
		Alpha3 = 51,
		Alpha4 = 52,
		Alpha5 = 53,
		Alpha6 = 54,
		Alpha7 = 55,
		Alpha8 = 56,
		Alpha9 = 57,
		Colon = 58,
		Semicolon = 59,
		Less = 60,
		Equals = 61,
		Greater = 62,
		Question = 63,
		At = 64,
		LeftBracket = 91,
		Backslash = 92,
		RightBracket = 93,
		Caret = 94,
		Underscore = 95,
		BackQuote = 96,
		A = 97,
		B = 98,
		C = 99,
		D = 100,
		E = 101,
		F = 102,
		G = 103,
		H = 104,
		I = 105,
		J = 106,
		K = 107,
		L = 108,
		M = 109,
		N = 110,
		O = 111,
		P = 112,
		Q = 113,
		R = 114,
		S = 115,
		T = 116,
		U = 117,
		V = 118,
		W = 119,
		X = 120,
		Y = 121,
		Z = 122,
		Delete = 127,
		Keypad0 = 256,
		Keypad1 = 257,
		Keypad2 = 258,
		Keypad3 = 259,
		Keypad4 = 260,
		Keypad5 = 261,
		Keypad6 = 262,
		Keypad7 = 263,
		Keypad8 = 264,
		Keypad9 = 265,
		KeypadPeriod = 266,
		KeypadDivide = 267,
		KeypadMultiply = 268,
		KeypadMinus = 269,
		KeypadPlus = 270,
		KeypadEnter = 271,
		KeypadEquals = 272,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		Insert = 277,
		Home = 278,
		End = 279,
		PageUp = 280,
		PageDown = 281,
		F1 = 282,
		F2 = 283,
		F3 = 284,
		F4 = 285,
		F5 = 286,
		F6 = 287,
		F7 = 288,
		F8 = 289,
		F9 = 290,
		F10 = 291,
		F11 = 292,
		F12 = 293,
		F13 = 294,
		F14 = 295,
		F15 = 296,
		Numlock = 300,
		CapsLock = 301,
		ScrollLock = 302,
		RightShift = 303,
		LeftShift = 304,
		RightControl = 305,
		LeftControl = 306,
		RightAlt = 307,
		LeftAlt = 308,
		RightCommand = 309,
		RightApple = 309,
		LeftCommand = 310,
		LeftApple = 310,
		LeftWindows = 311,
		RightWindows = 312,
		AltGr = 313,
		Help = 315,
		Print = 316,
		SysReq = 317,
		Break = 318,
		Menu = 319,
		Mouse0 = 323,
		Mouse1 = 324,
		Mouse2 = 325,
		Mouse3 = 326,
		Mouse4 = 327,
		Mouse5 = 328,
		Mouse6 = 329,
	}
}

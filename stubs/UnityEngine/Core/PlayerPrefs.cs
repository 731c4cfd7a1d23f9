// Stand-in for UnityEngine's PlayerPrefs (Unity engine is not available here): kept in
// <dir>/PlayerPrefs.txt, dir = env GAME_PREFS_DIR (default ~/.local/share/RunnerGame), written on
// every change, re-read by Player.Reset. One entry a line: type (i, f, s) TAB key TAB value, with
// backslash, tab, newline and carriage return escaped as \\ \t \n \r.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_Values;

		internal static string Folder
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_PREFS_DIR");
				if (!string.IsNullOrEmpty(dir)) return dir;
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "RunnerGame");
			}
		}

		static string FilePath { get { return Path.Combine(Folder, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (s_Values == null) Reload();
				return s_Values;
			}
		}

		internal static void Reload()
		{
			s_Values = new Dictionary<string, object>();
			string file = FilePath;
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Unescape(parts[1]), value = Unescape(parts[2]);
				switch (parts[0])
				{
					case "i":
						int i;
						if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) s_Values[key] = i;
						break;
					case "f":
						float f;
						if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) s_Values[key] = f;
						break;
					case "s":
						s_Values[key] = value;
						break;
				}
			}
		}

		static void Write()
		{
			string dir = Folder;
			Directory.CreateDirectory(dir);
			List<string> keys = new List<string>(Values.Keys);
			keys.Sort(StringComparer.Ordinal);
			StringBuilder sb = new StringBuilder();
			foreach (string key in keys)
			{
				object v = s_Values[key];
				string type = v is int ? "i" : v is float ? "f" : "s";
				string text = v is float ? ((float)v).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(key)).Append('\t').Append(Escape(text)).Append('\n');
			}
			string file = FilePath;
			string temp = file + ".tmp";
			File.WriteAllText(temp, sb.ToString(), new UTF8Encoding(false));
			File.Move(temp, file, true);
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			if (s.IndexOf('\\') < 0) return s;
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char ch = s[i];
				if (ch == '\\' && i + 1 < s.Length)
				{
					char next = s[++i];
					sb.Append(next == 't' ? '\t' : next == 'n' ? '\n' : next == 'r' ? '\r' : next);
				}
				else sb.Append(ch);
			}
			return sb.ToString();
		}

		static void Set(string key, object value)
		{
			if (key == null) throw new ArgumentNullException("key");
			Values[key] = value;
			Write();
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? string.Empty); }

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return key != null && Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return key != null && Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static string GetString(string key) { return GetString(key, string.Empty); }

		public static bool HasKey(string key) { return key != null && Values.ContainsKey(key); }

		public static void DeleteKey(string key)
		{
			if (key != null && Values.Remove(key)) Write();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Write();
		}

		public static void Save() { Write(); }
	}
}

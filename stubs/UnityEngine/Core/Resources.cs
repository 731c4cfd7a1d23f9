// Stand-in for UnityEngine's Resources and TextAsset (Unity engine is not available here): assets come
// from Assets/Resources. A ".prefab" is the plain text prefab format (see Prefab.cs); ".bytes",
// ".txt", ".xml" (and other text files) load as TextAsset; a ".sheet" lists sprite names for LoadAll;
// art and sound (Sprite, Texture2D, AudioClip, Font, Material) are blank objects named after the path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] m_Bytes;
		string m_Text;

		public TextAsset() : this(string.Empty) { }

		public TextAsset(string text)
		{
			m_Text = text ?? string.Empty;
			m_Bytes = Encoding.UTF8.GetBytes(m_Text);
		}

		internal TextAsset(byte[] bytes)
		{
			m_Bytes = bytes;
		}

		public byte[] bytes { get { return (byte[])m_Bytes.Clone(); } }

		/// <summary>The bytes as UTF-8 text (a byte order mark is skipped).</summary>
		public string text
		{
			get
			{
				if (m_Text == null)
				{
					using (StreamReader reader = new StreamReader(new MemoryStream(m_Bytes), Encoding.UTF8, true))
						m_Text = reader.ReadToEnd();
				}
				return m_Text;
			}
		}

		public override string ToString() { return text; }
	}

	public static class Resources
	{
		static readonly string[] kTextExtensions = { ".bytes", ".txt", ".xml", ".json", ".csv", ".html", ".htm", ".yaml", ".fnt" };
		const string kPrefab = ".prefab";
		const string kSheet = ".sheet";

		static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
		static readonly Dictionary<string, Sprite[]> s_Sheets = new Dictionary<string, Sprite[]>();

		static string Root { get { return Path.Combine(Application.dataPath, "Resources"); } }

		static string Normalize(string path)
		{
			return (path ?? string.Empty).Replace('\\', '/').Trim('/');
		}

		// ------------------------------------------------------------------ Load

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		/// <summary>
		/// Without a type, only prefabs and text files are looked up, because Object is not an art
		/// or sound type, so a path naming only a sprite or clip gives null here; Unity returns
		/// whatever asset is at the path.
		/// </summary>
		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (systemTypeInstance == null) throw new ArgumentNullException("systemTypeInstance");
			Type type = systemTypeInstance;
			string rel = Normalize(path);
			if (WantsPrefab(type))
			{
				string file = FindFile(rel, kPrefab);
				if (file != null)
				{
					GameObject go = LoadPrefabFile(file);
					if (go == null) return null;
					if (type.IsInstanceOfType(go)) return go;
					return go.GetComponent(type);
				}
			}
			if (type.IsAssignableFrom(typeof(TextAsset)))
			{
				string file = FindFile(rel, kTextExtensions);
				if (file != null) return LoadTextFile(file);
			}
			// Any art or sound type gives a blank object named after the last path segment even
			// when no file exists at the path, cached per lower-cased path and type; Unity returns
			// null when nothing is at the path.
			if (IsBlankType(type))
			{
				string key = "blank:" + rel.ToLowerInvariant() + "|" + type.FullName;
				Object blank;
				if (!s_Cache.TryGetValue(key, out blank) || blank == null)
				{
					blank = MakeBlank(type, Path.GetFileName(rel));
					s_Cache[key] = blank;
				}
				return blank;
			}
			return null;
		}

		static bool WantsPrefab(Type type)
		{
			return type == typeof(GameObject) || type == typeof(Object) || typeof(Component).IsAssignableFrom(type) || type.IsInterface;
		}

		static bool IsBlankType(Type type)
		{
			return typeof(Sprite).IsAssignableFrom(type) || typeof(Texture).IsAssignableFrom(type) || typeof(AudioClip).IsAssignableFrom(type)
				|| typeof(Font).IsAssignableFrom(type) || typeof(Material).IsAssignableFrom(type);
		}

		/// <summary>A blank art/sound object of the type, named so.</summary>
		static Object MakeBlank(Type type, string name)
		{
			if (type == typeof(Texture)) type = typeof(Texture2D);
			Object obj;
			if (type == typeof(Material)) obj = new Material(Shader.Find("Sprites-Default"));
			else obj = (Object)Activator.CreateInstance(type, true);
			obj.name = name;
			return obj;
		}

		// ------------------------------------------------------------------ LoadAll

		public static T[] LoadAll<T>(string path) where T : Object
		{
			Object[] all = LoadAll(path, typeof(T));
			T[] result = new T[all.Length];
			for (int i = 0; i < all.Length; i++) result[i] = (T)all[i];
			return result;
		}

		/// <summary>Everything of the type in the folder at path (and its subfolders), or in the file at path.</summary>
		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance;
			string rel = Normalize(path);
			List<string> files = new List<string>();
			string dir = FindDirectory(rel);
			if (dir != null)
			{
				List<string> inDir = new List<string>(Directory.GetFiles(dir, "*", SearchOption.AllDirectories));
				inDir.Sort(StringComparer.Ordinal);
				files.AddRange(inDir);
			}
			foreach (string ext in new[] { kPrefab, kSheet })
			{
				string file = FindFile(rel, ext);
				if (file != null && !files.Contains(file)) files.Add(file);
			}
			string text = FindFile(rel, kTextExtensions);
			if (text != null && !files.Contains(text)) files.Add(text);

			List<Object> result = new List<Object>();
			foreach (string file in files)
			{
				string ext = Path.GetExtension(file).ToLowerInvariant();
				if (ext == kPrefab)
				{
					if (!WantsPrefab(type)) continue;
					GameObject go = LoadPrefabFile(file);
					if (go == null) continue;
					Object found = type.IsInstanceOfType(go) ? go : go.GetComponent(type);
					if (found != null) result.Add(found);
				}
				else if (ext == kSheet)
				{
					if (type.IsAssignableFrom(typeof(Sprite))) result.AddRange(LoadSheet(file));
				}
				else if (Array.IndexOf(kTextExtensions, ext) >= 0)
				{
					if (type.IsAssignableFrom(typeof(TextAsset))) result.Add(LoadTextFile(file));
				}
			}
			return result.ToArray();
		}

		/// <summary>
		/// This stub frees nothing and only returns a new AsyncOperation, whereas Unity unloads the
		/// assets that are no longer referenced.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets()
		{
			return new AsyncOperation();
		}

		internal static void Reset()
		{
			s_Cache.Clear();
			s_Sheets.Clear();
		}

		// ------------------------------------------------------------------ files

		static GameObject LoadPrefabFile(string file)
		{
			string key = "prefab:" + file;
			Object cached;
			if (s_Cache.TryGetValue(key, out cached) && cached != null) return (GameObject)cached;
			GameObject go = PrefabParser.Parse(File.ReadAllText(file), file);
			s_Cache[key] = go;
			return go;
		}

		static TextAsset LoadTextFile(string file)
		{
			string key = "text:" + file;
			Object cached;
			if (s_Cache.TryGetValue(key, out cached) && cached != null) return (TextAsset)cached;
			TextAsset asset = new TextAsset(File.ReadAllBytes(file));
			asset.name = Path.GetFileNameWithoutExtension(file);
			s_Cache[key] = asset;
			return asset;
		}

		/// <summary>The sprites a sheet file names, one per line (blank lines and # comments skipped).</summary>
		static Sprite[] LoadSheet(string file)
		{
			Sprite[] sprites;
			if (s_Sheets.TryGetValue(file, out sprites)) return sprites;
			List<Sprite> list = new List<Sprite>();
			foreach (string line in File.ReadAllLines(file))
			{
				string name = line.Trim();
				if (name.Length == 0 || name[0] == '#') continue;
				list.Add((Sprite)MakeBlank(typeof(Sprite), name));
			}
			sprites = list.ToArray();
			s_Sheets[file] = sprites;
			return sprites;
		}

		/// <summary>The file for the Resources path with one of the extensions (names matched without case when needed).</summary>
		internal static string FindFile(string rel, params string[] extensions)
		{
			string root = Root;
			foreach (string ext in extensions)
			{
				string direct = Path.Combine(root, rel + ext);
				if (File.Exists(direct)) return direct;
			}
			int slash = rel.LastIndexOf('/');
			string dir = slash < 0 ? root : FindDirectory(rel.Substring(0, slash));
			if (dir == null) return null;
			string name = slash < 0 ? rel : rel.Substring(slash + 1);
			foreach (string ext in extensions)
			{
				foreach (string file in Directory.GetFiles(dir))
				{
					if (string.Equals(Path.GetFileName(file), name + ext, StringComparison.OrdinalIgnoreCase)) return file;
				}
			}
			return null;
		}

		static string FindDirectory(string rel)
		{
			string dir = Root;
			if (!Directory.Exists(dir)) return null;
			if (rel.Length == 0) return dir;
			string direct = Path.Combine(dir, rel);
			if (Directory.Exists(direct)) return direct;
			foreach (string part in rel.Split('/'))
			{
				if (part.Length == 0) continue;
				string next = null;
				foreach (string sub in Directory.GetDirectories(dir))
				{
					if (string.Equals(Path.GetFileName(sub), part, StringComparison.OrdinalIgnoreCase))
					{
						next = sub;
						break;
					}
				}
				if (next == null) return null;
				dir = next;
			}
			return dir;
		}
	}
}

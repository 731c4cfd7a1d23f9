// Stand-in for UnityEngine's WWW (Unity engine is not available here): reads local files (file:// URLs
// and plain paths) when constructed; there is no network, so other URLs fail with an error.
using System;
using System.IO;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		readonly byte[] m_Bytes = new byte[0];

		public WWW(string url)
		{
			this.url = url;
			string path = LocalPath(url);
			if (path == null)
			{
				error = "Cannot connect to destination host";
				return;
			}
			try
			{
				m_Bytes = File.ReadAllBytes(path);
			}
			catch (Exception e)
			{
				error = "Couldn't open file " + path + " (" + e.GetType().Name + ")";
			}
		}

		/// <summary>The file a URL names: file:// URLs (unescaped) and plain paths; null for network URLs.</summary>
		static string LocalPath(string url)
		{
			if (string.IsNullOrEmpty(url)) return null;
			if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				string path = Uri.UnescapeDataString(url.Substring("file://".Length));
				// file:///C:/x on Windows-style URLs
				if (path.Length > 2 && path[0] == '/' && path[2] == ':') path = path.Substring(1);
				return path;
			}
			if (url.Contains("://")) return null;
			return url;
		}

		public string url { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return true; } }
		public byte[] bytes { get { return m_Bytes; } }

		public override bool keepWaiting { get { return !isDone; } }

		public void Dispose() { }
	}
}

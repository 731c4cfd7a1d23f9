/*
 * Requests for DsParser's binary loads: one file (CParserBinaryLoader) or a batch of them
 * (FParserBinarys). The parser fills DSLoaded and calls the Receive callbacks.
 */
using System.Collections.Generic;

namespace GameParser
{
	public class CParserBinaryLoader
	{
		/// <summary>
		/// Path under StreamingAssets (WWW) or Resources/TextAsset.
		/// </summary>
		public string LoadPath;
		public DSFile DSLoaded;
		public DsLoadedDS Receive;

		public CParserBinaryLoader(string path)
		{
			LoadPath = path;
		}
	}

	public class FParserBinarys
	{
		public List<CParserBinaryLoader> Binarys = new List<CParserBinaryLoader>();
		public DsLoadedParserInfos Receive;
	}

	/// <summary>
	/// Result of a parser load, named by DsLoadSuccessCallback.
	/// </summary>
	public struct FParserResult
	{
	}
}

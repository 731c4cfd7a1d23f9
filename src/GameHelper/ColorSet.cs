/*
 * NGUI color tags: label text placed after one of these, such as ColorSet.RED + text, draws in
 * that hex RGB color.
 */
using UnityEngine;
//--------------------------------------------------

namespace GameHelper
{
	public static class ColorSet
	{
		public const string RED		= "[c02754]";
		public const string WHITE	= "[FFFFFF]";
		public const string GREEN	= "[2ff23c]";
		public const string YELLOW	= "[fffd3c]";
		public const string SKY		= "[32e8f3]";
		public const string BLUE	= "[3d9dff]";
		public const string PURPLE	= "[d927ff]";
		public const string PINK	= "[ff5e9b]";
	}
}

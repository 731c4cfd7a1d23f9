/*
 * Attribute text (tutorial XML) to values. Empty or unreadable text gives the default.
 */
using System.Globalization;
using UnityEngine;

namespace GameHelper
{
	public static class Convert
	{
		public static int StringToInt(string Text, int Default = 0)
		{
			int Result;
			return int.TryParse(Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out Result) ? Result : Default;
		}

		public static uint StringToUInt(string Text, uint Default = 0)
		{
			uint Result;
			return uint.TryParse(Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out Result) ? Result : Default;
		}

		public static float StringToFloat(string Text, float Default = 0.0f)
		{
			float Result;
			return float.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out Result) ? Result : Default;
		}

		/// <summary>
		/// "true"/"false" in any case, or a number (non-zero is true).
		/// </summary>
		public static bool StringToBoolean(string Text, bool Default = false)
		{
			bool Result;
			if (bool.TryParse(Text, out Result))
				return Result;

			int Number;
			if (int.TryParse(Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out Number))
				return Number != 0;

			return Default;
		}

		/// <summary>
		/// "x,y,z" to a vector; missing or unreadable parts are 0.
		/// </summary>
		public static Vector3 StringToVec3(string Text)
		{
			Vector3 Result = Vector3.zero;
			if (string.IsNullOrEmpty(Text))
				return Result;

			string[] Parts = Text.Split(',');
			if (Parts.Length > 0) Result.x = StringToFloat(Parts[0].Trim());
			if (Parts.Length > 1) Result.y = StringToFloat(Parts[1].Trim());
			if (Parts.Length > 2) Result.z = StringToFloat(Parts[2].Trim());
			return Result;
		}

		/// <summary>
		/// An enum member by name (or number); default(T) when empty or unknown.
		/// </summary>
		public static T StringToEnum<T>(string Text) where T : struct
		{
			T Result;
			if (!string.IsNullOrEmpty(Text) && System.Enum.TryParse<T>(Text.Trim(), out Result))
				return Result;

			return default(T);
		}
	}
}

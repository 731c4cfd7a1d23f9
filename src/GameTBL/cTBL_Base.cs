/*
 * Base of every table. TableManager keys a table by its type name (ToString minus
 * "GameTBL.cTBL_" or "GameTBL.cTBL_Base"), so ToString is left as it is.
 */
using System.Collections.Generic;

namespace GameTBL
{
	public abstract class cTBL_Base
	{
		protected string strKey;
		protected string CSName;

		/// <summary>
		/// File name under StreamingAssets, e.g. "Config.bytes".
		/// </summary>
		public string DSName { get; protected set; }

		/// <summary>
		/// The key TableManager filed this table under.
		/// </summary>
		public string tableKey { get; set; }

		public virtual bool RemoveData(int iIndex)
		{
			return false;
		}

		public virtual int Count()
		{
			return 0;
		}

		public virtual void Destroy()
		{
		}

		public virtual void LoadSync(DSFile ds)
		{
		}

		/// <summary>
		/// A ',' separated id list ("11,12,13") as ints; empty parts are skipped.
		/// </summary>
		public List<int> Parse(string Text)
		{
			List<int> Result = new List<int>();
			if (string.IsNullOrEmpty(Text))
				return Result;

			string[] Parts = Text.Split(',');
			for (int i = 0; i < Parts.Length; ++i)
			{
				string Part = Parts[i].Trim();
				if (Part.Length > 0)
					Result.Add(int.Parse(Part, System.Globalization.CultureInfo.InvariantCulture));
			}
			return Result;
		}
	}

	public static class cNumberBase
	{
		/// <summary>
		/// Ticks per second (10^7): divides a tick count into seconds.
		/// </summary>
		public const long DEF_DIV_10_7 = System.TimeSpan.TicksPerSecond;
	}
}

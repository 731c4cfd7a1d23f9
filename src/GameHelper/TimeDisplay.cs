namespace GameHelper
{
	public static class TimeDisplay
	{
		public static long GetTime(long InTicks)
		{
			// Ticks to whole seconds, at 10,000,000 ticks per second, dropping the remainder.
			return InTicks / System.TimeSpan.TicksPerSecond;
		}

		public static long GetNowTicks()
		{
			return System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;
		}

		/// <summary>
		/// lTime is in seconds, and hours appear only when nonzero and never wrap: 3725 gives
		/// 01:02:05, 125 gives 02:05, and 45 hours gives 45:00:00. A passed builder keeps its
		/// existing text, and the whole buffer is returned.
		/// </summary>
		public static string GetTimeText(long lTime, System.Text.StringBuilder sb = null)
		{
			int seconds = (int)(lTime % 60L);
			int minutes = (int)(lTime / 60L % 60L);
			int hours = (int)(lTime / 3600L);
			if (sb == null)
			{
				sb = new System.Text.StringBuilder();
			}
			if (hours > 0)
			{
				if (hours < 10)
				{
					sb.Append(string.Format("{0:00}:", hours));
				}
				else
				{
					sb.Append(hours + ":");
				}
			}
			sb.Append(string.Format("{0:00}:", minutes));
			sb.Append(string.Format("{0:00}", seconds));
			return sb.ToString();
		}

		public static string GetTimeTextByTimeSpan(long iTime)
		{
			// Takes ticks, not seconds; TimeSpan.Hours drops whole days, so 25 hours of ticks
			// prints 01:00:00.
			System.TimeSpan timeSpan = new System.TimeSpan(iTime);
			int hours = timeSpan.Hours;
			int minutes = timeSpan.Minutes;
			int seconds = timeSpan.Seconds;
			string text = string.Empty;
			if (hours > 0)
			{
				if (hours < 10)
				{
					text = string.Format("{0:00}:", hours);
				}
				else
				{
					text = hours + ":";
				}
			}
			text = text + string.Format("{0:00}:", minutes) + string.Format("{0:00}", seconds);
			return text;
		}
	}
}

namespace GameClient
{
	public static class SaveTimer
	{
		public enum eTimerType
		{
			Lobby_Present,
			MAX
		}

		/// <summary>
		/// Absolute deadline in local DateTime ticks; stays 0 until loaded or set.
		/// </summary>
		public static long PresentTime { get; private set; }

		public static long PresentTimeGap { get; private set; }

		public static void _INIT()
		{
			// A missing key returns an empty string, which leaves PresentTime unchanged.
			string savedTicks = UnityEngine.PlayerPrefs.GetString("ClientTimer_Present");
			if (savedTicks != null && savedTicks != string.Empty)
			{
				SaveTimer.PresentTime = long.Parse(savedTicks);
			}
			// Computes the gap at once so _ISENABLE is meaningful straight after loading.
			SaveTimer._UPDATE();
		}

		/// <summary>
		/// The gap is not refreshed by itself, so call this before _ISENABLE. A deadline 90 s ahead
		/// gives 900000000 ticks / 10^7 = 90; with 0.5 s left, truncation gives 0, which already
		/// counts as enabled.
		/// </summary>
		public static void _UPDATE()
		{
			SaveTimer.PresentTimeGap = SaveTimer.PresentTime - System.DateTime.Now.Ticks;
			SaveTimer.PresentTimeGap /= System.TimeSpan.TicksPerSecond;
		}

		/// <summary>
		/// Only positive values are saved; zero or less changes memory only, so the next _INIT
		/// reloads the old deadline.
		/// </summary>
		public static void _SETTICKS(long Ticks)
		{
			SaveTimer.PresentTime = Ticks;
			if (SaveTimer.PresentTime > 0L)
			{
				UnityEngine.PlayerPrefs.SetString("ClientTimer_Present", SaveTimer.PresentTime.ToString());
			}
		}

		public static bool _ISENABLE()
		{
			// Also true when no deadline was ever set, because 0 minus the current ticks is
			// negative.
			return SaveTimer.PresentTimeGap <= 0L;
		}
	}
}

namespace GameClient
{
	public static class SaveData
	{
		/// <summary>
		/// Holds 100 until _INIT loads the saved chapter.
		/// </summary>
		private static int CUR_CHAPTER = 100;

		public static int MAP_SECTOR
		{
			get
			{
				return SaveData.CUR_CHAPTER;
			}
			// Writes through to PlayerPrefs at once; _INIT also goes through here, so loading
			// stores the same value back.
			set
			{
				SaveData.CUR_CHAPTER = value;
				UnityEngine.PlayerPrefs.SetInt("NowChapter", SaveData.CUR_CHAPTER);
			}
		}

		/// <summary>
		/// 1 means on and 0 off; until _INIT runs these are 0, so every ON/OFF getter reports off.
		/// </summary>
		private static byte CLIENT_BGM { get; set; }

		private static byte CLIENT_SFX { get; set; }

		private static byte CLIENT_VIBRATE { get; set; }

		private static byte CLIENT_RUNNER_DESC { get; set; }

		public static bool BGM_ONOFF
		{
			get
			{
				return SaveData.CLIENT_BGM > 0;
			}
		}

		public static bool SFX_ONOFF
		{
			get
			{
				return SaveData.CLIENT_SFX > 0;
			}
		}

		public static bool VIBRATE_ONOFF
		{
			get
			{
				return SaveData.CLIENT_VIBRATE > 0;
			}
		}

		public static bool RUNNER_DESC_ONOFF
		{
			get
			{
				return SaveData.CLIENT_RUNNER_DESC > 0;
			}
		}

		public static void _INIT()
		{
			// A missing key means chapter 100, and a missing setting means on.
			SaveData.MAP_SECTOR = ((!UnityEngine.PlayerPrefs.HasKey("NowChapter")) ? 100 : UnityEngine.PlayerPrefs.GetInt("NowChapter", 1));
			SaveData.CLIENT_BGM = ((!UnityEngine.PlayerPrefs.HasKey("ClientBGM")) ? (byte)1 : ((byte)UnityEngine.PlayerPrefs.GetInt("ClientBGM", 1)));
			SaveData.CLIENT_SFX = ((!UnityEngine.PlayerPrefs.HasKey("ClientSFX")) ? (byte)1 : ((byte)UnityEngine.PlayerPrefs.GetInt("ClientSFX", 1)));
			SaveData.CLIENT_VIBRATE = ((!UnityEngine.PlayerPrefs.HasKey("ClientVIBRATE")) ? (byte)1 : ((byte)UnityEngine.PlayerPrefs.GetInt("ClientVIBRATE", 1)));
			SaveData.CLIENT_RUNNER_DESC = ((!UnityEngine.PlayerPrefs.HasKey("ClientRunnerDesc")) ? (byte)1 : ((byte)UnityEngine.PlayerPrefs.GetInt("ClientRunnerDesc", 1)));
		}

		public static void _SAVE_BGM(bool bEnable)
		{
			SaveData.CLIENT_BGM = (byte)((!bEnable) ? 0 : 1);
			UnityEngine.PlayerPrefs.SetInt("ClientBGM", SaveData.CLIENT_BGM);
		}

		public static void _SAVE_SFX(bool bEnable)
		{
			SaveData.CLIENT_SFX = (byte)((!bEnable) ? 0 : 1);
			UnityEngine.PlayerPrefs.SetInt("ClientSFX", SaveData.CLIENT_SFX);
		}

		public static void _SAVE_VIBRATE(bool bEnable)
		{
			SaveData.CLIENT_VIBRATE = (byte)((!bEnable) ? 0 : 1);
			UnityEngine.PlayerPrefs.SetInt("ClientVIBRATE", SaveData.CLIENT_VIBRATE);
		}

		public static void _SAVE_RUNNER_DESC(bool bEnable)
		{
			SaveData.CLIENT_RUNNER_DESC = (byte)((!bEnable) ? 0 : 1);
			UnityEngine.PlayerPrefs.SetInt("ClientRunnerDesc", SaveData.CLIENT_RUNNER_DESC);
		}
	}
}

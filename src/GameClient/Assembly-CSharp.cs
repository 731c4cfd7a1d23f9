/// <summary>
/// Snaps sprites to the camera's pixel grid for the render pass, scrolls a looping background, and
/// turns taps into hero jumps or held actions. It also keeps settings, the chapter and a reward
/// deadline in PlayerPrefs, and provides clock-text formatting and random-pick helpers. PixelSnap
/// moves its object just before a camera draws it and restores it afterwards, so gameplay code
/// never sees snapped coordinates. cAIController polls input every frame and drives the cUnitHero
/// on the same GameObject, and cAISwipe overrides how presses map to jumps and actions. SaveData
/// and SaveTimer must have their _INIT methods called before their getters hold loaded values.
/// </summary>
public class PixelSnap : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Cached in Start; null when there is no SpriteRenderer, which leaves the pivot offset at
	/// zero.
	/// </summary>
	private UnityEngine.Sprite sprite;

	/// <summary>
	/// True position saved before snapping so OnRenderObject can put the object back after drawing.
	/// </summary>
	private UnityEngine.Vector3 actualPosition;

	/// <summary>
	/// Set only on frames where a snap happened, so OnRenderObject never restores a stale position.
	/// </summary>
	private bool shouldRestorePosition;

	public PixelSnap()
	{
	}

	private void Start()
	{
		UnityEngine.SpriteRenderer spriteRenderer = base.GetComponent<UnityEngine.SpriteRenderer>();
		if (spriteRenderer != null)
		{
			this.sprite = spriteRenderer.sprite;
		}
		else
		{
			this.sprite = null;
		}
	}

	/// <summary>
	/// Called once for each camera about to draw this object, so the snap follows whichever camera
	/// is rendering.
	/// </summary>
	private void OnWillRenderObject()
	{
		UnityEngine.Camera camera = UnityEngine.Camera.current;
		if (!camera)
		{
			return;
		}
		PixelPerfectCamera pixelPerfectCamera = camera.GetComponent<PixelPerfectCamera>();
		// Snapping goes ahead only when the rendering camera has a PixelPerfectCamera with
		// retroSnap on; otherwise the object draws at its true position.
		bool retroSnap = (!(pixelPerfectCamera == null)) ? pixelPerfectCamera.retroSnap : false;
		if (!retroSnap)
		{
			return;
		}
		this.shouldRestorePosition = true;
		this.actualPosition = base.transform.position;
		// Screen pixels per world unit: a 1280-pixel-high camera with orthographicSize 5 gives
		// 128, so num2 is 1/128 of a unit.
		float num = (float)camera.pixelHeight / (2f * camera.orthographicSize);
		float num2 = 1f / num;
		UnityEngine.Vector2 vector = camera.transform.position.xy();
		UnityEngine.Vector2 vector2 = this.actualPosition.xy();
		// Rounding in camera-relative space aligns the object to the camera's pixel grid, not to
		// the world origin.
		UnityEngine.Vector2 vector3 = vector2 - vector;
		UnityEngine.Vector2 a = new UnityEngine.Vector2(0f, 0f);
		// With an odd pixel count the screen centre falls inside a pixel, so the grid on that axis
		// shifts by half a pixel.
		a.x = ((camera.pixelWidth % 2 != 0) ? 0.5f : 0f);
		a.y = ((camera.pixelHeight % 2 != 0) ? 0.5f : 0f);
		UnityEngine.Vector2 vector4 = new UnityEngine.Vector2(0f, 0f);
		if (this.sprite != null)
		{
			// Keeps only the fractional part of the pivot in texture pixels, so pivot (16.5, 8)
			// gives (0.5, 0) and the texels still land on whole pixels.
			vector4 = this.sprite.pivot - new UnityEngine.Vector2(UnityEngine.Mathf.Floor(this.sprite.pivot.x), UnityEngine.Mathf.Floor(this.sprite.pivot.y));
			if (!retroSnap)
			{
				float num3 = num / this.sprite.pixelsPerUnit;
				vector4 *= num3;
			}
		}
		if (retroSnap)
		{
			// Rounds to the asset pixel grid; num5 is screen pixels per asset pixel, so the
			// half-pixel shift is rescaled into asset pixels.
			float assetsPixelsPerUnit = pixelPerfectCamera.assetsPixelsPerUnit;
			float num4 = 1f / assetsPixelsPerUnit;
			float num5 = num / assetsPixelsPerUnit;
			a.x /= num5;
			a.y /= num5;
			// With 16 assets pixels per unit, num4 is 0.0625; an offset of 1.03 with no shifts
			// gives Round(16.48) = 16, so x becomes 1.0.
			vector3.x = (UnityEngine.Mathf.Round(vector3.x / num4 - a.x) + a.x + vector4.x) * num4;
			vector3.y = (UnityEngine.Mathf.Round(vector3.y / num4 - a.y) + a.y + vector4.y) * num4;
		}
		else
		{
			vector3.x = (UnityEngine.Mathf.Round(vector3.x / num2 - a.x) + a.x + vector4.x) * num2;
			vector3.y = (UnityEngine.Mathf.Round(vector3.y / num2 - a.y) + a.y + vector4.y) * num2;
		}
		// Back to world space, keeping the real z so depth ordering is unchanged.
		vector2 = vector3 + vector;
		base.transform.position = new UnityEngine.Vector3(vector2.x, vector2.y, this.actualPosition.z);
	}

	/// <summary>
	/// Runs after drawing and restores the true position, so movement continues from unsnapped
	/// coordinates.
	/// </summary>
	private void OnRenderObject()
	{
		if (this.shouldRestorePosition)
		{
			this.shouldRestorePosition = false;
			base.transform.position = this.actualPosition;
		}
	}
}

public class Scroller : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Each frame's offset is measured from this start point rather than added up, so the position
	/// never drifts.
	/// </summary>
	private UnityEngine.Vector3 startPosition;

	public float scrollSpeed;

	public float tileSizeZ = 1f;

	public Scroller()
	{
	}

	private void Start()
	{
		this.startPosition = base.transform.position;
	}

	private void Update()
	{
		// Repeat wraps the travelled distance into [0, tileSizeZ). With speed 2 and size 1, at
		// time 1.3 the offset is 2.6, which wraps to 0.6; the object moves up and jumps back once
		// per tile.
		float num = UnityEngine.Mathf.Repeat(UnityEngine.Time.time * this.scrollSpeed, this.tileSizeZ);
		base.transform.position = this.startPosition + UnityEngine.Vector3.up * num;
	}
}

public class cAIController : MonoBase
{
	protected cUnitHero Character;

	/// <summary>
	/// Set when a press is accepted and cleared on mouse-up; while it is set, a new press is
	/// accepted without checking the UI again.
	/// </summary>
	protected bool bClicked;

	/// <summary>
	/// Records that a press started an action, so the release switches it off only in that case.
	/// </summary>
	protected bool bActionPressed;

	protected UnityEngine.Vector3 vClickedPos = UnityEngine.Vector3.zero;

	protected UnityEngine.Vector3 vScreenPos = UnityEngine.Vector3.zero;

	public cAIController()
	{
	}

	/// <summary>
	/// If the GameObject has no cUnitHero, Character stays null and Update does nothing.
	/// </summary>
	private void Awake()
	{
		cUnitHero component = base.gameObject.GetComponent<cUnitHero>();
		this.OnPocess(component);
	}

	private void Update()
	{
		if (this.Character)
		{
			this.Force();
		}
	}

	public virtual void OnPocess(cUnitBase Char)
	{
		// Any unit that is not a cUnitHero becomes null here, which switches input off.
		this.Character = Char as cUnitHero;
	}

	public virtual void Force()
	{
		this.UpdateBasic();
	}

	/// <summary>
	/// Returns true on the frame a touch begins or the left button goes down. A fresh press counts
	/// only when NGUI has no selected object or one named "NGUI"; a press on any other selected
	/// object is logged and ignored.
	/// </summary>
	protected bool ForceClicked()
	{
		bool flag = false;
		bool result = false;
		if (UnityEngine.Input.touchCount > 0 && UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began)
		{
			flag = true;
		}
		if (UnityEngine.Input.GetMouseButtonDown(0))
		{
			flag = true;
		}
		if (!this.bClicked && flag)
		{
			if (!UICamera.selectedObject || UICamera.selectedObject.name.CompareTo("NGUI") == 0)
			{
				result = false;
				this.bClicked = true;
				this.vClickedPos = UnityEngine.Input.mousePosition;
			}
			else
			{
				result = true;
				GameConsole.CLog.Log(UICamera.selectedObject.name, null);
			}
		}
		bool result2 = flag && !result && this.bClicked;
		return result2;
	}

	/// <summary>
	/// True on the release frame after an accepted press; clearing bClicked lets the next press
	/// pass the UI check again.
	/// </summary>
	protected bool ForceRelease()
	{
		bool flag = this.bClicked && UnityEngine.Input.GetMouseButtonUp(0);
		if (flag)
		{
			this.bClicked = false;
			this.vClickedPos = UnityEngine.Vector3.zero;
		}
		return flag;
	}

	private void UpdateBasic()
	{
		cUnitHero character = this.Character;
		if (this.ForceClicked())
		{
			// A tap jumps while Jumping is positive and JumpCount remains; otherwise it starts an
			// action that stays on until release.
			if ((double)character.Info.Jumping > 0.0 && character.Info.JumpCount > 0)
			{
				character.JumpBegin();
			}
			else
			{
				character.ActivateAction(true);
				this.bActionPressed = true;
			}
		}
		if (this.ForceRelease() && this.bActionPressed)
		{
			character.ActivateAction(false);
			this.bActionPressed = false;
		}
	}
}

public class cAISwipe : cAIController
{
	protected bool couldBeSwipe;

	protected float swipeStartTime;

	private const float swipeEndTime = 15f;

	public cAISwipe()
	{
	}

	/// <summary>
	/// A fresh press jumps when IsAJump holds. While held and not IsAJump, the action is switched
	/// on every frame; release switches it off if bActionPressed was set and clears the click
	/// state.
	/// </summary>
	public override void Force()
	{
		bool flag = this.ForceClicked();
		if (flag && this.Character.IsAJump())
		{
			this.Character.JumpBegin();
		}
		if (this.bClicked && !this.Character.IsAJump())
		{
			this.Character.ActivateAction(true);
			this.bActionPressed = true;
		}
		if (this.ForceRelease())
		{
			if (this.isASwipe())
			{
				this.couldBeSwipe = false;
			}
			if (this.bActionPressed)
			{
				this.Character.ActivateAction(false);
			}
			this.bClicked = false;
			this.vClickedPos = UnityEngine.Vector3.zero;
		}
	}

	private bool isASwipe()
	{
		return false;
	}
}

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
			UnityEngine.PlayerPrefs.SetInt("ClientBGM", (int)SaveData.CLIENT_BGM);
		}

		public static void _SAVE_SFX(bool bEnable)
		{
			SaveData.CLIENT_SFX = (byte)((!bEnable) ? 0 : 1);
			UnityEngine.PlayerPrefs.SetInt("ClientSFX", (int)SaveData.CLIENT_SFX);
		}

		public static void _SAVE_VIBRATE(bool bEnable)
		{
			SaveData.CLIENT_VIBRATE = (byte)((!bEnable) ? 0 : 1);
			UnityEngine.PlayerPrefs.SetInt("ClientVIBRATE", (int)SaveData.CLIENT_VIBRATE);
		}

		public static void _SAVE_RUNNER_DESC(bool bEnable)
		{
			SaveData.CLIENT_RUNNER_DESC = (byte)((!bEnable) ? 0 : 1);
			UnityEngine.PlayerPrefs.SetInt("ClientRunnerDesc", (int)SaveData.CLIENT_RUNNER_DESC);
		}
	}
}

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
			string key = "ClientTimer_Present";
			// A missing key returns an empty string, which leaves PresentTime unchanged.
			string @string = UnityEngine.PlayerPrefs.GetString(key);
			if (@string != null && @string != string.Empty && @string != string.Empty)
			{
				SaveTimer.PresentTime = long.Parse(@string);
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
			long ticks = System.DateTime.Now.Ticks;
			SaveTimer.PresentTimeGap = SaveTimer.PresentTime - ticks;
			SaveTimer.PresentTimeGap /= 10000000L;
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

namespace GameDefine
{
	public static class Define
	{
		/// <summary>
		/// Unlike the consts below, these two are plain static fields and can be reassigned at run
		/// time.
		/// </summary>
		public static float RESOLUTION_CALC_WIDTH = 720f;

		public static float RESOLUTION_CALC_CHEIGHT = 1280f;

		public const string BYTES_EXTENSION = ".bytes";

		public const string MAPFILE_EXTENSION = ".floor";

		public const float ADS_DELAY_TIME = 5f;

		public const int RESOLUTION_WIDTH = 720;

		public const int RESOLUTION_HEIGHT = 1280;

		public const float CAMERA_FOV = 1.5f;

		public const int MAP_LOOP_COUNT = 2;

		public const float MAX_MAP_HEIGHT = 2.5f;

		public const float MAX_MAP_WIDTH = 10f;

		public const float HERO_SPAWNPOINT_X = -3f;

		public const float HERO_SPAWNPOINT_Y = -1f;

		public const int DEFAULT_HERO_INDEX = 10101;

		public const int DEFAULT_ENEMY_INDEX = 20101;

		public const float DEFAULT_ANIMATION_SPEED = 10f;

		public const float UNIT_DEADZONE_POSX = -3.5f;

		public const float UNIT_DEADZONE_POSY = -3.25f;

		public const int MAX_INVENSIZE = 5;
	}
}

namespace GameHelper
{
	public static class TimeDisplay
	{
		public static long GetTime(long InTicks)
		{
			// Ticks to whole seconds, at 10,000,000 ticks per second, dropping the remainder.
			return InTicks / 10000000L;
		}

		public static long GetNowTicks()
		{
			return System.DateTime.Now.Ticks / 10000000L;
		}

		/// <summary>
		/// lTime is in seconds, and hours appear only when nonzero and never wrap: 3725 gives
		/// 01:02:05, 125 gives 02:05, and 45 hours gives 45:00:00. A passed builder keeps its
		/// existing text, and the whole buffer is returned.
		/// </summary>
		public static string GetTimeText(long lTime, System.Text.StringBuilder sb = null)
		{
			int num = (int)(lTime % 60L);
			int num2 = (int)(lTime / 60L % 60L);
			int num3 = (int)(lTime / 3600L);
			if (sb == null)
			{
				sb = new System.Text.StringBuilder();
			}
			if (num3 > 0)
			{
				if (num3 < 10)
				{
					sb.Append(string.Format("{0:00}:", num3));
				}
				else
				{
					sb.Append(num3 + ":");
				}
			}
			sb.Append(string.Format("{0:00}:", num2));
			sb.Append(string.Format("{0:00}", num));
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

namespace GameHelper
{
	public static class ConvertGeneric
	{
		public static System.Collections.Generic.List<TValue> ConvertList<TKey, TValue>(System.Collections.Generic.IDictionary<TKey, TValue> _dic)
		{
			// A null or empty dictionary gives null, not an empty list.
			if (_dic != null && _dic.Count > 0)
			{
				return System.Linq.Enumerable.ToList<TValue>(_dic.Values);
			}
			return null;
		}

		public static TValue RandomValueList<TValue>(System.Collections.Generic.IList<TValue> _list)
		{
			if (_list != null && _list.Count > 0)
			{
				int count = _list.Count;
				// Range(int, int) excludes its upper bound, so the index always falls in [0,
				// Count).
				return _list[UnityEngine.Random.Range(0, count)];
			}
			return default(TValue);
		}

		public static TValue RandomValueDic<TKey, TValue>(System.Collections.Generic.IDictionary<TKey, TValue> _dic)
		{
			// There is no empty check: an empty dictionary makes Range(0, 0) return 0, and
			// indexing list[0] then throws.
			System.Collections.Generic.List<TValue> list = System.Linq.Enumerable.ToList<TValue>(_dic.Values);
			int count = _dic.Count;
			return list[UnityEngine.Random.Range(0, count)];
		}

		/// <summary>
		/// Endless and lazy, with repeats allowed, so the caller must stop it. The values are
		/// copied on the first MoveNext, so later changes to the dictionary are not seen.
		/// </summary>
		public static System.Collections.Generic.IEnumerable<TValue> RandomValuesDic<TKey, TValue>(System.Collections.Generic.IDictionary<TKey, TValue> _dic)
		{
			System.Collections.Generic.List<TValue> list = System.Linq.Enumerable.ToList<TValue>(_dic.Values);
			int count = _dic.Count;
			while (true)
			{
				yield return list[UnityEngine.Random.Range(0, count)];
			}
		}

		/// <summary>
		/// Returns a 2-byte length from BitConverter in machine byte order, then the UTF-8 bytes;
		/// on little-endian hardware "hi" gives [2, 0, 'h', 'i']. A null Text throws in GetBytes.
		/// </summary>
		public static byte[] ByteToString(string Text)
		{
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(Text);
			short num = (short)bytes.Length;
			byte[] array = new byte[(int)(num + 2)];
			System.Array.Copy(System.BitConverter.GetBytes(num), 0, array, 0, 2);
			if (bytes.Length > 0)
			{
				System.Array.Copy(bytes, 0, array, 2, bytes.Length);
			}
			return array;
		}
	}
}

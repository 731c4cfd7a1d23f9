/*
 * Drives the in-game HUD: health, score, gold and key counters, running and limit time, an
 * added-time popup, hero selector highlights and up to eight timed buff icons. It holds no game
 * logic. The OnChanged methods are called from outside with new values and only rewrite labels,
 * fills and visibility. Buff icons are built once in Awake from a template, one per buff type
 * index, and are then shown, hidden and refilled by that index. Show also points the exit panel's
 * callback at OnExit, so closing that panel toggles the pause panel.
 */
using UnityEngine;
using System;

public class UiSlotGameBuff : UiSlotBase
{
	private UISprite		SprDuration;

	/// <summary>
	/// Wraps an existing game object; UiGamemain calls SetGameOjbect right after construction to
	/// bind the root sprite.
	/// </summary>
	public UiSlotGameBuff(GameObject go)
        : base(go)
    {
    }

	/// <summary>
	/// The buff's total length, used as the divisor in UpdateFrame; only this class can read it.
	/// </summary>
	public float			BuffEndTime	{ private get; set; }

	public override void SetGameOjbect()
	{
		base.SetGameOjbect();
		SprDuration = goRoot.GetComponent<UISprite>();
	}

	public void SetInfo(eBuffType BuffID)
	{
		GameTBL.cBuffData info = TableManager.BuffTable.FindData((int)BuffID);
		if (info != null)
		{
			this.sprIcon.spriteName = info.Icon;
		}
	}

	public void UpdateFrame(float Frame)
	{
		// Fill is the passed time over the buff's total: 3 of 10 gives 0.3.
		this.SprDuration.fillAmount = Frame / BuffEndTime;
	}
}

public class UiGamemain : UiBase
{
	private GameObject		BuffSlotTemp;
	private UIPanel			BuffPanel;			//아이템 패널
	private UIPanel			IncreaseLimitPanel;	//추가 시간 패널
	private UIGrid			GridItemBuff;
	private UIGrid			GridRevolution;
	private UILabel			lblHealth;
	private UILabel			lblStar;
	private UILabel			lblGold;
	private UILabel			lblKey;
	private UILabel			lblRunningTime;
	private UILabel			lblLimitTime;
	private UILabel			lblIncreaseLimitTime;
	/// <summary>
	/// Indexed by buff type, so the TypeID given to the buff methods must be from 0 to 7.
	/// </summary>
	private UiSlotGameBuff[] BuffSlots = new UiSlotGameBuff[8];
	private UISprite[]		SprCharIcon = new UISprite[2];
	/// <summary>
	/// One "on" marker per changer button, indexed by hero style.
	/// </summary>
	private Transform[]		TransCharSelector = new Transform[4];
	private GameHelper.GameTime DisplayRunningTime = new GameHelper.GameTime();

    public UiGamemain()
    {
    }

    protected override void Awake()
    {
        base.Awake();        
        lblHealth = GetCacheComp<UILabel>("TextHealth");
        lblStar = GetCacheComp<UILabel>("TextStar");
        lblGold = GetCacheComp<UILabel>("TextGold");
        lblKey = GetCacheComp<UILabel>("TextKey");
		lblRunningTime = GetCacheComp<UILabel>("TextRunningTime");
		lblLimitTime = GetCacheComp<UILabel>("TextLimitTime");
		lblLimitTime.text = string.Empty;
		lblIncreaseLimitTime = GetCacheComp<UILabel>("TextIncreaseLimit");
		GridItemBuff = GetCacheComp<UIGrid>("ItemList");
		GridRevolution = GetCacheComp<UIGrid>("HeroRevolution");
        BuffSlotTemp = GetCachedGameObject("ItemSlot");
        BuffSlotTemp.SetActive(false);

		if (BuffSlotTemp != null)
		{			
			for (int i = 0; i < 8; ++i)
			{
				// Slot 0 reuses the template itself and slots 1 to 7 are copies of it, each reset
				// to the local origin so the grid can place them.
				GameObject Go = i == 0 ? BuffSlotTemp : MonoBase.CopyTransform(BuffSlotTemp.transform, null).gameObject;
				Go.transform.localPosition = Vector3.zero;
				BuffSlots[i] = new UiSlotGameBuff(Go);
				BuffSlots[i].SetGameOjbect();
				// Slot i is bound to buff type i, and each starts hidden until a buff of that type
				// begins.
				BuffSlots[i].SetInfo((eBuffType)i);
				BuffSlots[i].SetActive = false;
			}
			GridItemBuff.repositionNow = true;
		}

		TransCharSelector[0] = GetCacheComp<UIButton>("ChangerSlot1").transform.Find("ChangerSlotOn");
		TransCharSelector[1] = GetCacheComp<UIButton>("ChangerSlot2").transform.Find("ChangerSlotOn");
		TransCharSelector[2] = GetCacheComp<UIButton>("ChangerSlot3").transform.Find("ChangerSlotOn");
		TransCharSelector[3] = GetCacheComp<UIButton>("ChangerSlot4").transform.Find("ChangerSlotOn");

		// The panels are found as ancestors so whole groups can be refreshed or toggled; the
		// added-time panel starts hidden until OnChangeAddedTime gets a positive value.
		BuffPanel = NGUITools.FindInParents<UIPanel>(BuffSlotTemp);
		IncreaseLimitPanel = NGUITools.FindInParents<UIPanel>(lblIncreaseLimitTime.gameObject);
		IncreaseLimitPanel.gameObject.SetActive(false);
    }
    protected override void FinderComponent()
    {
        base.FinderComponent();
        AddCacheComp("TextHealth");
        AddCacheComp("TextStar");
        AddCacheComp("TextGold");
        AddCacheComp("TextKey");
		AddCacheComp("TextRunningTime");
		AddCacheComp("TextLimitTime");
		AddCacheComp("TextIncreaseLimit");
		AddCacheComp("ItemList");
		AddCacheComp("HeroRevolution");
		AddCacheComp("ChangerSlot1");
		AddCacheComp("ChangerSlot2");
		AddCacheComp("ChangerSlot3");
		AddCacheComp("ChangerSlot4");
		AddCacheComp("ChangerSlot5");
        AddCacheComp("ItemSlot");        
    }

	protected override void Start()
	{
		base.Start();
		// Highlights the selector for the hero in table row 0 before any runner change is
		// reported.
		OnChangedRunner(0);
	}

	public override void Show()
	{
		base.Show();
		UiExit exit_panel = UiManager.Instance.GetUI<UiExit>(eUiID.Exit);
		// The callback is installed here, so the exit panel reaches OnExit only once this HUD has
		// been shown.
		exit_panel.ClickedAction = OnExit;
	}

    public override void LocalizingUI()
    {
        base.LocalizingUI();
    }

	public void OnExit(bool bClose)
	{
		if (bClose)
        {
			UiPause pause_panel = UiManager.Instance.GetUI<UiPause>(eUiID.Pause);
			// A close click flips the pause panel between shown and hidden.
			pause_panel.IsShow = !pause_panel.IsShow;
		}
	}

    public override void OnButtonClicked(GameObject go)
    {
        base.OnButtonClicked(go);

        // Each changer button maps to a hero class index from 0 to 3.
        switch (go.name)
        {
            case "ChangerSlot1":
				GameManager.Instance.ChangeHeroClass(0);
                break;
            case "ChangerSlot2":
				GameManager.Instance.ChangeHeroClass(1);
                break;
            case "ChangerSlot3":
				GameManager.Instance.ChangeHeroClass(2);
                break;
            case "ChangerSlot4":
				GameManager.Instance.ChangeHeroClass(3);
                break;
        }
    }

	public void OnChangedRunner(int RunnerID)
	{
		
		GameTBL.cHeroData Data = TableManager.HeroTable.FindData(RunnerID);
		if (Data != null)
		{
			for (int i = 0; i < 4; ++i)
			{
				if(TransCharSelector[i])
					TransCharSelector[i].gameObject.SetActive(Data.Style == i);
			}
		}
		else
		{
			// An unknown runner id changes no selector and only logs.
			GameConsole.CLog.LogError(string.Format("cHeroData Nullptr{0}", RunnerID.ToString()), RunnerID.ToString());
		}
	}
	public void OnChangedIncreaseBuff(int TypeID, float EndTime)
	{
		// Showing or hiding a slot changes the grid layout, so the grid is flagged to reposition
		// and the panel is refreshed to redraw.
		BuffSlots[TypeID].BuffEndTime = EndTime;
		BuffSlots[TypeID].SetActive = true;
		GridItemBuff.repositionNow = true;
		BuffPanel.Refresh();
	}
	public void OnChangedDecreaseBuff(int TypeID)
	{
		BuffSlots[TypeID].SetActive = false;
		GridItemBuff.repositionNow = true;
		BuffPanel.Refresh();
	}
	public void OnChangedUpdateBuff(int TypeID, float UpdateTime)
	{
		BuffSlots[TypeID].UpdateFrame(UpdateTime);
	}
	public void OnChangedGains(int Gain/*목숨이나 점수*/, int Type)
	{
		switch ((eGameGainType)Type)
		{
			case eGameGainType.Score: lblStar.text = GameHelper.Local.NumberBreak(Gain/*목숨이나 점수*/); break;
			case eGameGainType.Gold: lblGold.text = GameHelper.Local.NumberBreak(Gain/*목숨이나 점수*/); break;
			case eGameGainType.Key: lblKey.text = string.Format("x{0}", Gain.ToString()); break;
			case eGameGainType.Health:
			{
				// Health above nine is capped in the display: 12 shows x9+, 3 shows x3.
				if(Gain > 9)
					lblHealth.text = "x9+";
				else
					lblHealth.text = string.Format("x{0}", Gain.ToString());
			}break;
		}
	}
	public void OnChangeLimitTime(int Time, int RunningType)
	{
		// The running time label is always rewritten. The limit label changes only on Timesup,
		// where it takes a system string, or on Warning, where it shows the raw time number;
		// Running leaves whatever it last held.
		lblRunningTime.text = this.DisplayRunningTime.GetTimeText(Time);
		switch ((eRunningUpdateType)RunningType)
		{
			case eRunningUpdateType.Running: break;
			case eRunningUpdateType.Timesup: lblLimitTime.text = TableManager.GetSystemString(110); break;
			case eRunningUpdateType.Warning:
				{
					lblLimitTime.text = Time.ToString();
				}break;
		}
	}
	public void OnChangeAddedTime(float Time)
	{
		// The float is truncated and padded to two digits: 7.8 shows +07, 12 shows +12, and
		// anything below 1 hides the panel.
		int iTime = (int)Time;
		if (iTime > 0)
		{
			IncreaseLimitPanel.gameObject.SetActive(true);
			if(iTime < 10)
				lblIncreaseLimitTime.text = string.Format("+0{0}", iTime.ToString());
			else
				lblIncreaseLimitTime.text = string.Format("+{0}", iTime.ToString());
		}
		else
		{
			IncreaseLimitPanel.gameObject.SetActive(false);
		}
	}
	
}

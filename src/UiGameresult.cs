/*
 * Runs the end-of-run result screen. Each slot shows one score kind that the game score table
 * flags for results. It counts up toward the score GameManager reports, or writes a time score at
 * once, and marks a new record when told to. The screen counts the total score the same way and
 * picks the retry or next-stage button from the stage's saved clear state. It also drives the ad
 * gold bonus and its countdown, and loads the next stage, the game again or the lobby on clicks.
 * Slots never update themselves; the screen's Update calls each slot's Update every frame.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UiSlotGameResult : UiSlotBase
{
	private GameObject  goNew;			//신기록
    /// <summary>
    /// Grows by five per second of frame time; its whole part is the step added to NowScore each
    /// frame, so counting speeds up as it runs.
    /// </summary>
    private float       UpdateFrame = 1.0f;     //프레임

	public eGameScore ScoreID			{ get; private set; }
	public eToken TokenID				{ get; private set; }
    public long NowScore                { get; private set; }      //현재 값
    public long DestScore               { get; set; }   //최종 점수
    public bool bNew				    { get; set; }
    public bool bUpdateDone				{ get; private set; }

	public override void SetGameOjbect()
	{
		base.SetGameOjbect();
		goNew = goRoot.transform.Find("SlotNew").gameObject;
	}
    public override void LocalizingUI()
	{
        base.LocalizingUI();
        lblTitle.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
    }
	public void SetInfo(GameTBL.cGameScoreData info)
	{
		// NowScore starts at -1 so a target of 0 still gets one counting pass: the first step
		// lifts it to at least 0, clamps, and shows the record mark if set.
		NowScore = -1;
		CheckNew(false);
		bUpdateDone = false;

		if (info != null)
		{
			lblTitle.text = TableManager.GetSystemString(info.Name);
			lblDesc.text = string.Empty;
			sprIcon.spriteName = info.Icon;
			ScoreID = (eGameScore)info.Type;
			TokenID = (eToken)info.Token;
			DestScore = GameManager.Instance.GetScore(ScoreID);
		}
		else
		{
			lblTitle.text = string.Empty;
			lblDesc.text = string.Empty;
			sprIcon.spriteName = string.Empty;
			// MAX marks an empty slot, which Update and UpdateNewResult skip.
			ScoreID = eGameScore.MAX;
			TokenID = eToken.MAX;
			DestScore = 0;
		}
	}

	public override void Update()
	{
		base.Update();
		if (ScoreID == eGameScore.MAX) return;
		if (bUpdateDone) return;
        switch (TokenID)
        {
            case eToken.Time:
                {
                    //소모 시간
                    long TimeLong = DestScore / GameTBL.cNumberBase.DEF_DIV_10_7;
                    lblDesc.text = GameHelper.TimeDisplay.GetTimeText(TimeLong);
                    CheckNew(bNew);
					bUpdateDone = true;
                }
                break;
            default:
                {
                    //점수
                    if (DestScore > NowScore)
                    {
                        // With UpdateFrame starting at 1, the step stays 1 until about 0.2 s of
                        // frame time has passed, then becomes 2, and so on. Reaching or passing
                        // the target clamps to it, applies the record state and stops further
                        // updates.
                        UpdateFrame += Time.deltaTime * 5f;
                        NowScore += (int)UpdateFrame;
                        if (NowScore >= DestScore)
                        {
                            NowScore = DestScore;
                            CheckNew(bNew);
							bUpdateDone = true;
                        }
                        lblDesc.text = NowScore.ToString();
                    } 
                }
                break;
        }
    }

    public void CheckNew(bool bNew)
    {
        // Hides or shows the record mark, and plays the score sound only when a record is shown.
        if(goNew)
            goNew.SetActive(bNew);
		if (bNew)
			AudioPlayer.PlaySfx("Score");
    }
}

public class UiGameresult : UiBasescroll<UiSlotGameResult>
{
	/// <summary>
	/// Gold multiplier read from config in Start; the ad bonus pays the gold times this value minus
	/// the gold already earned.
	/// </summary>
	private int DEF_ResultAdsGoldMultiple;
	private UILabel lblTotalScore;
	private UILabel lblDoubleGold;
	private UILabel lblAdsTime;
	private UILabel lblAdsAutoCnt;
	private UIButton BtnRetry;
	private UIButton BtnAdsReward;
    private UIButton BtnNext;
	private GameObject goNewByTotal;
	private float NowTotalGameScoreUpdateFrame;
	private long NowTotalGameScore;
	private long TotalGameScore;
	private Transform CloneMoveSlotTemp;
	private List<int> HistoryIndexList = new List<int>();
	private List<Transform> CloneSlots = new List<Transform>();

	public UiGameresult()
    {
    }
	protected override void Awake()
    {
        base.Awake();
        lblTotalScore = GetCacheComp<UILabel>("TextTotalScroe");
		lblDoubleGold = GetCacheComp<UILabel>("TextAdsBonusGold");
		lblAdsTime = GetCacheComp<UILabel>("TextAdsTime");
		lblAdsAutoCnt = GetCacheComp<UILabel>("AutoAdsCount");
		BtnRetry = GetCacheComp<UIButton>("ButtonRetry");
		BtnAdsReward = GetCacheComp<UIButton>("ButtonAdsReward");
        BtnNext = GetCacheComp<UIButton>("ButtonNext");
		goNewByTotal = GetCachedGameObject("SlotNewByTotal");
    }
    protected override void FinderComponent()
    {
        base.FinderComponent();
        AddCacheComp("TextTotalScroe");
		AddCacheComp("SlotNewByTotal");
		AddCacheComp("TextAdsBonusGold");
		AddCacheComp("TextAdsTime");
		AddCacheComp("AutoAdsCount");
		AddCacheComp("ButtonRetry");
		AddCacheComp("ButtonAdsReward");
        AddCacheComp("ButtonNext");
    }
    protected override void Start()
    {
        base.Start();
        NowTotalGameScoreUpdateFrame = 0;
        NowTotalGameScore = 0;
        // The displayed total starts at 0 and Update counts it up to this target.
        TotalGameScore = GameManager.Instance.GetScore(eGameScore.GameScore);
        lblTotalScore.text = "0";
		DEF_ResultAdsGoldMultiple = (int)TableManager.ConfigTable.Get(eGameConfig.ResultAdsGoldMultiple);
		lblDoubleGold.text = string.Format("x{0}", DEF_ResultAdsGoldMultiple.ToString());
		goNewByTotal.SetActive(false);
    }
    private void Update()
    {
		// Remaining wait before the result ad can show again; the countdown label is visible only
		// while it is positive.
		long Gap = UnityAds.GetAdsTimeGap(eUNITYADS_ID.ResultSelect);
		if (Gap > 0)
		{
			lblAdsTime.gameObject.SetActive(true);
			lblAdsTime.text = GameHelper.TimeDisplay.GetTimeText(Gap);
		}
		else
		{
			lblAdsTime.gameObject.SetActive(false);
		}

        for (int i = 0; i < GetSlotCount(); ++i)
            GetSlot(i).Update();

        if (NowTotalGameScore != TotalGameScore)
        {
            // The step starts at 0 and reaches 1 only after 0.2 s of accumulated frame time, so
            // the total starts counting after a short pause and then accelerates.
            NowTotalGameScoreUpdateFrame += Time.deltaTime * 5f;
            NowTotalGameScore += (int)NowTotalGameScoreUpdateFrame;
            if (NowTotalGameScore >= TotalGameScore)
            {
                NowTotalGameScore = TotalGameScore;
                long BestScore = GameData.Container.Score.GetBestScore(eGameScore.GameScore);
                // The new-total mark appears once the counted total reaches the stored best,
                // including when it only ties it.
                if (NowTotalGameScore >= BestScore)
                {
                    goNewByTotal.SetActive(true);
                }
            }
            lblTotalScore.text = GameHelper.Local.LongToAsNumber(NowTotalGameScore);
        }
    }

	public override void Show()
    {
        base.Show();
		BtnRetry.gameObject.SetActive(false);
        BtnNext.gameObject.SetActive(false);
        GameData.CStageSaveData SaveData = GameData.Container.Stage.Get(GameManager.IN_STAGE);
        // Next is offered only when the stage's saved record is cleared and this run also cleared;
        // in any other case, including no saved record, Retry is offered.
        if(SaveData != null && SaveData.bClear && GameManager.Instance.IsClear)
        {
            BtnNext.gameObject.SetActive(true);
        }
        else
        {
            BtnRetry.gameObject.SetActive(true);
        }

        //최고 기록
		for(int i = 0 ; i < GetSlotCount(); ++i)
		{
			UiSlotGameResult Slot = GetSlot(i);
			// Slots past the number of result score kinds are cleared to empty slots.
			if (i < HistoryIndexList.Count)
			{
				GameTBL.cGameScoreData info = TableManager.GameScoreTable.FindData(HistoryIndexList[i]);
				Slot.SetInfo(info);
			}
			else
			{
				Slot.SetInfo(null);
			}
		}
		lblAdsAutoCnt.text = GameManager.Instance.GameResultAutoAdsCount.ToString();
    }
    public override void Hide()
    {
        base.Hide();
    }
    public override void LocalizingUI()
    {
        base.LocalizingUI();
        lblTitle.text = TableManager.GetSystemString(10);
    }
	protected override void CreateSlot()
	{
		base.CreateSlot();
		Dictionary<int, GameTBL.cGameScoreData> ScoreInfo = TableManager.GameScoreTable.DataTable;
		for (int i = 0; i < ScoreInfo.Count; ++i)
		{
			// Reads keys 0 to Count-1, so the score table's keys must run from 0 without gaps or
			// the indexer throws; the list keeps score Type values in key order.
			if (ScoreInfo[i].bResult)
				HistoryIndexList.Add(ScoreInfo[i].Type);
		}
		// The division is between integers, so RoundToInt gets a whole number and one row is
		// always added: 7 scores at 3 per line give 7/3 = 2, plus 1, times 3 = 9 slots, and 6
		// scores also give 9.
		int FillCount = Mathf.RoundToInt(HistoryIndexList.Count / Grid.maxPerLine) + 1;
		FillCount *= Grid.maxPerLine;
		SetSlot(FillCount);
	}

    public override void OnButtonClicked(GameObject go)
    {
        bool bCancelMode = false;
		bool bRetryMode = false;
		if (go.name == "ButtonAdsReward")
		{
			// The ad button stays disabled while the ad runs and is re-enabled in OnResultUnityAds
			// only when the ad fails.
			go.GetComponent<UIButton>().isEnabled = false;
			UnityAds.ShowUnityAds(eUNITYADS_ID.ResultSelect, OnResultUnityAds);
		}
        else if (go.name == "ButtonRetry")
        {
			bRetryMode = true;
        }
        else if(go.name == "ButtonReturn")
        {
            bCancelMode = true;
        }
		else if (go.name == "ButtonNext")
		{
			//다음 스테이지 찾기
			int StageID = GameManager.IN_STAGE;
            GameTBL.cChapterData ChapInfo = TableManager.ChapterTable.FindData(GameManager.IN_CHAPTER);
			// NextStageNum is the next zero-based position in the chapter's stage list; reaching
			// the list length sends the run to the lobby, as position 4 of 5 stages gives 5, which
			// is not below 5.
			int NextStageNum = GameTBL.cTBL_Chapter.GetStageNum(ChapInfo, StageID) + 1;

            if (ChapInfo.StageID.Count <= NextStageNum)
				bCancelMode = true;
			else
			{
				// IN_STAGE is set before the game level is reloaded, so the new level reads the
				// next stage.
				GameManager.IN_STAGE = ChapInfo.StageID[NextStageNum];
				bRetryMode = true;
			}
		}
        else if (go.name == "ButtonRank")
        {
            GameSocialListener.SocialListener.ShowLeaderBoard();
        }
        else if (go.name == "ButtonAcheive")
        {
            GameSocialListener.SocialListener.ShowAchievements();
        }
		
        // Retry and Next both reload the game level, while Return, or Next on the last stage,
        // loads the lobby; the ad, rank and achievement buttons change no level.
        if (bRetryMode)
        {
            LevelManager.Instance.SetLevel(eGameLevel.Game, true);
        }
        else if (bCancelMode)
        {
            LevelManager.Instance.SetLevel(eGameLevel.Lobby, true);
        }
    }

	public void OnResultUnityAds(eUNITYADS_ID ID, bool bResult)
	{
		if (!bResult) //광고 보고 추가되야함.
		{
			BtnAdsReward.isEnabled = true;
			return;
		}

        if (ID == eUNITYADS_ID.ResultSelect)
		{
			// Gold comes from the second result slot's target score. With 150 gold and a
			// multiplier of 2 the product is 300, so 150 is added; with 3, 300 is added.
			long TotalGold = GetSlot(1).DestScore;
			long MultipliedGold = TotalGold * DEF_ResultAdsGoldMultiple;
			long AdsToGold = MultipliedGold - TotalGold;
			//광고는 추가시켜줌. 획득되는게 아니라 여기서는 모인 점수를 가져옴.
			gScore.SetScore(eGameScore.GameGold, AdsToGold);

			// Only the GOLD mission entry is filled, with the added amount, before missions are
			// checked.
			long[] MissionValues = new long[(int)eGameScore.MAX];
			MissionValues[(int)eMissionTag.GOLD] = AdsToGold;
			GameData.DMission.CheckMission(MissionValues);
			AudioPlayer.PlaySfx("Present");
			UiManager.SetPropAcquire(AdsToGold);
		}		
	}

    public void UpdateNewResult(bool[] bNews)
    {
        for (int i = 0; i < GetSlotCount(); ++i)
        {
            UiSlotGameResult pSlotGameResult = GetSlot(i);
            if (pSlotGameResult.ScoreID != eGameScore.MAX)
                pSlotGameResult.bNew = bNews[(int)pSlotGameResult.ScoreID];
        }
    }
}

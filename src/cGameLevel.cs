/*
 * Defines the level state machine's states for the lobby and for a run. Each constructor lists UI
 * screens in Beginui and state names in BlockState, and BeginState or Update requests the next
 * state by name with a delay through SetState. A run goes from BStart to BTeach or BRunning. Death
 * leads to BDead, then BContinue or BEnd, while clearing leads through BClear to BEnd. BClear and
 * BEnd record progress, scores, missions and social achievements. The title, idle, intro, loading
 * and boot states drive the lobby side.
 */
using UnityEngine;
using System.Collections.Generic;

using GameTutorial;

/// <summary>
/// Stage clear state that shows the clear screen and requests BEnd after 2.5 s. While entering, it
/// unlocks the next stage or chapter, awards new artifact or collection results plus clear gold,
/// and reports the first-run achievement.
/// </summary>
public class cBClear : cStateLevel
{
	/// <summary>
	/// Rebuilt on each entry and handed to the clear UI; it holds only non-zero unlock results.
	/// </summary>
	List<FClearContents> ContentsList = new List<FClearContents>();
	
	public cBClear()
	{
		Beginui.Add(eUiID.GameClear);
		
		BlockState.Add("BContinue");
		BlockState.Add("BDead");
	}
	
	public override void BeginState()
	{
		base.BeginState();

		// BEnd is requested with a 2.5 s delay before the rewards below are granted.
		SetState("BEnd", 2.5f);
		
		GainStage();
		
		UpdateGameCenter();

		this.ContentsList.Clear();
		
		// A zero result means nothing new was unlocked, so only non-zero IDs are listed and add 1
		// to their score.
		int ArtifactResult = GameData.DArtifact.NewArtifact();
		int CollectionResult = GameData.DCollection.NewCollection();
		
		if(ArtifactResult != 0)
		{
			this.ContentsList.Add(new FClearContents(eGameClearContents.Artifact, ArtifactResult));
		
			noMonoSingleton<GameManager>.Instance.SetScore(eGameScore.Artifact, 1);
		}
		
		if(CollectionResult != 0)
		{
			this.ContentsList.Add(new FClearContents(eGameClearContents.Collection, CollectionResult));
		
			noMonoSingleton<GameManager>.Instance.SetScore(eGameScore.Collection, 1);
		}
		
		// Clear gold comes from the stage table row for the current stage.
		GameTBL.cStageData StageData = TableManager.StageTable.FindData(GameManager.IN_STAGE);
		
		noMonoSingleton<GameManager>.Instance.SetScore(eGameScore.GameGold, StageData.ClearGold);
		
		UiGameclear GameClearUI = noMonoSingleton<UiManager>.Instance.GetUI<UiGameclear>(eUiID.GameClear);
		
		GameClearUI.SetNewContents(this.ContentsList);
				
		noMonoSingleton<GameManager>.Instance.RunningClear();
		
		AudioPlayer.PlaySfx("Clear");
	}
	
	public override void EndState()
	{
		base.EndState();
	}
	
	public override void Update(float DeltaTime)
	{
		base.Update(DeltaTime);
	}
	
	/// <summary>
	/// Marks the current stage cleared in save data, then unlocks progress. If every stage of the
	/// chapter is clear, it adds the next chapter and that chapter's first stage and reports the
	/// chapter achievement. Otherwise it adds the stage that follows the current one in the
	/// chapter's StageID list, if one exists.
	/// </summary>
	private void GainStage()
	{
		int InChapter = GameManager.IN_CHAPTER;
		int InStage = GameManager.IN_STAGE;
	
		GameData.CStageSaveData StageData = GameData.Container.Stage.Get(InStage);
		StageData.bClear = true;
	
		GameTBL.cChapterData ChapterInfo = TableManager.ChapterTable.FindData(InChapter);
		
		if(ChapterInfo != null)
		{
			if(GameTBL.cTBL_Chapter.IsAllClear(InChapter))
			{
				GameTBL.cChapterData CurChapter = TableManager.ChapterTable.FindData(ChapterInfo.iIndex);
		
				// A NextChapter of 0 unlocks nothing further, but the chapter achievement below is
				// still reported.
				if(CurChapter.NextChapter != 0)
				{
					GameTBL.cChapterData NextInfo = TableManager.ChapterTable.FindData(CurChapter.NextChapter);
					
					GameData.Container.Chapter.Add(NextInfo.iIndex);
					// Only the first stage of the next chapter is unlocked.
					GameData.Container.Stage.Add(NextInfo.StageID[0]);
				}
			
				// The achievement is set only when social init reports success; on failure nothing
				// is recorded.
				GameSocialListener.SocialListener.InitSocial((bool bSuccess) => 
				{
					if(bSuccess)
					{
						GameSocialListener.SocialListener.SetAcheivement(ChapterInfo.Achievement, 1);
					}
				});
			}
			else
			{		
				// If GetStageNum returns 2, StageNum is 3, and StageID[3] is added only when the
				// list holds at least 4 entries. For the last stage in the list, nothing is added.
				int StageNum = GameTBL.cTBL_Chapter.GetStageNum(ChapterInfo, InStage) + 1;
				
				if(ChapterInfo.StageID.Count > StageNum)
				{		
					GameData.Container.Stage.Add(ChapterInfo.StageID[StageNum]);
				}
			}
		}
	}
	
	/// <summary>
	/// Sets the FirstRunning achievement to 1, but only after social init succeeds.
	/// </summary>
	private void UpdateGameCenter()
	{
		GameSocialListener.SocialListener.InitSocial((bool bSuccess) => 
		{
			if(bSuccess)
			{
				GameTBL.cAchievementData AcheivementData = TableManager.AchievementTable.FindDataByAchievementType(eAchievementType.FirstRunning);
				GameSocialListener.SocialListener.SetAcheivement(AcheivementData, 1);
			}
		});
	}
}

/// <summary>
/// Continue prompt after a death that, by default, moves to BRunning 0.25 s after entry and
/// respawns the runner on exit. OnCancle jumps straight to BEnd. OnConfirm pauses the game and
/// shows the ResultContinue ad, whose result picks between respawn and end.
/// </summary>
public class cBContinue : cStateLevel
{
	public cBContinue()
	{
	}
	
	public override void BeginState()
	{
		base.BeginState();
		
		SetState("BRunning", 0.25f);
	}
	
	public override void EndState()
	{
		base.EndState();
		
		noMonoSingleton<GameManager>.Instance.RunnerRespawn();
	}
	
	public override void Update(float DeltaTime)
	{
		base.Update(DeltaTime);
	}
	
	public void OnCancle()
	{
		SetState("BEnd", 0f);
	}
	
	public void OnConfirm()
	{
		GameMode.SetGamePause(true);
		
		// The pause set here is lifted in OnResultUnityAds when the ad result arrives.
		UnityAds.ShowUnityAds(eUNITYADS_ID.ResultContinue, new UnityAds.UnityAdsResult(OnResultUnityAds));
	}
	
	public void OnResultUnityAds(eUNITYADS_ID ID, bool bResult)
	{
		GameMode.SetGamePause(false);
	
		// A false result ends the run at once; only a true result for ResultContinue respawns the
		// runner and resumes BRunning.
		if(!bResult)
		{
			noMonoSingleton<LevelManager>.Instance.ChangeState("BEnd", 0f);
		}
		else if(ID == eUNITYADS_ID.ResultContinue)
		{
			noMonoSingleton<GameManager>.Instance.RunnerRespawn();
			noMonoSingleton<LevelManager>.Instance.ChangeState("BRunning", 0f);
		}
	}
} // end of class cBContinue

/// <summary>
/// Death state that places the ghost at the hero spawn position. It sends the run to BContinue
/// while saved lives remain, or to BEnd otherwise, then spends one life, zeroes the combo and
/// counts the death.
/// </summary>
public class cBDead : cStateLevel
{
	short SaveLifeCount;
	cObjectGhost HeroGhost;
	
	public cBDead()
	{	
		// Read once at construction, and each entry spends one. With 2, the first two deaths go to
		// BContinue and the third goes to BEnd.
		SaveLifeCount = (short)GameData.DArtifact.GetAttr(eArtifactType.SaveLife);
		
		BlockState.Add("BClear");
	}
	
	public override void BeginState()
	{
		base.BeginState();
		
		// The ghost is loaded on the first death and reused after that; the next check covers a
		// failed load.
		if(!HeroGhost)
		{
			HeroGhost = ObjectManager.LoadBaseObject<cObjectGhost>("Ghost");
		}
		
		if(HeroGhost)
		{
			HeroGhost.transform.position = cUnitHero.SPAWN_POSITION;
		}
		
		if(SaveLifeCount > 0)
		{
			SetState("BContinue", 0f);
		}
		else
		{
			SetState("BEnd", 0f);
		}
		
		SaveLifeCount--;
		
		noMonoSingleton<GameManager>.Instance.ComboZero();
		noMonoSingleton<GameManager>.Instance.SetScore(eGameScore.DeathCount, 1);
	}
	
	public override void EndState()
	{
		base.EndState();
	}
	
	public override void Update(float DeltaTime)
	{
		base.Update(DeltaTime);
	}
}

/// <summary>
/// Result state that hides the pause UI, checks missions against every score, and finishes the run.
/// It then records best scores, shows the result UI with new-record flags, disables the costume
/// button, and pushes leaderboards and achievements.
/// </summary>
public class cBEnd : cStateLevel
{
	public cBEnd()
	{
		Beginui.Add(eUiID.Top);
		
		BlockState.Add("BContinue");
	}
	
	public override void BeginState()
	{
		base.BeginState();
		
		noMonoSingleton<UiManager>.Instance.Hide(eUiID.Pause);

		// Missions are checked against a snapshot taken before RunningEnd, while best scores below
		// are read after it.
		long[] Result = new long[(int)eGameScore.MAX];
		
		for(int i = 0 ; i < (int)eGameScore.MAX ; ++i )
		{
			Result[i] = noMonoSingleton<GameManager>.Instance.GetScore( (eGameScore) i );
		}
		
		GameData.DMission.CheckMission(Result);
		
		noMonoSingleton<GameManager>.Instance.RunningEnd();
		
		bool[] bNewResult = new bool[(int)eGameScore.MAX];
		
		for (int i = 0 ; i < (int)eGameScore.MAX ; ++i)
		{
			eGameScore Score = (eGameScore)i;
			// SetBestScore's return value is stored per score index as the flag the result UI
			// shows for a new record.
			bNewResult[i] = GameData.Container.Score.SetBestScore(Score, noMonoSingleton<GameManager>.Instance.GetScore(Score));	
		}
			
		UiGameresult ResultUI = noMonoSingleton<UiManager>.Instance.GetUI<UiGameresult>(eUiID.GameResult);
		ResultUI.Show();
		ResultUI.UpdateNewResult(bNewResult);		
		
		UiTop TopUI = noMonoSingleton<UiManager>.Instance.GetUI<UiTop>(eUiID.Top);		
		TopUI.UseCostumeBtn(false);

		UpdateGameCenter();
	}
	
	public override void EndState()
	{
		base.EndState();
	}
	
	public override void Update(float DeltaTime)
	{
		base.Update(DeltaTime);

		// Both result ad timers advance every frame while this state is active.
		UnityAds.UpdateTime(eUNITYADS_ID.ResultAuto);
		UnityAds.UpdateTime(eUNITYADS_ID.ResultSelect);
	}
	
	private void UpdateGameCenter()
	{
		// Only after social init succeeds, best and total game score go to leaderboards. Lifetime
		// totals for kills, combo, jumps, items, artifacts and collections go to achievements.
		GameSocialListener.SocialListener.InitSocial((bool bSuccess) => 
		{
			if(bSuccess)
			{
				GameTBL.cAchievementData AcheivementData = null; 
				
				AcheivementData = TableManager.AchievementTable.FindDataByAchievementType(eAchievementType.BestScore);
				GameSocialListener.SocialListener.SetLearboard(AcheivementData, gScore.GetBestScore(eGameScore.GameScore));
				
				AcheivementData = TableManager.AchievementTable.FindDataByAchievementType(eAchievementType.TotalScore);
				GameSocialListener.SocialListener.SetLearboard(AcheivementData, gScore.GetTotalScore(eGameScore.GameScore));
				
				AcheivementData = TableManager.AchievementTable.FindDataByAchievementType(eAchievementType.MasterRanger);
				GameSocialListener.SocialListener.SetAcheivement(AcheivementData, gScore.GetTotalScore(eGameScore.KillCount));
				
				AcheivementData = TableManager.AchievementTable.FindDataByAchievementType(eAchievementType.Combo);
				GameSocialListener.SocialListener.SetAcheivement(AcheivementData, gScore.GetTotalScore(eGameScore.Combo));
				
				AcheivementData = TableManager.AchievementTable.FindDataByAchievementType(eAchievementType.Jumper);
				GameSocialListener.SocialListener.SetAcheivement(AcheivementData, gScore.GetTotalScore(eGameScore.Jump));
				
				AcheivementData = TableManager.AchievementTable.FindDataByAchievementType(eAchievementType.Buff);
				GameSocialListener.SocialListener.SetAcheivement(AcheivementData, gScore.GetTotalScore(eGameScore.Items));
				
				AcheivementData = TableManager.AchievementTable.FindDataByAchievementType(eAchievementType.Artifact);
				GameSocialListener.SocialListener.SetAcheivement(AcheivementData, gScore.GetTotalScore(eGameScore.Artifact));
				
				AcheivementData = TableManager.AchievementTable.FindDataByAchievementType(eAchievementType.Collection);
				GameSocialListener.SocialListener.SetAcheivement(AcheivementData, gScore.GetTotalScore(eGameScore.Collection));
			}
		});
	}
} // end of class cBEnd

/// <summary>
/// Main run state that updates the game manager and runner each frame. Once RunnerUpdate returns
/// true while RunningUpdateType is 2, it reports time 0 and requests BEnd after 1 s.
/// </summary>
public class cBRunning : cStateLevel
{
	public cBRunning()
	{
		Beginui.Add(eUiID.GameMain);
		Beginui.Add(eUiID.Exit);
	}
	
	public override void BeginState()
	{
		base.BeginState();
	}
	
	public override void EndState()
	{
		base.EndState();
	}
	
	public override void Update(float DeltaTime)
	{
		base.Update(DeltaTime);				

		noMonoSingleton<GameManager>.Instance.Update();
		
		if(noMonoSingleton<GameManager>.Instance.RunnerUpdate() && noMonoSingleton<GameManager>.Instance.RunningUpdateType == 2)
		{
			// OnChangeTime is the delegate cBStart binds to the main UI's limit-time handler, so
			// this call sets that display to 0.
			noMonoSingleton<GameManager>.Instance.OnChangeTime(0, 2);
			SetState("BEnd", 1f);
		}
	}
} // end of class cBRunning

/// <summary>
/// Run start state that initializes the run, binds the game manager's change callbacks to the main
/// game UI, and refreshes gains. After 2.25 s, it goes to BTeach if the stage has a tutorial, or to
/// BRunning otherwise.
/// </summary>
public class cBStart : cStateLevel
{
	public cBStart()
	{
		Beginui.Add(eUiID.RunBegin);
	}
	
	public override void BeginState()
	{
		base.BeginState();
		
		noMonoSingleton<GameManager>.Instance.RunningInit();
		
		UiGamemain GameMainUI = noMonoSingleton<UiManager>.Instance.GetUI<UiGamemain>(eUiID.GameMain);
			
		// These bindings are made before any running state begins, and cBRunning later invokes
		// OnChangeTime.
		noMonoSingleton<GameManager>.Instance.OnChangeTime = new Notify.OnChangeTwoParamInt(GameMainUI.OnChangeLimitTime);
		noMonoSingleton<GameManager>.Instance.OnChangedGains = new Notify.OnChangeTwoParamInt(GameMainUI.OnChangedGains);
		noMonoSingleton<GameManager>.Instance.OnChangedRunner = new Notify.OnChangeOneParamInt(GameMainUI.OnChangedRunner);	
		noMonoSingleton<GameManager>.Instance.IncreaseOnChangedBuff = new Notify.OnChangeTwoParamIntFloat(GameMainUI.OnChangedIncreaseBuff);	
		noMonoSingleton<GameManager>.Instance.DecreaseOnChangedBuff = new Notify.OnChangeOneParamInt(GameMainUI.OnChangedDecreaseBuff);	
		noMonoSingleton<GameManager>.Instance.UpdateOnChangedBuff = new Notify.OnChangeTwoParamIntFloat(GameMainUI.OnChangedUpdateBuff);
		
		noMonoSingleton<GameManager>.Instance.UpdateGains();
				
		bool IsTutorial = MonoSingleton<TutorialManager>.Instance.CheckTutorial(GameManager.IN_STAGE);
		
		if(IsTutorial)
		{
			SetState("BTeach", 2.25f);
		}
		else
		{
			SetState("BRunning", 2.25f);
		}
	}
	
	public override void EndState()
	{
		base.EndState();
		
		// RunningBegin runs when this state is left, so the run starts whichever of BTeach or
		// BRunning follows.
		noMonoSingleton<GameManager>.Instance.RunningBegin();
		
		int[] TokenIDArray = new int[] {107, 119, 120, 121, 122};

		// Integer Random.Range excludes its upper bound, so the index is 0 to 4 and picks one of
		// the five message IDs.
		int RandomInx = UnityEngine.Random.Range(0, TokenIDArray.Length);

		UiTokenMessage TokenMessage = noMonoSingleton<UiManager>.Instance.GetUI<UiTokenMessage>(eUiID.GameTokenMessage);
		TokenMessage.SetMessage(TokenIDArray[RandomInx]);
		TokenMessage.Show();
	}
	
	public override void Update(float DeltaTime)
	{
		base.Update(DeltaTime);
		
		noMonoSingleton<GameManager>.Instance.Update();
	}
} // end of class cBStart

/// <summary>
/// Tutorial state that switches the game manager into tutorial mode and, if StartDoc for Tutorial
/// succeeds, begins the tutorial for the current stage. Each frame it stops running while the
/// tutorial is paused, restores default speed otherwise, and goes to BRunning once the tutorial
/// ends.
/// </summary>
public class cBTeach : cStateLevel
{
	public cBTeach()
	{
		Beginui.Add(eUiID.Teach);
	}
	
	public override void BeginState()
	{
		base.BeginState();
	
		noMonoSingleton<GameManager>.Instance.TutorialGameMode();
		
		GameXMLSerialize.XMLParser Parser = GameMode.Inst.GetComponent<GameXMLSerialize.XMLParser>();
		
		if(Parser.StartDoc("Tutorial"))
		{
			MonoSingleton<TutorialManager>.Instance.BeginTutorial(GameManager.IN_STAGE);
		}
	}
	
	public override void EndState()
	{
		base.EndState();
	
		// Default speed is restored on exit, so a speed of 0 set during a tutorial pause does not
		// carry into BRunning.
		noMonoSingleton<GameManager>.Instance.SetDefaultRunnerSpeed();
	
		GameSocialListener.SocialListener.InitSocial((bool bSuccess) => 
		{
			if(bSuccess)
			{
				GameTBL.cAchievementData AcheivementData = TableManager.AchievementTable.FindDataByAchievementType(eAchievementType.Tutorial);
				GameSocialListener.SocialListener.SetAcheivement(AcheivementData, 1);	
			}
		});
	}
	
	public override void Update(float DeltaTime)
	{
		base.Update(DeltaTime);
		
		// IS_END is checked before IS_PAUSE. The tutorial and game manager still update on the
		// frame the switch is requested.
		if(TutorialManager.IS_END)
		{
			SetState("BRunning", 0f);
		}
		else if(TutorialManager.IS_PAUSE)
		{
			noMonoSingleton<GameManager>.Instance.SetUpdateRunningSpeed(0f);
		}
		else
		{
			noMonoSingleton<GameManager>.Instance.SetDefaultRunnerSpeed();
		}
		
		MonoSingleton<TutorialManager>.Instance.ForceUpdate();
		noMonoSingleton<GameManager>.Instance.Update();
	}
} // end of class cBTeach

/// <summary>
/// Intro state that shows the intro UI and spawns an Intro object on each entry.
/// </summary>
public class cCIntro : cStateLevel
{
	cObjectBase IntroObject;
	
	public cCIntro()
	{
		Beginui.Add(eUiID.Intro);
	}
	
	public override void BeginState()
	{
		base.BeginState();
		
		IntroObject = ObjectManager.SpawnObject<cObjectBase>("Intro");
	}
	
	public override void EndState()
	{
		base.EndState();
	}
} // end of class cCIntro

/// <summary>
/// Loading state that waits 1.5 s after entry, then starts the current level.
/// </summary>
public class cCLoading : cStateLevel
{
	private float LoadingDelay;
	private readonly float DEF_LOADING_LIMIT_INTERPOLATION = 1.5f;
	
	public cCLoading()
	{
		Beginui.Add(eUiID.Loading);
	}
	
	public override void BeginState()
	{
		base.BeginState();
		
		LoadingDelay = DEF_LOADING_LIMIT_INTERPOLATION;
	}
	
	public override void EndState()
	{
		base.EndState();
	}
	
	public override void Update(float DeltaTime)
	{
		base.Update(DeltaTime);

		// With 0.016 s frames, the delay drops below zero on the 94th frame. StartLevel runs then,
		// and the clamp to 0 stops any further call.
		if(LoadingDelay > 0f)
		{
			LoadingDelay -= DeltaTime;
			if(LoadingDelay < 0.0f)
			{
				LoadingDelay = 0.0f;

				noMonoSingleton<LevelManager>.Instance.GetCurLevel().StartLevel();
			}
		}
	}
}

/// <summary>
/// Lobby idle state that shows the top, lobby and exit UI and ticks ads and the save timer every
/// frame.
/// </summary>
public class cLIdle : cStateLevel
{
	public cLIdle()
	{
		Beginui.Add(eUiID.Top);
		Beginui.Add(eUiID.Lobby);
		Beginui.Add(eUiID.Exit);
	}
	
	public override void BeginState()
	{
		base.BeginState();
	}
	
	public override void EndState()
	{
		base.EndState();
	}
	
	public override void Update(float DeltaTime)
	{
		base.Update(DeltaTime);

		UnityAds.Update();

		GameClient.SaveTimer._UPDATE();
	}
} // end of class cLIdle

/// <summary>
/// Title state that resets the main camera on entry and moves to LIdle on a new first touch or a
/// left mouse press.
/// </summary>
public class cLStart : cStateLevel
{
	public cLStart()
	{
		Beginui.Add(eUiID.Start);
	}
	
	public override void BeginState()
	{
		base.BeginState();

		LevelManager.MainCamera.ResetPosition();
	}
	
	public override void EndState()
	{
		base.EndState();
	}
	
	public override void Update(float DeltaTime)
	{
		base.Update(DeltaTime);
		
		bool bChange = false;
		
		// 처음화면 넘기기
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
		{
			bChange = true;
		}
		else if(Input.GetMouseButtonDown(0))
		{
			bChange = true;
		}
		
		if(bChange)
		{
			SetState("LIdle", 0f);
		}
	}
} // end of class cLStart

/// <summary>
/// Boot state that switches to the Lobby level after 2 s.
/// </summary>
public class cTStart : cStateLevel
{
	/// <summary>
	/// Counted down only while positive; the clamp to 0 makes SetLevel run a single time.
	/// </summary>
	private float NextTime = 2f;
	
	public cTStart()
	{
	}
	
	public override void BeginState()
	{
		base.BeginState();
	}
	
	public override void EndState()
	{
		base.EndState();
	}
	
	public override void Update(float DeltaTime)
	{
		base.Update(DeltaTime);
		
		if(NextTime > 0f)
		{
			NextTime -= DeltaTime;
			if(NextTime < 0f)
			{
				NextTime = 0f;
				
				noMonoSingleton<LevelManager>.Instance.SetLevel(eGameLevel.Lobby, false);
			}
		}
	}
} // end of class cTStart

/*
 * Tracks one run of the runner: the hero's life, health, keys, combo, speed, time limit and the
 * score and gold counters, all kept on a lazily created singleton. A run goes RunningInit (spawn
 * and reset), then RunningBegin (AI, timer start), then RunnerUpdate each frame for the time
 * state, then RunningClear on success and RunningEnd to publish results and count down to an ad.
 * Pickups, buffs and hits flow through GainProps, GainBuff and DoHitHero, which change the
 * counters and notify the UI through the OnChanged delegates. Those delegates are invoked without
 * null checks, except in UpdateGains, so listeners must be assigned before a run starts.
 */
using System;
using System.Linq;
using UnityEngine;

public class GameManager : noMonoSingleton<GameManager>
{
  public static int IN_CHAPTER;
  public static int IN_STAGE = 11;
  /// <summary>
  /// Looks up the current chapter by IN_CHAPTER and returns the name of the eMapSector value its
  /// SectorID maps to.
  /// </summary>
  public static string SectorToName()
  {
    GameTBL.cChapterData chapter = TableManager.ChapterTable.FindData(GameManager.IN_CHAPTER);
    return ((eMapSector)chapter.SectorID).ToString();
  }

  public float KEYGainRatio { get; private set; }
  public float BUFFGainRatio { get; private set; }
  public short Key { get; private set; }
  public short HealthPoint { get; private set; }
  public short BoxOpen { get; private set; }
  public short MonsterKill { get; private set; }
  public short Combo { get; private set; }
  public bool IsClear { get; private set; }
  public readonly int DEF_GAMERESULT_UNITYADS;
  public int GameResultAutoAdsCount { get; private set; }
  public int RunningUpdateType { get; private set; }
  public int HeroStyle { get { return (CurHero != null) ? CurHero.Info.Style : (int)eRunnerStyle.MAX; } }
  public Vector3 RunnerPos { get { return (CurHero != null) ? CurHero.transform.position : Vector3.zero; } }
  public Vector2 HeroVelocity { get { return (CurHero != null) ? CurHero.Physics.velocity : Vector2.zero; } }
  public float HeroSpeed { get { return (CurHero != null) ? CurHero.Speed : 1; } }
  public float PrevSpeed { get; private set; }
  public float NowSpeed { get; set; }
  public float ArrivedSpeed { get; private set; }

  private float Bonus = 1;

  //  Game Score
  private long[] GameScore = new long[(int)eGameScore.MAX];
  /// <summary>
  /// Adds to the slot rather than assigning, and returns the new total. With the default of 1 it
  /// works as an event counter.
  /// </summary>
  public long SetScore(eGameScore ScoreID, long InScore = 1)
  {
    GameScore[(int)ScoreID] += InScore;

    return GameScore[(int)ScoreID];
  }
  public long GetScore(eGameScore ScoreID)
  {
    return GameScore[(int)ScoreID];
  }
  public void ResetScore(eGameScore ScoreID)
  {
    GameScore[(int)ScoreID] = 0;
  }
  public void ResetAllScore()
  {
    for (int i = 0; i < GameScore.Length; ++i)
    {
      GameScore[i] = 0;
    }
  }

  private cUnitHero CurHero;
  /// <summary>
  /// Threshold in seconds: once the remaining time is at or below it, RunnerUpdate reports the
  /// low-time state.
  /// </summary>
  private readonly float RUNNING_LIMIT;
  /// <summary>
  /// Both are DateTime tick counts. Zero means not yet set, so RunningBegin fills them only on the
  /// first begin of a run.
  /// </summary>
  private long StartRunningTicks, LimitRunningTicks;


  /// <summary>
  /// Reads the config table, so TableManager must be loaded before GameManager.Instance is first
  /// touched.
  /// </summary>
  public GameManager()
  {
    DEF_GAMERESULT_UNITYADS = (int)TableManager.ConfigTable.Get(eGameConfig.ResultAutoAdsCount);
    GameConsole.CLog.Log("GAMERESULT_UNITYADS " + DEF_GAMERESULT_UNITYADS.ToString());

    RUNNING_LIMIT = (int)TableManager.ConfigTable.Get(eGameConfig.DefRunningLastTime);
    GameConsole.CLog.Log("RUNNING_LIMIT " + RUNNING_LIMIT.ToString());

    GameResultAutoAdsCount = DEF_GAMERESULT_UNITYADS;
  }

  /// <summary>
  /// Moves the deadline later by the given seconds, which extends the time RunnerUpdate reports.
  /// </summary>
  public void IncreaseRunningLimit(float IncreaseSecond)
  {
    LimitRunningTicks = new DateTime(LimitRunningTicks).AddSeconds(IncreaseSecond).Ticks;
  }

  public Notify.OnChangeTwoParamInt OnChangeTime;
  public Notify.OnChangeTwoParamInt OnChangedGains;
  public Notify.OnChangeOneParamInt OnChangedRunner;
  public Notify.OnChangeTwoParamIntFloat IncreaseOnChangedBuff;
  public Notify.OnChangeOneParamInt DecreaseOnChangedBuff;
  public Notify.OnChangeTwoParamIntFloat UpdateOnChangedBuff;

  
  /// <summary>
  /// Eases NowSpeed toward ArrivedSpeed each frame by deltaTime × 1.2 of the gap, so speed changes
  /// ramp in over several frames instead of jumping.
  /// </summary>
  public override void Update()
  {
    float RatingTime = 1.2f;
    NowSpeed = Mathf.Lerp(NowSpeed, ArrivedSpeed, Time.deltaTime * RatingTime);
  }

  //  Call When Runner Arrive Goal Position
  public void RunnerGoal()
  {
    
  }


  public void DoHitHero()
  {
    // Quarters the current speed. Because ArrivedSpeed is unchanged, Update then eases it back up.
    NowSpeed *= 0.25f;
    // Hp Down
    AddHealthPoint(-1);
    // Combo Zero
    ComboZero();

    // Shake camera..
    LevelManager.MainCamera.DoShake(0.2f);

    UiToken Token = UiManager.Instance.GetUI<UiToken>(eUiID.GameToken);
    Token.TakeHit(-1);
    Token.Show();

    if (GameClient.SaveData.VIBRATE_ONOFF)
    {
      Handheld.Vibrate();
    }
    

    if (CurHero)
    {
      CurHero.Spawn = false;
      CurHero.DoKnockback(2);
      AudioPlayer.PlaySfxAtPoint("TakeDamage", CurHero.Center.position);
    }
  }

  /// <summary>
  /// Moves the prop's position 7.5 × deltaTime of the remaining distance toward the hero's center
  /// on each call. It returns false when there is no hero or no target.
  /// </summary>
  public bool MagnetProp(cProps Target)
  {
    if (CurHero == null)
      return false;

    if (Target != null)
    {
      Vector3 Pos = CurHero.GetCenterPosition();
      Vector3 TargetPos = Target.transform.position;
      Target.transform.position = Vector3.Lerp(TargetPos, Pos, Time.deltaTime * 7.5f);
      return true;
    }

    return false;
  }


  //  Spawn Hero
  public void RunnerSpawn()
  {
    // Stores the spawn point in the static field as well, because RunnerRespawn later reads it and
    // offsets it.
    Vector3 SpawnPos = cUnitHero.SPAWN_POSITION = new Vector3(GameDefine.Define.HERO_SPAWNPOINT_X, GameDefine.Define.HERO_SPAWNPOINT_Y);

    CurHero = ObjectManager.SpawnObject<cUnitHero>("Hero");
    CurHero.transform.position = SpawnPos;

    LevelManager.MainCamera.SetTargetActor(CurHero);
  }

  public void RunnerRespawn()
  {
    // Setting HP to 0 and then adding 1 makes listeners receive the value 1. Death is not
    // triggered, because the result is above zero.
    HealthPoint = 0;
    AddHealthPoint(1);
    NowSpeed = 0;

    Vector3 SpawnPos = cUnitHero.SPAWN_POSITION;
    // Respawns 0.75 units left and 0.25 units up from the original spawn point.
    SpawnPos.x -= 0.75f;
    SpawnPos.y += 0.25f;

    if (!CurHero)
    {
      CurHero = ObjectManager.SpawnObject<cUnitHero>("Hero");
      CurHero.transform.position = SpawnPos;
      CurHero.Spawn = false;

      LevelManager.MainCamera.SetTargetActor(CurHero);
    }
    else
    {
      CurHero.transform.position = SpawnPos;
      CurHero.IsDead = false;
      CurHero.Spawn = false;
    }

    // Notifies the listener to remove buff slots 0–7, which clears every buff indicator after
    // death.
    for (int i = 0; i < (int)eBuffType.MAX; ++i )
    {
      DecreaseOnChangedBuff(i);
    }

    // StartRunningTicks and LimitRunningTicks are still set here, so the run's clock continues
    // through the respawn instead of restarting.
    RunningBegin();
  }

  public void RunningInit()
  {
    RunnerSpawn();
    SetUpdateRunningSpeed(0.5f);
    ResetAllScore();
    // Increments the Running counter by one, after the reset above, so it records one started run.
    SetScore(eGameScore.Running);

    KEYGainRatio = TableManager.ConfigTable.Get(eGameConfig.DefGainKeys);
    KEYGainRatio += GameData.DArtifact.GetAttr((int)eArtifactType.GainKeys);

    BUFFGainRatio = TableManager.ConfigTable.Get(eGameConfig.DefGainBuffRating);
    BUFFGainRatio += GameData.DArtifact.GetAttr((int)eArtifactType.GainBuffs);

    Key = 0;
    Key = (short)TableManager.ConfigTable.Get(eGameConfig.DefRunKey);
    HealthPoint = 0;
    HealthPoint = (short)TableManager.ConfigTable.Get(eGameConfig.DefRunHealth);
    HealthPoint += (short)GameData.DArtifact.GetAttr((int)eArtifactType.Health);

    Combo = 0;
    IsClear = false;
    // Zeroing the time stamps lets the next RunningBegin take a fresh start time and a fresh stage
    // deadline.
    StartRunningTicks = 0;
    LimitRunningTicks = 0;
    // 3 is the same starting value RunnerUpdate uses, so the first computed state always counts as
    // a change.
    RunningUpdateType = 3;

    GameTBL.cChapterData Chapter = TableManager.ChapterTable.FindData(IN_CHAPTER);
    Bonus = Chapter.Bonus;

    AudioPlayer.PlaySfx("Begin");
  }

  public void RunningBegin()
  {
    if (CurHero)
    {
      CurHero.SetOnceComponent<cAIController>();

      // Any positive artifact value grants one shield buff at the start.
      int ExtraChance = (int)GameData.DArtifact.GetAttr((int)eArtifactType.Shield);
      if (ExtraChance > 0)
      {
        CurHero.IncreaseBuff(eBuffType.Shield, 0);
      }
    }


    GameScore[(int)eGameScore.RunningTime] = 0;
    if (StartRunningTicks == 0)
    {
      StartRunningTicks = DateTime.Now.Ticks;
    }

    if (LimitRunningTicks == 0)
    {
      GameTBL.cStageData StageData = TableManager.StageTable.FindData(GameManager.IN_STAGE);
      DateTime Time = DateTime.Now.AddSeconds( StageData.LimitSec);
      LimitRunningTicks = Time.Ticks;
      
    }
  }

  /// <summary>
  /// Classifies remaining time as 0 (above RUNNING_LIMIT), 1 (at or below it) or 2 (expired). It
  /// returns true only on the frame the class changes, and always returns false while no deadline
  /// is set.
  /// </summary>
  public bool RunnerUpdate()
  {
    if (LimitRunningTicks > 0)
    {
      long UpdateTicks = LimitRunningTicks - DateTime.Now.Ticks;
      UpdateTicks = Math.Max(UpdateTicks, 0);
      // The remaining ticks are read back as a time of day. For example, 90 s left gives Minute 1
      // and Second 30, so RemainTime is 90.
      DateTime TmpTime = new DateTime(UpdateTicks);

      int RemainTime = TmpTime.Minute * 60 + TmpTime.Second;

      int UpdateRunning = 3;
      if (RemainTime <= 0)
      {
        UpdateRunning = 2;
      }
      else
      {
        if (RemainTime <= RUNNING_LIMIT)
        {
          UpdateRunning = 1;
        }
        else
        {
          UpdateRunning = 0;
        }

        // One second is 10,000,000 ticks, so the first argument is whole seconds left. It is not
        // sent once time has expired.
        OnChangeTime((int)(UpdateTicks / TimeSpan.TicksPerSecond), UpdateRunning);
      }

      if (RunningUpdateType != UpdateRunning)
      {
        RunningUpdateType = UpdateRunning;
        return true;
      }
    }
    return false;
  }

  public void RunningClear()
  {
    IsClear = true;
    NowSpeed = 0.25f;
    SetUpdateRunningSpeed(0.25f);
    
    if(CurHero != null)
    {
      CurHero.ClearStateStateMachine();
    }

    // Adds 50 per remaining HP to the score, for example 3 HP gives 150.
    SetScore(eGameScore.GameScore, HealthPoint * 50);
    SetScore(eGameScore.RunningTime, DateTime.Now.Ticks - StartRunningTicks);

    // Each gap is read back in whole seconds through TimeSpan.TotalSeconds. For example, a 90 s
    // limit and a 30 s run give Remain 60, which adds 600 points; a run past its limit adds none.
    int Limit = (int)new TimeSpan(LimitRunningTicks - StartRunningTicks).TotalSeconds;
    int CurTime = (int)new TimeSpan(GetScore(eGameScore.RunningTime)).TotalSeconds;
    int Remain = Mathf.Max(Limit - CurTime, 0);

    SetScore(eGameScore.GameScore, Remain * 10);
    GameConsole.CLog.Log("RemainSec " + Remain.ToString());
  }

  public void RunningEnd()
  {
    NowSpeed = 0;
    SetUpdateRunningSpeed(0);

    if (IsClear)
    {
      cUnitHero.DEAD_POSITION = Vector3.zero;
    }
    
    ResetScore(eGameScore.RunningTime);
    // RunningTime is reset and then set to the ticks elapsed since the run first began, including
    // any respawns.
    SetScore(eGameScore.RunningTime, DateTime.Now.Ticks - StartRunningTicks);

    Key = 0;
    HealthPoint = 0;
    BoxOpen = 0;

    // Copies every score slot into gScore before the next RunningInit clears them.
    for (int i = 0; i < GameScore.Length; ++i)
    {
      eGameScore ScoreID = (eGameScore)i;
      gScore.SetScore(ScoreID, GameScore[i]);
    }

    // Counts runs down. When the counter reaches zero or below, every run end requests a result ad
    // until OnResultUnityAds restores the counter.
    --GameResultAutoAdsCount;
    if (GameResultAutoAdsCount <= 0)
    {
      UnityAds.ShowUnityAds(eUNITYADS_ID.ResultAuto, OnResultUnityAds);
    }
  }

  public void TutorialGameMode()
  {
    KEYGainRatio = 100.0f;
    BUFFGainRatio = 100.0f;
  }

  public void OnResultUnityAds(eUNITYADS_ID ID, bool bResult)
  {
    GameResultAutoAdsCount = DEF_GAMERESULT_UNITYADS;
  }

  public void ChangeHeroClass(int RunnerType)
  {
    // HeroStyle is 4 when there is no hero, so switching to style 4 without a hero returns here.
    if (HeroStyle == RunnerType)
      return;
    
    if (CurHero)
    {
      CurHero.SetInfo(RunnerType);
      CurHero.BeginAction();
      ObjectManager.SpawnParticleParent("SpawnFX", CurHero.Center);

      AudioPlayer.PlaySfx("Change");
      SetScore( eGameScore.Change );
    }
  }

  public void GainProps(GameTBL.cPropsData info)
  {
    // Attr is read according to the prop type, as a box count, star score, gold amount or key
    // count. The Star field is always added as score afterwards.
    int AttrProc = (int)info.Attr;
    switch ( (ePropType) info.Type )
    {
      case ePropType.Box:
        AddBoxOpen((short)AttrProc);
        break;
      case ePropType.Star:
        AddScore(AttrProc);
        break;
      case ePropType.Gold:
        AddGold(AttrProc);
        break;
      case ePropType.Key:
        AddKey((short)AttrProc);
        break;
      default:
        break;
    }

    AddScore(info.Star);
  }
  public void GainBuff(GameTBL.cBuffData info)
  {
    if (info == null)
      return;

    if (CurHero != null)
    {
      UiToken Token = UiManager.Instance.GetUI<UiToken>(eUiID.GameToken);
      Token.SetBuff(info);
      Token.Show();

      // Extends the duration by an artifact percentage. For example, 10 s with an attribute of 30
      // gives 13 s.
      float BonusTime = info.TimeDuration + (info.TimeDuration * (0.01f * GameData.DArtifact.GetAttr((int)eArtifactType.GainBuffTime)));
      CurHero.IncreaseBuff((eBuffType)info.Type, BonusTime);
    }

    SetScore(eGameScore.Items);
    AddScore(20);
  }

  
  

  /// <summary>
  /// Sets the target speed that Update eases toward and keeps the old target in PrevSpeed. For
  /// example, 0.5 with a HeroMoveSpeed attribute of 20 gives 0.6.
  /// </summary>
  public void SetUpdateRunningSpeed(float NewTime)
  {
    PrevSpeed = ArrivedSpeed;

    float RatingPoint = 0.01f;
    ArrivedSpeed = NewTime + (NewTime * (GameData.DArtifact.GetAttr((int)eArtifactType.Shoes) * RatingPoint));
  }

  
  public void SetDefaultRunnerSpeed()
  {
    if (CurHero != null)
    {
      SetUpdateRunningSpeed(CurHero.Speed);
    }
  }

  public void AddHealthPoint(short Apply)
  {
    HealthPoint += Apply;
    OnChangedGains(HealthPoint, (int)eGameGainType.Health);

    // Requires a current hero. Reaching zero or below starts its death.
    if ( HealthPoint <= 0 )
    {
      CurHero.DeadBegin();
    }
  }

  public void AddBoxOpen(short AddCount = 1)
  {
    BoxOpen += AddCount;
  }

  public void AddKey(short AddCount = 1)
  {
    Key += AddCount;
    OnChangedGains(Key, (int)eGameGainType.Key);
  }

  public void AddCombo(short AddCount = 1)
  {
    Combo += AddCount;
    // The combo sound and UI only start from the second consecutive addition.
    if ( Combo > 1 )
    {
      AudioPlayer.PlaySfxAtPoint("Ring", RunnerPos);

      UiToken Token = UiManager.Instance.GetUI<UiToken>(eUiID.GameToken);
      Token.ComboAdded(Combo);
      Token.Show();
    }
  }

  public void ComboZero()
  {
    if (Combo > 1)
    {
      // Drops one item per combo step at the runner's position, capped at 8. The combo length is
      // then added to the Combo score slot.
      int DropCount = Mathf.Min((int)Combo, 8);
      for (int i = 0; i < DropCount; ++i)
      {
        cObjectItem Spawned = ObjectManager.SpawnObject<cObjectItem>("Item");
        Spawned.SetProps(TableManager.PropTable.FindData(10141));
        Spawned.transform.position = RunnerPos;
      }

      SetScore(eGameScore.Combo, Combo);
    }
    Combo = 0;
  }

  /// <summary>
  /// Requires a current hero. For example, 20 points with the star boost, a combo of 3 and a
  /// chapter Bonus of 1.5 gives 20 × 2 × 3 × 1.5 = 180.
  /// </summary>
  public void AddScore(int IncreaseScore)
  {
    if ( CurHero.InState("BuffStarBoost") )
      IncreaseScore *= 2;

    if ( Combo > 1 )
      IncreaseScore *= Combo;

    IncreaseScore = (int)(IncreaseScore * Bonus);
    long Result = SetScore(eGameScore.GameScore, IncreaseScore);

    OnChangedGains(( int )Result, ( int )eGameGainType.Score);
  }

  /// <summary>
  /// The boosted gold also feeds half its amount into AddScore, which applies its own multipliers.
  /// For example, 10 gold with the gold boost adds 20 gold and then AddScore(10).
  /// </summary>
  public void AddGold(int IncreaseGold)
  {
    if (CurHero.InState("BuffGoldBoost"))
      IncreaseGold *= 2;

    IncreaseGold = (int)(IncreaseGold * Bonus);
    long Result = SetScore(eGameScore.GameGold, IncreaseGold);
    OnChangedGains(( int )Result, ( int )eGameGainType.Gold);

    float GoldToStar = IncreaseGold * 0.5f;
    AddScore((int)GoldToStar);
  }

  public void UpdateGains()
  {
    if (OnChangedGains != null)
    {
      int Score = (int)GameScore[(int)eGameScore.GameScore];
      int Gold = (int)GameScore[(int)eGameScore.GameGold];
      int Crystal = Key;
      int Hp = HealthPoint;

      OnChangedGains( Score, (int)eGameGainType.Score );
      OnChangedGains( Gold, (int)eGameGainType.Gold);
      OnChangedGains( Crystal, (int)eGameGainType.Key);
      OnChangedGains( Hp, (int)eGameGainType.Health);
    }
  }

  /// <summary>
  /// Spends one key if any remain and reports whether it did.
  /// </summary>
  public bool CheckKey()
  {
    if (Key > 0)
    {
      Key--;
      OnChangedGains(Key, (int)eGameGainType.Key);
      return true;
    }
    return false;
  }
}

/*
 * Level objects for the title, lobby and in-game stage scenes, plus a controller that pairs two
 * map segments. In Awake each level registers its own states on the shared LevelManager state
 * machine; the base adds the loading state first. Initialize sets up the scene, StartLevel enters
 * the first state, and game messages are routed into PushOperationID, where the base handles score
 * and gold updates before the subclass sees the message. ReleaseScene clears the registered states
 * so that the next level can add its own. The stage level spawns roads and a ghost at the hero's
 * last death spot, and the lobby picks a map sector and places four lobby heroes.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using GameHelper;
using GameConsole;
using GameMessaging;
using GameTBL;
using GameClient;

public abstract class cLevelBase : MonoBase {
    protected cLevelBase()
    {
    }

    protected bool bSetDone
    {
        get;
        set;
    }
    /// <summary>
    /// MAX marks a level that has not been initialized yet.
    /// </summary>
    protected eGameLevel CurLevelID = eGameLevel.MAX;
    public eGameLevel LevelID
    {
        get { return CurLevelID; }
        private set { CurLevelID = value; }
    }

    public virtual void Initialize(eGameLevel id)
    {
        CurLevelID = id;
        bSetDone = false;
    }
    public virtual void StartLevel() {
    }
    protected virtual void Awake()
    {
        // The state machine is shared by all levels, and states added here stay registered until
        // ReleaseScene clears them.
        cStateMachine StateMachine = LevelManager.Instance.StateMachine;
        StateMachine.AddState<cCLoading>();
    }
    protected virtual void Destroy()
    {
    }
    protected virtual void Update()
    {
    }
    public virtual void ReStart(bool bRestart)
    {
    }

    public virtual void ReleaseScene()
    {
        cStateMachine StateMachine = LevelManager.Instance.StateMachine;
        StateMachine.ClearState();
    }

    public virtual void PushOperationID(IMessage Message)
    {
        eMessageType ID = Message.ID;
        switch (ID)
        {
            // 인게임 스코어 기록
            case eMessageType.GameScore:
                {
                    FGameScore msg = (FGameScore)Message;
                    switch (msg.ScoreID)
                    {
                        case eGameScore.GameScore:
                        // Only score and gold updates are passed to gScore, with the increment
                        // from the message and the "Present" sound; any other score ID is ignored.
                        case eGameScore.GameGold:
                            {
                                gScore.SetScore(msg.ScoreID, msg.UpScore);
                                AudioPlayer.PlaySfx("Present");
                                break;
                            }
                    }
                    break;
                }
        }
    }
}

/// <summary>
/// Keeps two map objects that leapfrog each other: while one is shown, the other is rebuilt and
/// moved to its right end.
/// </summary>
public class cMapCTL
{
    public cObjectMap NewUpdateMap;
    public List<cObjectMap> MapList = new List<cObjectMap>();

    public cMapCTL(eCallbackMapUpdate UpdateCall)
    {
        int MapCount = 2;
        for (int i = 0; i < MapCount; ++i)
        {
            cObjectMap Map = ObjectManager.SpawnObject<cObjectMap>("Map");
            Map.name += (i + 1).ToString();
            // Each map requests its next layout through this callback.
            Map.RequestUpdate = UpdateCall;
            MapList.Add(Map);
        }
    }

    public void InitMap(CMapBinaryInfo info)
    {
        Vector3 Offset = new Vector3(info.UpdatePosX, 0f, 0f);
        // Only the second map is shifted by UpdatePosX, so both maps start side by side from one
        // layout.
        MapList[1].transform.position += Offset;
        for (int i = 0; i < MapList.Count; ++i)
        {
            MapList[i].MapSet(info);
        }
    }

    /// <summary>
    /// NewUpdateMap must be set to the map being recycled before this is called. If it is null, no
    /// map is moved.
    /// </summary>
    public void UpdateMap(CMapBinaryInfo info)
    {
        float PosX = 0f;
        for (int i = 0; i < MapList.Count; ++i)
        {
            // Takes the right edge (x plus MaxPosX) of the first map that is not being recycled.
            if (NewUpdateMap != MapList[i])
            {
                PosX = MapList[i].transform.position.x + MapList[i].MaxPosX;
                break;
            }
        }

        if (NewUpdateMap)
        {
            // Adding the magnitude of the layout's MinPositionX puts the layout's leftmost point
            // on that edge. For example, if the other map is at x 100 with MaxPosX 40 and
            // MinPositionX is -5, the recycled map is placed at 145.
            PosX += Mathf.Abs(info.MinPositionX);
            NewUpdateMap.transform.position = new Vector3(PosX, 0f, 0f);
            NewUpdateMap.MapSet(info);
        }
    }
}

// 던전 레벨
public class cLevelGame : cLevelBase
{
    public cLevelGame()
    {
    }

    public override void Initialize(eGameLevel id)
    {
        base.Initialize(id);
        // Back/exit during a stage opens the pause type of exit prompt.
        UiExit.DefaultType = eExitType.Pause;

        cChapterData ChapterData = TableManager.ChapterTable.FindData(GameManager.IN_CHAPTER);
        cStageData StageData = TableManager.StageTable.FindData(GameManager.IN_STAGE);

        // Saves the chapter's index so that the lobby shows the same sector on return.
        GameClient.SaveData.MAP_SECTOR = ChapterData.iIndex;
        SpawnStage((eMapSector)ChapterData.SectorID, StageData.Count);

        SpawnGhost();
    }

    public override void StartLevel()
    {
        cStateMachine StateMachine = LevelManager.Instance.StateMachine;
        StateMachine.SetState("BStart");
    }

    protected override void Awake()
    {
        base.Awake();
        cStateMachine StateMachine = LevelManager.Instance.StateMachine;
        // Each state is registered under its class name minus the first letter, which is how
        // StartLevel and PushOperationID can refer to "BStart" and "BEnd".
        StateMachine.AddState<cBStart>();
        StateMachine.AddState<cBRunning>();
        StateMachine.AddState<cBClear>();
        StateMachine.AddState<cBEnd>();
        StateMachine.AddState<cBContinue>();
        StateMachine.AddState<cBDead>();
        StateMachine.AddState<cBTeach>();
    }

    public override void ReStart(bool bRestart)
    {
        if(!bRestart)
        {
            // A fresh start clears the last death spot, so SpawnGhost places no ghost; a restart
            // keeps the spot.
            cUnitHero.DEAD_POSITION = Vector3.zero;
        }
    }

    public override void PushOperationID(IMessage Message)
    {
        base.PushOperationID(Message);

        if (Message.ID == eMessageType.GameOver)
        {
            cStateMachine StateMachine = LevelManager.Instance.StateMachine;
            StateMachine.SetState("BEnd");
        }
        else if(Message.ID == eMessageType.GameExit)
        {
            UiPause uiPause = UiManager.Instance.GetUI<UiPause>(eUiID.Pause);
            // GameExit toggles the pause screen instead of leaving the stage.
            uiPause.IsShow = !uiPause.IsShow;
        }
    }

    public override void ReleaseScene()
    {
        base.ReleaseScene();
    }

    protected override void Destroy()
    {
        base.Destroy();
    }

    private void SpawnStage(eMapSector SectorID, int RoadCount)
    {
        // Road 0 always leads the list, followed by the stage's Count road IDs; a Count of 3 gives
        // [0, r0, r1, r2].
        List<int> Roads = new List<int>() { 0 };

        for (int i = 0; i < RoadCount; ++i)
        {
            int ID = TableManager.StageTable.GetRoad(GameManager.IN_STAGE, i);
            Roads.Add(ID);
        }

        ObjectManager.SpawnMap(SectorID, Roads);
    }

    private void SpawnGhost()
    {
        // Vector3.zero stands for no recorded death, so a ghost is spawned only for a nonzero
        // position.
        if(!cUnitHero.DEAD_POSITION.Equals(Vector3.zero))
        {
            cObjectGhost Ghost = ObjectManager.SpawnObject<cObjectGhost>("Ghost");
            Ghost.transform.position = cUnitHero.DEAD_POSITION;
        }
    }
}

// 로비 레벨
public class cLevelLobby : cLevelBase
{
    List<cUnitHeroLobby> HeroLobbyList = new List<cUnitHeroLobby>();
    public cLevelLobby()
    {
    }

    public override void Initialize(eGameLevel id)
    {
        base.Initialize(id);
        UiExit.DefaultType = eExitType.Option;

        cChapterData ChapterData = TableManager.ChapterTable.FindData(GameClient.SaveData.MAP_SECTOR);
        eMapSector SectorID = (eMapSector)ChapterData.SectorID;
        // A saved sector outside the known range is replaced by a random one. Random.Range with
        // ints excludes the maximum, so the pick is always a real sector.
        if (SectorID >= eMapSector.MAX)
        {
            SectorID = (eMapSector)UnityEngine.Random.Range(0, (int)eMapSector.MAX);
        }

        // The lobby scenery prefab is looked up by the sector's enum name.
        string LoadPath = string.Format("Map/Lobby/{0}", SectorID.ToString());
        ObjectManager.LoadGameObject(LoadPath);

        CharUpdate();
    }

    public override void StartLevel()
    {
        cStateMachine StateMachine = LevelManager.Instance.StateMachine;
        StateMachine.SetState("LStart");
    }

    protected override void Awake()
    {
        base.Awake();
        cStateMachine StateMachine = LevelManager.Instance.StateMachine;
        StateMachine.AddState<cLStart>();
        StateMachine.AddState<cLIdle>();
    }

    public override void PushOperationID(IMessage msg)
    {
        base.PushOperationID(msg);

        if (msg.ID == eMessageType.GameStart)
        {
            LevelManager.Instance.SetLevel(eGameLevel.Game);
        }
        else if (msg.ID == eMessageType.UiClicked)
        {
            FUiClicked uimsg = (FUiClicked)msg;
            if (uimsg.uiID == eUiID.Exit)
            {
                UiLobby uilobby = UiManager.Instance.GetUI<UiLobby>(eUiID.Lobby);
                uilobby.OnExit(true);
            }
        }
        else if (msg.ID == eMessageType.GameExit)
        {
            UiLobby uilobby = UiManager.Instance.GetUI<UiLobby>(eUiID.Lobby);
            // The quit prompt appears only when ISSlideReset returns true; otherwise the exit
            // request is dropped.
            if (uilobby.ISSlideReset())
            {
                FPopupInfo popupInfo = new FPopupInfo(56, OnClickedGameExit);
                UiManager.ShowPopup(popupInfo);
            }
        }
        else if(msg.ID == eMessageType.UpdateCostume)
        {
            FCostumeUpdate info = (FCostumeUpdate)msg;
            // TargetIndex indexes the heroes in the order CharUpdate created them, 0 to 3.
            HeroLobbyList[info.TargetIndex].UpdateCostume();
        }
        else
        {
        }
    }

    public void CharUpdate()
    {
        cObjectLobby Lobby = ObjectManager.LoadBaseObject<cObjectLobby>("Lobby");
        // If there is no lobby object, no heroes are created and the list stays empty.
        if (Lobby != null) {
            for (int i = 0; i < 4; ++i)
            {
                cHeroData heroData = TableManager.HeroTable.FindData(i);

                cUnitHeroLobby HeroLobby = ObjectManager.LoadBaseObject<cUnitHeroLobby>("HeroLobby");
                HeroLobby.SetInfo(i);
                // Hero i stands at slot i of the lobby's HeroTransform array, which therefore
                // needs at least four entries.
                HeroLobby.transform.position = Lobby.HeroTransform[i].position;
                HeroLobbyList.Add(HeroLobby);
            }
        }
    }
    
    public void OnClickedGameExit(bool bConfirm)
    {
        if (bConfirm)
        {
            Application.Quit();
        }
    }
}

// 타이틀 레벨
public class cLevelTitle : cLevelBase
{
    public cLevelTitle()
    {
    }

    protected override void Awake()
    {
        base.Awake();
        cStateMachine StateMachine = LevelManager.Instance.StateMachine;
        StateMachine.AddState<cTStart>();
    }

    public override void StartLevel()
    {
        cStateMachine StateMachine = LevelManager.Instance.StateMachine;
        StateMachine.SetState("TStart");
    }

    public override void PushOperationID(IMessage msg)
    {
        base.PushOperationID(msg);

        // 타이틀화면 전환
        switch (msg.ID)
        {
            case eMessageType.GameStart:
                {
                    // Starting from the title goes straight into the stage level.
                    LevelManager.Instance.SetLevel(eGameLevel.Game);
                    break;
                }
        }
    }
}

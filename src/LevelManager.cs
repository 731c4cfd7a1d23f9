/*
 * Owns the active level component and the level switch. It finds the UI group roots and cameras at
 * Initialize and routes input and game messages each frame. A switch either happens at once or
 * goes through the "CLoading" state, where Update waits a short delay before swapping levels. The
 * swap tears down the old level, its pooled objects and unused assets before the managers and the
 * new level start for the new ID.
 */
using UnityEngine;
using System;

public class LevelManager : noMonoSingleton<LevelManager>
{
  /// <summary>
  /// One root per eNguiGroup, found by name under "NGUI" in Initialize.
  /// </summary>
  private GameObject[] TransParent = new GameObject[(int)eNguiGroup.MAX];
  public GameObject GetTransParent( eNguiGroup id ) { return TransParent[(int)id]; }

  
  public static CameraComponent MainCamera { get; private set; }
  public static UICamera WidgetCamera { get; private set; }


  private cLevelBase CurLevel;
  public cLevelBase GetCurLevel()
  {
    return CurLevel;
  }

  public T GetCurLevel<T>() where T : cLevelBase
  {
    return GetCurLevel() as T;
  }




  /// <summary>
  /// Pending level for a delayed change. MAX means none has been requested.
  /// </summary>
  private eGameLevel ChangeGameLevelID = eGameLevel.MAX;
  private readonly float DEF_LoadingChangeInterpolation = 0.1f;
  private float LoadingChangeDelay;
  private bool bLoadingLevelChanged = false;

  public cStateMachine StateMachine { get; private set; }

  public void ChangeState(string StateName, float DelayTime = 0f)
  {
    StateMachine.SetState(StateName, DelayTime);
  }

  public T GetCurState<T>() where T : cStateBase
  {
    return StateMachine.GetCurState<T>();
  }

  /// <summary>
  /// Borrows GameMode's GameObject, so the state machine and level components live on it. The scene
  /// must contain "MainCamera", "NGUI/UiCamera" and a "NGUI/&lt;group&gt;" object for each of the
  /// three groups.
  /// </summary>
  public override bool Initialize()
  {
    gameObject = GameMode.Inst.gameObject;
    StateMachine = MonoBase.StaticSetOnceComponent<cStateMachine>(gameObject);

    for (int i = 0; i < (int)eNguiGroup.MAX; ++i)
    {
      TransParent[i] = GameObject.Find( "NGUI/" + ((eNguiGroup)i).ToString() );
    }

    MainCamera = GameObject.Find("MainCamera").GetComponent<CameraComponent>();
    WidgetCamera = GameObject.Find("NGUI/UiCamera").GetComponent<UICamera>();


    return true;
  }
  public override void StartUp()
  {
    
  }

  public override void Update()
  {
    KeyEvent();

    if (bLoadingLevelChanged)
    {
      // Counts the 0.1 s loading delay down and returns. The level swap happens on the first frame
      // after the delay has reached zero.
      if (LoadingChangeDelay > 0)
      {
        LoadingChangeDelay -= Time.deltaTime;

        if (LoadingChangeDelay < 0)
        {
          LoadingChangeDelay = 0;
        }

        return;
      }

      UpdateChangeLevel(ChangeGameLevelID, true);
      bLoadingLevelChanged = false;
    }

    
  }

  public override void Release()
  {
    base.Release();

    if (CurLevel != null)
    {
      UnityEngine.Object.DestroyObject(CurLevel);
      CurLevel = null;
    }
  }

  /// <summary>
  /// Resets the camera first. With bLoadingScene, the switch is deferred to Update behind the
  /// loading state. Otherwise the old level is replaced within this call.
  /// </summary>
  public void SetLevel(eGameLevel id, bool bLoadingScene = false)
  {
    MainCamera.Reset();

    ChangeGameLevelID = id;

    bLoadingLevelChanged = bLoadingScene;
    if (bLoadingLevelChanged)
    {
      LoadingChangeDelay = DEF_LoadingChangeInterpolation;
      StateMachine.SetState("CLoading");
    }
    else
    {
      UpdateChangeLevel(id);
    }
  }

  private void UpdateChangeLevel(eGameLevel id, bool bLoadingScene = false)
  {
    if (CurLevel != null)
    {
      CurLevel.ReleaseScene();

      // Unity defers destruction to the end of the frame, so calling ReStart on the component
      // after DestroyObject still runs. It is told whether the same level is being reloaded.
      UnityEngine.Object.DestroyObject(CurLevel);
      CurLevel.ReStart( CurLevel.LevelID == id );
      CurLevel = null;

      ObjectManager.ReleaseInstanceAll();

      Resources.UnloadUnusedAssets();
      GC.Collect();
    }

    ObjectManager.StartUp(id);
    UiManager.Instance.StartUp(id);
    AudioPlayer.StartUp(id);

    switch (id)
    {
      case eGameLevel.Title:
        CurLevel = gameObject.AddComponent<cLevelTitle>();  break;
      case eGameLevel.Lobby:
        CurLevel = gameObject.AddComponent<cLevelLobby>();  break;
      case eGameLevel.Game:
        CurLevel = gameObject.AddComponent<cLevelGame>();  break;
      default:
        break;
    }

    CurLevel.Initialize(id);
    // When called from Update, the flag is still true here, so StartLevel is skipped on the
    // loading path.
    if (!bLoadingLevelChanged)
    {
      CurLevel.StartLevel();
    }
  }

  /// <summary>
  /// Handles level jumps (always immediate, without loading) and UI show or hide requests. It then
  /// forwards every message to the current level, which after a GotoLevel is the new one.
  /// </summary>
  public void PushOperationID(GameMessaging.IMessage messegeID)
  {
    switch (messegeID.ID)
    {
      case GameMessaging.eMessageType.GameOver:
        break;
      case GameMessaging.eMessageType.GameLanguge:
        break;
      case GameMessaging.eMessageType.GotoLevel:
        SetLevel(((GameMessaging.FGotoLevel)messegeID).LevelID, false);
        break;
      case GameMessaging.eMessageType.UiActive:
        GameMessaging.FUiActive uiActive = (GameMessaging.FUiActive)messegeID;
        var ui = UiManager.Instance.GetUI(uiActive.uiID);
        if (ui != null)
        {
          if (uiActive.bActive)
          {
            ui.Show();
          }
          else
          {
            ui.Hide();
          }
        }
        break;
    }

    CurLevel.PushOperationID(messegeID);
  }

  public void KeyEvent()
  {
    if (Input.GetKeyDown(KeyCode.Escape))
    {
      UiManager.Instance.OnBack();
    }

    if (Input.GetMouseButtonDown(0))
    {
      UiManager.Instance.OnPress();
    }
    if (Input.GetMouseButtonUp(0))
    {
      UiManager.Instance.OnRelease();
    }
  }

  public GameObject PickingObject()
  {
    Camera mainCamera = Camera.main;
    if (mainCamera != null)
    {
      Vector3 mousePos = mainCamera.ScreenToWorldPoint(Input.mousePosition);

      // A zero-direction ray tests only the collider under the cursor's world point.
      Ray2D ray = new Ray2D( mousePos, Vector2.zero );
      var hit = Physics2D.Raycast( ray.origin, ray.direction, float.PositiveInfinity );
      if ( hit.collider != null )
      {
        return hit.collider.gameObject;
      }
      return null;
    }
    else
    {
      return null;
    }
  }
}

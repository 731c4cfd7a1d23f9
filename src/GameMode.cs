/*
 * Boots the game and keeps core systems running for the life of the scene. Awake creates the
 * language and cloud-save components and initializes the table, resource, level, UI and ad
 * systems. Start spawns the splash, initializes save data and launches InitCheck. InitCheck waits
 * for the tables, loads game data, marks the game as initialized and moves to the start level.
 * Connected play time is tracked with DateTime ticks: StartConnectTicks marks the start of the
 * span not yet counted, and pause or quit adds that span to the Connecting score and saves. Game
 * speed helpers set Time.timeScale relative to a Normal value of 1.05.
 */
using System.Collections;
using UnityEngine;
using GamePlateform;
using GameSocialListener;

public class GameMode : MonoBase
{
    [SerializeField]
    public eBuildType BuildID;    // Resources Mode
    // Inspector Connect
    [SerializeField]
    public eGameLevel StartLevel;      // 게임시작과 동시에 이동할 Level

    public static PlatformBase platformMode { get; private set; }
    public static GameCloudSave.GameCloud cloudSaveLoad { get; private set; }
    public static GameGlobalGeneral.GameLanguage gameLanguage { get; private set; }

    private static bool bGameInit = false;
    private static bool bDevicePause = false;
    public static long ConnectTicks { get; private set; }
    /// <summary>
    /// Start of the connected-time span not yet recorded; 0 means it has not been set yet.
    /// </summary>
    public static long StartConnectTicks = 0;

    #region Property
    static bool IsGameInit { get { return bGameInit; } }
    static bool IsDevicePause { get { return bDevicePause; } }
    #endregion Property

    static GameMode instance = null;
    public static GameMode Inst
    {
        get
        {
            // Singleton Pattern
            if (null == instance)
            {
                // Lazily finds the scene object on first access; the result is null if no GameMode
                // exists in the scene.
                instance = FindObjectOfType(typeof(GameMode)) as GameMode;
            }
            return instance;
        }
    }

    public void DefaultGameSetting()
    {
        Application.targetFrameRate = 60;

        SetDefaultGameSpeed();

        // Only the first call sets the span start; later calls keep the existing one.
        if(StartConnectTicks == 0)
        {
            StartConnectTicks = System.DateTime.Now.Ticks;
        }
    }

    // Default Setting은 이곳에서 한다!
    void Awake()
    {
        gameLanguage = SetOnceComponent<GameGlobalGeneral.GameLanguage>();
        cloudSaveLoad = SetOnceComponent<GameCloudSave.AndroidCloudData>();

        TableManager.Initialize();
        ResourcesHelper.Initialize();

        LevelManager.Instance.Initialize();
        UiManager.Instance.Initialize();

        UnityAds.Initialize();

        GameConsole.CLog.BUILD_VER = BuildID;
    }

    void Start()
    {
        ObjectManager.SpawnObject<GameSplash>("GameSplash");

        GameClient.SaveData._INIT();
        GameClient.SaveTimer._INIT();

        GameData.GameDataGlobal._INIT();

        UnityAds.StartUp();
        TableManager.StartUp();

        DefaultGameSetting();
        StartCoroutine(InitCheck());
    }

    void Update()
    {
        LevelManager.Instance.Update();
        UiManager.Instance.Update();
    }

    void OnDestroy()
    {
        ObjectManager.ReleaseInstanceAll();

        LevelManager.Destroy();
        UiManager.Destroy();

        GameConsole.CLog.Log("GameMode OnDestroy");
    }

    IEnumerator InitCheck()
    {
        // A short delay, then a poll once per frame until every table reports loaded.
        yield return new WaitForSeconds(0.15f);
        // Game Data  init Timing Check
        while (TableManager.IsTableLoaded() == false)
        {
            yield return 0;
        }
        TableManager.LoadComplete();

        // Device builds start cloud save and social sign-in before loading data; the editor only
        // loads.
        if (Application.isEditor == false)
        {
            if (cloudSaveLoad)
                cloudSaveLoad.Init();

            // 소셜인증/데이터 로드 스타트
            GameSocialListener.SocialListener.StartUp();

            GameData.GameDataGlobal._LOAD(false);
        }
        else
        {
            // 데이터 로드
            GameData.GameDataGlobal._LOAD(false);
        }

        // The flag is set only after loading, so a quit or pause before this point saves nothing.
        bGameInit = true;
        // ConnectTicks = the current span plus the Connecting total already stored.
        UpdateConnect();

        LevelManager.Instance.StartUp();
        LevelManager.Instance.SetLevel(StartLevel, false);
    }

    // 게임종료
    public void ExitGame()
    {
        Application.Quit();
    }

    #region DeviceIntegration
    /// <summary>
    /// Pausing is handled like quitting (record the time and save). Resuming starts a fresh span,
    /// so time spent in the background is not counted.
    /// </summary>
    void OnApplicationPause(bool bPause)
    {
        if (bPause == true)
        {
            OnApplicationQuit();
        }
        else
            StartConnectTicks = System.DateTime.Now.Ticks;

        bDevicePause = bPause;
        GameConsole.Trace.Log("GamePause:" + bDevicePause.ToString());
    }

    void OnApplicationQuit()
    {
        if (IsGameInit)
        {
            // DateTime ticks are 100 ns units. The span start is reset right after recording so
            // the same interval is not counted twice.
            gScore.SetScore(eGameScore.Connecting, (System.DateTime.Now.Ticks - StartConnectTicks));
            StartConnectTicks = System.DateTime.Now.Ticks;
            GameData.GameDataGlobal._SAVE(false);
        }
    }
    #endregion DeviceIntegration

    public static void SetDefaultGameSpeed()
    {
        SetGameSpeed(eGameSpeed.Normal);
    }

    #region SetSpeed
    /// <summary>
    /// Resets to Normal first, so the factor applies to 1.05: Slow gives 0.6825, SlowX2 0.2625,
    /// Fast 1.3125 and FastX2 1.575.
    /// </summary>
    public static void SetGameSpeed(float NewSpeed)
    {
        SetDefaultGameSpeed();
        Time.timeScale *= NewSpeed;
    }

    public static void SetGameSpeed(eGameSpeed SpeedID)
    {
        switch(SpeedID)
        {
            case eGameSpeed.Normal: Time.timeScale = 1.05f; break;
            case eGameSpeed.Slow: SetGameSpeed(.65f); break;
            case eGameSpeed.SlowX2: SetGameSpeed(.25f); break;
            // Half multiplies the current scale without a reset, so repeated calls compound: 1.05,
            // then 0.525, then 0.2625.
            case eGameSpeed.Half: Time.timeScale *= .5f; break;
            case eGameSpeed.Fast: SetGameSpeed(1.25f); break;
            case eGameSpeed.FastX2: SetGameSpeed(1.5f); break;
        }
    }
    #endregion SetSpeed


    public static void UpdateConnect()
    {
        ConnectTicks = (System.DateTime.Now.Ticks - StartConnectTicks) + gScore.GetTotalScore(eGameScore.Connecting);
    }

    // (테스트용)게임 Pause시키기
    public static void SetGamePause(bool bPause)
    {
        // The pause message is pushed before the time scale changes. Unpausing restores Normal
        // speed, not any earlier custom speed.
        LevelManager.Instance.PushOperationID(new GameMessaging.FGamePause(bPause));
        if (bPause == true)
        {
            Time.timeScale = 0.0f;
        }
        else
        {
            SetDefaultGameSpeed();
        }
    }

    /// <summary>
    /// Unity reports a deltaTime of 0 when timeScale is 0, which is what SetGamePause(true) sets.
    /// </summary>
    public static bool IsGamePause()
    {
        // 게임 일시정지 
        return (Time.deltaTime <= 0.0f);
    }
}

/*
 * Gives each screen a name-keyed cache of child Transforms, binds its NGUI buttons to itself, and
 * reports visibility changes to UiManager. Awake first runs FinderComponent, then scans every
 * child, including inactive ones, and fills only the names already registered through
 * AddCacheComp. The GetCache methods then read from that dictionary. Show and Hide update bShow
 * before calling UiManager.SetActivity. They push or release uiID_ on the depth list when
 * bDepthStack is set, and call SetClosing unless bBackClosing is set.
 */
using UnityEngine;
using System.Collections.Generic;
using GameConsole;

public abstract class UiBase : MonoBase
{
    /// <summary>
    /// Used as the key when Show pushes this screen onto UiManager's depth list and Hide releases
    /// it.
    /// </summary>
    protected eUiID uiID_;          //UI 아이디
    [SerializeField]
    eUiDestroyer uiDestroy_;        //UI 종료 타입
    /// <summary>
    /// When true, Show pushes uiID_ onto UiManager's depth list and Hide releases it.
    /// </summary>
    [SerializeField]
    bool bDepthStack;               //UI 계층 분리
    /// <summary>
    /// When false, both Show and Hide call UiManager.SetClosing; when true, that call is skipped.
    /// </summary>
    [SerializeField]
    bool bBackClosing;              // Closing 설정 제외
    /// <summary>
    /// Show and Hide write this field directly; writing it without them changes nothing on screen.
    /// </summary>
    protected bool bShow;           // UI 보여지는 상태

    //해당 ui의 컴포넌트 모음
    protected Dictionary<string, Transform> ComponentFinder = new Dictionary<string, Transform>();


    /// <summary>
    /// 생성
    /// </summary>
    protected UiBase()
    {

    }


    /// <summary>
    /// ui 아이디
    /// </summary>
    public eUiID UiID
    {
        get { return uiID_; }
        set { uiID_ = value; }
    }


    /// <summary>
    /// UI 종료 방식
    /// </summary>
    public eUiDestroyer Destoryer
    {
        get { return uiDestroy_; }
        set { uiDestroy_ = value; }
    }


    /// <summary>
    /// 메인패널
    /// </summary>
    public UIPanel RootPanel { get; private set; }


    /// <summary>
    /// /UI 보이는지 여부
    /// </summary>
    public bool IsShow
    {
        get { return bShow; }
        // Calls Show or Hide on every assignment, even when the value does not change.
        set
        {
            bShow = value;
            if (bShow) { Show(); }
            else { Hide(); }
        }
    }


    /// <summary>
    /// ui 계층 분류 여부
    /// </summary>
    public bool IsDepthStack {
        get { return bDepthStack; }
    }

    public bool IsBackClosing {
        get { return bBackClosing; }
    }


    /// <summary>
    /// 초기화
    /// </summary>
    protected virtual void Awake()
    {
        // Runs before the scan so that names registered here get filled; a name registered after
        // Awake keeps its null slot.
        FinderComponent();

        // ui에서 ComponentFinder에 알고 있는 컴포넌트를 모두 찾는다.
        Transform[] CachedComponents = gameObject.GetComponentsInChildren<Transform>(true);
        // The scan includes this object itself, and each child is matched by its GameObject name.
        // With duplicate names, the last one in hierarchy order wins.
        foreach (var item in CachedComponents)
        {
            // Children whose names were never registered are ignored.
            if (ComponentFinder.ContainsKey(item.name))
            {
                ComponentFinder[item.name] = item;
            }
        }

        //하위에 있는 버튼 클릭 컴포턴트 세팅
        SettingButtonComponent(gameObject.GetComponentsInChildren<UIButton>(true));

        //하위에 있는 버튼 클릭 컴포턴트 세팅
        SettingButtonComponent(gameObject.GetComponentsInChildren<UIEventTrigger>(true));

        //anchor가 있으면 해상도에 맞출 카메라 설정
        UIAnchor [] _anchors = gameObject.GetComponentsInChildren<UIAnchor>(true);
        // Anchors keep their own camera when LevelManager.WidgetCamera is not set.
        if(LevelManager.WidgetCamera && _anchors.Length > 0)
        {
            for(int i = 0; i < _anchors.Length; i++)
            {
                _anchors[i].uiCamera = LevelManager.WidgetCamera.cachedCamera;
            }
        }


    }


    /// <summary>
    /// 컴포턴트 검색
    /// </summary>
    protected virtual void FinderComponent()
    {
        // 메인 패널
        Transform MainTr = transform.Find("Panel");
        // Find without a slash searches only direct children. Without a child named Panel holding
        // a UIPanel, RootPanel stays null and AlphaPanel does nothing.
        RootPanel = MainTr != null ? MainTr.GetComponent<UIPanel>() : null;
    }



    /// <summary>
    /// GetCacheComp와 같은 역활
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="Name"></param>
    /// <returns></returns>
    protected T GetCachedComp<T>(string Name) where T : Component
    {
        // Another name for GetCacheComp.
        return GetCacheComp<T>(Name);
    }


    /// <summary>
    /// ui안에 무슨 컴포넌트가 실행되는지 보여줌
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="Name"></param>
    /// <returns></returns>
    protected T GetCacheComp<T>(string Name) where T : Component
    {
        // 등록된 컴포넌트라면
        if (ComponentFinder.ContainsKey(Name) && ComponentFinder[Name])
        {
            // Reaching this line means Awake filled the entry and the object still exists; the
            // result is still null when that object has no T.
            return ComponentFinder[Name].transform.GetComponent<T>();
        }

        return null;
    }



    /// <summary>
    /// 이름으로 검색
    /// </summary>
    /// <param name="Name"></param>
    /// <returns></returns>
    protected GameObject GetCachedGameObject(string Name)
    {
        // Name must be registered and found by Awake, because the Transform lookup is dereferenced
        // directly.
        return GetCachedTransform(Name).gameObject;
    }

    /// <summary>
    /// 이름으로 faind
    /// </summary>
    /// <param name="Name"></param>
    /// <returns></returns>
    protected Transform GetCachedTransform(string Name)
    {
        // Unity's bool conversion also treats a destroyed Transform as missing, not only a slot
        // that was never filled.
        if (ComponentFinder.ContainsKey(Name) && ComponentFinder[Name])
        {
            return ComponentFinder[Name];
        }
        return null;
    }



    /// <summary>
    /// AddCacheComp와 같은 역활
    /// </summary>
    /// <param name="ComponentName"></param>
    protected void AddCachedComp(string ComponentName)
    {
        // Another name for AddCacheComp.
        AddCacheComp(ComponentName);
    }


    /// <summary>
    /// UI컴포턴트 미리 불러둘 것들 셋팅
    /// </summary>
    /// <param name="ComponentName"></param>
    protected void AddCacheComp(string ComponentName)
    {
        //미리 컴포턴트 리스트에 지정
        if (ComponentFinder.ContainsKey(ComponentName))
        {
            // A duplicate is only logged, so an entry that is already filled is not reset.
            CLog.Log("Same AddCacheComp : " + ComponentName);
        }
        else
        {
            // The null placeholder stays until Awake's scan finds a child with this name.
            ComponentFinder.Add(ComponentName, null);
        }
    }


    /// <summary>
    /// ui 시작
    /// </summary>
    protected virtual void Start()
    {
        // Start follows Awake, so a LocalizingUI override can use components that are already
        // cached.
        LocalizingUI();	// Localizing
    }


    /// <summary>
    /// UI 활성화
    /// </summary>
    public virtual void Show()
    {
        gameObject.SetActive(true);

        bShow = true;
        // SetActivity is called with bShow already updated, here and in Hide.
        UiManager.Instance.SetActivity(this);  //활성화 리스트에 등록

        //depth 리스트에 등록
        if (bDepthStack)
            UiManager.Instance.PushDepthUi(uiID_);


        // Skipped when bBackClosing is true; Hide applies the same rule.
        if (!IsBackClosing)
            UiManager.Instance.SetClosing();
    }


    /// <summary>
    /// UI 비활성화
    /// </summary>
    public virtual void Hide()
    {
        gameObject.SetActive(false);

        bShow = false;
        // Hide reverses Show: it deactivates, clears bShow, and releases uiID_ from the depth
        // list.
        UiManager.Instance.SetActivity(this); //비활성화 리스트에서 제외

        //depth 리스트에 제외
        if (bDepthStack)
            UiManager.Instance.ReleaseDepthUi(uiID_);


        if (!IsBackClosing)
            UiManager.Instance.SetClosing();
    }


    /// <summary>
    /// UI상태 및 UI값 리셋
    /// </summary>
    public virtual void ResetUi()
    {
    }


    /// <summary>
    /// 뒤로가기 버튼 클릭
    /// </summary>
    public virtual bool BackButton()
    {
        // The base always hides and returns true.
        Hide();
        return true;
    }


    /// <summary>
    /// UI닫기 버튼 클릭
    /// </summary>
    public virtual void ButtonClose()
    {
        Hide();
    }

    /// <summary>
    /// UI 정보 버튼 클릭
    /// </summary>
    public virtual void ButtonInformation()
    {
    }


    /// <summary>
    /// localization 적용
    /// </summary>
    public virtual void LocalizingUI()
    {
    }


    /// <summary>
    /// tap down 이벤트
    /// </summary>
    public virtual void OnPress()
    {
    }


    /// <summary>
    /// tap up 이벤트
    /// </summary>
    public virtual void OnReleased()
    {
    }


    /// <summary>
    /// 버튼 오브젝트 클릭에 대한 호출(원하는 버튼 넣어서 조건문 받기)
    /// </summary>
    public virtual void OnButtonClicked(GameObject go)
    {

        // The base only plays the click sound; an override that handles go should call it to keep
        // the sound.
        AudioPlayer.PlaySfx("UiSelect");
    }


    // 버튼 컴포넌트에 이벤트 핸들러 설정(메인 스크립트만 각 버튼마다 적용)
    public void SettingButtonComponent(UIButton[] Buttons)
    {
        // Awake passes every button in the hierarchy, inactive ones included, so nested buttons
        // also route their clicks to this screen.
        if (Buttons != null && Buttons.Length > 0)
        {
            //UIButton
            for (int i = 0; i < Buttons.Length; i++)
            {
                GameHelper.LocalNGUI.AddButtonEvent(this, Buttons[i]);
                GameHelper.LocalNGUI.AddBox(Buttons[i].gameObject);
            }
        }
    }

    // 버튼 컴포넌트에 이벤트 핸들러 설정(메인 스크립트만 각 버튼마다 적용)
    public void SettingButtonComponent(UIEventTrigger[] Buttons)
    {
        // Only null is checked; an empty array simply runs the loop zero times.
        if (Buttons != null)
        {
            //AddButtonEvent
            for (int i = 0; i < Buttons.Length; i++)
            {
                GameHelper.LocalNGUI.AddButtonEvent(this, Buttons[i]);
                GameHelper.LocalNGUI.AddBox(Buttons[i].gameObject);
            }
        }
    }


    /// <summary>
    /// 컴포넌트 검색
    /// </summary>
    public T SettingComponent<T>(string FindName = null) where T : Component
    {
        // Searches this object and all children, inactive ones included, on every call, without
        // using the cache.
        T[] components = gameObject.GetComponentsInChildren<T>(true);

        if (components == null || components.Length <= 0) return null;

        if (FindName == null)
        {
            // When no name is given, returns the first match in hierarchy order.
            return components[0];
        }

        for(int i = 0; i < components.Length; i++)
        {
            // Returns the first exact, case-sensitive name match.
            if(components[i].name == FindName)
            {
                return components[i];
            }
        }

        return null;
    }


    /// <summary>
    /// UI 위치 조정
    /// </summary>
    public virtual void SetPosition(Vector3 vPos)
    {
        // Sets the world position, not the local one.
        transform.position = vPos;
    }


    /// <summary>
    /// UI 투명도 조정
    /// </summary>
    public void AlphaPanel(float Alpha)
    {
        if (RootPanel)
        {
            // Adds to the current alpha rather than replacing it: AlphaPanel(-0.25f) on a panel at
            // 1 gives 0.75.
            RootPanel.alpha += Alpha;
        }
    }


    //************************************바인딩************************************

    public static void SetActive(UIButton Widget, bool Visibility = true) {
        // These static helpers ignore null widgets, and Visibility defaults to showing.
        if (Widget != null) {
            Widget.gameObject.SetActive(Visibility);
        }
    }
    public static void SetActive(UILabel Widget, bool Visibility = true) {
        if (Widget != null) {
            Widget.gameObject.SetActive(Visibility);
        }
    }
    public static void SetActive(UISprite Widget, bool Visibility = true) {
        if (Widget != null) {
            Widget.gameObject.SetActive(Visibility);
        }
    }
    public static void SetActive(UITexture Widget, bool Visibility = true) {
        if (Widget != null) {
            Widget.gameObject.SetActive(Visibility);
        }
    }
    
}

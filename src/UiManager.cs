/*
 * Singleton registry of UI panels, keyed by eUiID. Initialize finds the NGUI root and loads the
 * start screen. StartUp then clears panels marked Destroy, loads the popup and loading panels, and
 * loads the set for the given level. LoadUI creates each prefab from Resources once, parents it
 * under the root and leaves it inactive; later calls with the same id return the cached panel.
 * ActivateList tracks shown panels in show order, DepthLStack holds panels the back button should
 * close, and DestroyList is scratch space for ClearUi.
 */
using UnityEngine;
using System.Collections.Generic;
using GameTools.TileEditor;

public class UiManager : noMonoSingleton<UiManager>
{

    /// <summary>
    /// Holds one panel per id. LoadUI with an id already present returns the existing panel even if
    /// T differs.
    /// </summary>
    Dictionary<eUiID, UiBase> uiContainers = new Dictionary<eUiID, UiBase>();

    List<eUiID> ActivateList = new List<eUiID>(); // 마지막에 키는 ui를 보여주기 위해 사용
    List<eUiID> DestroyList = new List<eUiID>(); // 지워지는 ui 리스트
    Stack<eUiID> DepthLStack = new Stack<eUiID>(); // 뒤로가기 버튼으로 지워지길 원하는 ui 누적

    /// <summary>
    /// Set in Initialize. LoadUI parents every panel to it, so Initialize must run before any
    /// LoadUI.
    /// </summary>
    public static Transform UIROOT { get; set; }

    public override bool Initialize()
    {

        // Find returns null when no active object named NGUI exists, and reading transform then
        // throws, so that object must be in the scene.
        UIROOT = GameObject.Find("NGUI").transform;

        // The start panel is DontDestroy, so ClearUi resets it rather than destroying it.
        LoadUI<UiGamestart>(eUiID.Start, eUiDestroyer.DontDestroy);

        return true;
    }

    public void StartUp(eGameLevel id)
    {

        // Clearing first removes the previous level's Destroy panels. DontDestroy panels remain,
        // so their LoadUI calls below just return the cached instances.
        ClearUi();

        LoadUI<UiPopup>(eUiID.Popup, eUiDestroyer.DontDestroy);
        LoadUI<UiLoading>(eUiID.Loading, eUiDestroyer.DontDestroy);

        switch(id)
        {
            // Title loads only the two common panels above.
            case eGameLevel.Title:
                {

                }
                break;
            case eGameLevel.Lobby:
                {
                    LoadUI<UiTop>(eUiID.Top, eUiDestroyer.Destroy);
                    LoadUI<UiChapter>(eUiID.Chapter, eUiDestroyer.Destroy);
                    LoadUI<UiStage>(eUiID.Stage, eUiDestroyer.Destroy);
                    LoadUI<UiLobby>(eUiID.Lobby, eUiDestroyer.Destroy);
                    LoadUI<UiOption>(eUiID.Option, eUiDestroyer.Destroy);
                    LoadUI<UiLanguage>(eUiID.Language, eUiDestroyer.Destroy);
                    LoadUI<UiMission>(eUiID.Mission, eUiDestroyer.Destroy);
                    LoadUI<UiArtifact>(eUiID.Artifact, eUiDestroyer.Destroy);
                    LoadUI<UiCollection>(eUiID.Collection, eUiDestroyer.Destroy);
                    LoadUI<UiCreator>(eUiID.Creator, eUiDestroyer.Destroy);
                    // UiGamescore is registered under eUiID.Histroy, so its prefab path is built
                    // from that id: "Prefab/Ui/HistroyUI".
                    LoadUI<UiGamescore>(eUiID.Histroy, eUiDestroyer.Destroy);
                    LoadUI<UiIteminfo>(eUiID.Iteminfo, eUiDestroyer.Destroy);
                    LoadUI<UiExit>(eUiID.Exit, eUiDestroyer.Destroy);
                    LoadUI<UiPresent>(eUiID.Present, eUiDestroyer.Destroy);
                    LoadUI<UiMissionClear>(eUiID.MissionClear, eUiDestroyer.Destroy);
                    LoadUI<UiCostume>(eUiID.Costume, eUiDestroyer.Destroy);
                    LoadUI<UiQuestion>(eUiID.Question, eUiDestroyer.Destroy);
                    LoadUI<UiCloudData>(eUiID.CloudData, eUiDestroyer.Destroy);
                    LoadUI<UiBag>(eUiID.Bag, eUiDestroyer.Destroy);
                    LoadUI<UiInven>(eUiID.Inven, eUiDestroyer.Destroy);
                    LoadUI<UiPropAcquire>(eUiID.PropAcquire, eUiDestroyer.Destroy);
                    

                }
                break;
            case eGameLevel.Game:
                {
                    LoadUI<UiTop>(eUiID.Top, eUiDestroyer.Destroy);
                    LoadUI<UiRunningstart>(eUiID.RunBegin, eUiDestroyer.Destroy);
                    LoadUI<UiGamechange>(eUiID.GameChange, eUiDestroyer.Destroy);
                    LoadUI<UiGamemain>(eUiID.GameMain, eUiDestroyer.Destroy);
                    LoadUI<UiGameresult>(eUiID.GameResult, eUiDestroyer.Destroy);
                    LoadUI<UiGameclear>(eUiID.GameClear, eUiDestroyer.Destroy);
                    LoadUI<UiGameContinue>(eUiID.GameContinue, eUiDestroyer.Destroy);
                    LoadUI<UiPause>(eUiID.Pause, eUiDestroyer.Destroy);
                    LoadUI<UiTutorial>(eUiID.Tutorial, eUiDestroyer.Destroy);
                    LoadUI<UiExit>(eUiID.Exit, eUiDestroyer.Destroy);
                    LoadUI<UiMissionClear>(eUiID.MissionClear, eUiDestroyer.Destroy);
                    LoadUI<UiTokenMessage>(eUiID.GameTokenMessage, eUiDestroyer.Destroy);
                    LoadUI<UiToken>(eUiID.GameToken, eUiDestroyer.Destroy);
                    LoadUI<UiTeach>(eUiID.Teach, eUiDestroyer.Destroy);
                    LoadUI<UiCostume>(eUiID.Costume, eUiDestroyer.Destroy);
                    LoadUI<UiPropAcquire>(eUiID.PropAcquire, eUiDestroyer.Destroy);

                }
                break;
        }
    }
    public override void Update()
    {

    }


    public override void Release()
    {
        base.Release();
    }

    // 룰테이디오에 맞지 않는 ui 를 정리
    public void ClearUi()
    {

        // 화면창을 초기화 하지않는 곳들만 누적한다
        foreach (UiBase ui in uiContainers.Values)
        {

            if (ui == null) continue;

            // 파괴되는 순간 바로 없앰
            if (ui.Destoryer == eUiDestroyer.Destroy)
            {
                // Ids are collected here and removed in a second loop, because removing from
                // uiContainers while enumerating its Values would throw.
                DestroyList.Add(ui.UiID);
            }
            else
            {
                ui.ResetUi();
            }
        }


        // 파괴되는거
        for (int i = 0; i < DestroyList.Count; i++)
        {
            var target = GetUI(DestroyList[i]);
            if (target != null)
            {
                // DestroyImmediate removes the object at once, so it is gone before StartUp loads
                // the next level's panels.
                NGUITools.DestroyImmediate(target.gameObject);

            }
            uiContainers.Remove(DestroyList[i]);

        }

        DestroyList.Clear();
        // The back stack and active list are emptied, since they may name panels that were just
        // destroyed.
        DepthLStack.Clear();
        ActivateList.Clear();
    }

    public UiBase LoadUI<T>(eUiID id, eUiDestroyer destoryer = eUiDestroyer.Destroy) where T : UiBase
    {

        UiBase pui = null;

        if (!uiContainers.TryGetValue(id, out pui))
        {



            // For example, eUiID.Popup loads "Prefab/Ui/PopupUI".
            string path = string.Format("Prefab/Ui/{0}UI", id.ToString());
            GameObject go = Resources.Load<GameObject>(path);
            // A missing prefab returns null without caching anything, so a later call tries the
            // load again.
            if (!go)
                return null;

            var clone = UnityEngine.Object.Instantiate<GameObject>(go);

            var script = clone.GetComponent<T>();
            // A prefab without component T is destroyed and nothing is cached.
            if (script == null)
            {
                UnityEngine.Object.Destroy(clone);
                return null;
            }

            pui = script;

            pui.UiID = id;
            pui.Destoryer = destoryer;
            // Using the prefab's name drops the "(Clone)" suffix that Instantiate adds.
            pui.name = go.name;

            uiContainers.Add(id, script);

            pui.transform.SetParent(UIROOT.transform, false);
            // Panels start inactive until Show is called.
            pui.gameObject.SetActive(false);
        }

        return pui;
    }

    public UiBase GetUI(eUiID id)
    {
        if (!uiContainers.ContainsKey(id))
        {
            return null;
        }
        return uiContainers[id];
    }

    public T GetUI<T>(eUiID id) where T : UiBase
    {
        if (!uiContainers.ContainsKey(id))
        {
            return null;
        }

        // Returns null both for an unknown id and for a panel that is not a T.
        return uiContainers[id] as T;
    }

    public UiBase GetUIByString(string FindName)
    {
        // Enum.Parse is case-sensitive and throws for a name that is not an eUiID member.
        return GetUI((eUiID)System.Enum.Parse(typeof(eUiID), FindName));
    }

    public T GetUIByString<T>(string FindName) where T : UiBase
    {
        return GetUIByString(FindName) as T;
    }

    //=======================================================

    public void Show(eUiID id)
    {

        var target = GetUI(id);

        if (target != null)
        {
            // Show is not repeated for a panel that already reports IsShow.
            if (!target.IsShow)
            {
                target.Show();
            }
        }
    }

    public void Hide(eUiID id)
    {
        var target = GetUI(id);

        if (target)
        {
            target.Hide();
        }
    }


    public bool IsActive(eUiID id)
    {
        var target = GetUI(id);

        if (target != null)
        {
            // Reads the GameObject's own active flag, not the panel's IsShow.
            return target.gameObject.activeSelf;
        }

        return false;
    }

    /// <summary>
    /// Chooses the action from activeSelf, then returns activeSelf read again after Show or Hide.
    /// </summary>
    public bool ToggleActive(eUiID id)
    {
        if (IsActive(id))
        {
            Hide(id);
        }
        else
        {
            Show(id);
        }

        return IsActive(id);

    }

    public int GetDepthUiCount()
    {
        return DepthLStack.Count;
    }

    public void PushDepthUi(eUiID id)
    {
        // Pushing an id that is already anywhere in the stack does nothing, so the id keeps its
        // old position.
        if (!DepthLStack.Contains(id))
        {
            DepthLStack.Push(id);
        }
    }

    public void ReleaseDepthUi(eUiID id)
    {
        if (DepthLStack.Count > 0)
        {
            var pTop = DepthLStack.Peek();
            // Only pops when the id is on top. An id lower in the stack is left in place.
            if (pTop == id)
            {
                PopDepthUi();
            }
        }
    }
    public eUiID PopDepthUi()
    {
        // eUiID.MAX is returned when the stack is empty.
        eUiID id = eUiID.MAX;

        if (DepthLStack.Count > 0)
        {
            id = DepthLStack.Pop();
        }
        return id;
    }

    // UiExit 입력할때 사용
    public void SetActivity(UiBase pUi)
    {
        // Adds the panel once when shown and removes it when hidden, so the last entry is the most
        // recently shown panel that is still visible.
        if (pUi.IsShow)
        {
            if (!ActivateList.Contains(pUi.UiID))
            {
                ActivateList.Add(pUi.UiID);
            }
        }
        else
        {
            if (ActivateList.Contains(pUi.UiID))
            {
                ActivateList.Remove(pUi.UiID);
            }
        }
    }

    // 맨 마지막 Ui 파악해서 종료 버튼인지 확인
    public void SetClosing()
    {
        // Needs the Exit panel to be loaded, as Lobby and Game do. When the most recently shown
        // panel belongs on the depth stack, the exit panel switches to Close, and its bottom
        // button is shown unless that panel closes itself on back. Otherwise the exit panel goes
        // back to its default type with the button hidden.
        var Exit = GetUI<UiExit>(eUiID.Exit);

        if (ActivateList.Count > 0)
        {
            // 액티베이틀리스트 마지막 넘버의 값이 종료 창 앞인지 확인
            var LastUi = GetUI(ActivateList[ActivateList.Count - 1]);
            if (LastUi.IsDepthStack)
            {
                Exit.SetBackState(eExitType.Close);

                if (!LastUi.IsBackClosing)
                {
                    Exit.BtnBottomShowHide(true);
                }

                return;
            }
        }

        Exit.SetBackState(UiExit.DefaultType);
        Exit.BtnBottomShowHide(false);
    }

    public void LocalizingUI()
    {
        foreach (var pair in uiContainers)
        {
            pair.Value.LocalizingUI();
        }
    }

    public bool BackEvent(eUiID id)
    {

        var target = GetUI(id);

        if (target != null)
        {

            // The panel's own BackButton decides the result. An unknown id returns true.
            return target.BackButton();
        }

        return true;
    }
    public void OnPress()
    {
        // Forwards the press to every shown panel in show order.
        for (int i = 0; i < ActivateList.Count; i++)
        {
            var ui = GetUI(ActivateList[i]);
            ui.OnPress();
        }
    }
    public void OnBack()
    {
        // OnClickedClose returns false when it hid a panel, so the exit request is sent only when
        // the back stack is empty.
        if (OnClickedClose())
        {
            noMonoSingleton<LevelManager>.Instance.PushOperationID(new GameMessaging.FGameExit());
        }
    }
    public void OnRelease()
    {
        for (int i = 0; i < ActivateList.Count; i++)
        {
            var ui = GetUI(ActivateList[i]);
            ui.OnReleased();
        }

    }
    public bool OnClickedClose()
    {
        // 제일 앞에있는 ui를 닫고 리스트에서 뺌
        if (DepthLStack.Count > 0)
        {
            // Peek leaves the id on the stack. This method only hides the panel.
            var id = DepthLStack.Peek();
            this.Hide(id);
            return false;
        }

        return true;
    }

    public static void LoadingDelay()
    {
    }

    // Popup UI 초기화
    public static void ShowPopup(IPopupInfo info)
    {
        var popup = noMonoSingleton<UiManager>.Instance.GetUI<UiPopup>(eUiID.Popup);
        if (popup != null)
        {
            // The info is applied before Show. Nothing happens if the popup is not loaded.
            popup.SetPopupInfo(info);
            popup.Show();
        }
    }

    // 미션 클리어
    public static void ShowMissionClear(List<int> ClearList)
    {
        var popup = noMonoSingleton<UiManager>.Instance.GetUI<UiMissionClear>(eUiID.MissionClear);
        if (popup != null)
        {
            popup.ViewMission(ClearList);
        }
    }

    // CloudUiData
    public static void CloudDataShowHide(bool bActive, bool bSave = true)
    {
        var popup = noMonoSingleton<UiManager>.Instance.GetUI<UiCloudData>(eUiID.CloudData);
        if (popup != null)
        {
            // Acts only on a real change of state. After showing, bSave chooses save mode or load
            // mode.
            if (bActive && !popup.IsShow)
            {
                popup.Show();
                if (bSave)
                {
                    popup.SetSave();
                }
                else
                {
                    popup.SetLoad();
                }

            }
            else if(!bActive && popup.IsShow)
            {
                popup.Hide();
            }
        }
    }

    public static void SetPropAcquire (long InGold)
    {
        var popup = noMonoSingleton<UiManager>.Instance.GetUI<UiPropAcquire>(eUiID.PropAcquire);
        // Requires the PropAcquire panel to be loaded, as StartUp does for Lobby and Game. The
        // panel is shown before the gold value is set.
        popup.Show();
        popup.SetGold(InGold);
    }
}

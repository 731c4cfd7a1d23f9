/*
 * Options screen that mirrors four saved on/off settings (music, sound effects, vibration, runner
 * description) into toggle widgets and writes them back when the player taps an on or off button.
 * Show reads each flag from GameClient.SaveData and passes it to the matching Enable method, so
 * one path both restores the display and applies side effects such as starting or stopping music.
 * OnButtonClicked dispatches on the tapped object's name. On/off buttons go to the Enable methods;
 * other slots open the language or creator screens, the review page, a queued game-exit operation,
 * or a confirmed cloud save or load.
 */
using UnityEngine;

public class UiOption : UiBase
{
    UIToggleComponent BgmToggle;
    UIToggleComponent SfxToggle;
    UIToggleComponent VibrateToggle;
    UIToggleComponent RunnerDescToggle;

    public UiOption()
    {
        
    }

    protected override void Awake()
    {
        base.Awake();
        // The keys fetched here are the same four registered in FinderComponent, so each toggle is
        // looked up by that exact name.
        BgmToggle = GetCacheComp<UIToggleComponent>("SlotBGM");
        SfxToggle = GetCacheComp<UIToggleComponent>("SlotSFX");
        VibrateToggle = GetCacheComp<UIToggleComponent>("SlotVIBRATE");
        RunnerDescToggle = GetCacheComp<UIToggleComponent>("SlotRUUNERDESC");
    }

    protected override void FinderComponent()
    {
        base.FinderComponent();
        AddCacheComp("SlotBGM");
        AddCacheComp("SlotSFX");
        AddCacheComp("SlotVIBRATE");
        AddCacheComp("SlotRUUNERDESC");
    }

    protected override void Start()
    {
        base.Start();
    }

    public override void Show()
    {
        base.Show();
        // Each call below re-saves the value it just read, so opening the screen writes the
        // current settings back unchanged; for music it also calls PlayCurruntBgm or StopBgm.
        BgmEnable(GameClient.SaveData.BGM_ONOFF);
        SfxEnable(GameClient.SaveData.SFX_ONOFF);
        VibrateEnable(GameClient.SaveData.VIBRATE_ONOFF);
        RunnerDescEnable(GameClient.SaveData.RUNNER_DESC_ONOFF);
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void LocalizingUI()
    {
        base.LocalizingUI();
        // Passing true includes inactive children, so labels on hidden sub-panels are localized
        // too; labels are matched by object name, and any name not listed keeps its text.
        UILabel[] Labels = base.gameObject.GetComponentsInChildren<UILabel>(true);

        for(int i = 0; i < Labels.Length; i++)
        {
            if(Labels[i].name == "TextTitle")
            {
                Labels[i].text = TableManager.GetSystemString(4);
            }
            else if(Labels[i].name == "TextDesc")
            {
                Labels[i].text = TableManager.GetSystemString(4);
            }
            else if(Labels[i].name == "TextBgmTitle")
            {
                Labels[i].text = TableManager.GetSystemString(5);
            }
            else if(Labels[i].name == "TextSfxTitle")
            {
                Labels[i].text = TableManager.GetSystemString(6);
            }
            else if(Labels[i].name == "TextVibrateTitle")
            {
                Labels[i].text = TableManager.GetSystemString(14);
            }
            else if(Labels[i].name == "TextRunnerDescTitle")
            {
                Labels[i].text = TableManager.GetSystemString(141);
            }
            else if(Labels[i].name == "TextCloudTitle")
            {
                Labels[i].text = TableManager.GetSystemString(140);
            }
        }
    }

    public override void OnButtonClicked(GameObject go)
    {
        base.OnButtonClicked(go);
        // A name not listed below falls through with only the base handler having run.
        switch(go.name)
        {
            case "BGMOn":
                BgmEnable(true);
                break;
            case "BGMOff":
                BgmEnable(false);
                break;
            case "SFXOn":
                SfxEnable(true);
                break;
            case "SFXOff":
                SfxEnable(false);
                break;
            case "VIBRATEOn":
                VibrateEnable(true);
                break;
            case "VIBRATEOff":
                VibrateEnable(false);
                break;
            case "RUNNERDESCOff":
                RunnerDescEnable(false);
                break;
            case "RUNNERDESCOn":
                RunnerDescEnable(true);
                break;
            case "SlotNational":
                UiManager.Instance.Show(eUiID.Language);
                break;
            case "SlotCreator":
                UiManager.Instance.Show(eUiID.Creator);
                break;
            case "SlotReview":
                GameSocialListener.SocialListener.ShowReviewPage();
                break;
            case "SlotExit":
                LevelManager.Instance.PushOperationID(default(GameMessaging.FGameExit));
                break;
            case "BtnCloudSave":
                RequestCloudSave();
                break;
            case "BtnCloudLoad":
                ReqestCloudLoad();
                break;
        }
    }

    public void BgmEnable(bool bEnable)
    {
        // Each Enable method saves first, then sets the toggle to index 1 for on or 0 for off.
        GameClient.SaveData._SAVE_BGM(bEnable);
        BgmToggle.SetToggle(bEnable ? 1 : 0);
        // Only music has an immediate audio effect here; the other settings change just the saved
        // flag and the toggle.
        if(bEnable)
        {
            AudioPlayer.PlayCurruntBgm();
        }
        else
        {
            AudioPlayer.StopBgm();
        }
    }

    public void SfxEnable(bool bEnable)
    {
        GameClient.SaveData._SAVE_SFX(bEnable);
        SfxToggle.SetToggle(bEnable ? 1 : 0);
    }

    public void VibrateEnable(bool bEnable)
    {
        GameClient.SaveData._SAVE_VIBRATE(bEnable);
        VibrateToggle.SetToggle(bEnable ? 1 : 0);
    }

    public void RunnerDescEnable(bool bEnable)
    {
        GameClient.SaveData._SAVE_RUNNER_DESC(bEnable);
        RunnerDescToggle.SetToggle(bEnable ? 1 : 0);
    }

    public void RequestCloudSave()
    {
        // System string 125 is shown in a Confirm-type popup, which shows only the confirm button;
        // the save runs only when the callback gets true, and any other popup button passes false.
        UiManager.ShowPopup(new FPopupConfirm(125, bConfirm => { if (bConfirm) GameData.GameDataGlobal._SAVE(true); }));
    }

    public void ReqestCloudLoad()
    {
        // Same confirmation flow and string 125 as RequestCloudSave, but it loads instead of
        // saving.
        UiManager.ShowPopup(new FPopupConfirm(125, bConfirm => { if (bConfirm) GameData.GameDataGlobal._LOAD(true); }));
    }
}

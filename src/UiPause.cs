/*
 * Pause overlay: showing it pauses the game and hiding it resumes; Exit asks for confirmation
 * through a two-button popup before returning to the lobby, and Retry reloads the game level.
 */
using UnityEngine;

public class UiPause : UiBase
{
    UILabel lblTitle;

    public UiPause()
    {
        
    }

    protected override void Awake()
    {
        base.Awake();
        lblTitle = GetCacheComp<UILabel>("TextTitle");
    }

    protected override void FinderComponent()
    {
        base.FinderComponent();
        AddCacheComp("TextTitle");
    }

    public override void Show()
    {
        base.Show();
        GameMode.SetGamePause(true);
    }

    public override void Hide()
    {
        base.Hide();
        // The pause is cleared only when it is set, so hiding after the game has already resumed
        // does not call SetGamePause again.
        if(GameMode.IsGamePause())
        {
            GameMode.SetGamePause(false);
        }
    }

    public override void LocalizingUI()
    {
        base.LocalizingUI();
        lblTitle.text = TableManager.GetSystemString(62);
    }

    public override void OnButtonClicked(GameObject go)
    {
        base.OnButtonClicked(go);
        if(go.name == "ButtonPause")
        {
            Hide();
        }
        else if(go.name == "ButtonExit")
        {
            UiManager.ShowPopup(new FPopupInfo(61, OnConfirmResult));
        }
        else if(go.name == "ButtonRetry")
        {
            // The level load is requested before the pause flag is cleared; the overlay itself is
            // not hidden here.
            LevelManager.Instance.SetLevel(eGameLevel.Game, true);
            GameMode.SetGamePause(false);
        }
    }

    public void OnConfirmResult(bool bConfirm)
    {
        if(bConfirm)
        {
            // Hide runs first, so the pause is cleared before the lobby level is requested; a
            // false result leaves the overlay and the paused game as they are.
            Hide();
            LevelManager.Instance.SetLevel(eGameLevel.Lobby, true);
        }
        else
        {

        }
    }
}

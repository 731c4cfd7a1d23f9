/*
 * Generic message popup driven by small IPopupInfo structs that each carry a text, an optional
 * callback and a fixed type. The three structs differ only in the Type they report: Text shows no
 * buttons, Standard shows cancel and confirm, and Confirm shows confirm alone. Each int
 * constructor resolves its text from the system string table. SetPopupInfo copies text and
 * callback into UiPopup and sets button visibility by type. OnButtonClicked reports true for the
 * confirm button and false for any other button, then hides.
 */
using UnityEngine;
using System;

public struct FPopupText : IPopupInfo
{
    public FPopupText(string Desc, NotifyWidget.OnConfirm InCallback = null)
    {
        PopupDesc = Desc;
        Callback = InCallback;
    }

    /// <summary>
    /// Chains to the string constructor, so the index is resolved to text once, when the struct is
    /// built.
    /// </summary>
    public FPopupText(int SystemStringIndex, NotifyWidget.OnConfirm InCallback = null) : this(TableManager.GetSystemString(SystemStringIndex), InCallback)
    {

    }

    public EPopupState Type
    {
        get { return EPopupState.Text; }
    }

    public string PopupDesc { get; set; }

    public NotifyWidget.OnConfirm Callback { get; set; }
}

public struct FPopupInfo : IPopupInfo
{
    public FPopupInfo( string Desc, NotifyWidget.OnConfirm InCallback = null)
    {
        PopupDesc = Desc;
        Callback = InCallback;
    }

    public FPopupInfo(int SystemStringIndex,  NotifyWidget.OnConfirm InCallback = null) : this(TableManager.GetSystemString(SystemStringIndex), InCallback)
    {

    }

    public EPopupState Type
    {
        get { return EPopupState.Standard; }
    }

    public string PopupDesc { get; set; }

    public NotifyWidget.OnConfirm Callback { get; set; }
}

public struct FPopupConfirm : IPopupInfo
{
    public FPopupConfirm(string InMessage, NotifyWidget.OnConfirm InCallback = null)
    {
        PopupDesc = InMessage;
        Callback = InCallback;
    }

    public FPopupConfirm(int SystemStringIndex, NotifyWidget.OnConfirm InCallback = null) : this(TableManager.GetSystemString(SystemStringIndex), InCallback)
    {

    }

    public EPopupState Type
    {
        get { return EPopupState.Confirm; }
    }

    public string PopupDesc { get; set; }

    public NotifyWidget.OnConfirm Callback { get; set; }
}

public class UiPopup : UiBase
{
    string titleText;
    string descText;
    NotifyWidget.OnConfirm Callback;

    UILabel lblTitle;
    UILabel lblDesc;
    /// <summary>
    /// Index 0 holds the cancel button and index 1 the confirm button; SetPopupInfo relies on that
    /// order.
    /// </summary>
    UIButton[] Buttons = new UIButton[2];
    UILabel lblConfirm;
    UILabel lblCancle;
    UIGrid GridButton;

    public UiPopup()
    {
        
    }

    protected override void Awake()
    {
        base.Awake();
        lblTitle = GetCacheComp<UILabel>("TextTitle");
        lblDesc = GetCacheComp<UILabel>("TextContent");
        GridButton = GetCacheComp<UIGrid>("Buttons");
        Buttons[0] = GetCacheComp<UIButton>("ButtonCancle");
        Buttons[1] = GetCacheComp<UIButton>("ButtonConfirm");
        lblConfirm = GetCacheComp<UILabel>("TextConfirm");
        lblCancle = GetCacheComp<UILabel>("TextCancle");
    }

    protected override void FinderComponent()
    {
        base.FinderComponent();
        AddCacheComp("TextTitle");
        AddCacheComp("TextContent");
        AddCacheComp("Buttons");
        AddCacheComp("ButtonCancle");
        AddCacheComp("ButtonConfirm");
        AddCacheComp("TextCancle");
        AddCacheComp("TextConfirm");
    }

    public override void Show()
    {
        base.Show();
    }

    public override void LocalizingUI()
    {
        base.LocalizingUI();
        lblConfirm.text = TableManager.GetSystemString(74);
        lblCancle.text = TableManager.GetSystemString(75);

        // 각 언어가 가지고 있는 폰트로 대체 하여준다
        lblDesc.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
        lblConfirm.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
        lblCancle.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
    }

    public void SetPopupInfo(IPopupInfo info)
    {
        // The title is always system string 81; SetTitle falls back to string 13 only if that
        // lookup comes back null or empty.
        SetTitle(TableManager.GetSystemString(81));
        SetDescription(info.PopupDesc);
        // The new callback replaces any earlier one, so only the most recently set popup info is
        // answered.
        Callback = info.Callback;
        switch(info.Type)
        {
            case EPopupState.Standard:
                SetActive(this.Buttons[0], true);
                SetActive(this.Buttons[1], true);
                break;
            case EPopupState.Confirm:
                SetActive(this.Buttons[0], false);
                SetActive(this.Buttons[1], true);
                break;
            case EPopupState.Text:
                SetActive(Buttons[0], false);
                SetActive(Buttons[1], false);
                break;
        }
        // Asks the grid to lay out its children again, so the buttons still visible are re-spaced
        // after others were hidden.
        GridButton.repositionNow = true;
    }

    public void SetTitle(string text)
    {
        titleText = text;
        if(titleText != null && titleText != string.Empty)
        {
            lblTitle.text = titleText;
        }
        else
        {
            lblTitle.text = TableManager.GetSystemString(13);
        }
    }

    public void SetDescription(string text)
    {
        descText = text;
        if(descText != null && descText != string.Empty)
        {
            lblDesc.text = descText;
        }
        else
        {
            // A null or empty description shows a fixed English placeholder instead of a blank
            // label.
            lblDesc.text = "No Desc";
        }
    }

    public override void OnButtonClicked(GameObject go)
    {
        base.OnButtonClicked(go);
        if(go.name == "ButtonConfirm")
        {
            if(Callback != null)
            {
                Callback(true);
            }
            Hide();
        }
        else
        {
            // Every button other than ButtonConfirm, cancel included, counts as a refusal and
            // calls the callback with false before hiding.
            if(Callback != null)
            {
                Callback(false);
            }
            Hide();
        }
    }
}

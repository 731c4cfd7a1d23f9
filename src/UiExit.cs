/*
 * Runs the exit and back button panel. It caches four icon sprites indexed by eExitType, two
 * buttons and a back label, and shows only the icon of the current type, starting with Option.
 * Clicking either button asks UiManager to close, then passes the result to ClickedAction. ResetUi
 * clears that callback. Each button can be shown or hidden on its own.
 */
using UnityEngine;

public class UiExit : UiBase
{
    // Node
    UISprite[] SpriteIcon = new UISprite[4];
    UIButton BtnTopRight;
    UIButton BtnBottom;
    UILabel lblBack;

    public NotifyWidget.OnClickedAction ClickedAction;

    Vector3 DefaultScale = Vector3.zero;        // 기본 배율
    //////////////////////////////////////////////////////////////////////////
    // Init
    public UiExit()
        : base()
    {

    }

    protected override void Awake()
    {
        base.Awake();

        // The array is indexed by enum value, so these four types must map to 0 to 3 to fit its
        // four entries.
        SpriteIcon[(int)eExitType.Option] = this.GetCacheComp<UISprite>("IconOption");
        SpriteIcon[(int)eExitType.Back] = this.GetCacheComp<UISprite>("IconBack");
        SpriteIcon[(int)eExitType.Pause] = this.GetCacheComp<UISprite>("IconPause");
        SpriteIcon[(int)eExitType.Close] = this.GetCacheComp<UISprite>("IconClose");

        BtnTopRight = this.GetCacheComp<UIButton>("ButtonRight");
        BtnBottom = this.GetCacheComp<UIButton>("ButtonBottom");
        this.lblBack = this.GetCacheComp<UILabel>("TextBack");

        SetBackState(eExitType.Option);
    }

    protected override void FinderComponent()
    {
        base.FinderComponent();

        AddCacheComp("IconOption");
        AddCacheComp("IconBack");
        AddCacheComp("IconPause");
        AddCacheComp("IconClose");

        AddCacheComp("ButtonRight");
        AddCacheComp("ButtonBottom");
        AddCacheComp("TextBack");
    }

    protected override void Start()
    {
        base.Start();
    }

    //////////////////////////////////////////////////////////////////////////
    // Self Function
    // 리셋
    public override void ResetUi()
    {
        base.ResetUi();

        // Dropping the callback keeps a reused panel from calling the previous owner's handler.
        this.ClickedAction = null;
    }

    public override void LocalizingUI()
    {
        base.LocalizingUI();

        lblBack.text = TableManager.GetSystemString(118);
    }

    // Button을 누를 경우 넘어옮
    public override void OnButtonClicked(GameObject go)
    {
        base.OnButtonClicked(go);

        if (go.name == "ButtonRight")
        {
            if (ClickedAction != null)
            {
                // OnClickedClose runs only when a callback is set; with no callback, a click does
                // nothing.
                var isClose = noMonoSingleton<UiManager>.Instance.OnClickedClose();
                ClickedAction(isClose);
            }
        }
        else if (go.name == "ButtonBottom")
        {
            if(ClickedAction != null)
            {
                var isClose = noMonoSingleton<UiManager>.Instance.OnClickedClose();
                ClickedAction(isClose);
            }
        }
    }

    /// <summary>
    /// Example: Back activates only IconBack and deactivates the other three icons.
    /// </summary>
    public void SetBackState(eExitType Type)
    {
        short CheckIndex = (short)Type;
        for (int i = 0; i < SpriteIcon.Length; ++i)
            SpriteIcon[i].gameObject.SetActive(i == CheckIndex);
    }

    public void BtnTopRightShowHide(bool bShow)
    {
        if (BtnTopRight != null)
            BtnTopRight.gameObject.SetActive(bShow);
    }

    public void BtnBottomShowHide(bool bShow)
    {
        if (BtnBottom != null)
            BtnBottom.gameObject.SetActive(bShow);
    }


    public static eExitType DefaultType = eExitType.Option;     // 이렇게 막기에는 팝업의 종류를 파악해야할 수 도있다.
}

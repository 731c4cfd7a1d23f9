/*
 * Tutorial overlay that a tutorial manager drives step by step. SetTalk loads a teach string, and
 * a coroutine types it out one character per delay. Only when the text is fully shown does a tap
 * on the talk area advance the tutorial, and only if the manager's previous component is a
 * TutoTalk. Helper methods toggle a highlight marker, two input-blocking colliders, a touch icon
 * and a dimming blind, whose authored alpha is kept for later restore. The skip button is offered
 * only for a stage already cleared.
 */
using UnityEngine;
using System.Collections;

public class UiTeach : UiBase
{
    UILabel lblTitle;
    UILabel lblTalk;
    UILabel lblSkip;
    UIButton BtnSkip;
    BoxCollider2D BoxBtnBlock;
    BoxCollider2D BoxTalkBlock;
    int TextIndex;
    string StrDesc = string.Empty;
    /// <summary>
    /// Seconds per typed character; set it through TextReadDelay so the cached wait object stays in
    /// step.
    /// </summary>
    float ReadDelay;
    /// <summary>
    /// The running typing coroutine, kept so Hide can stop it or the next SetTalk can replace it.
    /// </summary>
    IEnumerator TextFrame;
    public cFuncBoundsActivate FuncTouchIcon { get; private set; }
    public cFuncBoundsActivate FuncTextDesc { get; private set; }

    UISprite SprBlind;
    float DefaultBlind;

    public Transform TransTalkArea;
    Transform TransTeachHighlight;
    /// <summary>
    ///  텍스트 딜레이 0.0175 Normal
    /// </summary>
    public const float DEFAULT_READ_DELAY = 0.0175f; // Normal

    WaitForSeconds TeachTextUpdate;
    public float TextReadDelay
    {
        get { return ReadDelay; }
        set
        {
            // A new WaitForSeconds is built only when none exists or the delay changes, so
            // repeated talks at one speed reuse the same object for every yield.
            if(TeachTextUpdate == null)
            {
                TeachTextUpdate = new WaitForSeconds(value);
            }
            else if(ReadDelay != value)
            {
                TeachTextUpdate = new WaitForSeconds(value);
            }
            ReadDelay = value;
        }
    }

    public UiTeach()
    {
    }

    protected override void Awake()
    {
        base.Awake();

        // 타이틀
        lblTitle = GetCacheComp<UILabel>("TextTitle");        
        lblTalk = GetCacheComp<UILabel>("TextTalk");        
        lblSkip = GetCacheComp<UILabel>("TextSkip");
        BtnSkip = GetCacheComp<UIButton>("BtnSkip");
        TransTalkArea = GetCachedTransform("TalkBox");
        TransTeachHighlight = GetCachedTransform("TeachHighlight");

        SprBlind = GetCacheComp<UISprite>("Blind");
        // The authored alpha is captured before the next line clears the blind to 0;
        // SetDefaultBlindAlpha restores this value, so swapping the two lines would make it
        // restore 0.
        DefaultBlind = SprBlind.alpha;
        SetBlindAlpha(0.0f);

        // Taken from this object itself rather than from the cache; ButtonBlockVisible toggles it.
        BoxBtnBlock = GetComponent<BoxCollider2D>();
        BoxTalkBlock = GetCacheComp<BoxCollider2D>("TalkTouchPlease");
        // Both blockers start disabled and the talk box hidden until a tutorial step turns them
        // on.
        ButtonBlockVisible(false);
        TalkTouchVisible(false);        
        TransTalkArea.gameObject.SetActive(false);
        
        FuncTouchIcon = GetCacheComp<cFuncBoundsActivate>("TouchIcon");
        FuncTouchIcon.gameObject.SetActive(false);
        FuncTextDesc = GetCacheComp<cFuncBoundsActivate>("TextDesc");
    }

    protected override void Start()
    {
        base.Start();
        // HighlightActivate turns the marker back on when a step needs it.
        TransTeachHighlight.gameObject.SetActive(false);
    }


    protected override void FinderComponent()
    {
        base.FinderComponent();
        AddCacheComp("TextTitle");
        AddCacheComp("TextTalk");
        AddCacheComp("TalkTouchPlease");
        AddCacheComp("TalkBox");
        AddCacheComp("TeachHighlight");
        AddCacheComp("TextSkip");
        AddCacheComp("BtnSkip");
        AddCacheComp("Blind");
        AddCacheComp("TouchIcon");
        AddCacheComp("TextDesc");
    }

    public override void LocalizingUI()
    {
        base.LocalizingUI();        
        lblSkip.text = TableManager.GetSystemString(142);

        lblTitle.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
        lblTalk.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
    }

    public override void Show()
    {
        base.Show();
        int StageID = GameManager.IN_STAGE;

        bool bClear;
        GameData.CStageSaveData StageData = GameData.Container.Stage.Get(StageID);
        // Skip is offered only when the current stage has a save record marked cleared; no record
        // counts as not cleared.
        bClear = (StageData != null) ? StageData.bClear : false;
        BtnSkip.gameObject.SetActive(bClear);
    }

    public override void Hide()
    {
        base.Hide();
        if (TextFrame != null)
            StopCoroutine(TextFrame);
    }

    System.Collections.IEnumerator _EnumerTextFrame()
    {
        // Each pass waits one TeachTextUpdate, then shows one more character. For "Hi", the label
        // shows "H" after the first wait and "Hi" after the second, and the loop ends with
        // TextIndex 2. An empty string never enters the loop.
        while(TextIndex != StrDesc.Length)
        {
            yield return TeachTextUpdate;                        
            lblTalk.text = StrDesc.Substring(0, TextIndex + 1);
            TextIndex++;
        }
    }

    public override void OnButtonClicked(GameObject go)
    {
        base.OnButtonClicked(go);
        if (go.name == "BtnSkip")
        {
            MonoSingleton<GameTutorial.TutorialManager>.Instance.ForceEnd();
        }
        else if(TextIndex == StrDesc.Length)
        {
            // Reached only once typing has finished, since TextIndex equals the length only after
            // the coroutine ends; until then, taps other than skip do nothing.
            if(go.name == "TalkTouchPlease")
            {
                // The step advances only when the manager reports a TutoTalk as its previous
                // component.
                if(MonoSingleton<GameTutorial.TutorialManager>.Instance.GetPreComp<GameTutorial.TutoTalk>() != null)
                {
                    MonoSingleton<GameTutorial.TutorialManager>.Instance.NextStep();
                }
            }
            else
            {
            }
        }        
    }

    public void SetTitle(int StringIndex)
    {
        //"튜토리얼" 처럼 - 을 달아줌
        lblTitle.text = string.Format("- {0} -", TableManager.GetTeachString(StringIndex));
    }

    public void SetTalk(int TalkIndex, float InDelay = 0.0f)
    {
        TransTalkArea.gameObject.SetActive(true);
        TextIndex = 0;
        // A delay of 0 selects the default; at 0.0175 seconds per character, a 40-character line
        // takes about 0.7 seconds to type.
        TextReadDelay = (InDelay == 0.0f) ? DEFAULT_READ_DELAY : InDelay;
        lblTalk.text = string.Empty;
        StrDesc = TableManager.GetTeachString(TalkIndex);
        // Stopping the previous coroutine first keeps two typewriters from writing into lblTalk at
        // once.
        if (TextFrame != null)
            StopCoroutine(TextFrame);
        TextFrame = _EnumerTextFrame();
        this.StartCoroutine(TextFrame);
    }

    public void HighlightActivate(Transform TransTarget, eDirection Dir = eDirection.Top)
    {
        if(TransTeachHighlight)
        {
            TransTeachHighlight.gameObject.SetActive(true);
            // Moved to the target's world position; Top keeps normal scale, Down mirrors it
            // vertically, and any other direction leaves the previous scale.
            TransTeachHighlight.transform.position = TransTarget.position;
            if(Dir == eDirection.Top)
            {
                TransTeachHighlight.transform.localScale = Vector3.one;
            }
            else if(Dir == eDirection.Down)
            {
                TransTeachHighlight.transform.localScale = new Vector3(1, -1, 1);
            }
        }
        else
        {
            GameConsole.CLog.Log("TransTeachHighlight Error");
        }
    }

    public void HighlightDisable()
    {
        if(TransTeachHighlight)
        {
            TransTeachHighlight.gameObject.SetActive(false);
        }
    }

    public void ButtonBlockVisible(bool bVisible)
    {
        if(BoxBtnBlock)
        {
            BoxBtnBlock.enabled = bVisible;
        }
    }

    public void TalkTouchVisible(bool bVisible)
    {
        if(BoxTalkBlock)
        {
            BoxTalkBlock.enabled = bVisible;
        }
        // The touch icon follows the same visibility as the talk-touch collider.
        if(FuncTouchIcon)
        {
            FuncTouchIcon.gameObject.SetActive(bVisible);
        }
    }

    public void SetBlindAlpha(float Alpha)
    {
        if(SprBlind)
        {
            SprBlind.alpha = Alpha;
        }
    }

    public void SetDefaultBlindAlpha()
    {
        // Restores the alpha captured in Awake before the blind was cleared.
        SetBlindAlpha(DefaultBlind);
    }

}

/*
 * Shows the continue prompt: a circular fill and a countdown number are pushed in from outside
 * through UpdateNextFrame and UpdateRemainTime, and the confirm and cancel buttons hand the choice
 * back to the level's current cBContinue state.
 */
using UnityEngine;

public class UiGameContinue : UiBase 
{
    private UILabel				lblTime;
    private UISprite			SprTime;
    
    public UiGameContinue()
    {
    }
    protected override void Awake()
    {
        base.Awake();
        // The update methods test these fields before use, so a null lookup only skips that
        // display.
        lblTime = GetCacheComp<UILabel>("TextTime");
        SprTime = GetCacheComp<UISprite>("Circle");
    }
    
    protected override void FinderComponent()
    {
        base.FinderComponent();
        AddCacheComp("TextTime");
        AddCacheComp("Circle");
    }

    public override void LocalizingUI()
    {
        base.LocalizingUI();
		// Passing true includes inactive children, so labels under hidden objects are translated
		// as well.
		UILabel[] languages = gameObject.GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < languages.Length; ++i)
		{
			if (languages[i].name == "TextTitle")
				languages[i].text = TableManager.GetSystemString(117);			
			else if (languages[i].name == "TextConfirm")
				languages[i].text = TableManager.GetSystemString(74);      
			else if (languages[i].name == "TextCancle")
				languages[i].text = TableManager.GetSystemString(75);      
		}
    }

    public override void OnButtonClicked(GameObject go)
    {
        if (go.name == "ButtonCancle")
        {
            // Both buttons fetch the state at click time, so the prompt has to be shown while
            // cBContinue is the level's current state.
            var mode = LevelManager.Instance.GetCurState<cBContinue>();
            mode.OnCancle();
        }
        else if (go.name == "ButtonConfirm")
        {
            var mode = LevelManager.Instance.GetCurState<cBContinue>();
            mode.OnConfirm();
        }
    }

    public void UpdateNextFrame(float Frame)
    {
        if (SprTime)
        {
            SprTime.fillAmount = Frame;
        }
    }

    public void UpdateRemainTime(int Time)
    {
        if (lblTime)
        {
            // The shown number is one above the value passed in: 0 shows 1, 2 shows 3.
            ++Time;
            lblTime.text = Time.ToString();
        }
    }
}

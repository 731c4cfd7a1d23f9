// Stand-in for NGUI's UIButton (NGUI is not available here): a clickable button. UICamera's OnClick
// runs its onClick delegates while it is enabled; its state also swaps the target sprite.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
    /// <summary>The button whose onClick list is running.</summary>
    public static UIButton current;

    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;
    public bool pixelSnap = false;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    [NonSerialized] UISprite mSprite;
    [NonSerialized] string mNormalSprite;

    /// <summary>
    /// Enabled while the component is enabled and its collider (if any) is. Setting it toggles the
    /// collider (or the component when there is none) and puts every UIButton here in Normal or Disabled.
    /// </summary>
    public override bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider2D c2d = GetComponent<Collider2D>();
            return c2d == null || c2d.enabled;
        }
        set
        {
            if (isEnabled == value)
                return;
            Collider2D c2d = GetComponent<Collider2D>();
            if (c2d != null)
                c2d.enabled = value;
            else
                enabled = value;
            foreach (UIButton btn in GetComponents<UIButton>())
                btn.SetState(value ? State.Normal : State.Disabled, false);
        }
    }

    protected override void OnInit()
    {
        base.OnInit();
        mSprite = mWidget as UISprite;
        if (mSprite != null)
            mNormalSprite = mSprite.spriteName;
    }

    protected override void OnEnable()
    {
        if (!isEnabled)
            SetState(State.Disabled, true);
    }

    protected virtual void OnClick()
    {
        if (current != null || !isEnabled)
            return;
        current = this;
        try
        {
            EventDelegate.Execute(onClick);
        }
        finally
        {
            current = null;
        }
    }

    public override void SetState(State state, bool immediate)
    {
        base.SetState(state, immediate);
        if (mSprite == null)
            return;
        switch (state)
        {
            case State.Normal: SetSprite(mNormalSprite); break;
            case State.Hover: SetSprite(string.IsNullOrEmpty(hoverSprite) ? mNormalSprite : hoverSprite); break;
            case State.Pressed: SetSprite(pressedSprite); break;
            case State.Disabled: SetSprite(disabledSprite); break;
        }
    }

    protected void SetSprite(string sp)
    {
        if (mSprite != null && !string.IsNullOrEmpty(sp) && mSprite.spriteName != sp)
        {
            mSprite.spriteName = sp;
            if (pixelSnap) mSprite.MakePixelPerfect();
        }
    }
}

// Stand-in for NGUI's UIButton (NGUI is not available here): a clickable button. UICamera's OnClick
// runs its onClick delegates while it is enabled.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
    /// <summary>The button whose onClick list is running.</summary>
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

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
}

// Stand-in for NGUI's UIButtonColor (NGUI is not available here): a button state (normal, hover,
// pressed, disabled) shown as a colour on its target widget, set at once (no tween).
using System;
using UnityEngine;

/// <summary>
/// State is shown only as the target widget's colour: OnInit takes that widget's starting colour as
/// the Normal one, and SetState recolours only when the state changes.
/// </summary>
public class UIButtonColor : UIWidgetContainer
{
    public enum State
    {
        Normal,
        Hover,
        Pressed,
        Disabled,
    }

    public GameObject tweenTarget;
    public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
    public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
    public Color disabledColor = Color.grey;

    [NonSerialized] protected Color mDefaultColor;
    [NonSerialized] protected bool mInitDone;
    [NonSerialized] protected UIWidget mWidget;
    [NonSerialized] protected State mState = State.Normal;

    public State state
    {
        get { return mState; }
    }

    public virtual bool isEnabled
    {
        get { return enabled; }
        set { enabled = value; }
    }

    protected virtual void Awake()
    {
        if (!mInitDone) OnInit();
    }

    protected virtual void OnInit()
    {
        mInitDone = true;
        if (tweenTarget == null) tweenTarget = gameObject;
        mWidget = tweenTarget != null ? tweenTarget.GetComponent<UIWidget>() : null;
        if (mWidget != null)
            mDefaultColor = mWidget.color;
        else
            mDefaultColor = Color.white;
    }

    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
        if (mInitDone && tweenTarget != null)
            SetState(State.Normal, true);
    }

    /// <summary>UICamera sends this on press (true) and release (false). Touch input: a release goes back to Normal.</summary>
    protected virtual void OnPress(bool isPressed)
    {
        if (!isEnabled)
            return;
        if (!mInitDone) OnInit();
        if (tweenTarget != null)
            SetState(isPressed ? State.Pressed : State.Normal, false);
    }

    public virtual void SetState(State state, bool instant)
    {
        if (!mInitDone)
        {
            mInitDone = true;
            OnInit();
        }
        if (mState != state)
        {
            mState = state;
            UpdateColor(instant);
        }
    }

    /// <summary>
    /// The instant argument is ignored here, unlike NGUI, which tweens the colour unless instant is
    /// true.
    /// </summary>
    public void UpdateColor(bool instant)
    {
        if (mWidget == null)
            return;
        switch (mState)
        {
            case State.Hover: mWidget.color = hover; break;
            case State.Pressed: mWidget.color = pressed; break;
            case State.Disabled: mWidget.color = disabledColor; break;
            default: mWidget.color = mDefaultColor; break;
        }
    }
}

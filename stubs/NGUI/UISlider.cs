// Stand-in for NGUI's UIProgressBar and UISlider (NGUI is not available here): a value from 0 to 1.
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
    [SerializeField] protected float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set { mValue = Mathf.Clamp01(value); }
    }
}

public class UISlider : UIProgressBar
{
}

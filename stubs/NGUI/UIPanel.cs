// Stand-in for NGUI's UIPanel (NGUI is not available here): the alpha and depth of a group of
// widgets. Nothing is drawn, so there are no draw calls to rebuild.
using UnityEngine;

public class UIPanel : UIRect
{
    [SerializeField] float mAlpha = 1f;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    /// <summary>NGUI rebuilds the panel's draw calls here; with nothing drawn there is nothing to redo.</summary>
    public void Refresh()
    {
    }
}

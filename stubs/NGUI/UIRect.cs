// Stand-in for NGUI's UIRect and UIWidgetContainer (NGUI is not available here): the common base of
// widgets and panels, which carries the alpha that parents pass down to their children.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public Transform cachedTransform { get { return transform; } }

    public GameObject cachedGameObject { get { return gameObject; } }

    /// <summary>The nearest UIRect above this object (not on it).</summary>
    public UIRect parent
    {
        get { return transform.parent != null ? NGUITools.FindInParents<UIRect>(transform.parent) : null; }
    }

    public abstract float alpha { get; set; }

    /// <summary>The alpha as seen on screen: this alpha times the parents' final alpha.</summary>
    public virtual float finalAlpha
    {
        get
        {
            UIRect pt = parent;
            return pt != null ? pt.finalAlpha * alpha : alpha;
        }
    }
}

/// <summary>Base of NGUI's containers (grid, buttons, progress bars).</summary>
public abstract class UIWidgetContainer : MonoBehaviour
{
}

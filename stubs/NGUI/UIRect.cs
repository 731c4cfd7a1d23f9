// Stand-in for NGUI's UIRect and UIWidgetContainer (NGUI is not available here): the common base of
// widgets and panels, which carries the alpha that parents pass down to their children.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
}

/// <summary>Base of NGUI's containers (grid, buttons, progress bars).</summary>
public abstract class UIWidgetContainer : MonoBehaviour
{
}

// Stand-in for NGUI's UIEventTrigger (NGUI is not available here): runs its delegate lists when
// UICamera sends OnPress/OnClick to its object.
using System.Collections.Generic;
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
    /// <summary>The trigger whose list is running.</summary>
    public static UIEventTrigger current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    /// <summary>False when the object's collider is disabled (a trigger without a collider counts as enabled).</summary>
    public bool isColliderEnabled
    {
        get
        {
            Collider2D c2d = GetComponent<Collider2D>();
            return c2d == null || c2d.enabled;
        }
    }

    void OnClick()
    {
        Run(onClick);
    }

    void Run(List<EventDelegate> list)
    {
        if (current != null || !isColliderEnabled)
            return;
        current = this;
        try
        {
            EventDelegate.Execute(list);
        }
        finally
        {
            current = null;
        }
    }
}

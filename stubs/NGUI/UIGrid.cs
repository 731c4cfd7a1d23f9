// Stand-in for NGUI's UIGrid (NGUI is not available here): lays its children out in rows or columns
// of fixed cells (localPosition), at Start, when repositionNow is set (next Update) or on Reposition().
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
        CellSnap,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    /// <summary>Cells per row (Horizontal) or column (Vertical); 0 = one line.</summary>
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    /// <summary>Leave inactive children out of the layout.</summary>
    public bool hideInactive = false;

    [NonSerialized] protected bool mReposition = false;

    /// <summary>Setting it to true lays the grid out at its next Update.</summary>
    public bool repositionNow
    {
        set { if (value) mReposition = true; }
    }

    protected virtual void Start()
    {
        Reposition();
    }

    protected virtual void Update()
    {
        if (mReposition)
            Reposition();
    }

    /// <summary>The children to lay out, in hierarchy order.</summary>
    public List<Transform> GetChildList()
    {
        Transform myTrans = transform;
        var list = new List<Transform>();
        for (int i = 0; i < myTrans.childCount; ++i)
        {
            Transform t = myTrans.GetChild(i);
            if (!hideInactive || (t && t.gameObject.activeSelf))
                list.Add(t);
        }
        return list;
    }

    public virtual void Reposition()
    {
        mReposition = false;
        ResetPosition(GetChildList());
    }

    protected virtual void ResetPosition(List<Transform> list)
    {
        int x = 0, y = 0;
        foreach (Transform t in list)
        {
            Vector3 pos = t.localPosition;
            float depth = pos.z;
            if (arrangement == Arrangement.CellSnap)
            {
                if (cellWidth > 0) pos.x = Mathf.Round(pos.x / cellWidth) * cellWidth;
                if (cellHeight > 0) pos.y = Mathf.Round(pos.y / cellHeight) * cellHeight;
            }
            else
            {
                pos = arrangement == Arrangement.Horizontal
                    ? new Vector3(cellWidth * x, -cellHeight * y, depth)
                    : new Vector3(cellWidth * y, -cellHeight * x, depth);
            }
            t.localPosition = pos;

            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
    }
}

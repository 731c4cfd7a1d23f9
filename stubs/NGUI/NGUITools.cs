// Stand-in for NGUI's NGUITools and NGUIMath helpers (NGUI is not available here).
using UnityEngine;

public static class NGUITools
{
    /// <summary>The T on this object or the nearest parent that has one.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        return FindInParents<T>(go.transform);
    }

    public static T FindInParents<T>(Transform trans) where T : Component
    {
        for (Transform t = trans; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }

    /// <summary>As in NGUI: destroyed at once in the editor, at the end of the frame in a player.</summary>
    public static void DestroyImmediate(Object obj)
    {
        if (obj == null) return;
        if (Application.isEditor) Object.DestroyImmediate(obj);
        else Object.Destroy(obj);
    }

    public static bool GetActive(Behaviour mb)
    {
        return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
    }

    public static void AddWidgetCollider(GameObject go)
    {
        AddWidgetCollider(go, false);
    }

    /// <summary>
    /// Gives the object a trigger BoxCollider2D covering its widgets (in its own space), or resizes the
    /// one it has. Objects with another kind of 2D collider are left alone.
    /// </summary>
    public static void AddWidgetCollider(GameObject go, bool considerInactive)
    {
        if (go == null) return;
        BoxCollider2D box = go.GetComponent<BoxCollider2D>();
        if (box == null)
        {
            if (go.GetComponent<Collider2D>() != null) return;
            box = go.AddComponent<BoxCollider2D>();
            box.isTrigger = true;
        }
        UpdateWidgetCollider(box, considerInactive);
    }

    public static void UpdateWidgetCollider(BoxCollider2D box, bool considerInactive)
    {
        if (box == null) return;
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(box.transform, box.transform, considerInactive);
        box.offset = new Vector2(b.center.x, b.center.y);
        box.size = new Vector2(b.size.x, b.size.y);
    }
}

public static class NGUIMath
{
    /// <summary>Where the pivot sits in a rectangle: (0,0) bottom-left to (1,1) top-right.</summary>
    public static Vector2 GetPivotOffset(UIWidget.Pivot pv)
    {
        Vector2 v = Vector2.zero;
        if (pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Bottom) v.x = 0.5f;
        else if (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight) v.x = 1f;
        if (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Right) v.y = 0.5f;
        else if (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight) v.y = 1f;
        return v;
    }

    /// <summary>The bounds of the active widgets on trans and below, in trans's own space.</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform trans)
    {
        return CalculateRelativeWidgetBounds(trans, trans, false);
    }

    /// <summary>The bounds of the widgets on content and below, in relativeTo's space; empty (zero) when there are none.</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content, bool considerInactive)
    {
        if (content == null || relativeTo == null)
            return new Bounds(Vector3.zero, Vector3.zero);

        bool found = false;
        Vector3 min = Vector3.zero, max = Vector3.zero;
        foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>(considerInactive))
        {
            if (!considerInactive && !w.enabled) continue;
            foreach (Vector3 corner in w.worldCorners)
            {
                Vector3 v = relativeTo.InverseTransformPoint(corner);
                if (!found)
                {
                    min = max = v;
                    found = true;
                }
                else
                {
                    min = Vector3.Min(min, v);
                    max = Vector3.Max(max, v);
                }
            }
        }
        if (!found)
            return new Bounds(Vector3.zero, Vector3.zero);
        return new Bounds((min + max) * 0.5f, max - min);
    }
}

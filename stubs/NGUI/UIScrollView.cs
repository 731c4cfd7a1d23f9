// Stand-in for NGUI's UIScrollView and UIDragScrollView (NGUI is not available here). Nothing is
// dragged here; the scroll view keeps its settings and ResetPosition puts its content back where it started.
using System;
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public float momentumAmount = 35f;

    [NonSerialized] Vector3 mMomentum = Vector3.zero;
    [NonSerialized] bool mStartSet;
    [NonSerialized] Vector3 mStartPos;

    void Awake()
    {
        RememberStart();
    }

    void RememberStart()
    {
        if (mStartSet) return;
        mStartSet = true;
        mStartPos = transform.localPosition;
    }

    /// <summary>Back to the start position with no momentum (only while active, as in NGUI).</summary>
    public void ResetPosition()
    {
        if (!NGUITools.GetActive(this))
            return;
        RememberStart();
        mMomentum = Vector3.zero;
        transform.localPosition = mStartPos;
    }
}

public class UIDragScrollView : MonoBehaviour
{
}

// Stand-in for NGUI's UIScrollView and UIDragScrollView (NGUI is not available here). Nothing is
// dragged here; the scroll view keeps its settings and ResetPosition puts its content back where it started.
using System;
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted,
        Custom,
    }

    public enum DragEffect
    {
        None,
        Momentum,
        MomentumAndSpring,
    }

    public Movement movement = Movement.Horizontal;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    public bool restrictWithinPanel = true;
    public float momentumAmount = 35f;

    [NonSerialized] Vector3 mMomentum = Vector3.zero;
    [NonSerialized] bool mStartSet;
    [NonSerialized] Vector3 mStartPos;

    public Vector3 currentMomentum
    {
        get { return mMomentum; }
        set { mMomentum = value; }
    }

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

    /// <summary>Moves the content by this much (what a drag does).</summary>
    public void MoveRelative(Vector3 relative)
    {
        RememberStart();
        transform.localPosition = transform.localPosition + relative;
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
    /// <summary>The scroll view this collider drags; found in the parents when left empty.</summary>
    public UIScrollView scrollView;

    void Start()
    {
        if (scrollView == null)
            scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
    }
}

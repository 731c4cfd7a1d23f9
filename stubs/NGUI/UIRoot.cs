// Stand-in for NGUI's UIRoot (NGUI is not available here): the root of the UI. As in NGUI, it scales
// itself so that the virtual screen height (manualHeight pixels) spans 2 world units.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 1280;

    public int activeHeight { get { return Mathf.Max(2, manualHeight); } }

    void Awake()
    {
        UpdateScale();
    }

    void Start()
    {
        UpdateScale();
    }

    void Update()
    {
        UpdateScale();
    }

    public void UpdateScale()
    {
        float size = 2f / activeHeight;
        Vector3 ls = transform.localScale;
        if (Mathf.Abs(ls.x - size) > float.Epsilon || Mathf.Abs(ls.y - size) > float.Epsilon || Mathf.Abs(ls.z - size) > float.Epsilon)
            transform.localScale = new Vector3(size, size, size);
    }
}

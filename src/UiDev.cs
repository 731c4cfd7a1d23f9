/*
 * Registers the TextMessage child for the base class's component cache; apart from that, it only
 * forwards to UiBase.
 */
using UnityEngine;

public class UiDev : UiBase
{
    UILabel lblString;
    //////////////////////////////////////////////////////////////////////////
    // Init
    public UiDev()
        : base()
    {
    
    }

    protected override void Awake()
    {
        base.Awake();
    }

    protected override void FinderComponent()
    {
        base.FinderComponent();
        this.AddCachedComp("TextMessage");
    }

    private void Update()
    {
    }
}

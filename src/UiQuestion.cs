/*
 * Placeholder screen whose overrides are empty and do not call the UiBase versions.
 */
using UnityEngine;

public class UiQuestion : UiBase
{
    public UiQuestion()
    {
        
    }

    protected override void Awake()
    {
    }

    protected override void FinderComponent()
    {
    }

    public override void Show()
    {
    }
}

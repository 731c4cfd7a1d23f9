/*
 * Shows a static text panel. It caches its title and description labels, fills them from system
 * strings 31 and 999 whenever the UI is localized, and hides itself when the Blind object is
 * clicked.
 */
using UnityEngine;

public class UiCreator : UiBase
{
    //////////////////////////////////////////////////////////////////////////
    // UI Node
    UILabel lblTitle = null;
    UILabel lblDesc = null;

    //////////////////////////////////////////////////////////////////////////
    // INIT
    public UiCreator()
        : base()
    {
    }

    protected override void Awake()
    {
        base.Awake();

        lblTitle = this.GetCachedComp<UILabel>("TextTitle");
        lblDesc = this.GetCachedComp<UILabel>("TextDesc");
    }

    protected override void FinderComponent()
    {
        base.FinderComponent();

        // These names must match the lookups in Awake, which fetch these same entries.
        AddCachedComp("TextTitle");
        AddCachedComp("TextDesc");
    }

    public override void LocalizingUI()
    {
        base.LocalizingUI();

        lblTitle.text = TableManager.GetSystemString(31);
        lblDesc.text = TableManager.GetSystemString(999);
        lblDesc.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
    }

    // Button을 누를 경우 넘어옮
    public override void OnButtonClicked(GameObject go)
    {
        base.OnButtonClicked(go);

        if (go.name == "Blind")
        {
            this.Hide();
        }
    }
}

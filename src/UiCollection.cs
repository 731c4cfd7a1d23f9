/*
 * Builds the collection screen: one slot per collection table row, filled in on every Show.
 * Collected entries draw at full alpha and uncollected ones are dimmed, with a New marker taken
 * from the save entry. Clicking a slot opens the item info UI for that item. Show points that UI's
 * left and right callbacks at this screen, so they step CurSelectSlotIndex through the slots with
 * wraparound. The count label shows collected entries as a percentage of the slot count.
 */
using System;
using UnityEngine;

public class UiSlotCollection : UiSlotBase
{
    Transform TransNew = null;

    //////////////////////////////////////////////////////////////////////////
    //Init
    public UiSlotCollection() : base() { }

    public override void SetGameOjbect()
    {
        base.SetGameOjbect();

        TransNew = goRoot.transform.Find("SlotNew");
    }


    //////////////////////////////////////////////////////////////////////////
    // Function
    public void SetInfo(GameTBL.cCollectionData info)
    {
        this.iItemIndex = info.Index;
        this.lblTitle.text = TableManager.GetObjectString( info.Name);
        this.sprIcon.spriteName = info.Icon;

        var savedata = GameData.Container.Collection.Get(this.iItemIndex);

        // A missing save entry means not collected: the icon drops to 35% alpha and the New marker
        // stays off.
        sprIcon.alpha = (savedata != null) ? 1.0f : 0.35f;
        TransNew.gameObject.SetActive(savedata != null && savedata.IsNew());
    }

    public override bool OnButtonSlotClicked(GameObject go)
    {
        if(base.OnButtonSlotClicked(go))
        {
            var ui = noMonoSingleton<UiManager>.Instance.GetUI<UiIteminfo>(eUiID.Iteminfo);
            ui.Show();
            ui.SetItem(this.iItemIndex);

            return true;
        }
        return false;
    }

    public override void LocalizingUI()
    {
        base.LocalizingUI();
        lblTitle.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
    }

}


// 동전 컬렉션을 보여주는 UI
public class UiCollection : UiBasescroll<UiSlotCollection>
{
    //////////////////////////////////////////////////////////////////////////
    // Property
    public UiCollection()
        : base()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    // Virtual UI -----------------------------------------------------------
    public override void Show()
    {
        base.Show();

        {
            var ui = noMonoSingleton<UiManager>.Instance.GetUI<UiIteminfo>(eUiID.Iteminfo);
            // Rebound on every Show, replacing earlier handlers, so paging in the item info UI
            // always follows this screen's slots.
            ui.OnChangeLeft = OnChangeLeft;
            ui.OnChangeRight = OnChangeRight;
        }
        short SlotIndex = 0;
        var enumerator = TableManager.CollectionTable.DataTable.GetEnumerator();
        while(enumerator.MoveNext())
        GetSlot(SlotIndex++).SetInfo(enumerator.Current.Value);

        // Example: 15 collected out of 60 slots shows "25%".
        ViewTotalPercent(GameData.Container.Collection.GetCount());
    }

    public override void LocalizingUI()
    {
        base.LocalizingUI();

        lblTitle.text = TableManager.GetSystemString(8);
    }

    public override void OnButtonClicked(GameObject go)
    {
        base.OnButtonClicked(go);

        // Objects with an empty name are ignored before the slot lookup.
        if (go.name == string.Empty) return;
        this.SlotClicked(go);
    }

    public void OnChangeLeft()
    {
        CurSelectSlotIndex--;
        // Wraps left past slot 0 to the last created slot; GetSlotCount also counts inactive
        // slots.
        if (CurSelectSlotIndex < 0)
            CurSelectSlotIndex = GetSlotCount(0)-1;


        var ui = noMonoSingleton<UiManager>.Instance.GetUI<UiIteminfo>(eUiID.Iteminfo);
        ui.SetItem(GetSlot(CurSelectSlotIndex).iItemIndex);
    }

    public void OnChangeRight()
    {
        CurSelectSlotIndex++;
        // Stepping right past the last slot wraps back to slot 0.
        if (CurSelectSlotIndex >= GetSlotCount(0))
            CurSelectSlotIndex = 0;


        var ui = noMonoSingleton<UiManager>.Instance.GetUI<UiIteminfo>(eUiID.Iteminfo);
        ui.SetItem(GetSlot(CurSelectSlotIndex).iItemIndex);
    }
    //////////////////////////////////////////////////////////////////////////
    // Override UiBasescroll ------------------------------------------------
    protected override void CreateSlot()
    {
        base.CreateSlot();

        SetSlot(TableManager.CollectionTable.Count());
    }
}

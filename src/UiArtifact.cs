/*
 * A scrollable list showing every artifact in the table. CreateSlot makes one slot per table row
 * in column 0, and Show fills them in the table's enumeration order and reports how many are
 * owned. Show also hands its left and right handlers to the item info screen, so its arrows can
 * step through the slots in order, wrapping at both ends.
 */
using UnityEngine;
using GameTBL;
using GameData;

public class UiArtifact : UiBasescroll<UIArtifactSlot>
{
	public override void Show ()
	{
		base.Show ();

		short SlotIndex = 0;
		// Slots are filled by position, 0 to count-1, matching the number of slots CreateSlot
		// made.
		foreach (var pair in TableManager.ArtifactTable.DataTable) 
		{
			GetSlot(SlotIndex++, 0).SetInfo(pair.Value);
		}

		ViewTotalCount (GameData.Container.Artifact.GetCount ());

		UiIteminfo ClassUI = noMonoSingleton< UiManager >.Instance.GetUI<UiIteminfo>( eUiID.Iteminfo );
		ClassUI.OnChangeLeft = OnChangeLeft;
		ClassUI.OnChangeRight = OnChangeRight;
	}

	public override void LocalizingUI ()
	{
		base.LocalizingUI ();

		lblTitle.text = TableManager.GetSystemString( 7 );
	}

	protected override void CreateSlot ()
	{
		base.CreateSlot ();

		// 단일 슬롯 세팅
		SetSlot (TableManager.ArtifactTable.Count(), 0);
	}

	public override void OnButtonClicked (GameObject go)
	{
		base.OnButtonClicked (go);
	}

	public void OnChangeLeft()
	{
		// Wraps around. With 5 slots, going left from index 0 selects 4.
		--CurSelectSlotIndex;
		if (CurSelectSlotIndex < 0) 
		{
			CurSelectSlotIndex = GetSlotCount(0) - 1;
		}

		UiIteminfo ClassUI = UiManager.Instance.GetUI<UiIteminfo> (eUiID.Iteminfo);
		ClassUI.SetArtfact (GetSlot (CurSelectSlotIndex, 0).iItemIndex);
	}

	public void OnChangeRight()
	{
		++CurSelectSlotIndex;
		// With 5 slots, going right from index 4 wraps back to 0.
		if (CurSelectSlotIndex >= GetSlotCount(0) ) 
		{
			CurSelectSlotIndex = 0;
		}

		UiIteminfo ClassUI = UiManager.Instance.GetUI<UiIteminfo> (eUiID.Iteminfo);
		ClassUI.SetArtfact (GetSlot (CurSelectSlotIndex, 0).iItemIndex);
	}
}

	/*
	 * Inventory scroll panel with five slots in one row. Each Show points the item info panel's
	 * left and right callbacks at this panel's handlers, which step the selected slot with
	 * wrap-around and show that slot's item. Clicking the object named Panel closes the inventory,
	 * and SetPosition moves the Inven child found under RootPanel.
	 */
	using UnityEngine;

public class UiInven : UiBasescroll<UiSlotInven> {

	//components
	Transform Inven;

	public UiInven () {
	}

	protected override void Awake ()
	{
		base.Awake ();
		Inven = RootPanel.transform.Find ("Inven");
	}

	protected override void Start() {
		base.Start();
	}

	void Update() {
		AutoHide();
	}

	public override void Show ()
	{
		base.Show ();

		// The info panel comes from the UiManager singleton, so its arrow callbacks are reassigned
		// here each time this panel opens.
		UiIteminfo ItemInfo = noMonoSingleton<UiManager>.Instance.GetUI<UiIteminfo>(eUiID.Iteminfo);
		ItemInfo.OnChangeLeft = OnChangeLeft;
		ItemInfo.OnChangeRight = OnChangeRight;
	}

	public override void Hide ()
	{
		base.Hide ();
	}

	public override void OnButtonClicked (GameObject go)
	{
		if(go.name == "Panel")
		{
			Hide();
		}
		else base.OnButtonClicked (go);
	}

	protected override void CreateSlot ()
	{	
		base.CreateSlot ();

		SetSlot(5, 0);		
	}

	public override void SetPosition(Vector3 vPos)
	{
		if(Inven)
		{
			Inven.position = vPos;
		}
	}

	void AutoHide()
	{
	}

	void OnChangeLeft()
	{
		// Wraps left: stepping back from index 0 lands on the last slot, which is 4 with five
		// slots.
		CurSelectSlotIndex--;
		if(CurSelectSlotIndex < 0)
		{
			CurSelectSlotIndex = GetSlotCount(0) - 1;
		}

		UiIteminfo ItemInfo = noMonoSingleton<UiManager>.Instance.GetUI<UiIteminfo>(eUiID.Iteminfo);
		ItemInfo.SetItem(GetSlot(CurSelectSlotIndex, 0).iItemIndex);
	}
	void OnChangeRight()
	{
		// Wraps right: stepping past the last slot returns to 0.
		CurSelectSlotIndex++;
		if(CurSelectSlotIndex >= GetSlotCount(0))
			CurSelectSlotIndex = 0;
	

		UiIteminfo ItemInfo = noMonoSingleton<UiManager>.Instance.GetUI<UiIteminfo>(eUiID.Iteminfo);
		ItemInfo.SetItem(GetSlot(CurSelectSlotIndex, 0).iItemIndex);
	}

}

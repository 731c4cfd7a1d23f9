/*
 * Lists each hero table entry as a selectable slot for switching hero class mid-run. Start fills
 * one slot per table index and hides indices with no data. Show marks the current hero style and
 * slows the game to a quarter speed, and Hide restores normal speed. Clicking a slot changes the
 * hero class and closes the panel.
 */
using UnityEngine;

public class UiSlotChange : UiSlotBase
{
    private Transform		Now;

	public override void SetGameOjbect()
	{
		base.SetGameOjbect();
		Now = goRoot.transform.Find("Now");
	}

	public void SetInfo(int HeroIndex)
	{
		// The index is kept so the click handler can pass it to ChangeHeroClass.
		iItemIndex = HeroIndex;
		
		GameTBL.cHeroData info = TableManager.HeroTable.FindData(HeroIndex);
		
		if (info != null)
		{
			this.sprIcon.spriteName = info.Icon;			
			if (lblTitle)
				lblTitle.text = TableManager.GetObjectString(info.Name);
			if (lblDesc)
				lblDesc.text = Description.GetActionDesc((eActionType)info.ActionID);
		}
	}
	
	public void SetSelected(bool bSelected)
	{
		if (Now)
			Now.gameObject.SetActive(bSelected);
	}
	
	public void UpdateRemainTime(float RemainTime)
	{
		if (sprIcon)
			sprIcon.fillAmount = RemainTime;
	}

	public override bool OnButtonSlotClicked(GameObject go)
	{
		GameManager.Instance.ChangeHeroClass(iItemIndex);
		return true;
	}
}

public class UiGamechange : UiBasescroll<UiSlotChange>
{
    public UiGamechange()
    {
    }
    protected override void Awake()
    {
        base.Awake();
    }
    
    protected override void Start()
    {
        base.Start();
        for (int i = 0; i < TableManager.HeroTable.Count(); ++i)
		{
			GameTBL.cHeroData info = TableManager.HeroTable.FindData(i);
			if (info != null)
				GetSlot(i).SetInfo(i);
			// Slots whose index has no hero data are deactivated rather than removed, before the
			// grid is repositioned.
			GetSlot(i).goRoot.SetActive(info != null);
		}
		Grid.Reposition();
    }

	protected override void CreateSlot()
	{
		base.CreateSlot();
		SetSlot(TableManager.HeroTable.Count());
	}

    public override void Show()
    {
        base.Show();
		for (int i = 0; i < TableManager.HeroTable.Count(); ++i)
			GetSlot(i).SetSelected(GameManager.Instance.HeroStyle == i);
		
		// The slowdown lasts until Hide sets the speed back, and both click paths that close the
		// panel go through Hide.
		GameMode.SetGameSpeed(0.25f);
    }
    public override void Hide()
    {
        base.Hide();
		GameMode.SetGameSpeed(eGameSpeed.Normal);
    }

    public override void OnButtonClicked(GameObject go)
    {
        if (go.name == "Blind")
        {
            Hide();
        }
		else if (SlotClicked(go))
		{
			Hide();
		}
    }
}

	/*
	 * Language picker with three flag slots, where each slot's index equals its eLanguage value.
	 * Show selects and checks the slot of the current language. A slot click clears every check
	 * and then runs the base click handling, and a slot that accepts the click checks itself.
	 * Confirm casts the selected index to a game language; if ContainDefault allows it, the
	 * language is applied and the panel hides, otherwise confirm popup 80 opens.
	 */
	using UnityEngine;

public class UiSlotNational : UiSlotBase
{
	//components
	UISprite sprCheck;
	public bool IsCheck { get; set; }

	public UiSlotNational()
	{
	}

	public override void SetGameOjbect ()
	{
		base.SetGameOjbect ();
		GameObject root = goRoot ;
		// The search includes inactive children. Only the first sprite named Check is kept, and it
		// starts hidden.
		UISprite[] sprites = root.GetComponentsInChildren<UISprite>(true);
		for(int i = 0 ; i < sprites.Length ; ++i)
		{
			if(sprites[i].name == "Check")
			{
				sprCheck = sprites[i];
				sprCheck.gameObject.SetActive(false);
				break;
			}
		}

		// The flag icon is the sprite on the slot's root object.
		sprIcon = root.GetComponent<UISprite>();
	}

	public void SetInfo(eLanguage type)
	{
		if (type == eLanguage.Korea)
		{
			sprIcon.spriteName = "korea_south_icon";
		}
		else if (type == eLanguage.English)
		{
			sprIcon.spriteName = "usa_icon";
		}
		else if(type == eLanguage.Jpana)
		{
			sprIcon.spriteName = "japan_icon";
		}

		// iItemIndex holds the enum value, so the slot index and the language id stay numerically
		// equal.
		iItemIndex = (int)type;
	}

	public void SetCheck(bool bCheck)
	{
		sprCheck.gameObject.SetActive(bCheck);
	}

	public override bool OnButtonSlotClicked(GameObject go)
	{
		if(base.OnButtonSlotClicked(go))
		{
			SetCheck(true);
			return true;
		}		

		return false;
	}
}

/// <summary>
/// Ui lanauage.
/// </summary>
public class UiLanguage : UiBasescroll<UiSlotNational> {
	UILabel lblConfirm;

	public UiLanguage () {
	}

	protected override void Awake()
	{	//component
		base.Awake ();

		lblConfirm = GetCacheComp<UILabel> ("TextConfirm");
	}

	protected override void FinderComponent ()
	{
		base.FinderComponent ();

		AddCacheComp ("TextConfirm");
	}

	public override void Show ()
	{
		base.Show ();
		CurSelectSlotIndex = (int)GameMode.gameLanguage.ID;
		// The count of 3 is hardcoded to match CreateSlot; slot i shows language i and is checked
		// only when i matches the current language id.
		for(int i = 0 ; i < 3 ; ++i)
		{
			UiSlotNational slot = GetSlot(i, 0);
			slot.SetInfo((eLanguage)i);

			slot.SetCheck((int)GameMode.gameLanguage.ID == i);
		}
	}

	public override void LocalizingUI ()
	{
		base.LocalizingUI ();
		
		lblTitle.text	= TableManager.GetSystemString(3);
		lblConfirm.text	= TableManager.GetSystemString(54);
	}

	protected override void CreateSlot ()
	{
		base.CreateSlot ();

		int iMaxSlot = 3;
		SetSlot(iMaxSlot, 0);		
	}

	public override void OnButtonClicked (GameObject go)
	{
		if(go.name == "ButtonConfirm")
		{
			// The selected slot index is cast straight to eGameLanguage, so slot order must match
			// that enum's numbering.
			GameGlobalGeneral.eGameLanguage	Language = (GameGlobalGeneral.eGameLanguage)CurSelectSlotIndex;
			if(GameMode.gameLanguage.ContainDefault(Language))
			{
				GameMode.gameLanguage.SetLanguage(Language, true);

				base.Hide();
			}
			else
			{
				UiManager.ShowPopup(new FPopupConfirm(80, null));
			}
		}
		else
		{
			int iMaxSlot = GetSlotCount (0);
			// Every slot's check is cleared before the base click handling runs.
			for(int i = 0 ; i < iMaxSlot ; ++i)
			{
				UiSlotNational slot = GetSlot(i, 0);
				slot.SetCheck(false);
			}

			base.OnButtonClicked (go);
		}
	}
}

/*
 * The shop bag screen. Awake caches the gold label. Show sets the gold label's text to "0",
 * LocalizingUI writes table strings into labels by name, and CreateSlot makes one slot per shop
 * table row. A click on a named object is passed to the slot click handling.
 */
using UnityEngine;
using GameData;
using GameTBL;

public class UiBag : UiBasescroll<UiSlotBag>
{
	UILabel	lblPosGols;

	protected override void Awake ()
	{
		base.Awake ();

		// Inactive children are included, so the label is found even while the screen is hidden.
		UILabel[] Labels = gameObject.GetComponentsInChildren<UILabel>(true);
		for( int i = 0; i < Labels.Length; i++ )
		{
			if( Labels[i].name == "TextPosGold" )
			{
				lblPosGols = Labels[ i ];
			}
		}
	}

	public override void Show()
	{
		base.Show();

		// The check allows a prefab with no TextPosGold label.
		if ( lblPosGols ) 
		{
			lblPosGols.text = "0";
		}
	}

	public override void Hide()
	{
		base.Hide();
	}

	public override void LocalizingUI()
	{
		base.LocalizingUI();

		// The labels are searched again on each localization, not cached, so every matching label
		// is updated.
		UILabel[] Labels = gameObject.GetComponentsInChildren<UILabel>(true);
		for( int i = 0; i < Labels.Length; i++ )
		{
			if( Labels[i].name == "TextTitle" )
			{
				Labels[ i ].text = TableManager.GetSystemString( 67 );
			}
			else if( Labels[i].name == "TextDesc" )
			{
				Labels[ i ].text = TableManager.GetSystemString( 68 );
			}
			else if( Labels[i].name == "TextPosGoldDeco" )
			{
				Labels[ i ].text = TableManager.GetSystemString( 65 );
			}
		}
	}

	protected override void CreateSlot()
	{
		base.CreateSlot();

		SetSlot(TableManager.ShopTable.Count (), 0);
	}


	public override void OnButtonClicked (GameObject go)
	{
		base.OnButtonClicked( go );

		// Objects with an empty name are not passed on for slot handling.
		if( go.name == string.Empty )
			return;

		SlotClicked( go );
	}
}

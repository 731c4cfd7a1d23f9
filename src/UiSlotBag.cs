/*
 * One shop bag row. Besides the shared bindings from the base class, it finds the price label, the
 * sold-out label and the get sprite by child name, searching inactive children too. A click never
 * counts as handled here, because OnButtonSlotClicked always returns false.
 */
using UnityEngine;
using GameData;
using GameTBL;

public class UiSlotBag : UiSlotBase
{
	UILabel lblPrice;
	UILabel lblSoldout;
	UISprite SprGet;

	public UiSlotBag() : base()
	{
	}

	public UiSlotBag(GameObject go) : base(go)
	{
	}

	public override void SetGameOjbect ()
	{
		base.SetGameOjbect ();

		// If several children share a name, the last one found is kept.
		UILabel[] Labels = goRoot.GetComponentsInChildren<UILabel>(true);
		for( int i = 0; i < Labels.Length; i++ )
		{
			if( Labels[i].name == "SlotPrice" )
			{
				lblPrice = Labels[ i ];
			}
			else if( Labels[i].name == "SlotSoldOut" )
			{
				lblSoldout = Labels[ i ];
			}
		}

		UISprite[] Sprites = goRoot.GetComponentsInChildren<UISprite>(true);
		for( int i = 0; i < Sprites.Length; i++ )
		{
			if( Sprites[i].name == "SlotGet" )
			{
				SprGet = Sprites[ i ];
			}
		}
	}

	public void RefreshInfo()
	{
	}

	public override bool OnButtonSlotClicked (GameObject go)
	{
		return false;
	}
}

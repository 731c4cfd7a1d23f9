/*
 * Base class for one row in a scroll list. It holds the root object, the common labels, the icon
 * and the accept button, plus a slot index and an item index. SetGameOjbect binds the children by
 * name, including inactive ones, and subclasses call it before adding their own bindings.
 * OnButtonSlotClicked lets the owning screen test whether a click came from this row's accept
 * button.
 */
using UnityEngine;

public abstract class UiSlotBase
{
	protected UiBase				Owner;				// 바인딩 클래스
	public	GameObject				goRoot;				// 루트 게임오브젝트
	public	UILabel					lblTitle;			// 제목
	public	UILabel					lblDesc;			// 설명문
	public	UILabel					lblCount;			// 소유 갯수
	public	UILabel					lblAccept;			// 구입텍
	public	UISprite				sprIcon;			// 아이콘
	public	UIButton				buttonAccept;		// 확정버튼
	/// <summary>
	/// This must be set before SetGameOjbect, because it is added to the accept button's name
	/// there.
	/// </summary>
	public	byte					iSlotIndex;			// 슬롯 인덱스
	public int						iItemIndex;			// 아이템 인덱스

	public UiSlotBase()
	{
	}

	public UiSlotBase( GameObject go )
	{
		goRoot = go;
	}

	public virtual bool SetActive
	{
		get{ return goRoot.activeSelf; }
		set{ goRoot.SetActive( value ); }
	}
	public virtual void SetGameOjbect()
	{
		GameObject go = goRoot;
		UILabel[] Labels = go.GetComponentsInChildren<UILabel>(true);
		for( int i = 0; i < Labels.Length; i++ )
		{
			// The comparisons are exact and case-sensitive, and if several children share a name,
			// the last one found is kept.
			if( Labels[i].name == "SlotTitle" )
			{
				lblTitle = Labels[ i ];
			}
			else if( Labels[i].name == "SlotDesc" )
			{
				lblDesc = Labels[ i ];
			}
			else if( Labels[i].name == "SlotCount" )
			{
				lblCount = Labels[ i ];
			}
			else if (Labels [i].name == "TextAccept") 
			{
				lblAccept = Labels[ i ];
			}
		}

		UISprite[] Sprites = go.GetComponentsInChildren<UISprite>(true);
		for( int i = 0; i < Sprites.Length; i++ )
		{
			if( Sprites[i].name == "SlotIcon")
			{
				sprIcon = Sprites[ i ];
			}
		}
		// A UIButton on the root itself takes priority, and in that case its name is left
		// unchanged.
		buttonAccept = goRoot.GetComponent<UIButton> ();
		if (buttonAccept == null) {
			UIButton[] buttons = go.GetComponentsInChildren<UIButton> (true);
			for (int i = 0; i < buttons.Length; i++) {
				if (buttons [i].name == "SlotAccept") {
					buttonAccept = buttons [i];
					break;
				}
			}

			if (buttonAccept != null) {
				// The suffix makes each slot's button name different, so slot 3 gets
				// "SlotAccept3".
				buttonAccept.name += iSlotIndex.ToString ();
			}
		}
	}
	public virtual void Update()
	{
	}

	public virtual bool OnButtonSlotClicked(GameObject go)
	{
		// This is an object reference match, so buttons renamed later still match.
		if ( buttonAccept != null && buttonAccept.gameObject == go ) 
		{
			return true;
		}

		return false;
	}

	public virtual void LocalizingUI()
	{
	}

	public void SetButtonAcceptName( string NewName )
	{
		if( buttonAccept != null )
		{
			buttonAccept.name = NewName;
		}
	}

	public T GetOwner< T >() where T: UiBase
	{
		return Owner as T;
	}

	public void SetOwner( UiBase OwnerClass )
	{
		Owner = OwnerClass;
	}
}

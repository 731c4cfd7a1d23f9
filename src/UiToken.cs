/*
 * Drives a HUD token that shows one of three child layers at a time: a buff icon with its name, a
 * hit icon, or a combo counter. FinderComponent registers the child names, and Awake then fetches
 * them into Layers by enum index. SetBuff, TakeHit and ComboAdded switch the visible layer and
 * fill its widgets. Show refreshes the panel to full alpha, and it replays the Animator only when
 * TokenStyle holds a real style.
 */
using UnityEngine;
//--------------------------------------------------

public class UiToken : UiBasetoken
{
	enum eToeknStyle : int
	{
		Buff = 0x00,
		TakeDamage,
		Combo,
		MAX
	}
	/// <summary>
	/// Indexed by eToeknStyle, so slot 0 is the buff layer and slot 2 is the combo layer; MAX sizes
	/// the array at 3.
	/// </summary>
	Transform[] Layers = new Transform[ (int)eToeknStyle.MAX ];
	eToeknStyle TokenStyle = eToeknStyle.MAX;

    //====================================================
	protected override void Awake ()
	{
		base.Awake ();

		Layers[ (int)eToeknStyle.Buff ] = this.GetCachedTransform( "BuffIcon" );
		Layers[ (int)eToeknStyle.TakeDamage ] = this.GetCachedTransform( "HitIcon" );
		Layers[ (int)eToeknStyle.Combo ] = this.GetCachedTransform( "ComboIcon" );
	}
	//----------------------------------------------------
	protected override void FinderComponent ()
	{
		base.FinderComponent();

		this.AddCacheComp( "BuffIcon" );
		this.AddCacheComp( "HitIcon" );
		this.AddCacheComp( "ComboIcon" );
	}

    //====================================================
	public override void Show ()
	{
		base.Show ();

		this.Update();
		this.ActivateToken();
	}
	//----------------------------------------------------
	public override void LocalizingUI ()
	{
		base.LocalizingUI ();

		UILabel lbl = Layers[ (int)eToeknStyle.Buff ].Find( "BuffName" ).GetComponent<UILabel>();
		lbl.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
	}

    //====================================================
	void ActivateToken ()
	{
		RootPanel.Refresh ();
		RootPanel.alpha = 1.0f;

		if ( TokenStyle != eToeknStyle.MAX )
		{
			ActiveLayer( TokenStyle );
			GetComponent<Animator>().Play( 0 );
		}
	}

    //====================================================
	void ActiveLayer ( eToeknStyle eID )
	{
		TokenStyle = eID;
		for ( int i = 0; i < Layers.Length; ++i )
		{
			// Exactly one layer stays active; passing MAX (3) matches no index and hides all
			// three.
			Layers[i].gameObject.SetActive( (int)eID == i );
		}
	}
	//----------------------------------------------------
	public void SetBuff ( GameTBL.cBuffData info )
	{
		if ( info != null )
		{
			ActiveLayer( eToeknStyle.Buff );

			Transform ChangedLayer = Layers[ (int)eToeknStyle.Buff ];

			UISprite sprIcon = ChangedLayer.GetComponent<UISprite>();
			sprIcon.spriteName = info.Icon;

			UILabel lblName = ChangedLayer.Find( "BuffName" ).GetComponent<UILabel>();
			lblName.text = TableManager.GetObjectString( info.Name );
		}
	}
	//----------------------------------------------------
	public void TakeHit ( int Health )
	{
		ActiveLayer( eToeknStyle.TakeDamage );
	}
	//----------------------------------------------------
	public void ComboAdded ( int ComboCnt )
	{
		ActiveLayer( eToeknStyle.Combo );

		Transform ChangedLayer = Layers[ (int)eToeknStyle.Combo ];

		UILabel lblCombo = ChangedLayer.Find( "ComboCounting" ).GetComponent<UILabel>();
		// A count of 5 shows as x5.
		lblCombo.text = string.Format( "x{0}", ComboCnt.ToString() );
	}
}

/*
 * Hero card shown during a tutorial. Awake caches the title label, ability label, icon sprite and
 * Animator, and Show replays the card animation from its first state. BeginTutorial fills the card
 * from the hero table.
 */
using UnityEngine;
//--------------------------------------------------

public class UiTutorial : UiBase
{
	UILabel lblName;
	UILabel lblAbility;
	UISprite SprIcon;
	Animator Anim;

    //====================================================
	protected override void Awake ()
	{
		base.Awake ();

		lblName = this.GetCacheComp<UILabel>( "SlotTitle" );
		lblAbility = this.GetCacheComp<UILabel>( "SlotAbility" );
		SprIcon = this.GetCacheComp<UISprite>( "SlotIcon" );

		Anim = this.gameObject.GetComponent<Animator>();
	}
	//----------------------------------------------------
	protected override void FinderComponent ()
	{
		base.FinderComponent ();

		this.AddCacheComp( "SlotTitle" );
		this.AddCacheComp( "SlotAbility" );
		this.AddCacheComp( "SlotIcon" );
	}

    //====================================================
	public override void Show ()
	{
		base.Show();

		if ( Anim )
		{
			Anim.Play( 0 );
		}
	}
	//----------------------------------------------------
	public override void Hide ()
	{
		base.Hide();
	}

    //====================================================
	public void BeginTutorial ( int Index )
	{
		// The index passes through eRunnerStyle and back to int unchanged, so index 1 looks up
		// hero 1 (Ranger).
		eRunnerStyle eType = (eRunnerStyle)Index;

		GameTBL.cHeroData Info = TableManager.HeroTable.FindData( (int)eType );

		// With no matching hero row, the card keeps its previous text and icon.
		if ( Info != null )
		{
			lblName.text = TableManager.GetObjectString( Info.Name );
			lblAbility.text = Description.GetActionDesc( (eActionType)Info.ActionID );

			SprIcon.spriteName = Info.Icon;
		}
	}
}

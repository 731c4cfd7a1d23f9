/*
 * Top bar that shows the player's best game score and gold, and opens the costume or history
 * screen. SaveScore and SaveGold cache the last values written to the labels. Update polls gScore
 * every frame and rewrites a label only when its value has changed, while Show forces both to
 * refresh.
 */
using UnityEngine;
//--------------------------------------------------

public class UiTop : UiBase 
{
	UILabel lblTitle;
	UILabel lblScore;
	UILabel lblGold;
	UIButton btnCostume;

	/// <summary>
	/// These are compared against gScore in Update, so an unchanged value never rebuilds its label
	/// text.
	/// </summary>
	long SaveScore;
	long SaveGold;

    //====================================================
	protected override void Awake ()
	{
		base.Awake();

		lblTitle = this.GetCacheComp<UILabel>( "TextScoreTitle" );
		lblScore = this.GetCacheComp<UILabel>( "TextScore" );
		lblGold = this.GetCacheComp<UILabel>( "TextGold" );
		btnCostume = this.GetCacheComp<UIButton>( "GameCostume" );
	}
	protected override void FinderComponent ()
	{
		base.FinderComponent();

		this.AddCacheComp( "TextScoreTitle" );
		this.AddCacheComp( "TextScore" );
		this.AddCacheComp( "TextGold" );
		this.AddCacheComp( "GameCostume" );
	}

    //====================================================
	public override void Show ()
	{
		base.Show();

		SetScore();
		SetGold();
	}
	//----------------------------------------------------
	public override void LocalizingUI ()
	{
		base.LocalizingUI ();

		lblTitle.text = TableManager.GetSystemString( 130 );
	}
	//----------------------------------------------------
	void Update ()
	{
		if ( SaveScore != gScore.GetBestScore( eGameScore.GameScore ) )
		{
			SetScore();
		}

		if ( SaveGold != gScore.GetGold() )
		{
			SetGold();
		}
	}
	//----------------------------------------------------
	void SetScore ()
	{
		SaveScore = gScore.GetBestScore( eGameScore.GameScore );
		lblScore.text = GameHelper.Local.LongToAsNumber( SaveScore );
	}
	//----------------------------------------------------
	void SetGold ()
	{
		SaveGold = gScore.GetGold();
		lblGold.text = GameHelper.Local.NumberBreak( SaveGold, false );
	}
	//----------------------------------------------------
	public override void OnButtonClicked ( GameObject go )
	{
		base.OnButtonClicked( go );

		// Buttons are told apart by GameObject name, so renaming "GameCostume" or "GameScore" in
		// the scene silently stops that branch from running.
		if ( go.name == "GameCostume" )
		{
			noMonoSingleton<UiManager>.Instance.Show( eUiID.Costume );
		}
		else if ( go.name == "GameScore" )
		{
			noMonoSingleton<UiManager>.Instance.Show( eUiID.Histroy );
		}
	}
	//----------------------------------------------------
	public void UseCostumeBtn ( bool bUse )
	{
		// Unity's null test on the component skips the toggle when the costume button was not
		// found.
		if ( btnCostume )
		{
			btnCostume.gameObject.SetActive( bUse );
		}
	}
}

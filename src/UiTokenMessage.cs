/*
 * HUD token that shows one localized system message. Awake fetches the TextMessage label
 * registered in FinderComponent, SetMessage fills it from the system string table, and Show
 * restores full panel alpha.
 */
using UnityEngine;
//--------------------------------------------------

public class UiTokenMessage : UiBasetoken 
{
	UILabel lblMessage;

    //====================================================
	protected override void Awake ()
	{
		base.Awake();

		lblMessage = this.GetCacheComp<UILabel>( "TextMessage" );
	}
	//----------------------------------------------------
	protected override void FinderComponent ()
	{
		base.FinderComponent();

		this.AddCacheComp( "TextMessage" );
	}

    //====================================================
	public override void Show ()
	{
		base.Show ();
		
		// Skipped when there is no RootPanel; otherwise alpha 1 undoes any earlier fade.
		if ( RootPanel != null )
		{
			RootPanel.alpha =1.0f;
		}
	}
	//----------------------------------------------------
	public override void LocalizingUI ()
	{
		base.LocalizingUI ();

		lblMessage.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
	}

    //====================================================
	public void SetMessage ( int StringIndex )
	{
		lblMessage.text = TableManager.GetSystemString( StringIndex );
	}
}

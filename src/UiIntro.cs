	/*
	 * Intro panel that registers the TextDesc child in FinderComponent and caches it as a label in
	 * Awake.
	 */
	using UnityEngine;

public class UiIntro : UiBase
{
	//Component
	UILabel lblIntroDesc;
	
	public UiIntro()
	{
	}
	
	// Use this for initialization
	protected override void Awake()
	{
		base.Awake();
		
		lblIntroDesc	= GetCacheComp<UILabel>("TextDesc");
	}
	
	protected override void FinderComponent()
	{
		base.FinderComponent ();
		
		AddCacheComp("TextDesc");
	}
}

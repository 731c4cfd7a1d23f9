	/*
	 * Start screen panel that caches three labels by name and fills two of them once in Start. The
	 * same names are registered in FinderComponent and fetched in Awake, so keep the two lists in
	 * step.
	 */
	using UnityEngine;

public class UiGamestart : UiBase {
	//UI
	UILabel lblVersion;
	UILabel lblBuild;
	UILabel lblTouchScreen;

	public UiGamestart() {
	}
	protected override void Awake()
	{
		base.Awake ();

		lblVersion	= GetCacheComp<UILabel>("TextVersion");
		lblTouchScreen = GetCacheComp<UILabel>("TextTouchscreen");			
		lblBuild = GetCacheComp<UILabel>("TextBuild");
	}

	protected override void FinderComponent()
	{
		base.FinderComponent ();

		AddCacheComp("TextVersion");
		AddCacheComp("TextTouchscreen");
		AddCacheComp("TextBuild");
	}

	/// <summary>
	/// Use this for initialization
	/// </summary>
	protected override void Start()
	{
		base.Start ();
		
		// Live builds blank the version and build labels. Any other build shows "version : " plus
		// Application.version (for example "version : 1.0") and the build type's enum name in
		// lowercase.
		if(GameMode.Inst.BuildID == eBuildType.Live)
		{
			lblVersion.text = string.Empty;
			lblBuild.text = string.Empty;
		}
		else
		{
			lblVersion.text = string.Format("version : {0}", Application.version);
			lblBuild.text = GameMode.Inst.BuildID.ToString().ToLower();
		}
	}

	public override void LocalizingUI()
	{
		base.LocalizingUI ();
	}

	/// <summary>
	/// Show and Hide skip the base versions and only set bShow and toggle the GameObject to match.
	/// </summary>
	public override void Show()
	{
		bShow = true;

		gameObject.SetActive(bShow);
	}

	public override void Hide()
	{
		bShow = false;

		gameObject.SetActive(bShow);
	}

}

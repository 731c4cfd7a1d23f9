	/*
	 * Loading screen that picks a random tip for its description on each Show and exposes
	 * SetPercent for the progress label.
	 */
	using UnityEngine;

public class UiLoading : UiBase {
	
	UILabel lblTextDesc;
	UILabel lblLoadingCount;
	UILabel lblLoading;

	public UiLoading() {
	}

	protected override void Awake ()
	{
		base.Awake ();

		lblLoading	= GetCacheComp<UILabel>("TextLoading");
		lblLoadingCount = GetCacheComp<UILabel>("TextCount");
		lblTextDesc	= GetCacheComp<UILabel>("TextDesc");
	}
	
	protected override void FinderComponent()
	{
		base.FinderComponent ();
		
		AddCacheComp("TextLoading");
		AddCacheComp("TextCount");
		AddCacheComp("TextDesc");
	}
	// Use this for initialization
	protected override void Start ()
	{
		base.Start ();
	}

	/// <summary>
	/// Shows the text table string.
	/// </summary>
	public override void Show()
	{
		base.Show ();

		int[] Idxs = {300, 301, 302, 303, 304, 305, 306, 307, 308};
		// Random.Range with int arguments excludes the upper bound, so Rnd is 0 to 8, which is
		// always a valid index into the nine ids.
		int Rnd = UnityEngine.Random.Range(0, Idxs.Length);

		lblTextDesc.text = TableManager.GetSystemString(Idxs[Rnd]);
	}

	public override void LocalizingUI ()
	{
		base.LocalizingUI ();

		lblTextDesc.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
		lblLoading.text = TableManager.GetSystemString(131);
	}

	/// <summary>
	/// Sets the percent.
	/// </summary>
	/// <param name="Per">Per.</param>
	public void SetPercent(float Per)
	{
		// Per is a fraction: 0.456 becomes 45 after truncation. No percent sign is added, and
		// values outside 0 to 1 pass through unchanged.
		int Percent = (int)(Per * 100);
		if(lblLoadingCount != null)
		{
			lblLoadingCount.text =  Percent.ToString();
		}
	}
}

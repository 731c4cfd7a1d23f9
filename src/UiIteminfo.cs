	/*
	 * Item detail panel that shows an icon, title, description and a have label for one collection
	 * or artifact entry, looked up by index in the tables and in the save data. Its left and right
	 * buttons only invoke OnChangeLeft and OnChangeRight, which an owner such as the inventory
	 * assigns. When IsDepthStack is set, Show pushes its id onto the UiManager depth stack and
	 * Hide releases it, so the two calls must be paired.
	 */
	using UnityEngine;

public class UiIteminfo : UiBase {
	//preset

	public NotifyWidget.OnChangeIndex OnChangeLeft;
	public NotifyWidget.OnChangeIndex OnChangeRight;

	//UI
	UISprite sprIcon;
	UILabel lblTitle;
	UILabel lblDesc;
	UILabel lblHave;

	public UiIteminfo() {
	}

	protected override void Awake ()
	{
		base.Awake ();

		sprIcon = GetCacheComp<UISprite>("ItemIcon");
		lblTitle = GetCacheComp<UILabel>("TextTitle");
		lblDesc	= GetCacheComp<UILabel>("TextDesc");
		lblHave = GetCacheComp<UILabel>("TextHave");

		// TextHave starts hidden until SetItem or SetArtfact decides whether the entry has a save
		// record.
		SetActive(lblHave, false);
	}

	protected override void FinderComponent()
	{
		base.FinderComponent ();

		AddCacheComp("ItemIcon");
		AddCacheComp("TextTitle");
		AddCacheComp("TextDesc");
		AddCacheComp("TextHave");
	}

	/// <summary>
	/// Use this for initialization
	/// </summary>
	protected override void Start()
	{
		base.Start ();
	}

	public override void LocalizingUI()
	{
		base.LocalizingUI ();

		lblTitle.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
		lblDesc.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();

		// System string 53 supplies the have label's text.
		lblHave.text = TableManager.GetSystemString(53);
		lblHave.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
	}

	public override void Show()
	{
		bShow = true;

		gameObject.SetActive(bShow);

		if(IsDepthStack)
		{
			noMonoSingleton<UiManager>.Instance.PushDepthUi(this.uiID_);
		}
	}

	public override void Hide()
	{
		bShow = false;

		gameObject.SetActive(bShow);

		if(IsDepthStack)
		{
			noMonoSingleton<UiManager>.Instance.ReleaseDepthUi(this.uiID_);
		}
	}

	public override void OnButtonClicked (GameObject go)
	{
		base.OnButtonClicked (go);

		if(go.name == "BtnLeft")
		{
			// Either callback may be unset, and then that arrow does nothing.
			if(OnChangeLeft != null)
			{
				OnChangeLeft();
			}
		}
		else if(go.name == "BtnRight")
		{
			if(OnChangeRight != null)
			{
				OnChangeRight();
			}
		}
	}

	public void SetBuff(int Index)
	{
	}

	public void SetItem(int Index)
	{
		GameTBL.cCollectionData col = TableManager.CollectionTable.FindData(Index);
		// An index that is not in the collection table leaves the panel unchanged.
		if(col != null)
		{
			GameData.CCollectionSaveData collection = GameData.Container.Collection.Get(Index);
			if(collection != null)
			{
				// Viewing an entry clears its new flag in the save data.
				collection.bContentNew = false;
			}

			//set title
			lblTitle.text = TableManager.GetObjectString(col.Name);

			//SetIcon
			sprIcon.atlas = ResourcesHelper.GetAtlas("Item", col.Icon);
			sprIcon.spriteName = col.Icon;

			// The have label appears only when no save entry exists for this index.
			SetActive(lblHave, collection == null);

			//set buff
			float Percent = GameData.Container.Collection.GetCount() / (float)TableManager.CollectionTable.Count();
			lblDesc.text = string.Format(TableManager.GetSystemString(104), (int)(Percent*100f));
		}
	}

	public void SetArtfact(int Index)
	{
		GameTBL.cArtifactData art = TableManager.ArtifactTable.FindData(Index);
		if(art != null)
		{
			GameData.CArtifactSaveData Artifact = GameData.Container.Artifact.Get(Index);
			if(Artifact != null)
			{
				Artifact.bContentNew = false;
			}

			//set title
			lblTitle.text = TableManager.GetObjectString(art.Name);

			//set buff
			lblDesc.text = string.Format(TableManager.GetObjectString(art.Desc), art.Apply);

			//SetIcon
			sprIcon.atlas = ResourcesHelper.GetAtlas("Artifact", art.Icon);
			sprIcon.spriteName = art.Icon;

			SetActive(lblHave, Artifact == null);
		}
	}

}

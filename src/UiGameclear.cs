/*
 * Builds the stage-clear screen. Show writes the sector and stage name, the stage's clear gold and
 * a chapter banner, and SetNewContents fills one slot per newly unlocked artifact or collection
 * entry. Each slot looks up its table row and formats a title, icon and description. Artifact
 * descriptions take the artifact's Apply value, while collection descriptions show overall
 * collection progress as a percentage. Two slots are created up front, and SetNewContents resizes
 * the list to the exact number of entries.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UiSlotGameClear : UiSlotBase
{
	public UiSlotGameClear(){}
    public override void SetGameOjbect()
    {
        base.SetGameOjbect();
    }
	public override void LocalizingUI()
	{
		base.LocalizingUI();
		this.lblTitle.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
		this.lblDesc.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
	}
	public void SetInfo(eGameClearContents ID, int Index)
	{
		if (ID == eGameClearContents.Artifact)
		{
			GameTBL.cArtifactData info = TableManager.ArtifactTable.FindData(Index);
			// The atlas is picked from the icon name before the sprite name is set, so the sprite
			// name is looked up in that atlas.
			this.sprIcon.atlas = ResourcesHelper.GetAtlas("Artifact", info.Icon);
			this.sprIcon.spriteName = info.Icon;
			this.lblTitle.text = string.Format("{0} : {1}", TableManager.GetSystemString(78), TableManager.GetObjectString(info.Name));
			this.lblDesc.text = string.Format(TableManager.GetObjectString(info.Desc), info.Apply);		
		}
		else if (ID == eGameClearContents.Collection)
		{
			GameTBL.cCollectionData info = TableManager.CollectionTable.FindData(Index);
			this.sprIcon.atlas = ResourcesHelper.GetAtlas("Item", info.Icon);
			this.sprIcon.spriteName = info.Icon;
			this.lblTitle.text = string.Format("{0} : {1}", TableManager.GetSystemString(79), TableManager.GetObjectString(info.Name));
			// Progress is the collected count over the table size, truncated to a whole percent: 7
			// of 20 gives 0.35 and shows 35.
			float Percent = (float)GameData.Container.Collection.GetCount() / (float)TableManager.CollectionTable.Count();
			this.lblDesc.text = string.Format(TableManager.GetSystemString(104), (int)(Percent * 100.0f));
		}
	}
}
public class UiGameclear : UiBasescroll<UiSlotGameClear>
{
	private UILabel			lblDesc;
	private UILabel			lblClearGold;
	private UISprite		SprBanner;
    public UiGameclear()
    {
    }
    protected override void Awake()
    {
        base.Awake();
        lblDesc	= GetCacheComp<UILabel>("TextDesc");
        lblClearGold = GetCacheComp<UILabel>("TextGold");
		SprBanner	= GetCacheComp<UISprite>("Banner");
    }
    protected override void FinderComponent()
    {
        base.FinderComponent();
        AddCacheComp("TextDesc");
        AddCacheComp("TextGold");
		AddCacheComp("Banner");
    }
    protected override void Start()
    {
        base.Start();
    }

	protected override void CreateSlot()
	{
		base.CreateSlot();
		SetSlot(2);
	}

    public override void Show()
    {
        base.Show();
        int Chapter = GameManager.IN_CHAPTER;
        int Stage = GameManager.IN_STAGE;
        GameTBL.cChapterData data = TableManager.ChapterTable.FindData(Chapter);
        if (data != null)
        {
            eMapSector sector = (eMapSector)data.SectorID;
            // GetStageNum gives the stage's zero-based position in the chapter, so one is added
            // for display: position 0 shows as stage 1.
            int stagenum = GameTBL.cTBL_Chapter.GetStageNum(data, Stage);
            string sectorname = TableManager.GetObjectString(data.Name);
            string stagename = string.Format(TableManager.GetSystemString(98), 
												stagenum + 1);
            this.lblDesc.text = string.Format("{0} {1}", sectorname, stagename);
			
			GameTBL.cStageData currStage = TableManager.StageTable.FindData(Stage);
			lblClearGold.text = string.Format("+{0}", currStage.ClearGold.ToString());
			// The banner sprite is named after the chapter's index value.
			SprBanner.spriteName = data.iIndex.ToString();
        }
    }

    public override void LocalizingUI()
    {
        base.LocalizingUI();
        lblTitle.text = TableManager.GetSystemString(91);
        lblTitle.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
        lblDesc.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
    }

	public void SetNewContents(List<FClearContents> List)
	{
		// Works in two passes. The first sums the index counts so SetSlot can size the list once,
		// and the second fills slots in list order with a running counter. Two contents holding 2
		// and 1 indices give 3 slots, the first two going to the first content.
		int Total = 0;
		int Count = 0;
		for (int i = 0; i < List.Count; ++i)
		{
			Total += List[i].IndexList.Count;
		}
		SetSlot(Total);
		for (int i = 0; i < List.Count; ++i)
			for (int j = 0; j < List[i].IndexList.Count; ++j)
			{
				GetSlot(Count++).SetInfo(List[i].Type, List[i].IndexList[j]);
			}
	}
}

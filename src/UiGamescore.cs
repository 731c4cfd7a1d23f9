/*
 * Shows the lifetime totals screen with one slot per game score table entry. Show fills slots in
 * key order, clears the extra slots, and keeps the time-based slots in a list that Update
 * refreshes each frame. Time values such as connection time therefore keep advancing while the
 * screen is open, while other slots are written once when filled.
 */
using UnityEngine;
using System.Collections.Generic;

public class UiSlotGameHistory : UiSlotBase
{
    public UiSlotGameHistory()
    {
    }
	public eGameScore ScoreID = eGameScore.MAX;
	public eToken TokenID = eToken.MAX;
	public void SetInfo(GameTBL.cGameScoreData info)
	{
		if (info != null)
		{
			ScoreID = (eGameScore)info.Type;
			TokenID = (eToken)info.Token;
			lblTitle.text = TableManager.GetSystemString(info.Name);
			sprIcon.spriteName = info.Icon;
			Update();
		}
		else
		{
			sprIcon.spriteName = string.Empty;
			lblTitle.text = string.Empty;
			lblDesc.text = string.Empty;
		}
	}

	public override void Update()
    {
		switch (TokenID)
		{
			case eToken.Time:
				{
					if (ScoreID == eGameScore.Connecting)
					{
						// Connection time is refreshed first so ConnectTicks reflects the current
						// moment.
						GameMode.UpdateConnect();
						long ConnectTimeLong = GameMode.ConnectTicks / GameTBL.cNumberBase.DEF_DIV_10_7;
						lblDesc.text = GameHelper.TimeDisplay.GetTimeText(ConnectTimeLong);
					}
					else
					{
						long TimeLong = gScore.GetTotalScore(ScoreID) / GameTBL.cNumberBase.DEF_DIV_10_7;
						lblDesc.text = GameHelper.TimeDisplay.GetTimeText(TimeLong);
					}
				}
                 break;
			case eToken.Normal:
			default:
				{
                    long Score = gScore.GetTotalScore(ScoreID);
					lblDesc.text = GameHelper.Local.NumberBreak(Score).ToString();
				}break;
		}
    }
	public override void LocalizingUI()
    {
        base.LocalizingUI();
        lblTitle.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
    }
}

public class UiGamescore : UiBasescroll<UiSlotGameHistory>
{
	private List<UiSlotGameHistory> TimeContainer = new List<UiSlotGameHistory>();
	public UiGamescore()
    {
    }
    protected override void FinderComponent()
    {
        base.FinderComponent();
        AddCacheComp("TextTitle");
    }

	public override void Show()
	{
		base.Show();
		// Cleared on each Show so slots from an earlier opening are not collected twice.
		TimeContainer.Clear();
		Dictionary<int, GameTBL.cGameScoreData> ScoreInfo = TableManager.GameScoreTable.DataTable;
		for (int i = 0; i < GetSlotCount(); ++i)
		{
			UiSlotGameHistory Slot = GetSlot(i);
			if (i < ScoreInfo.Count)
			{
				// The score table is read by key i, so its keys must run from 0 without gaps.
				GameTBL.cGameScoreData info = ScoreInfo[i];
				Slot.SetInfo(info);
				eToken Token = (eToken)info.Token;
				if (Token == eToken.Time)
				{
					TimeContainer.Add(Slot);
				}
			}
			else
			{
				Slot.SetInfo(null);
			}
		}
	}

    public override void LocalizingUI()
    {
        base.LocalizingUI();

        UILabel LabelTitle = GetCacheComp<UILabel>("TextTitle");
        LabelTitle.text = (TableManager.GetSystemString(11));
        
    }
	protected override void CreateSlot()
	{
		base.CreateSlot();
		// Integer division plus one spare row: 10 entries at 4 per line give (2 + 1) × 4 = 12
		// slots.
		int FillCount = Mathf.RoundToInt(TableManager.GameScoreTable.Count() / Grid.maxPerLine) + 1;
		FillCount *= Grid.maxPerLine;
		SetSlot(FillCount);
	}

	private void Update()
	{
		for (int i = 0; i < TimeContainer.Count; ++i)
		{
			// Only time-token slots are refreshed here; other slots keep the text written when
			// Show filled them.
			TimeContainer[i].Update();
		}
	}

    public override void OnButtonClicked(GameObject go)
    {
        if (go.name == "Blind")
        {
            Hide();
        }
        else
        {
            SlotClicked(go);
        }
    }
}

	/*
	 * Mission list with one UiSlotMission per mission table entry, filled on each Show. Each slot
	 * reads its mission's save data to show level, reward and progress. When the count reaches the
	 * maximum, the accept button replaces the gauge; accepting pays the reward gold, levels the
	 * mission up and redraws the slot. At the table's level cap the slot shows MAX.
	 */
	using UnityEngine;

public class UiSlotMission : UiSlotBase {
	
	Transform TransNew;
	UILabel lblLevel;
	UILabel lblReward;
	UILabel lblGauge;
	UISlider SliderGauge;

	int RewardGold;

	public UiSlotMission()
	{
	}

	public override void SetGameOjbect ()
	{
		base.SetGameOjbect();

		TransNew		= goRoot.transform.Find("SlotNew");
		SliderGauge		= goRoot.transform.Find("MissionGauge").GetComponent<UISlider>();

		// Labels are matched by name among all children, inactive ones included.
		UILabel[] arLabel = goRoot.GetComponentsInChildren<UILabel>(true);
		for(int i = 0 ; i < arLabel.Length ; ++i)
		{
			if(arLabel[i].name == "SlotReward")	lblReward = arLabel[i];
			else if(arLabel[i].name == "SlotGauge")	lblGauge = arLabel[i];
			else if(arLabel[i].name == "SlotLv")	lblLevel = arLabel[i];
		}
	}

	public void SetInfo(GameTBL.cMissionData info)
	{
		iItemIndex		= info.Index;
		sprIcon.spriteName	= info.Icon;

		GameData.CMissionSaveData mission = GameData.Container.Mission.Get(iItemIndex);
		// A mission with no save entry counts as level 1 for the reward.
		int MissionLevel = mission != null ? mission.Level : 1;

		// The reward scales with level: a table reward of 100 at level 3 gives 300.
		RewardGold = info.Reward * MissionLevel;
		lblReward.text = GameHelper.Local.NumberBreak(RewardGold, false);

		UpdateInfo(info);
	}

	public void UpdateInfo(GameTBL.cMissionData info)
	{
		GameData.CMissionSaveData mission = GameData.Container.Mission.Get(iItemIndex);
		// Missing save data logs an error and leaves the slot's texts and gauge as they were.
		if(mission == null)
		{
			GameConsole.CLog.LogError("ErrorIndex " + iItemIndex);
			return;
		}
		int MissionCount = mission.Count;
		int MissionMax = mission.GetMaxCount();

		lblLevel.text = string.Format("Lv.{0}", mission.Level.ToString());
		lblTitle.text	= TableManager.GetObjectString(info.Name);
		lblDesc.text	= string.Format(TableManager.GetObjectString(info.Desc), MissionMax);

		if (MissionCount >= MissionMax)
		{
			buttonAccept.gameObject.SetActive(true);
			SliderGauge.gameObject.SetActive(false);
		}
		else
		{
			buttonAccept.gameObject.SetActive(false);
			SliderGauge.gameObject.SetActive(true);

			// For example, 7 of 20 gives 0.35, shown as "35.0%" in N1 format.
			float per = MissionCount / (float)MissionMax;
			SliderGauge.value = per;
			lblGauge.text = (per * 100.0f).ToString("N1") + "%";
		}

		TransNew.gameObject.SetActive(MissionCount >= MissionMax);

		// The level cap overrides everything above: the label reads MAX, and the button, gauge and
		// new marker are all hidden.
		if(mission.Level >= info.LvMax)
		{
			lblLevel.text = "MAX";
			buttonAccept.gameObject.SetActive(false);
			SliderGauge.gameObject.SetActive(false);
			TransNew.gameObject.SetActive(false);
		}
	}

	public override bool OnButtonSlotClicked (GameObject go)
	{
		// The reward is paid only when the base handler accepts the click.
		if(base.OnButtonSlotClicked (go))
		{
			GameConsole.CLog.Log("MissionComplate " + iItemIndex);

			// RewardGold was computed at the last SetInfo, before this level-up.
			gScore.SetScore(eGameScore.GameGold, RewardGold);

			GameData.CMissionSaveData mission = GameData.Container.Mission.Get(iItemIndex);
			mission.Levelup();
			// Calling SetInfo after Levelup recomputes the reward for the new level and redraws
			// the slot.
			SetInfo( TableManager.MissionTable.FindData(iItemIndex) );
			AudioPlayer.PlaySfx("Gold");
			return true;
		}

		return false;
	}

	public override void LocalizingUI ()
	{
		base.LocalizingUI ();
		lblTitle.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
		lblDesc.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
	}
}



public class UiMission : UiBasescroll<UiSlotMission> {
	
	public UiMission () {
	}

	protected override void Awake ()
	{
		base.Awake ();

		if(lblTotalCount)
		{
			// The total count label is hidden on this panel.
			lblTotalCount.gameObject.SetActive(false);
		}
	}

	public override void Show ()
	{
		base.Show ();
		System.Collections.Generic.Dictionary<int, GameTBL.cMissionData> missions = TableManager.MissionTable.DataTable;
		
		// Slot i receives the i-th value in the dictionary's enumeration order; CreateSlot sized
		// the list to the table count.
		int i = 0;
		foreach(GameTBL.cMissionData it in missions.Values)
		{
			GetSlot(i, 0).SetInfo(it);
			i++;
		}
	}

	public override void LocalizingUI ()
	{
		base.LocalizingUI ();

		lblTitle.text = TableManager.GetSystemString(12);
	}

	protected override void CreateSlot ()
	{
		base.CreateSlot ();
		
		int iMaxSlot = TableManager.MissionTable.Count();
		SetSlot(iMaxSlot, 0);		
	}
}

	/*
	 * Mission clear banner with five slots that show the level and name of completed missions.
	 * ViewMission with a non-empty list shows the banner, fills one slot per mission and hides the
	 * unused slots. Show schedules Hide after 2.5 seconds.
	 */
	using UnityEngine;

public class UiSlotMissionClear : UiSlotBase {
	
	public UiSlotMissionClear()
	{
	}

	public override void SetGameOjbect ()
	{
		base.SetGameOjbect();

		GameObject me = goRoot;
		Animation ani = me.GetComponent<Animation>();
	}

	public override void LocalizingUI ()
	{
		base.LocalizingUI ();
		lblDesc.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
	}

	public void SetInfo(GameTBL.cMissionData info)
	{
		iItemIndex	= info.Index;
		sprIcon.spriteName	= info.Icon;

		GameData.CMissionSaveData mission = GameData.Container.Mission.Get(iItemIndex);

		// On this slot the title label carries the level and the description label carries the
		// mission name.
		lblTitle.text	= string.Format("Lv.{0}", mission.Level.ToString());
		lblDesc.text	= TableManager.GetObjectString(info.Name);
	}
}

/// <summary>
/// 미션 완료 인터페이스
/// </summary>
public class UiMissionClear : UiBasescroll<UiSlotMissionClear> {
	
	public UiMissionClear () {
	}

	protected override void Awake ()
	{
		base.Awake ();
	}

	/// <summary>
	/// Show loby complete mission()
	/// </summary>
	public override void Show ()
	{
		// Invoke calls Hide by name after 2.5 seconds, and each Show schedules another such call.
		base.Show ();

		//2.5초가 흐른후 사라지게 만든다.
		Invoke("Hide", 2.5f);
	}

	public override void Hide ()
	{
		base.Hide ();
	}

	protected override void CreateSlot ()
	{
		base.CreateSlot ();
		
		SetSlot(5, 0);		
	}

	/// <summary>
	/// View mission.
	/// </summary>
	/// <param name="MissionIndex">Mission index.</param>
	public void ViewMission(int MissionIndex)
	{
	}

	/// <summary>
	/// View mission.
	/// </summary>
	/// <param name="MissionList">Mission list.</param>
	public void ViewMission(System.Collections.Generic.List<int> MissionList)
	{
		// An empty list does nothing, so the banner keeps its current state.
		if(MissionList.Count > 0)
		{
			Show();

			// Missions beyond the five slots are not shown. For example, two missions fill slots 0
			// and 1 and deactivate slots 2 to 4.
			for(int i = 0 ; i < GetSlotCount(0) ; ++i)
			{
				UiSlotMissionClear mission = GetSlot(i, 0);
				if(MissionList.Count > i)
				{
					int MissionIndex = MissionList[i];

					mission.goRoot.SetActive(true);
					mission.SetInfo(TableManager.MissionTable.FindData(MissionIndex));
				}
				else
				{
					mission.goRoot.SetActive(false);
				}
			}
		}
	}
}

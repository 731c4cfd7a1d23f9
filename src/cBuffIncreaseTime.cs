/*
 * Time-extension buff that slows game speed and extends the running limit by the table's Apply
 * value on start. It then animates the added-time display upward until it reaches Apply. Ending
 * restores the default speed and clears the display.
 */
using UnityEngine;

public class cBuffIncreaseTime : cBuffState
{
	private float IncreaseTime;
	
	private float TimeDuration;
	private float SaveDelta;
	
	public cBuffIncreaseTime()
	{
		BUFFID = (int)eBuffType.IncreaseTime;
	}

	public override void BeginState()
	{
		base.BeginState();
		
		GameMode.SetGameSpeed(eGameSpeed.Slow);
		
		GameTBL.cBuffData BuffInfo = TableManager.BuffTable.FindData(BUFFID);
		
		IncreaseTime = BuffInfo.Apply;
		TimeDuration = BuffInfo.TimeDuration;
		SaveDelta = 0f;
		
		// opening effect
		SaveDelta += TimeDuration * 0.1f;
		
		noMonoSingleton<GameManager>.Instance.IncreaseRunningLimit(IncreaseTime);
		
		UiGamemain GameMainUI = noMonoSingleton<UiManager>.Instance.GetUI<UiGamemain>(eUiID.GameMain);
		
		GameMainUI.OnChangeAddedTime(IncreaseTime);
	}
	
	public override void EndState()
	{
		base.EndState();
		
		GameMode.SetDefaultGameSpeed();
	
		UiGamemain GameMainUI = noMonoSingleton<UiManager>.Instance.GetUI<UiGamemain>(eUiID.GameMain);
		
		GameMainUI.OnChangeAddedTime(0f);
	}
	
	public override void Update(float DeltaTime)
	{
		base.Update(DeltaTime);
		
		float ResultTime = IncreaseTime;
		
		if(SaveDelta < TimeDuration)
		{
			SaveDelta += DeltaTime;
			
			// Linear ramp example with Apply 10 and duration 2: SaveDelta starts at 0.2, so a 0.1
			// s frame shows 1.5. Once SaveDelta passes 2, the value is capped at 10.
			ResultTime = (SaveDelta/TimeDuration) * IncreaseTime;
			if(ResultTime > IncreaseTime)
			{
				ResultTime = IncreaseTime;
			}
		}
		
        GameConsole.CLog.Log(ResultTime.ToString());
	
		UiGamemain GameMainUI = noMonoSingleton<UiManager>.Instance.GetUI<UiGamemain>(eUiID.GameMain);
		
		GameMainUI.OnChangeAddedTime(ResultTime);
	}
}

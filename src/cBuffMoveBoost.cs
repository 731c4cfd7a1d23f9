/*
 * Raises run speed to the game manager's hero speed times the table's Apply factor. It reapplies
 * that speed whenever the manager's arrived speed differs from the boosted value, and restores
 * plain hero speed on end.
 */
using UnityEngine;

public class cBuffMoveBoost : cBuffState
{
	private readonly float BoostSpeed;
	private float ResultSpeed;
	
	public cBuffMoveBoost()
	{
		BUFFID = (int)eBuffType.MoveBoost;
	
		// Apply is read once at construction, so the factor stays fixed for this instance.
		GameTBL.cBuffData BuffInfo = TableManager.BuffTable.FindData(BUFFID);
		BoostSpeed = BuffInfo.Apply;
	}
	
	public override void BeginState()
	{
		base.BeginState();
		
		ResultSpeed = noMonoSingleton<GameManager>.Instance.HeroSpeed * BoostSpeed;
	}
	
	public override void EndState()
	{
		base.EndState();
		
		noMonoSingleton<GameManager>.Instance.SetUpdateRunningSpeed(noMonoSingleton<GameManager>.Instance.HeroSpeed);
	}
	
	public override void Update(float DeltaTime)
	{
		base.Update(DeltaTime);
		
		float ArrivedSpeed = noMonoSingleton<GameManager>.Instance.ArrivedSpeed;
		if(ResultSpeed != ArrivedSpeed)
		{
			ResultSpeed = noMonoSingleton<GameManager>.Instance.HeroSpeed * BoostSpeed;
			noMonoSingleton<GameManager>.Instance.SetUpdateRunningSpeed(ResultSpeed);
		}
	}
}

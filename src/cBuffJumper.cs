/*
 * Multiplies the hero's jump force by the table's Apply value while active, saving the prior value
 * so ending restores it.
 */
using UnityEngine;

public class cBuffJumper : cBuffState
{
	float DefaultForce;
	
	public cBuffJumper()
	{
		BUFFID = (int)eBuffType.Jumper;
	}

	public override void BeginState()
	{
		base.BeginState();
		
		cUnitHero Owner = this.GetOwner<cUnitHero>();
		GameTBL.cBuffData BuffInfo = TableManager.BuffTable.FindData(BUFFID);
		
		DefaultForce = Owner.JumpForce;
		Owner.JumpForce *= BuffInfo.Apply;
	}
	
	public override void EndState()
	{
		base.EndState();
		
		cUnitHero Owner = this.GetOwner<cUnitHero>();
		Owner.JumpForce = DefaultForce;
	}
}

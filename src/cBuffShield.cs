/*
 * Shield buff that plays a block sound and clears the hero's Spawn flag both when used and when it
 * ends.
 */
using UnityEngine;

public class cBuffShield : cBuffState
{
	public cBuffShield()
	{
		BUFFID = (int)eBuffType.Shield;
	}

	public override void BeginState()
	{
		base.BeginState();
	}
	
	public override void EndState()
	{
		base.EndState();
		
		UseShield();
	}
	
	public override void UseState()
	{
		UseShield();
	}
	
	private void UseShield()
	{
		cUnitHero Hero = this.GetOwner<cUnitHero>();
		AudioPlayer.PlaySfxAtPoint("ShieldBlock", Hero.Center.position, 1f);
		
		Hero.Spawn = false;
	}
}

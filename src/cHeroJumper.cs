/*
 * Hero state with no per-frame behavior of its own. Activating the action spawns the hero's action
 * effect at its center, and hits register only once the hero has finished spawning.
 */
using UnityEngine;

public class cHeroJumper : cStateChar
{
	
	public cHeroJumper()
	{
	}
	
	public override void BeginState()
	{
		base.BeginState();
	}
	
	public override void EndState()
	{
		base.EndState();
	}
	
	public override void Update(float DeltaTime)
	{
		base.Update(DeltaTime);
	}	
	
	public override void BeginAction()
	{
	}	
	
	public override void CharAction(bool bActivate)
	{
		base.CharAction(bActivate);
		
		if(bActivate)
		{
			cUnitHero Hero = this.GetOwner<cUnitHero>();
			
			// Skill Effect
			ObjectManager.SpawnParticle(Hero.Info.AcEffect, Hero.Center.position);
		}
	}

	public override eDoHitType DoHit()
	{
		cUnitHero Hero = this.GetOwner<cUnitHero>();
		
		// Before spawn completes, both hit checks return None, so contact has no effect.
		if(Hero.SpawnComplete)
		{
			return eDoHitType.Hit;
		}
		
		return eDoHitType.None;
	}
	
	public override eDoHitType DoHitProj()
	{
		cUnitHero Hero = this.GetOwner<cUnitHero>();
		
		if(Hero.SpawnComplete)
		{
			return eDoHitType.Hit;
		}
		
		return eDoHitType.None;
	}
} // end of class cHeroJumper

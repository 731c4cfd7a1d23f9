/*
 * Hero state in which a melee hit bounces the hero up by its jump force, with a hit effect, sound
 * and camera shake. A shield becomes ready 1 s after entry or after a block and absorbs one
 * projectile hit. The action particle shows while the shield is ready.
 */
using UnityEngine;

public class cHeroRanger : cStateChar
{
	public cHeroRanger()
	{
		REF_SPANE_TIME = 1f;
	}
	
	private cParticle ActionParticle;
	
	private float ShieldSpawn;
	
	readonly float REF_SPANE_TIME = 1f;
	
	public bool bShield { get; protected set; }
	
	
	public override void BeginState()
	{
		base.BeginState();
		
		ShieldSpawn = REF_SPANE_TIME;
		
		cUnitHero Hero = this.GetOwner<cUnitHero>();
		
		if(!ActionParticle)
		{
			ActionParticle = ObjectManager.SpawnParticleAttached(Hero.Info.AcEffect, Hero.Center);
			ActionParticle.gameObject.SetActive(false);
		}
	}
	
	public override void EndState()
	{
		base.EndState();
		
		if(ActionParticle)
		{
			ActionParticle.BeginDestroy();
			ActionParticle = null;
		}
	}
	
	public override void Update(float DeltaTime)
	{
		base.Update(DeltaTime);
		
		// The countdown runs only while positive, so once bShield turns true the timer stops until
		// a block resets it to REF_SPANE_TIME.
		if(ShieldSpawn > 0.0f)
		{
			ShieldSpawn -= DeltaTime;
			bShield = ShieldSpawn <= 0f;
			if(bShield)
			{
				ActionParticle.gameObject.SetActive(bShield);
			}
		}
	}	
	
	public override void BeginAction()
	{
	}	
	
	public override void CharAction(bool bActivate)
	{
	}
	
	// 공격에 성공했다. 보상르 해준다. (일반적인 몬스터 공격)
	public override eDoHitType DoHit()
	{
		cUnitHero Hero = this.GetOwner<cUnitHero>();
		Hero.DirAddForce(0f, Hero.JumpForce);
		
		ObjectManager.SpawnParticleParent("HitFX", Hero.transform);
		AudioPlayer.PlaySfxAtPoint("Sword", Hero.Center.position, 1f);
		LevelManager.MainCamera.DoShake(0.2f, false);
		
		return eDoHitType.TargetHit;
	}
	
	public override eDoHitType DoHitProj()
	{
		cUnitHero Hero = this.GetOwner<cUnitHero>();
		// A ready shield turns the projectile hit into None, hides the particle and restarts the 1
		// s recharge. Without a ready shield, the hit returns TargetHit.
		if(bShield)
		{
			ShieldSpawn = REF_SPANE_TIME;
			bShield = false;
			ActionParticle.gameObject.SetActive(bShield);
			
			AudioPlayer.PlaySfxAtPoint("ShieldBlock", Hero.Center.position, 1f);
			ObjectManager.SpawnParticleAttached("GuardYellowFX", Hero.Center);
			return eDoHitType.None;
		}
		
		return eDoHitType.TargetHit;
	}
} // end of class cHeroRanger

/*
 * Hero state that, while airborne and off walls, shows the action particle and applies
 * DirAddForce(0, -0.5) each frame for up to 1 s. Landing refills that budget. Activating the
 * action shrinks the hero to 0.65 scale, and deactivating it resets the scale.
 */
using UnityEngine;

public class cHeroHelper : cStateChar
{
	private cParticle ActionParticle;
	private float GlideFrame;
	private readonly float DEF_GLIDE_DURATION = 1f;
	
	public cHeroHelper()
	{
		DEF_GLIDE_DURATION = 1.0f;
	}
	
	public override void BeginState()
	{
		base.BeginState();
		
		cUnitHero Hero = this.GetOwner<cUnitHero>();
		
		// Created hidden the first time; Update shows it only while airborne and off walls.
		if(!ActionParticle)
		{
			ActionParticle = ObjectManager.SpawnParticleAttached(Hero.Info.AcEffect, Hero.Center);
			ActionParticle.gameObject.SetActive(false);
		}
		
		GlideFrame = DEF_GLIDE_DURATION;
	}
	
	public override void EndState()
	{
		base.EndState();
		
		cUnitHero Hero = this.GetOwner<cUnitHero>();
	
		Hero.ResetScale();
		
		if(ActionParticle)
		{
			ActionParticle.BeginDestroy();
		}
	}
	
	public override void Update(float DeltaTime)
	{
		base.Update(DeltaTime);
		
		cUnitHero Hero = this.GetOwner<cUnitHero>();
		
		if(Hero.bGrounded)
		{
			ActionParticle.gameObject.SetActive(false);
			GlideFrame = DEF_GLIDE_DURATION;
		}
		else if(!Hero.bWall)
		{
			ActionParticle.gameObject.SetActive(true);
			if(GlideFrame > 0f)
			{
				Hero.DirAddForce(0f, -0.5f);
				// The budget counts down in seconds and clamps at 0, after which no force is added
				// until landing refills it.
				GlideFrame -= Time.deltaTime;
				if(GlideFrame < 0f)
				{
					GlideFrame = 0f;
				}
			}
		}
	}	
	
	public override void CharAction(bool bActivate)
	{
		base.CharAction(bActivate);
		
		if(!bActivate)
		{
			cUnitHero Hero = this.GetOwner<cUnitHero>();
			
			// ResetScale
			Hero.ResetScale();
		}
		else
		{
			cUnitHero Hero = this.GetOwner<cUnitHero>();
			
			// Skill Effect
			Hero.SetScale(0.65f);
		}
	}
	
	public override eDoHitType DoHit()
	{
		cUnitHero Hero = this.GetOwner<cUnitHero>();
		
		// Both hit checks count only after spawn completes and return None before that.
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
} // end of class cHeroHelper

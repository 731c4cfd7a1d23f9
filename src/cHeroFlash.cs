/*
 * Hero state that multiplies run speed by 1.25, 0.25 s after entry and again 0.25 s after each
 * hit. Hits and exit restore the base move speed. While it falls with bWall set, bCeiling clear
 * and JumpNow positive, it gives one extra upward push by jump force, which becomes available
 * again on landing.
 */
using UnityEngine;

public class cHeroFlash : cStateChar
{
	private float BoostDelay;
	private bool bClimbing;
	
	private readonly float DEF_START_DELAY = 0.25f;
	private readonly float DEF_BOOST = 1.25f;
	
	public cHeroFlash()
	{
	}
	
	public override void BeginState()
	{
		base.BeginState();
		
		BoostDelay = DEF_START_DELAY;
		
		cUnitHero Hero = this.GetOwner<cUnitHero>();
		
		noMonoSingleton<GameManager>.Instance.SetUpdateRunningSpeed(Hero.Speed);
	}
	
	public override void EndState()
	{
		base.EndState();
		
		cUnitHero Hero = this.GetOwner<cUnitHero>();
		Hero.Speed = Hero.Info.Move;
		
		noMonoSingleton<GameManager>.Instance.SetUpdateRunningSpeed(Hero.Speed);
	}
	
	public override void Update(float DeltaTime)
	{
		base.Update(DeltaTime);
		
		cUnitHero Hero = this.GetOwner<cUnitHero>();
		
		// 벽타기(무한 벽치기 - 방해요소가 없다고 가정하에...)
		if(!bClimbing && Hero.bWall && !Hero.bCeiling && Hero.JumpNow > 0f)
		{
			if(Hero.Physics.velocity.y < 0f)
			{
				bClimbing = true;
				
				Hero.DirAddForce(0f, Hero.JumpForce);
			
				ObjectManager.SpawnParticle("AirExplodeFX", Hero.transform.position);
				AudioPlayer.PlaySfx("Jump");
			}
		}
		else if(bClimbing && Hero.bGrounded)
		{
			bClimbing = false;
		}
		
		if(BoostDelay > 0f)
		{
			BoostDelay -= DeltaTime;
			if(BoostDelay < 0.0f)
			{
				BoostDelay = 0.0f;
				BeginBoost();
			}
		}
	}	
	
	public override void CharAction(bool bActivate)
	{
		cUnitHero Hero = this.GetOwner<cUnitHero>();
	}
	
	public void BeginBoost()
	{
		cUnitHero Hero = this.GetOwner<cUnitHero>();
		
		// The boost compounds on the current speed: a move speed of 8 becomes 10 and is written to
		// both the hero and the game manager.
		float ResultSpeed = Hero.Speed = Hero.Speed * DEF_BOOST;
		noMonoSingleton<GameManager>.Instance.SetUpdateRunningSpeed(ResultSpeed);
	}
	
	public override eDoHitType DoHit()
	{
		cUnitHero Hero = this.GetOwner<cUnitHero>();
		
		// Hits register only after the hero has finished spawning; before that, they return None.
		if(Hero.SpawnComplete)
		{
			ResetBoost();
			return eDoHitType.Hit;
		}
		
		return eDoHitType.None;
	}
	
	public override eDoHitType DoHitProj()
	{
		cUnitHero Hero = this.GetOwner<cUnitHero>();
		
		if(Hero.SpawnComplete)
		{
			ResetBoost();
			return eDoHitType.Hit;
		}
		
		return eDoHitType.None;
	}
	
	/// <summary>
	/// A hit restarts the 0.25 s delay and drops speed back to Info.Move, so the boost returns only
	/// after the delay passes again.
	/// </summary>
	private void ResetBoost()
	{
		BoostDelay = DEF_START_DELAY;
		
		cUnitHero Hero = this.GetOwner<cUnitHero>();
		float ResultSpeed = Hero.Speed = Hero.Info.Move;
		noMonoSingleton<GameManager>.Instance.SetUpdateRunningSpeed(ResultSpeed);
	}
} // end of class cHeroFlash

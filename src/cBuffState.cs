/*
 * Base state for hero buffs: beginning reports the buff id and end time to GameManager, then looks
 * up the Buff row and plays its gain particle, attached particle and sound at the hero's center.
 * Each update re-reports the end time, and ending reports removal, destroys the attached particle
 * and spawns the end particle. BUFFID, set by a subclass such as cBuffTransparent, selects the
 * row.
 */
using UnityEngine;

public class cBuffState : cStateChar
{
	protected short BUFFID;

	protected cParticle AttachedParticle;

	public cBuffState()
	{
	}

	public override void BeginState()
	{
		base.BeginState();

		noMonoSingleton<GameManager>.Instance.IncreaseOnChangedBuff.Invoke(BUFFID, EndedTime);

		cUnitHero owner = GetOwner<cUnitHero>();

		GameTBL.cBuffData Temp = TableManager.BuffTable.FindData(BUFFID);
		if(Temp != null)
		{
			ObjectManager.SpawnParticleParent(Temp.GainParticle, owner.Center);

			// The attached particle is spawned only when none is held.
			if(!AttachedParticle)
			{
				AttachedParticle = ObjectManager.SpawnParticleParent(Temp.AttachParticle, owner.Center);
			}

			AudioPlayer.PlaySfxAtPoint(Temp.Audio, owner.Center.position, 1);
		}
	}
	public override void EndState()
	{
		base.EndState();

		noMonoSingleton<GameManager>.Instance.DecreaseOnChangedBuff.Invoke(BUFFID);

		if(AttachedParticle != null)
		{
			AttachedParticle.BeginDestroy();
		}

		cUnitHero Owner = GetOwner<cUnitHero>();

		GameTBL.cBuffData Temp = TableManager.BuffTable.FindData(BUFFID);
		if(Temp != null)
			ObjectManager.SpawnParticleParent(Temp.DestoryParticle, Owner.Center);
	}
	public override void Update (float DeltaTime)
	{
		base.Update (DeltaTime);

		noMonoSingleton<GameManager>.Instance.UpdateOnChangedBuff.Invoke(BUFFID, EndedTime);
	}

	public virtual void UseState()
	{
	}

	public void IncreaseBuff( eBuffType TypeID, float EndedTime )
	{
	}
}

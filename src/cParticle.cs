/*
 * An effect object from Prefab/Particle. A one-shot effect removes itself LifeTime seconds after it
 * first runs; one with LifeTime 0 (shields, buff auras, attached action effects) stays until its
 * owner calls BeginDestroy.
 */
using UnityEngine;

public class cParticle : cActorBase
{
	public float LifeTime = 1f;

	protected override void Start()
	{
		base.Start();

		if (LifeTime > 0f)
			SetLifeSpawn(LifeTime);
	}
}

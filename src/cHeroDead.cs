/*
 * Death state for the hero: entering it calls the owner's DeadBegin after the base setup, while
 * end and update only run the base.
 */
using UnityEngine;

public class cHeroDead : cStateChar {

	public cHeroDead()
	{}

	public override void BeginState()
	{
		base.BeginState();

		cUnitHero Unit = GetOwner<cUnitHero>();
		Unit.DeadBegin();
	}

	public override void EndState()
	{
		base.EndState();
	}

	public override void Update (float DeltaTime)
	{
		base.Update (DeltaTime);
	}
}

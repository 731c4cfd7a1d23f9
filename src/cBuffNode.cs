/*
 * Base buff lifecycle holding an ID, owner and particle, with empty begin, update and end hooks.
 */
using UnityEngine;

public abstract class cBuffNode
{
	protected short BUFFID;
	
	protected cParticle AttachedParticle;
	
	protected cUnitBase Owner;
	public cBuffNode(cUnitBase Pocess)
	{
		Owner = Pocess;
	}
	
	public virtual void BeginState() {}
	
	public virtual void Update(float DeltaTime) {}
	
	public virtual void EndState() {}
}

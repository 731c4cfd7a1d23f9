/*
 * While active, keeps one spawned magnet attached to the buff's owner. Ending releases the magnet
 * to the object manager and forgets it.
 */
using UnityEngine;

public class cBuffMagnet : cBuffState
{
	private cMagnet Magnet;
	
	public cBuffMagnet()
	{
		BUFFID = (int)eBuffType.Magnet;
	}

	public override void BeginState()
	{
		base.BeginState();
		
		if(!Magnet)
		{
			Magnet = ObjectManager.SpawnObject<cMagnet>("Magnet");
			Magnet.AttachTarget(Owner);
		}
	}
	
	public override void EndState()
	{
		base.EndState();
		
		if(Magnet)
		{
			ObjectManager.ReleaseInstance(Magnet.gameObject);
			Magnet = null;
		}
	}
}

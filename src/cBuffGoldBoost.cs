/*
 * Buff state tagged with the gold boost ID, adding no behavior.
 */
using UnityEngine;

public class cBuffGoldBoost : cBuffState
{
	public cBuffGoldBoost()
	{
		BUFFID = (int)eBuffType.GoldBoost;
	}
}

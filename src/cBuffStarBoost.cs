/*
 * Buff state tagged with the star boost ID, adding no behavior.
 */
using UnityEngine;

public class cBuffStarBoost : cBuffState
{
	public cBuffStarBoost()
	{
		BUFFID = (int)eBuffType.StarBoost;
	}
}

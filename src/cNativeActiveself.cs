/*
 * Tickable component that stores a time value from its constructor. Its Tick only defers to the
 * base.
 */
using UnityEngine;

public class cNativeActiveself : cNativeCompnentBase 
{
	private float fTimeActive;

	public cNativeActiveself()
	{
	}

	public cNativeActiveself(float fTime)
	{
		fTimeActive = fTime;
	}

	public override void Tick()
	{
		base.Tick ();
	}
}

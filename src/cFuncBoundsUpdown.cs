/*
 * Moves the object along the axis named by Angle, writing the base class's oscillating BoundsScale
 * into that local position component each frame until a non-repeating cycle ends.
 */
using UnityEngine;

public class cFuncBoundsUpdown : cFuncBounds
{
	// Use this for initialization
	protected override void Awake ()
	{
		base.Awake();
	}

	protected override void Start ()
	{
		base.Start();
	}
	
	// Update is called once per frame
	protected override void Update ()
	{
		if(bBoundsEnd)
			return;

		base.Update();

		Vector3 NowLocation	= transform.localPosition;

		switch(Angle)
		{
		case eAngle.X:
			NowLocation.x	= BoundsScale;
			break;
		case eAngle.Y:
			NowLocation.y	= BoundsScale;
			break;
		case eAngle.Z:
			NowLocation.z	= BoundsScale;
			break;
		}

		transform.localPosition = NowLocation;
	}

}

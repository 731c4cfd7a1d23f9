/*
 * Value record for a placed prop: its table index, sort order, flips, transform and movement
 * flags.
 */
using UnityEngine;
//--------------------------------------------------

public struct FPropBinaryInfo
{
    //====================================================
    public int PropIndex;
	public int iOrderinLayer;
	public bool bFlipX;
	public bool bFlipY;
	
    public Vector3 Pos;
    public Vector3 Rot;
    public Vector3 Scale;

	public bool bMovementUpDown;
	public bool bMovementLeftRight;
}

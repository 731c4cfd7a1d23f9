/*
 * Value record for one misc map object: its sprite, sort order, flips, transform, actor and type
 * ids, and flags for collision, rotation, revolving, and up-down or left-right movement at
 * MovementSpeed.
 */
using UnityEngine;
//--------------------------------------------------

public struct FMiscBinaryInfo
{
    //====================================================
	public string SpriteName;       // Sprt 이름
	public int iOrderinLayer;       // Container의 Layer를 그대로 따름 그중 순서
	public bool bFlipX;
	public bool bFlipY;
	
    public Vector3 Pos;
    public Vector3 Rot;
    public Vector3 Scale;

	public int ActorIndex;
	public int TypeID;

	public bool bCollision;
	public bool bRot;
	public bool bRevolve;
	public bool bMovementUpDown;
	public bool bMovementLeftRight;
	public float MovementSpeed;
}

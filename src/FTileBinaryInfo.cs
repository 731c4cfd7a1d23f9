/*
 * Value record for one map tile: its sprite, sort order, flips, transform and eTileType.
 */
using UnityEngine;
//--------------------------------------------------

public struct FTileBinaryInfo
{
    //====================================================
	public string	SpriteName;
	public int	iOrderinLayer;
	public bool	bFlipX;
	public bool	bFlipY;

    public Vector3 Pos;
    public Vector3 Rot;
    public Vector3 Scale;

	public eTileType TileID;
}

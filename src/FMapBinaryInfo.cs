/*
 * Map record holding its horizontal range, from MinPositionX to MaxPositionX, and its tile array.
 */
using UnityEngine;
//--------------------------------------------------

public struct FMapBinaryInfo
{
  //====================================================
  public float MinPositionX;
	public float MaxPositionX;

	public FTileBinaryInfo[] Tiles;
}

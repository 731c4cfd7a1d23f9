/*
 * One whole map read from the map tool's binary: its horizontal range and its tiles, props, enemies
 * and misc objects. UpdatePosX is the width a following map is moved by (MaxPositionX -
 * MinPositionX); it is not stored in the file.
 */
using System.Collections.Generic;

public class CMapBinaryInfo
{
	public float MinPositionX;
	public float MaxPositionX;
	public float UpdatePosX;

	public List<FTileBinaryInfo> TileList = new List<FTileBinaryInfo>();
	public List<FPropBinaryInfo> PropList = new List<FPropBinaryInfo>();
	public List<FEnemyBinaryInfo> EnemyList = new List<FEnemyBinaryInfo>();
	public List<FMiscBinaryInfo> MiscList = new List<FMiscBinaryInfo>();
}

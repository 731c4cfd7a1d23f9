/*
 * Reads a map binary back in the order GameMapTool writes it: tiles (with the map's range), then
 * enemies, props and misc objects. Each section starts with its int count; a section with no
 * entries reads as null. Strings are an int16 byte length and UTF-8, bools one byte. Positions
 * come back as (x, y, 0), rotations as (0, 0, z) and scales as (x, y, 1).
 */
using UnityEngine;

public static class LoaderBinaryHelper
{
	public static FMapBinaryInfo LoaderTile(DSFile ds)
	{
		FMapBinaryInfo Info = new FMapBinaryInfo();
		if (ds == null)
			return Info;

		int Count;
		ds.ReadNumber(out Count);
		ds.ReadFloat(out Info.MinPositionX);
		ds.ReadFloat(out Info.MaxPositionX);

		if (Count <= 0)
			return Info;

		Info.Tiles = new FTileBinaryInfo[Count];
		for (int i = 0; i < Count; ++i)
		{
			FTileBinaryInfo Tile = new FTileBinaryInfo();
			ds.ReadString(out Tile.SpriteName);
			ds.ReadBool(out Tile.bFlipX);
			ds.ReadBool(out Tile.bFlipY);
			ds.ReadNumber(out Tile.iOrderinLayer);
			ReadTransform(ds, out Tile.Pos, out Tile.Rot, out Tile.Scale);

			int TileID;
			ds.ReadNumber(out TileID);
			Tile.TileID = (eTileType)TileID;

			Info.Tiles[i] = Tile;
		}

		return Info;
	}

	public static FEnemyBinaryInfo[] LoadedEnemies(DSFile ds)
	{
		int Count = ReadCount(ds);
		if (Count <= 0)
			return null;

		FEnemyBinaryInfo[] Enemies = new FEnemyBinaryInfo[Count];
		for (int i = 0; i < Count; ++i)
		{
			float X, Y;
			ds.ReadNumber(out Enemies[i].EnemyIndex);
			ds.ReadFloat(out X);
			ds.ReadFloat(out Y);
			Enemies[i].Pos = new Vector3(X, Y, 0f);
		}

		return Enemies;
	}

	public static FPropBinaryInfo[] LoaderProps(DSFile ds)
	{
		int Count = ReadCount(ds);
		if (Count <= 0)
			return null;

		FPropBinaryInfo[] Props = new FPropBinaryInfo[Count];
		for (int i = 0; i < Count; ++i)
		{
			ds.ReadNumber(out Props[i].PropIndex);
			ds.ReadNumber(out Props[i].iOrderinLayer);
			ReadTransform(ds, out Props[i].Pos, out Props[i].Rot, out Props[i].Scale);
		}

		return Props;
	}

	public static FMiscBinaryInfo[] LoadedMisc(DSFile ds)
	{
		int Count = ReadCount(ds);
		if (Count <= 0)
			return null;

		FMiscBinaryInfo[] Miscs = new FMiscBinaryInfo[Count];
		for (int i = 0; i < Count; ++i)
		{
			FMiscBinaryInfo Misc = new FMiscBinaryInfo();
			ds.ReadString(out Misc.SpriteName);
			ds.ReadBool(out Misc.bFlipX);
			ds.ReadBool(out Misc.bFlipY);
			ds.ReadNumber(out Misc.iOrderinLayer);
			ReadTransform(ds, out Misc.Pos, out Misc.Rot, out Misc.Scale);
			ds.ReadNumber(out Misc.ActorIndex);
			ds.ReadNumber(out Misc.TypeID);
			ds.ReadBool(out Misc.bRot);
			ds.ReadBool(out Misc.bRevolve);
			ds.ReadBool(out Misc.bMovementUpDown);
			ds.ReadBool(out Misc.bMovementLeftRight);
			ds.ReadFloat(out Misc.MovementSpeed);

			Miscs[i] = Misc;
		}

		return Miscs;
	}

	private static int ReadCount(DSFile ds)
	{
		int Count = 0;
		if (ds != null)
			ds.ReadNumber(out Count);
		return Count;
	}

	// x, y, rotation z, scale x, scale y.
	private static void ReadTransform(DSFile ds, out Vector3 Pos, out Vector3 Rot, out Vector3 Scale)
	{
		float X, Y, RotZ, ScaleX, ScaleY;
		ds.ReadFloat(out X);
		ds.ReadFloat(out Y);
		ds.ReadFloat(out RotZ);
		ds.ReadFloat(out ScaleX);
		ds.ReadFloat(out ScaleY);

		Pos = new Vector3(X, Y, 0f);
		Rot = new Vector3(0f, 0f, RotZ);
		Scale = new Vector3(ScaleX, ScaleY, 1f);
	}
}

/*
 * Option enums for tilemap setup. The two [Flags] enums give each member its own bit, so their
 * values combine.
 */
using System;
using UnityEngine;
namespace CreativeSpore.SuperTilemapEditor
{
	public enum e2DColliderType
	{
		EdgeCollider2D,
		PolygonCollider2D,
	}

	[Flags]
	public enum eAutotilingMode
	{
		Self = 1,
		Other = 1 << 1,
		/// <summary>
		/// For example, Self | Group is 1 | 4 = 5.
		/// </summary>
		Group = 1 << 2,
		EmptyCells = 1 << 3,
		TilemapBounds = 1 << 4,
	}

	public enum eColliderType
	{
		None,
		_2D,
		_3D,
	}

	public enum eParameterType
	{
		None,
		Bool,
		Int,
		Float,
		Object,
		String,
	}

	public enum eTileCollider
	{
		None,
		Full,
		Polygon,
	}

	[Flags]
	public enum eTileFlags
	{
		None = 0,
		Updated = 1,
		Rot90 = 1 << 1,
		FlipV = 1 << 2,
		/// <summary>
		/// For example, Rot90 | FlipH is 2 | 8 = 10; None, which is 0, means no bits are set.
		/// </summary>
		FlipH = 1 << 3,
	}
}

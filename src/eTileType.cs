//--------------------------------------------------

public enum eTileType
{
	None = 0,
	BrokenHit,
	BrokenProj,
	Boom,
	Hide,
	Upper,
	Under,
	/// <summary>
	/// MAX is 7; FTileBinaryInfo.TileID holds one of these, and it reads None when left at its
	/// default.
	/// </summary>
	MAX
}

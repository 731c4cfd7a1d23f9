//--------------------------------------------------

public enum eMapSector
{
	Sector0 = 0,
	Sector1,
	Sector2,
	Sector3,
	Sector4,
	Sector5,
	Sector6,
	Sector7,
	/// <summary>
	/// MAX is 8, counting Sector0 through Sector7.
	/// </summary>
	MAX
}

//-----------------------------------------------------

public enum eTileTag
{
	Warm = 0,
	Floor,
	Props,
	/// <summary>
	/// MAX is 3, counting Warm, Floor and Props.
	/// </summary>
	MAX
}

//--------------------------------------------------

public enum eMiscType
{
	Basic = 0,
	Trap,
	Broken,
	Goal,
	Force,
	Boom,
	/// <summary>
	/// MAX is 6, one past Boom, which is the count of misc kinds.
	/// </summary>
	MAX
}

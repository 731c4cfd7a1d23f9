//-----------------------------------------------------

public enum eAngle
{
	X, Y, Z,
	/// <summary>
	/// MAX is 3, the count of the axes X, Y and Z.
	/// </summary>
	MAX
}

//--------------------------------------------------

public enum eGameSpeed
{
	Normal = 0,
	Fast,
	FastX2,
	Half,
	Slow,
	SlowX2,
	/// <summary>
	/// MAX is 6, one past SlowX2, which is the count of speeds.
	/// </summary>
	MAX
}

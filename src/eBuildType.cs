//--------------------------------------------------
public enum eBuildType
{
	Dev = 0,
	Beta,
	Alpha,
	Live,
	/// <summary>
	/// MAX is 4, following Dev, Beta, Alpha and Live at 0 to 3.
	/// </summary>
	MAX
}

//--------------------------------------------------

public enum ePlatform
{
	Android = 0,
	Ios,
	Tizen,
	/// <summary>
	/// MAX is 3, counting Android, Ios and Tizen.
	/// </summary>
	MAX
}

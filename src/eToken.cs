//--------------------------------------------------

public enum eToken
{
	Normal = 0,
	Time,
	/// <summary>
	/// MAX is 2, counting Normal and Time.
	/// </summary>
	MAX
}

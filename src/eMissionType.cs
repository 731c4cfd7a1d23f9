//--------------------------------------------------

public enum eMissionType
{
	Distance = 0,
	Kill,
	Gain,
	Use,
	Etc,
	Open,
	Clear,
	/// <summary>
	/// MAX is 7, one past Clear, which is the count of mission types.
	/// </summary>
	MAX
}

//--------------------------------------------------

public enum eExitType
{
	Close = 0,
	Back,
	Option,
	Pause,
	/// <summary>
	/// MAX is 4, one past Pause, which is the count of exit kinds.
	/// </summary>
	MAX
}

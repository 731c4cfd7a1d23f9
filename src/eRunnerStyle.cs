//--------------------------------------------------

public enum eRunnerStyle
{
	Flash = 0,
	Ranger,
	Jumper,
	Helper,
	/// <summary>
	/// MAX is 4; UiTutorial casts tutorial indexes 0 to 3 into this enum.
	/// </summary>
	MAX
}

//--------------------------------------------------
public enum eActionType
{
	None = 0,
	Jumper,
	Launch,
	Slime,
	Kamikazi,
	Bomb,
	/// <summary>
	/// MAX is 6; UiTutorial casts a hero's ActionID to this enum.
	/// </summary>
	MAX
}

//--------------------------------------------------

public enum eGameMode
{
	InGame = 0,
	MapTool,
	/// <summary>
	/// MAX is 2, counting InGame and MapTool.
	/// </summary>
	MAX
}

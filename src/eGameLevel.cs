//--------------------------------------------------

public enum eGameLevel
{
	Title = 0,
	Lobby,
	Game,
	/// <summary>
	/// MAX is 3, counting Title, Lobby and Game.
	/// </summary>
	MAX
}

//--------------------------------------------------

public enum eBGMID
{
	Lobby = 0,
	Battle,
	/// <summary>
	/// MAX is 2, counting Lobby and Battle.
	/// </summary>
	MAX
}

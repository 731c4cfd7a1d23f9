//--------------------------------------------------

public enum eUiDestroyer
{
	Destroy = 0,
	DontDestroy,
	/// <summary>
	/// MAX is 2, counting Destroy and DontDestroy.
	/// </summary>
	MAX
}

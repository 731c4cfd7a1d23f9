//--------------------------------------------------

public enum eControllerType
{
	Swipe = 0,
	Button,
	/// <summary>
	/// MAX is 2, counting Swipe and Button.
	/// </summary>
	MAX
}

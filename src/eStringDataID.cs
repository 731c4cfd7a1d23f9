//--------------------------------------------------

public enum eStringDataID
{
	System = 0,
	Object,
	Item,
	/// <summary>
	/// MAX is 3, counting System, Object and Item.
	/// </summary>
	MAX
}

//--------------------------------------------------

public enum eNguiGroup
{
	UiGroup = 0,
	ObjectGroup,
	ObjectPool,
	/// <summary>
	/// MAX is 3, counting UiGroup, ObjectGroup and ObjectPool.
	/// </summary>
	MAX
}

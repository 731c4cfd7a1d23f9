//--------------------------------------------------

public enum eUnitStatus
{
	Reset = 0,
	Idle,
	Run,
	Jump,
	Sliding,
	Attack,
	Die,
	Damage,
	/// <summary>
	/// MAX is 8; Reset at 0 is the default value.
	/// </summary>
	MAX
}

//--------------------------------------------------

public enum ePopupButton
{
	Cancle = 0,
	Confirm,
	/// <summary>
	/// MAX is 2, counting Cancle and Confirm.
	/// </summary>
	MAX
}

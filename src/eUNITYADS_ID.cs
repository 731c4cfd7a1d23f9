//--------------------------------------------------

public enum eUNITYADS_ID
{
	Lobby = 0,
	ResultSelect,
	ResultAuto,
	ResultContinue,
	/// <summary>
	/// MAX is 4, one past ResultContinue, which is the count of ad ids.
	/// </summary>
	MAX
}

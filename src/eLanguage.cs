//--------------------------------------------------

public enum eLanguage
{
	Korea = 0,
	English,
	Jpana,
	/// <summary>
	/// MAX is 3; eGameLanguage in GameGlobalGeneral also lists China.
	/// </summary>
	MAX
}

//--------------------------------------------------

public enum eGameGainType
{
	Score = 0,
	Gold,
	Key,
	Health,
	Kill,
	Items,
	Combo,
	/// <summary>
	/// MAX is 7; the trailing comma after it is legal C#.
	/// </summary>
	MAX,
}

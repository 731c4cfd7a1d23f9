//--------------------------------------------------

public enum eBuffType
{
	Shield =0,
	Transparent,
	StarBoost,
	GoldBoost,
	MoveBoost,
	Magnet,
	IncreaseTime,
	Jumper,
	/// <summary>
	/// MAX is 8; IBuff.Type returns one of these values.
	/// </summary>
	MAX
}

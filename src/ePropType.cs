//--------------------------------------------------

public enum ePropType
{
	Box = 0,
	Key,
	Gold,
	Star,
	/// <summary>
	/// MAX is 4, counting Box, Key, Gold and Star.
	/// </summary>
	MAX
}

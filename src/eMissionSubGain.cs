//--------------------------------------------------

public enum eMissionSubGain
{
	Items = 0,
	Artifact,
	Collection,
	Scroe,
	Gold,
	Key,
	/// <summary>
	/// MAX is 6, one past Key, which is the count of entries.
	/// </summary>
	MAX
}

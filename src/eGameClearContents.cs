//--------------------------------------------------

public enum eGameClearContents
{
	Artifact = 0,
	Collection,
	Mission,
	/// <summary>
	/// MAX is 3, counting Artifact, Collection and Mission.
	/// </summary>
	MAX
}

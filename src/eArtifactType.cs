//--------------------------------------------------

public enum eArtifactType
{
	Shield = 0,
	Shoes,
	Health,
	GainBuffs,
	GainKeys,
	GainBuffTime,
	SaveLife,
	/// <summary>
	/// MAX is 7, one past SaveLife, which is the count of artifact kinds.
	/// </summary>
	MAX
}

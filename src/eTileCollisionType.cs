//-----------------------------------------------------

public enum eTileCollisionType
{
	AddForce = 0,
	/// <summary>
	/// AddForce is the only kind, which makes MAX 1.
	/// </summary>
	MAX
}

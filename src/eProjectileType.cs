//--------------------------------------------------

public enum eProjectileType
{
	Basic = 0,
	Guided,
    Cannon,
    Boomerang,
	Laser,
	/// <summary>
	/// MAX is 5, one past Laser, which is the count of projectile kinds.
	/// </summary>
	MAX
}

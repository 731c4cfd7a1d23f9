//--------------------------------------------------

public enum eUnitAnimation
{
	Idle = 0,
	Attack,
	Run,
	Jump,
	Slide,
	/// <summary>
	/// MAX is 5, one past Slide, which is the count of animations.
	/// </summary>
	MAX
}

//--------------------------------------------------

public enum eDoHitType
{
    /// <summary>
    /// None is 0, so an unset field of this type reads as None.
    /// </summary>
    None = 0,
    Hit,
    TargetHit,
    Reflect
}

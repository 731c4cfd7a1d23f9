//--------------------------------------------------

public enum eMoveType
{
    None = 0,
    Basic,
    Air,
    /// <summary>
    /// MAX is 3; None at 0 is the default value for unset fields.
    /// </summary>
    MAX
}

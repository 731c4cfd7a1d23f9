//--------------------------------------------------

public enum eMissileType
{
    Basic = 0,
    Lazer,
    Guided,
    /// <summary>
    /// MAX is 3, counting Basic, Lazer and Guided.
    /// </summary>
    MAX
}

//--------------------------------------------------

public enum eDirection
{
    Left = -1, Reset = 0, Right = 1, Top = 2, Down = 3,
    /// <summary>
    /// Left, Reset and Right are -1, 0 and 1; MAX follows Down = 3 and is 4.
    /// </summary>
    MAX
}

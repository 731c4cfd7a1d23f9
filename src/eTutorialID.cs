//--------------------------------------------------

public enum eTutorialID
{
    /// <summary>
    /// MAX is the only member, so it is 0 and counting up to it visits no ids.
    /// </summary>
    MAX = 0
}

//--------------------------------------------------

public enum eRunningUpdateType
{
    Running = 0,
    Warning,
    Timesup,
    /// <summary>
    /// MAX is 3, counting Running, Warning and Timesup.
    /// </summary>
    MAX
}

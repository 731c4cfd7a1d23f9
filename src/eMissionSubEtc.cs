//--------------------------------------------------

public enum eMissionSubEtc
{
    Change = 0,
    Jump,
    Combo,
    /// <summary>
    /// MAX is 3, counting Change, Jump and Combo.
    /// </summary>
    MAX
}

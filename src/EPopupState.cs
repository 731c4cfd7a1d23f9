//--------------------------------------------------

public enum EPopupState
{
    Standard = 0,
    Confirm,
    Text,
    /// <summary>
    /// MAX is 3; IPopupInfo.Type returns one of these values.
    /// </summary>
    MAX
}

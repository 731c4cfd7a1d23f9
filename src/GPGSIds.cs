/// <summary>
/// Holds one Google Play Games achievement id as a string constant.
/// </summary>
public static class GPGSIds
{
    public const string achievement_test = "YOUR_ACHIEVEMENT_ID_TEST";
}

/// <summary>
/// Static front for GameData.Container.Score. Each method returns 0 or false, or does nothing,
/// while Score is null, and otherwise forwards the call.
/// </summary>
public static class gScore
{
    public static long GetGold()
    {
        GameData.DGameScore CScore = GameData.Container.Score;
        return (CScore != null) ? CScore.lGold : 0;
    }

    public static long GetTotalScore(eGameScore ScoreID)
    {
        GameData.DGameScore CScore = GameData.Container.Score;
        return (CScore != null) ? CScore.GetTotalScore(ScoreID) : 0;
    }

    public static long GetBestScore(eGameScore ScoreID)
    {
        GameData.DGameScore CScore = GameData.Container.Score;
        return (CScore != null) ? GameData.Container.Score.GetBestScore(ScoreID) : 0;
    }

    /// <summary>
    /// InPoint defaults to 1 when the caller leaves it out.
    /// </summary>
    public static void SetScore(eGameScore ScoreID, long InPoint = 1)
    {
        if (GameData.Container.Score != null) GameData.Container.Score.SetScore(ScoreID, InPoint);
    }

    public static bool SetBestScore(eGameScore ScoreID, long InNewScore)
    {
        GameData.DGameScore CScore = GameData.Container.Score;
        return (CScore != null) ? GameData.Container.Score.SetBestScore(ScoreID, InNewScore) : false;
    }

    public static void ResetAll()
    {
        if (GameData.Container.Score != null) GameData.Container.Score.DataReset();
    }
}

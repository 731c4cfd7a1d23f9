//--------------------------------------------------

public enum eGameScore
{
	/// <summary>
	/// UiTop passes GameScore, value 0, to gScore.GetBestScore for its best-score label.
	/// </summary>
	GameScore = 0,
	GameGold,
	Running,
	RunningTime,
	KillCount,
	Change,
	Jump,
	DeathCount,
	Items,
	Mission,
	Artifact,
	Collection,
	AvertiseView,
	Combo,
	Connecting,
	MAX
}

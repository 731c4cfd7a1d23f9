//--------------------------------------------------

/// <summary>
/// Slots of the per-run result array that DMission.CheckMission reads. The array is filled by
/// eGameScore, so each tag equals its eGameScore value.
/// </summary>
public enum eMissionTag
{
	SCORE = (int)eGameScore.GameScore,
	GOLD = (int)eGameScore.GameGold,
	KILL = (int)eGameScore.KillCount,
	SPEC_CHG = (int)eGameScore.Change,
	Jump = (int)eGameScore.Jump,
	CollectItem = (int)eGameScore.Items,
	CollectArtifact = (int)eGameScore.Artifact,
	CLT_ITEM_GET = (int)eGameScore.Collection,
	Combo = (int)eGameScore.Combo,
}

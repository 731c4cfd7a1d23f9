//--------------------------------------------------

public enum eAchievementType
{
	FirstRunning = 0,
	Tutorial,
	MasterRanger,
	Jumper,
	Combo,
	Buff,
	Artifact,
	Collection,
	ChapterClear1,
	ChapterClear2,
	ChapterClear3,
	ChapterClear4,
	ChapterClear5,
	BestScore,
	TotalScore,
	/// <summary>
	/// MAX is 15, and RunnerBro holds one id for each entry.
	/// </summary>
	MAX
}

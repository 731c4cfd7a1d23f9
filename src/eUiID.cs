//--------------------------------------------------

public enum eUiID
{
	Popup = 0,
	Option,
	Loading,
	CloudData,
	PropAcquire,
	Background,
	Tutorial,
	Exit,
	Intro,
	Start,
	Top,
	Lobby,
	Chapter,
	Stage,
	Histroy,
	Creator,
	Collection,
	Iteminfo,
	Bag,
	Inven,
	Language,
	Present,
	/// <summary>
	/// UiTop's costume button opens this screen through UiManager.Show, and its score button opens
	/// Histroy.
	/// </summary>
	Costume,
	Question,
	SoldierRank,
	Mission,
	MissionClear,
	Artifact,
	RunBegin,
	GameMain,
	GameChange,
	GameResult,
	GameClear,
	GameContinue,
	Pause,
	Teach,
	GameTokenMessage,
	GameToken,
	/// <summary>
	/// MAX is 38, the count of screens.
	/// </summary>
	MAX
}

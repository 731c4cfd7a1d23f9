/*
 * The messages pushed through LevelManager.PushOperationID. Each is a struct whose ID is fixed by
 * its type, so even default(FGameExit) reports GameExit.
 */
namespace GameMessaging
{
	public struct FGameExit : IMessage
	{
		public eMessageType ID { get { return eMessageType.GameExit; } }
	}

	public struct FGamePause : IMessage
	{
		public bool bPause;

		public FGamePause(bool bPause)
		{
			this.bPause = bPause;
		}

		public eMessageType ID { get { return eMessageType.GamePause; } }
	}

	public struct FGotoLevel : IMessage
	{
		public eGameLevel LevelID;

		public FGotoLevel(eGameLevel LevelID)
		{
			this.LevelID = LevelID;
		}

		public eMessageType ID { get { return eMessageType.GotoLevel; } }
	}

	public struct FUiActive : IMessage
	{
		public eUiID uiID;
		public bool bActive;

		public FUiActive(eUiID uiID, bool bActive)
		{
			this.uiID = uiID;
			this.bActive = bActive;
		}

		public eMessageType ID { get { return eMessageType.UiActive; } }
	}

	public struct FUiClicked : IMessage
	{
		public eUiID uiID;

		public FUiClicked(eUiID uiID)
		{
			this.uiID = uiID;
		}

		public eMessageType ID { get { return eMessageType.UiClicked; } }
	}

	public struct FGameScore : IMessage
	{
		public eGameScore ScoreID;
		public long UpScore;

		public FGameScore(eGameScore ScoreID, long UpScore)
		{
			this.ScoreID = ScoreID;
			this.UpScore = UpScore;
		}

		public eMessageType ID { get { return eMessageType.GameScore; } }
	}

	/// <summary>
	/// TargetIndex is the hero style (costume Target, 0 to 3) whose lobby hero is re-skinned.
	/// </summary>
	public struct FCostumeUpdate : IMessage
	{
		public int TargetIndex;

		public FCostumeUpdate(int TargetIndex)
		{
			this.TargetIndex = TargetIndex;
		}

		public eMessageType ID { get { return eMessageType.UpdateCostume; } }
	}
}

//--------------------------------------------------
namespace GameMessaging
{
	// 메시지는 서로의 상태변화를 위해 발송되는 응답의 신호다.
	// 더 상세하게 내용을 던지고 싶을때는 버츄얼 클래스를 구현해서 던지면 되는 방식으로 사용한다.
	public enum eMessageType
	{
		GotoLevel = 0,
		PrevLevel,
		NextLevel,
		GameLanguge,
		GameStart,
		GamePause,
		GameOver,
		GameClear,
		GameExit,
		AlertPopup,
		AlertView,
		UiActive,
		UiClicked,
		UpdateCostume,
		GameDataReset,
		GameScore,
		/// <summary>
		/// MAX is 16, one past GameScore. Values follow declaration order, so inserting a member
		/// renumbers every later one.
		/// </summary>
		MAX
	}
}

//-----------------------------------------------------------

namespace GameGlobalGeneral
{
	// 엔진 설정
	//--------------------------------------------------
	public enum eGameLanguage : uint
	{
		Korea = 0x00,
		English,
		Japan,
		China,
		/// <summary>
		/// MAX is 4, one past China; the uint base keeps every value non-negative.
		/// </summary>
		MAX
	}
}

//--------------------------------------------------

public enum eGameConfig
{
	LobbyAdsGold = 0,
	LobbyAdsDelay,
	ResultAdsGoldMultiple,
	ResultAutoAdsCount,
	DefRunHealth,
	DefRunKey,
	DefRunGold,
	DefGameContinueTime,
	DefGainBuffRating,
	DefLobbyPresentGold,
	DefLobbyPresentRetry,
	DefGainKeys,
	DefHeroRunnerFrame,
	DefRunningLastTime,
	DefGainArtifact,
	DefGainCollection,
	DefHeroRunnerPlayRate,
	DefLobbyPresentAdsMultiple,
	/// <summary>
	/// MAX is 18, one past DefLobbyPresentAdsMultiple. Each value is its position, so inserting an
	/// entry shifts every later value.
	/// </summary>
	MAX
}

/*
 * War panel refresh and receive notices, numbered 0 to 17 in declared order.
 */
namespace MU.Define
{
	public enum EM_TitansWarEventType
	{
		MatchingResultRefresh,
		TitansWarPanelRefresh,
		MyScoreRefresh,
		CrossServerRankRefresh,
		SessionListRefresh,
		HasReceiveRewardRefresh,
		MyRankChange,
		HonorInfoRefresh,
		ScoreRankRefresh,
		ReceiveReviveRefresh,
		ReceiveHonorIdRefresh,
		ReceiveKillBroadCInfo,
		ReceiveBelmezaDefInfo,
		ReceiveCrystalTowerBeBelmeza,
		ReceiveMiniMapInfo,
		ReceiveFriendsHpInfo,
		ReceiveReturnBloodCd,
		/// <summary>
		/// BigDragonDead closes the list at 17.
		/// </summary>
		BigDragonDead
	}
}

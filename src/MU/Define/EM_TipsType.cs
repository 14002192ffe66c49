/*
 * Tip kinds numbered without gaps from SysInfo at 0 to ItemGetTips at 36, with SysInfo as the
 * default.
 */
namespace MU.Define
{
	public enum EM_TipsType
	{
		SysInfo,
		SystemTips,
		SystemJianHuTips,
		SystemAchieveTips,
		SystemAddExpTips,
		SystemEnterMapTips,
		SystemPropTips,
		SystemExpTips,
		SystemNoticeTips,
		SystemEnterNeutralTips,
		SystemIconPickTips,
		SystemIconGetTips,
		SystemMajorTips,
		BossSkillWarningTips,
		TaskFinishTips,
		PlotBlack,
		AngmarCombo,
		PromotionJobComplete,
		BuyItemResultTips,
		TaskCollectTips,
		SheepSurgery,
		TaskNumTips,
		GuildLevelUpTips,
		MainUIShortCutTips,
		DialogTip,
		MainUIMagnaBagTips,
		RequireEmptyBag,
		MainUIGuardOverTips,
		SystemSPTips,
		VipOverdueTips,
		MainUIOffline,
		IdentifyReward,
		TimeBroken,
		CrossGatherTips,
		TitansAddHonorTips,
		/// <summary>
		/// QixiShakeRewardTip is 35, so ItemGetTips after it takes 36; appending at the end keeps
		/// earlier values.
		/// </summary>
		QixiShakeRewardTip,
		/// <summary>
		/// Items got, one icon per IconGetInfo of the List passed (prefab Tips/ItemGetTips).
		/// </summary>
		ItemGetTips
	}
}

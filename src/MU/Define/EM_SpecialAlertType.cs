/*
 * Alert kinds whose numbering jumps at each explicit value; every unmarked member takes the
 * previous value plus one, so the gaps and the far-off members stay fixed.
 */
namespace MU.Define
{
	public enum EM_SpecialAlertType
	{
		NONE,
		EXP,
		/// <summary>
		/// HORSE is set to 3, leaving 2 unnamed, so GEM_A becomes 4.
		/// </summary>
		HORSE = 3,
		GEM_A,
		GEM_B,
		GEM_QH,
		EQUIP,
		EQUIP_UP,
		ARROW_A,
		BAIBAODAI,
		SPIRITTREE,
		VIP,
		JIHUOMEINV,
		/// <summary>
		/// JIHUOMEINV falls on 13, so 14 has no member.
		/// </summary>
		ZHENQI_16019 = 15,
		EXP_16017,
		TASK_DAY,
		RANK,
		TASK_TAOFA,
		ZUOQIDAN,
		TAOZHUANG,
		TAOZHUANG_ZISE,
		LONGHUANG,
		ZHENQI_16020,
		EXP_16018,
		ZHENQI_16024 = 26,
		EXP_16023,
		HORSEWEAPON,
		HORSEWEAPON_UP,
		CHESTBOX_GETITEM,
		BIWUDAO,
		BIWUDAO_MOVE,
		LIANGUDAN,
		REALM,
		JSBX,
		REALM_TUPO,
		JMLB,
		HIDDENWEAPON,
		HIDDENWEAPON_UP,
		DUANGU,
		DABAO,
		GOLDRAFFLE,
		Artifact_Extract,
		First_Pay,
		Pay4Gift,
		Invest,
		BUY_PROTECT,
		GradeGift,
		OneYuan,
		ExchangeJewelry,
		OneYuanPay,
		/// <summary>
		/// OneYuanPay is 51, so 52 to 54 are left unnamed.
		/// </summary>
		Valentine = 55,
		CombinedRechargeAward,
		Magicbook,
		Recharge,
		Mooncake,
		NewMooncake,
		GroupRecharge = 65,
		BOCAKE,
		CutStone,
		NATIONALTREE,
		HORSECRIT = 72,
		MAGICBOOKCRIT,
		ConsumeRank,
		CombinedConsumeRank,
		SignlesDay = 79,
		/// <summary>
		/// This member and the next sit at 502 and 503, apart from the main run.
		/// </summary>
		TencentFirstPay = 502,
		TencentLimitBuy = 503,
		/// <summary>
		/// Numbering resumes at 82 after SignlesDay at 79; 80 and 81 stay unnamed.
		/// </summary>
		TencentYellowGift = 82,
		Christmas,
		TencentPayEveryDay,
		BreedEgg,
		DoubleAttributeJewelry,
		UserMagicSwordCard,
		BackPlayerGift1,
		HappyRock = 504,
		/// <summary>
		/// Resumes at 92 after the 504 jump, leaving 89 to 91 unnamed; JoinTeam ends at 97.
		/// </summary>
		VipTitle = 92,
		LongGuHeCheng,
		ShieldAd,
		BannerDungeon,
		GoToMap,
		JoinTeam
	}
}

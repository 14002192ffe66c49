/*
 * Holds the ring UI's localized strings as static fields, each read from Localization when the
 * type initialises and then read directly by other ring UI code, such as the condition title and
 * the success-rate text. F_Localization reloads most fields from a second set of keys, so text
 * read after it runs reflects those keys, while strings already copied elsewhere keep their old
 * value. The last four fields are not reloaded and keep their initial text.
 */
using MU.Base.Ring;
using MU.Common;

namespace MU.UI.Ring
{
	public class RingText
	{
		/// <summary>
		/// Field initialisers run once, in declaration order, before any field of the class is
		/// first read, so Localization must be able to answer by then.
		/// </summary>
		public static string v_HuoDeTiaoJian = Localization.Get("script_RingText_desc0");

		public static string v_RenLeiPianJingDuJiaCheng = Localization.Get("script_RingText_desc1");

		public static string v_AiRenPianJingDuJiaCheng = Localization.Get("script_RingText_desc2");

		public static string v_JingLingPianJingDuJiaCheng = Localization.Get("script_RingText_desc3");

		public static string v_RenLeiZhiJieQuanBuDaCheng = Localization.Get("script_RingText_desc4");

		public static string v_AiRenZhiJieQuanBuDaCheng = Localization.Get("script_RingText_desc5");

		public static string v_JingLingZhiJieQuanBuDaCheng = Localization.Get("script_RingText_desc6");

		public static string v_YuanSuGongJiWuShiFangYu = Localization.Get("script_RingText_desc7");

		public static string v_YuanSuKangXingKeYiDiDangYuanSiGongJi = Localization.Get("script_RingText_desc8");

		public static string v_ShouJiRenLeiZhiJie = Localization.Get("script_RingText_desc9");

		public static string v_ShouJiAiRenZhiJie = Localization.Get("script_RingText_desc10");

		public static string v_ShouJiJingLingZhiJie = Localization.Get("script_RingText_desc11");

		public static string v_YuanSuGongJi = Localization.Get("script_RingText_desc12");

		/// <summary>
		/// Starts with the same key as v_YuanSuGongJi, and the two only differ after F_Localization
		/// assigns each its own key.
		/// </summary>
		public static string v_YuanSuGongJi_g = Localization.Get("script_RingText_desc12");

		public static string v_YuanSuFangYu = Localization.Get("script_RingText_desc13");

		public static string v_YuanSuFangYu_g = Localization.Get("script_RingText_desc14");

		public static string v_ZanWuJiaCheng = Localization.Get("script_RingText_desc15");

		/// <summary>
		/// These three title fields share keys with the three per-race fields above, both initially
		/// and in F_Localization, so each pair holds the same text.
		/// </summary>
		public static string v_Humantitletxt = Localization.Get("script_RingText_desc1");

		public static string v_Dwarftitletxt = Localization.Get("script_RingText_desc2");

		public static string v_Geniustitletxt = Localization.Get("script_RingText_desc3");

		public static string v_DengjiDaDao = Localization.Get("script_RingText_desc16");

		public static string v_JiNengShengDao = Localization.Get("script_RingText_desc17");

		/// <summary>
		/// SkillBookItem replaces "[#s1]" in this text with the rate percentage; text without that
		/// token is shown unchanged.
		/// </summary>
		public static string v_ChengGongLvJia = Localization.Get("script_RingText_desc18");

		public static string v_JiXuShengJi = Localization.Get("script_RingText_desc19");

		/// <summary>
		/// Reassigns the fields in place, so calling it again just reloads the same keys; labels
		/// already filled from the old values are not updated by it.
		/// </summary>
		public static void F_Localization()
		{
			RingText.v_HuoDeTiaoJian = Localization.Get("design_ring_v_HuoDeTiaoJian");
			RingText.v_RenLeiPianJingDuJiaCheng = Localization.Get("design_ring_v_RenLeiPianJingDuJiaCheng");
			RingText.v_AiRenPianJingDuJiaCheng = Localization.Get("design_ring_v_AiRenPianJingDuJiaCheng");
			RingText.v_JingLingPianJingDuJiaCheng = Localization.Get("design_ring_v_JingLingPianJingDuJiaCheng");
			RingText.v_RenLeiZhiJieQuanBuDaCheng = Localization.Get("design_ring_v_RenLeiZhiJieQuanBuDaCheng");
			RingText.v_AiRenZhiJieQuanBuDaCheng = Localization.Get("design_ring_v_AiRenZhiJieQuanBuDaCheng");
			RingText.v_JingLingZhiJieQuanBuDaCheng = Localization.Get("design_ring_v_JingLingZhiJieQuanBuDaCheng");
			RingText.v_YuanSuGongJiWuShiFangYu = Localization.Get("design_ring_v_YuanSuGongJiWuShiFangYu");
			RingText.v_YuanSuKangXingKeYiDiDangYuanSiGongJi = Localization.Get("design_ring_v_YuanSuKangXingKeYiDiDangYuanSiGongJi");
			RingText.v_ShouJiRenLeiZhiJie = Localization.Get("design_ring_v_ShouJiRenLeiZhiJie");
			RingText.v_ShouJiAiRenZhiJie = Localization.Get("design_ring_v_ShouJiAiRenZhiJie");
			RingText.v_ShouJiJingLingZhiJie = Localization.Get("design_ring_v_ShouJiJingLingZhiJie");
			RingText.v_YuanSuGongJi = Localization.Get("design_ring_v_YuanSuGongJi");
			RingText.v_YuanSuGongJi_g = Localization.Get("design_ring_v_YuanSuGongJi_g");
			RingText.v_YuanSuFangYu = Localization.Get("design_ring_v_YuanSuFangYu");
			RingText.v_YuanSuFangYu_g = Localization.Get("design_ring_v_YuanSuFangYu_g");
			RingText.v_ZanWuJiaCheng = Localization.Get("design_ring_v_ZanWuJiaCheng");
			RingText.v_Humantitletxt = Localization.Get("design_ring_v_RenLeiPianJingDuJiaCheng");
			RingText.v_Dwarftitletxt = Localization.Get("design_ring_v_AiRenPianJingDuJiaCheng");
			RingText.v_Geniustitletxt = Localization.Get("design_ring_v_JingLingPianJingDuJiaCheng");
		}
	}
}

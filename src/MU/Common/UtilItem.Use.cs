using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.UI;

namespace MU.Common
{
	/// <summary>Item names by slot and type, limits, the shared item tip and the buff check before using an item.</summary>
	public static partial class UtilItem
	{
		#region names
		/// <summary>Name of an equipment slot (q_kind).</summary>
		public static string F_GetPart(int pKind)
		{
			return Localization.Get("script_UtilItem_part_" + pKind);
		}

		/// <summary>Name of an item type (q_type), the type line of non-equipment tips.</summary>
		public static string GetItemTypeName(int pType)
		{
			return Localization.Get("script_UtilItem_type_" + pType);
		}

		/// <summary>
		/// The job requirement line of an item tip ("ItemTip_Static_NeedJob" + the jobs of
		/// q_job_limit), red when the player's job does not fit; empty without a job limit.
		/// </summary>
		public static string F_GetAtrLimit(CItemBase pItem)
		{
			if (pItem == null || pItem.V_Cfg == null)
			{
				return string.Empty;
			}
			string limit = pItem.V_Cfg.q_job_limit;
			if (string.IsNullOrEmpty(limit) || limit == "0")
			{
				return string.Empty;
			}
			string line = Localization.Get("ItemTip_Static_NeedJob") + " " + UtilJob.GetJobName(limit);
			Entity.User user = BattleMgr.GetInstance().V_UserModel;
			if (user != null && !UtilJob.IsFitJob(limit, user.V_Job))
			{
				line = string.Format(Localization.Get("design_tips_color_red"), line);
			}
			return line;
		}

		/// <summary>
		/// Whether an item's description has the braced block the healing ring (Rt_ZhiYu) fills in
		/// (TipBody replaces "{…}" by the ring's heal value, or drops it without the ring).
		/// </summary>
		public static bool F_IsCureRingEffect(int pModelId)
		{
			CItem cfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfigInfo(pModelId);
			if (cfg == null || string.IsNullOrEmpty(cfg.q_describe))
			{
				return false;
			}
			int open = cfg.q_describe.IndexOf('{');
			return open >= 0 && cfg.q_describe.IndexOf('}', open + 1) > open;
		}
		#endregion

		#region tips
		/// <summary>
		/// For ids of the rune windows that are ordinary items (q_item has them): opens the shared
		/// item tip and answers true, so the rune tip is not opened; false otherwise.
		/// </summary>
		public static bool ShowCompaItemTip(int pModelId)
		{
			if (DBMgr.GetInstance().V_ItemConfigDB.GetItemConfigInfo(pModelId) == null)
			{
				return false;
			}
			UtilTip.F_ShowTip(new CPackItem(pModelId));
			return true;
		}
		#endregion

		#region shop limit
		/// <summary>
		/// A shop entry's buy limit (q_shop_limit) and what VIP levels add (q_vip_num,
		/// "vipLevel_limit;…", rising): pCnt the limit at the player's VIP level; pVipCnt and
		/// pRequired the next VIP level that raises it and the limit there (0 when none).
		/// </summary>
		public static void F_GetLimitPrice(CShop pCfg, ref int pCnt, ref int pVipCnt, ref int pRequired)
		{
			pCnt = 0;
			pVipCnt = 0;
			pRequired = 0;
			if (pCfg == null)
			{
				return;
			}
			pCnt = pCfg.q_shop_limit;
			int vip = BattleMgr.GetInstance().V_VipNetLogic.V_Model.m_VipInfo.level;
			foreach (KeyValuePair<int, int> kv in ParseIntPairs(pCfg.q_vip_num))
			{
				if (kv.Key <= vip)
				{
					pCnt = Math.Max(pCnt, kv.Value);
				}
				else if (kv.Value > pCnt && pVipCnt == 0)
				{
					pVipCnt = kv.Key;
					pRequired = kv.Value;
				}
			}
		}
		#endregion

		#region buff check
		/// <summary>
		/// Before using an item that gives buffs (q_buff, buff ids split by ';' ',' or '_'): when the
		/// player has a buff of the same conflict group (q_conflict) that is a different buff, the
		/// player confirms replacing it first; otherwise pUse runs at once.
		/// </summary>
		public static void F_CheckBuff(CItemBase pItem, Action pUse)
		{
			if (pUse == null)
			{
				return;
			}
			CBuff replaced = FindReplacedBuff(pItem);
			if (replaced == null)
			{
				pUse();
				return;
			}
			string text = string.Format(Localization.Get("script_UtilItem_buffReplace"), replaced.q_buff_name, pItem.V_Cfg.q_name);
			UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, delegate (BaseAlert view)
			{
				SystemTwoAlert alert = view as SystemTwoAlert;
				if (alert != null)
				{
					alert.F_Refresh(text, string.Empty, string.Empty, string.Empty);
				}
			}, delegate (EM_AlertType type, object[] objs)
			{
				if (objs != null && objs.Length > 0 && objs[0] is bool && (bool)objs[0])
				{
					pUse();
				}
			});
		}

		/// <summary>The player's buff an item's buff would replace, or null.</summary>
		private static CBuff FindReplacedBuff(CItemBase pItem)
		{
			if (pItem == null || pItem.V_Cfg == null || string.IsNullOrEmpty(pItem.V_Cfg.q_buff) || pItem.V_Cfg.q_buff == "0")
			{
				return null;
			}
			Entity.User user = BattleMgr.GetInstance().V_UserModel;
			if (user == null || user.V_BuffList == null || user.V_BuffList.Count == 0)
			{
				return null;
			}
			string[] ids = pItem.V_Cfg.q_buff.Split(new char[] { ';', ',', '_' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < ids.Length; i++)
			{
				int id;
				if (!int.TryParse(ids[i], out id))
				{
					continue;
				}
				CBuff buff = DBMgr.GetInstance().V_SkillConfigDB.F_GetBuffInfoById(id);
				if (buff == null || buff.q_conflict == 0)
				{
					continue;
				}
				for (int j = 0; j < user.V_BuffList.Count; j++)
				{
					CBuff has = user.V_BuffList[j] != null ? user.V_BuffList[j].V_BuffInfo : null;
					if (has != null && has.q_buff_id != buff.q_buff_id && has.q_conflict == buff.q_conflict)
					{
						return has;
					}
				}
			}
			return null;
		}
		#endregion
	}
}

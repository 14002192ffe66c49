using System.Collections.Generic;
using MU.Bag;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;

namespace MU.UI.EquipMake
{
	/// <summary>
	/// The gem inlay page of the equipment window. CheckIsEquipCanInlay (run when the window
	/// opens) works out whether a gem could be inlaid now: a worn equipment has a free socket (its
	/// socket count is q_gem_num of the q_gem_equip row for its step, part and unique level) while
	/// the bag holds a gem (an item of q_gem); the answer is kept in V_CanInlay.
	/// </summary>
	public class PanelStoneInlay : Core.Panel.BaseTabPanel
	{
		public static bool V_CanInlay;

		public static bool CheckIsEquipCanInlay()
		{
			V_CanInlay = HasGemInBag() && HasFreeSocket();
			return V_CanInlay;
		}

		/// <summary>Free sockets of an equipment: its socket count less the gems it carries.</summary>
		public static int F_GetFreeSocketNum(CEquipItem pEquip)
		{
			if (pEquip == null || pEquip.V_Cfg == null)
			{
				return 0;
			}
			CItem cfg = pEquip.V_Cfg;
			CGemEquip gemEquip = DBMgr.GetInstance().V_GemStoneDB.F_GetGemEquipInfo(cfg.q_equip_steplv, cfg.q_kind, cfg.q_set_uniquelevel);
			if (gemEquip == null)
			{
				return 0;
			}
			int free = gemEquip.q_gem_num - pEquip.V_GemInfo.Count;
			return free > 0 ? free : 0;
		}

		private static bool HasFreeSocket()
		{
			Dictionary<EM_EquWearType, CEquipItem> equips = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
			foreach (CEquipItem equip in equips.Values)
			{
				if (F_GetFreeSocketNum(equip) > 0)
				{
					return true;
				}
			}
			return false;
		}

		private static bool HasGemInBag()
		{
			Dictionary<int, CGem> gems = DBMgr.GetInstance().V_GemStoneDB.GetAllGemStone();
			foreach (CItemBase item in BagMgr.GetInstance().V_BagModel.F_GetAllPackInfo().Values)
			{
				if (item != null && gems.ContainsKey(item.V_ModelID))
				{
					return true;
				}
			}
			return false;
		}
	}
}

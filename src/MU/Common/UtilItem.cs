using System.Collections.Generic;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;

namespace MU.Common
{
	/// <summary>
	/// Item rules shared by the bag, tips, shops and configs: kind and quality of an item,
	/// its coloured name, whether the player can use or wear it, the stand-in ids for model ids
	/// the config does not know, and reward strings.
	/// </summary>
	public static partial class UtilItem
	{
		/// <summary>Model id of the gold (MONEY) item, the one the gold tips show.</summary>
		public const int MONEY_ITEM_MODELID = 100012;

		/// <summary>Number of stand-in slots: 0 fashion, 1 items, 2 runes, 3 totems, 4 soul attributes.</summary>
		private const int COMMON_ID_COUNT = 5;

		/// <summary>
		/// Stand-in model ids by slot, used where a config row is looked up for a model id the
		/// loaded config does not know (an item newer than the config): the lookup takes the
		/// stand-in's row instead of failing. Filled by InitUtilItemData.
		/// </summary>
		public static List<int> CommonItemIds = new List<int>();

		/// <summary>
		/// Attribute types counted as excellent on equipment (q_global 359, "type_kind" pairs) and on
		/// totems (q_global 835, a ';' list). Empty: the old data form, where every good attribute that
		/// is not a wash attribute counts. Filled by InitUtilItemData.
		/// </summary>
		public static List<int> V_EKeyList = new List<int>();
		public static List<int> V_TotemKeyList = new List<int>();

		/// <summary>
		/// Runs once the config is loaded, before the config DBs: every stand-in slot takes the
		/// lowest model id of q_item, so an unknown id shows as the table's first item.
		/// </summary>
		public static void InitUtilItemData()
		{
			CommonItemIds.Clear();
			InitAttrTables();
			int first = 0;
			List<CItem> items = CfgManager.GetInstance().getAllCfgItems<CItem>(CItem.TableName);
			if (items != null)
			{
				for (int i = 0; i < items.Count; i++)
				{
					if (first == 0 || items[i].q_id < first)
					{
						first = items[i].q_id;
					}
				}
			}
			if (first == 0)
			{
				Debuger.LogError("UtilItem: q_item is empty, no stand-in item ids");
				return;
			}
			for (int i = 0; i < COMMON_ID_COUNT; i++)
			{
				CommonItemIds.Add(first);
			}
		}

		/// <summary>The model id itself when the item config knows it, else the stand-in of slot pIndex.</summary>
		public static int ReplaceItemId(int pModelId, int pIndex)
		{
			if (DBMgr.GetInstance().V_ItemConfigDB.GetItemConfigInfo(pModelId) != null)
			{
				return pModelId;
			}
			if (pIndex >= 0 && pIndex < CommonItemIds.Count)
			{
				return CommonItemIds[pIndex];
			}
			return pModelId;
		}

		/// <summary>ReplaceItemId for runes (slot 2).</summary>
		public static int ReplaceRuneId(int pModelId)
		{
			return ReplaceItemId(pModelId, 2);
		}

		#region kind
		private static bool IsEquipType(int pType)
		{
			return pType == (int)EM_ItemType.Equip || pType == (int)EM_ItemType.Wing;
		}

		/// <summary>Equipment: the Equip and Wing item types (as CItemBase.V_IsEquip).</summary>
		public static bool F_IsEquip(CItem pCfg)
		{
			return pCfg != null && IsEquipType(pCfg.q_type);
		}

		public static bool F_IsEquip(CItemBase pItem)
		{
			return pItem != null && F_IsEquip(pItem.V_Cfg);
		}

		/// <summary>Whether a model id is equipment; unknown ids are not.</summary>
		public static bool GetItemIsEquip(int pModelId)
		{
			return F_IsEquip(DBMgr.GetInstance().V_ItemConfigDB.GetItemConfigInfo(pModelId));
		}

		/// <summary>Whether a model id is an artifact; unknown ids are not.</summary>
		public static bool GetItemIsArtifact(int pModelId)
		{
			CItem cfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfigInfo(pModelId);
			return cfg != null && cfg.q_type == (int)EM_ItemType.Artifact;
		}

		/// <summary>Whether an item instance is bound (bag items and equipment carry the flag).</summary>
		public static bool F_IsBind(CItemBase pItem)
		{
			CEquipItem equip = pItem as CEquipItem;
			if (equip != null)
			{
				return equip.V_IsBind != 0;
			}
			CPackItem pack = pItem as CPackItem;
			if (pack != null)
			{
				return pack.V_IsBind != 0;
			}
			return false;
		}
		#endregion

		#region quality
		/// <summary>The quality the config gives an item (EM_EquQuality); 0 for no config.</summary>
		public static int F_GetItemRealQuality(CItem pCfg)
		{
			return pCfg != null ? pCfg.q_quality_lv : 0;
		}

		/// <summary>
		/// Quality of an item instance. Equipment rises one step above its config quality for
		/// each excellent attribute it carries (a critical-hit drop adds one), up to Pink; other
		/// items keep their config quality.
		/// </summary>
		public static int F_GetEquipQualityLv(CItemBase pItem)
		{
			if (pItem == null || pItem.V_Cfg == null)
			{
				return 0;
			}
			int quality = pItem.V_Cfg.q_quality_lv;
			CEquipItem equip = pItem as CEquipItem;
			if (equip != null && equip.V_GoodAttributes != null)
			{
				quality += equip.V_GoodAttributes.Count;
			}
			return System.Math.Min(quality, (int)EM_EquQuality.Pink);
		}

		/// <summary>F_GetEquipQualityLv for an item as the server sends it.</summary>
		public static int F_GetQualityLvByItemInfo(ItemInfo pInfo)
		{
			if (pInfo == null)
			{
				return 0;
			}
			CItem cfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfigInfo(pInfo.itemModelId);
			if (cfg == null)
			{
				return 0;
			}
			int quality = cfg.q_quality_lv;
			if (F_IsEquip(cfg) && pInfo.goodAttributes != null)
			{
				quality += pInfo.goodAttributes.Count;
			}
			return System.Math.Min(quality, (int)EM_EquQuality.Pink);
		}

		/// <summary>The NGUI colour tag that opens text of a quality, e.g. "[1eff00]" for green.</summary>
		public static string F_GetItemTextColor(int pQuality)
		{
			string format = Util.GetColorStr(pQuality);
			int end = format.IndexOf("{0}");
			return end > 0 ? format.Substring(0, end) : string.Empty;
		}

		/// <summary>The colour format ("[rrggbb]{0}[-]") of an item instance's quality.</summary>
		public static string F_GetEquipNameColor(CItemBase pItem)
		{
			return Util.GetColorStr(F_GetEquipQualityLv(pItem));
		}

		/// <summary>Sprite of the icon frame of a quality; no frame for 0 or less.</summary>
		public static string F_GetItemQualitySprName(int pQuality)
		{
			return pQuality > 0 ? "quality_" + pQuality : string.Empty;
		}

		/// <summary>An item's name, in its quality colour when pColor is set.</summary>
		public static string F_GetItemName(CItemBase pItem, bool pColor)
		{
			if (pItem == null || pItem.V_Cfg == null)
			{
				return string.Empty;
			}
			return pColor ? string.Format(F_GetEquipNameColor(pItem), pItem.V_Cfg.q_name) : pItem.V_Cfg.q_name;
		}
		#endregion

		#region use
		/// <summary>Whether the player may use an item: its level reached and its job limit met.</summary>
		public static bool F_CheckCanUse(CItem pCfg)
		{
			if (pCfg == null)
			{
				return false;
			}
			Entity.User user = BattleMgr.GetInstance().V_UserModel;
			if (user == null)
			{
				return false;
			}
			return user.V_Level >= pCfg.q_level && UtilJob.IsFitJob(pCfg.q_job_limit, user.V_Job);
		}

		/// <summary>
		/// Whether the player can wear a piece of equipment (equipment, level and job met),
		/// checked without showing a tip; pCheckJob false leaves the job out.
		/// </summary>
		public static bool CanWearNotTip(CItemBase pItem, bool pCheckJob = true)
		{
			if (pItem == null || !F_IsEquip(pItem.V_Cfg))
			{
				return false;
			}
			Entity.User user = BattleMgr.GetInstance().V_UserModel;
			if (user == null || user.V_Level < pItem.V_Cfg.q_level)
			{
				return false;
			}
			return !pCheckJob || UtilJob.IsFitJob(pItem.V_Cfg.q_job_limit, user.V_Job);
		}

		/// <summary>
		/// Items of a reward/cost string: entries "id_num_bind_job" split by pSeparator; with
		/// pFilterJob, entries whose job limit the player does not meet are left out.
		/// </summary>
		public static ItemDatas ParseItemDatas(string pStr, bool pFilterJob, char pSeparator)
		{
			ItemDatas datas = new ItemDatas();
			if (string.IsNullOrEmpty(pStr))
			{
				return datas;
			}
			string[] parts = pStr.Split(new char[] { pSeparator }, System.StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < parts.Length; i++)
			{
				ItemData data = ItemData.Parse(parts[i].Trim());
				if (pFilterJob && !data.IsFitJob)
				{
					continue;
				}
				datas.V_datas.Add(data);
			}
			return datas;
		}
		#endregion
	}
}

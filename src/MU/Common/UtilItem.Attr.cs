using System;
using System.Collections.Generic;
using MU.Data.Config;
using MU.Define;

namespace MU.Common
{
	/// <summary>
	/// Attribute tables and attribute text: the names of attributes, which ones show as
	/// percentages, the excellent (卓越) and wash (洗练) attribute types, and "id_value" lists as
	/// tip text. Values of percentage attributes are hundredths of a percent (1250 is 12.5%).
	/// </summary>
	public static partial class UtilItem
	{
		/// <summary>q_global rows: equipment good attributes with their scores ("type_score;…", as CEquipItem.V_GoodAttrsScroeDict) and totem ones ("type;…").</summary>
		private const int GLOBAL_EQUIP_EXCELLENT = 359;
		private const int GLOBAL_TOTEM_EXCELLENT = 835;

		/// <summary>Text colours of attribute lines.</summary>
		public const string COLOR_GREEN = "[1eff00]";
		public const string COLOR_GREY = "[a8a8a8]";
		public const string COLOR_WHITE = "[fffffe]";
		public const string COLOR_ORANGE = "[ff9000]";
		public const string COLOR_END = "[-]";

		/// <summary>
		/// Wash attributes by type (q_refine_attribute q_type): { name (q_name), "1" when the value
		/// is a percentage (its shown range q_value_range has a '%'), else "0" }.
		/// </summary>
		public static Dictionary<int, string[]> V_WashTxts = new Dictionary<int, string[]>();

		/// <summary>Suit attributes (every type in a q_suit_new tier): { name, "1" percentage / "0" }.</summary>
		public static Dictionary<int, string[]> V_SuitTxts = new Dictionary<int, string[]>();

		/// <summary>Names of the attributes talisman strengthening gives (types in q_talisman_strength).</summary>
		public static Dictionary<int, string> V_TalismanStrengthTxts = new Dictionary<int, string>();

		/// <summary>Talisman attribute types 72 and 73 are the suit percentage bonuses (PanelTalisman).</summary>
		private const int TALISMAN_PERCENT_MIN = 72;
		private const int TALISMAN_PERCENT_MAX = 73;

		#region tables
		/// <summary>Builds the attribute tables from the loaded config (part of InitUtilItemData).</summary>
		private static void InitAttrTables()
		{
			CfgManager cfg = CfgManager.GetInstance();

			V_EKeyList.Clear();
			CGlobal equipGlobal = cfg.getCfgItemByKey<CGlobal>(CGlobal.TableName, GLOBAL_EQUIP_EXCELLENT);
			if (equipGlobal != null)
			{
				foreach (KeyValuePair<int, int> kv in ParseIntPairs(equipGlobal.q_string_value))
				{
					V_EKeyList.Add(kv.Key);
				}
			}

			V_TotemKeyList.Clear();
			CGlobal totemGlobal = cfg.getCfgItemByKey<CGlobal>(CGlobal.TableName, GLOBAL_TOTEM_EXCELLENT);
			if (totemGlobal != null && !string.IsNullOrEmpty(totemGlobal.q_string_value))
			{
				string[] ids = totemGlobal.q_string_value.Split(';');
				for (int i = 0; i < ids.Length; i++)
				{
					int id;
					if (int.TryParse(ids[i].Trim(), out id) && !V_TotemKeyList.Contains(id))
					{
						V_TotemKeyList.Add(id);
					}
				}
			}

			V_WashTxts.Clear();
			List<CRefineAttribute> washRows = cfg.getAllCfgItems<CRefineAttribute>(CRefineAttribute.TableName);
			if (washRows != null)
			{
				for (int i = 0; i < washRows.Count; i++)
				{
					CRefineAttribute row = washRows[i];
					if (row == null || V_WashTxts.ContainsKey(row.q_type))
					{
						continue;
					}
					string range = row.q_value_range ?? string.Empty;
					V_WashTxts[row.q_type] = new string[] { row.q_name ?? string.Empty, range.Contains("%") ? "1" : "0" };
				}
			}

			V_SuitTxts.Clear();
			List<CSuitNew> suits = cfg.getAllCfgItems<CSuitNew>(CSuitNew.TableName);
			if (suits != null)
			{
				for (int i = 0; i < suits.Count; i++)
				{
					if (suits[i] == null)
					{
						continue;
					}
					foreach (KeyValuePair<int, Dictionary<int, int>> tier in ParseSuitTiers(suits[i].q_attribute))
					{
						foreach (int type in tier.Value.Keys)
						{
							if (!V_SuitTxts.ContainsKey(type))
							{
								V_SuitTxts[type] = new string[] { F_GetPropertyName(type), F_IsPercentProperty(type) ? "1" : "0" };
							}
						}
					}
				}
			}

			V_TalismanStrengthTxts.Clear();
			List<CTalismanStrength> strengths = cfg.getAllCfgItems<CTalismanStrength>(CTalismanStrength.TableName);
			if (strengths != null)
			{
				for (int i = 0; i < strengths.Count; i++)
				{
					if (strengths[i] == null)
					{
						continue;
					}
					foreach (int type in ParseIntPairs(strengths[i].q_attribute).Keys)
					{
						if (!V_TalismanStrengthTxts.ContainsKey(type))
						{
							V_TalismanStrengthTxts[type] = F_GetPropertyName(type);
						}
					}
				}
			}
		}

		/// <summary>
		/// "a_b;c_d" as a → b, in order (a repeated key keeps its last value); entries without two
		/// numbers are left out. Null or empty gives an empty dictionary.
		/// </summary>
		public static Dictionary<int, int> ParseIntPairs(string pStr)
		{
			Dictionary<int, int> dic = new Dictionary<int, int>();
			if (string.IsNullOrEmpty(pStr))
			{
				return dic;
			}
			string[] entries = pStr.Split(new char[] { ';', '|', ',' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < entries.Length; i++)
			{
				string[] kv = entries[i].Split('_');
				int key, value;
				if (kv.Length >= 2 && int.TryParse(kv[0].Trim(), out key) && int.TryParse(kv[1].Trim(), out value))
				{
					dic[key] = value;
				}
			}
			return dic;
		}

		/// <summary>
		/// Tiers of a suit's q_attribute, "pieces:type_value|type_value;pieces:…", as pieces →
		/// attributes, in the order written.
		/// </summary>
		public static List<KeyValuePair<int, Dictionary<int, int>>> ParseSuitTiers(string pStr)
		{
			List<KeyValuePair<int, Dictionary<int, int>>> tiers = new List<KeyValuePair<int, Dictionary<int, int>>>();
			if (string.IsNullOrEmpty(pStr))
			{
				return tiers;
			}
			string[] parts = pStr.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < parts.Length; i++)
			{
				string[] tier = parts[i].Split(':');
				int pieces;
				if (tier.Length > 1 && int.TryParse(tier[0].Trim(), out pieces))
				{
					tiers.Add(new KeyValuePair<int, Dictionary<int, int>>(pieces, ParseIntPairs(tier[1])));
				}
			}
			return tiers;
		}
		#endregion

		#region names and values
		/// <summary>
		/// The shown name of an attribute type: its localized property name ("Property_" + the
		/// EM_Property name, Util.F_GetSpDesc), else the wash table's q_name, else the key.
		/// </summary>
		public static string F_GetPropertyName(int pType)
		{
			string key = Util.F_GetSpDesc(pType);
			if (Localization.Exists(key))
			{
				return Localization.Get(key);
			}
			string[] wash;
			if (V_WashTxts.TryGetValue(pType, out wash) && !string.IsNullOrEmpty(wash[0]))
			{
				return wash[0];
			}
			return key;
		}

		/// <summary>
		/// Whether an attribute's value is a percentage (hundredths of a percent): marked so in the
		/// wash table, or a rate by its EM_Property name (…PERCENT, …_RATE).
		/// </summary>
		public static bool F_IsPercentProperty(int pType)
		{
			string[] wash;
			if (V_WashTxts.TryGetValue(pType, out wash))
			{
				return wash.Length > 1 && wash[1] == "1";
			}
			if (!Enum.IsDefined(typeof(EM_Property), pType))
			{
				return false;
			}
			string name = ((EM_Property)pType).ToString();
			return name.EndsWith("PERCENT") || name.EndsWith("_RATE");
		}

		/// <summary>A value as shown: percentages as "12.5%" (value / 100), others as the number.</summary>
		public static string F_GetPropertyValue(int pType, int pValue)
		{
			if (F_IsPercentProperty(pType))
			{
				return (pValue / 100f).ToString("0.##") + "%";
			}
			return pValue.ToString();
		}

		/// <summary>One attribute as "name value", or "name +value" with pPlus.</summary>
		public static string F_GetCommonOneAttr(int pType, int pValue, bool pPlus = false)
		{
			return F_GetPropertyName(pType) + (pPlus ? " +" : " ") + F_GetPropertyValue(pType, pValue);
		}

		/// <summary>
		/// An attribute list "type_value;type_value" as lines "name +value". pStyle 0: plain;
		/// 1: the value green; 2: the whole line green (rolled / excellent attributes).
		/// </summary>
		public static string F_GetCommonAttr(string pAttrs, int pStyle = 0)
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<int, int> kv in ParseIntPairs(pAttrs))
			{
				lines.Add(FormatAttrLine(kv.Key, kv.Value, pStyle));
			}
			return string.Join("\n", lines.ToArray());
		}

		private static string FormatAttrLine(int pType, int pValue, int pStyle)
		{
			string name = F_GetPropertyName(pType);
			string value = "+" + F_GetPropertyValue(pType, pValue);
			switch (pStyle)
			{
				case 1: return name + " " + COLOR_GREEN + value + COLOR_END;
				case 2: return COLOR_GREEN + name + " " + value + COLOR_END;
			}
			return name + " " + value;
		}

		/// <summary>
		/// One talisman attribute: "name" + pValuePrefix + "+value", the colour the prefix opens
		/// closed after the value. Types 72 and 73 (suit bonuses) are percentages.
		/// </summary>
		public static string GetTalismanAttribute(int pType, int pValue, string pValuePrefix)
		{
			string value;
			if (pType >= TALISMAN_PERCENT_MIN && pType <= TALISMAN_PERCENT_MAX)
			{
				value = (pValue / 100f).ToString("0.##") + "%";
			}
			else
			{
				value = F_GetPropertyValue(pType, pValue);
			}
			string prefix = pValuePrefix ?? string.Empty;
			return F_GetPropertyName(pType) + prefix + "+" + value + (prefix.Contains("[") ? COLOR_END : string.Empty);
		}
		#endregion

		#region excellent, star and wash attributes
		/// <summary>The kind of an excellent attribute: "1" a plain value, "2" a percentage.</summary>
		public static string F_GetZhuoyueType(int pType)
		{
			return F_IsPercentProperty(pType) ? "2" : "1";
		}

		/// <summary>Star count → score of an item's q_stars_score ("stars_score;…").</summary>
		public static Dictionary<int, int> F_GetStarDict(string pStarsScore)
		{
			return ParseIntPairs(pStarsScore);
		}

		/// <summary>Attribute type → score weight (per 10000 of the value) of q_remarkable_score / q_special_score.</summary>
		public static Dictionary<int, int> F_GetGreatDict(string pRemarkableScore)
		{
			return ParseIntPairs(pRemarkableScore);
		}

		/// <summary>
		/// The excellent attribute types among an item's good attributes: those in V_EKeyList, or,
		/// when the list is empty (old data), every one that is not a wash attribute.
		/// </summary>
		public static List<int> F_GetExcellenceKeyList(Dictionary<int, int> pGoodAttrs)
		{
			List<int> keys = new List<int>();
			if (pGoodAttrs == null)
			{
				return keys;
			}
			foreach (int type in pGoodAttrs.Keys)
			{
				if (V_EKeyList.Count > 0 ? V_EKeyList.Contains(type) : !V_WashTxts.ContainsKey(type))
				{
					keys.Add(type);
				}
			}
			return keys;
		}

		/// <summary>The wash attributes of an item: its good attributes whose type is in V_WashTxts.</summary>
		public static Dictionary<int, int> F_GetWashAttrs(MU.Property.CEquipItem pItem)
		{
			Dictionary<int, int> attrs = new Dictionary<int, int>();
			if (pItem == null || pItem.V_GoodAttributes == null)
			{
				return attrs;
			}
			foreach (KeyValuePair<int, int> kv in pItem.V_GoodAttributes)
			{
				if (V_WashTxts.ContainsKey(kv.Key))
				{
					attrs[kv.Key] = kv.Value;
				}
			}
			return attrs;
		}

		/// <summary>
		/// The value a new-refine roll gives: the slot's q_attrmax scaled by the stored roll, where
		/// 10000 is full (q_attrmax 400, roll 2500 → 100). 0 without the roll or its config.
		/// </summary>
		public static float GetNewRefineProperty(MU.Property.CEquipItem pItem, int pAttr)
		{
			int roll;
			if (pItem == null || pItem.V_Cfg == null || !pItem.V_NewRefineProperty.TryGetValue(pAttr, out roll))
			{
				return 0f;
			}
			CRefineAttr cfg = MU.Manager.DBMgr.GetInstance().V_ItemConfigDB.F_GetNewRefineAttrId(pItem.V_Cfg.q_kind, pAttr);
			return cfg == null ? 0f : cfg.q_attrmax * (roll / 10000f);
		}
		#endregion
	}
}

using System.Collections.Generic;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;

namespace MU.Common
{
	/// <summary>
	/// Equipment tip text: base, strength and upgrade attributes, excellent / wash / forge
	/// attributes, wings, suits, totems and talisman suits.
	/// </summary>
	public static partial class UtilItem
	{
		#region base, strength, upgrade
		/// <summary>The attributes a strength row (q_item_strength) adds, by EM_Property, non-zero only.</summary>
		public static Dictionary<int, int> F_GetStrengthAttrs(CItemStrength pCfg)
		{
			Dictionary<int, int> attrs = new Dictionary<int, int>();
			if (pCfg == null)
			{
				return attrs;
			}
			AddNonZero(attrs, EM_Property.PHYSIC_ATTACKLOWER, pCfg.q_min_physicattack);
			AddNonZero(attrs, EM_Property.PHYSIC_ATTACKUPPER, pCfg.q_max_physicattack);
			AddNonZero(attrs, EM_Property.MAGIC_ATTACKLOWER, pCfg.q_min_magicattack);
			AddNonZero(attrs, EM_Property.MAGIC_ATTACKUPPER, pCfg.q_max_magicattack);
			AddNonZero(attrs, EM_Property.PHYSIC_ATTACKPERCENT, pCfg.q_physicattack_Percent);
			AddNonZero(attrs, EM_Property.MAGIC_ATTACKPERCENT, pCfg.q_magicattack_Percent);
			AddNonZero(attrs, EM_Property.DEFENSE, pCfg.q_defence);
			AddNonZero(attrs, EM_Property.MAXHP, pCfg.q_max_hp);
			AddNonZero(attrs, EM_Property.MAXMP, pCfg.q_max_mp);
			AddNonZero(attrs, EM_Property.MAXSP, pCfg.q_max_sp);
			AddNonZero(attrs, EM_Property.DODGE, pCfg.q_dodge);
			AddNonZero(attrs, EM_Property.HIT, pCfg.q_hit);
			AddNonZero(attrs, EM_Property.ATTACKSPEED, pCfg.q_attackspeed);
			AddNonZero(attrs, EM_Property.SPEED, pCfg.q_speed);
			AddNonZero(attrs, EM_Property.ADD_INJURE, pCfg.q_add_injure);
			AddNonZero(attrs, EM_Property.REDUCE_INJURE, pCfg.q_reduce_injure);
			return attrs;
		}

		private static void AddNonZero(Dictionary<int, int> pAttrs, EM_Property pType, int pValue)
		{
			if (pValue != 0)
			{
				pAttrs[(int)pType] = pValue;
			}
		}

		/// <summary>
		/// "name_value;name_value" display pairs (q_equipshow_value, the part before '#') as lines
		/// "name value"; a name that is an attribute type is shown by its name, its value taken from
		/// pValues when that has the type.
		/// </summary>
		private static List<string> ShowValueLines(string pShow, Dictionary<int, int> pValues)
		{
			List<string> lines = new List<string>();
			if (string.IsNullOrEmpty(pShow))
			{
				return lines;
			}
			string[] entries = pShow.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < entries.Length; i++)
			{
				string[] nv = entries[i].Split('_');
				int type;
				if (int.TryParse(nv[0], out type))
				{
					int value = 0;
					if (pValues != null && pValues.ContainsKey(type))
					{
						value = pValues[type];
					}
					else if (nv.Length > 1)
					{
						int.TryParse(nv[1], out value);
					}
					lines.Add(F_GetPropertyName(type) + " " + F_GetPropertyValue(type, value));
				}
				else
				{
					lines.Add(nv.Length > 1 ? nv[0] + " " + nv[1] : nv[0]);
				}
			}
			return lines;
		}

		private static string ShowValueBase(string pShow)
		{
			if (string.IsNullOrEmpty(pShow))
			{
				return string.Empty;
			}
			int sharp = pShow.IndexOf('#');
			return sharp >= 0 ? pShow.Substring(0, sharp) : pShow;
		}

		/// <summary>
		/// An equipment's base attributes (q_equipshow_value before '#'), then what its strength
		/// level adds (q_item_strength), each "name (+value)" in green (ItemTip_Common_Strength).
		/// </summary>
		public static string F_GetItemBase(CEquipItem pItem)
		{
			if (pItem == null || pItem.V_Cfg == null)
			{
				return string.Empty;
			}
			List<string> lines = ShowValueLines(ShowValueBase(pItem.V_Cfg.q_equipshow_value), null);
			if (pItem.V_StrengLv > 0)
			{
				foreach (KeyValuePair<int, int> kv in F_GetStrengthAttrs(pItem.V_StrengthCfg))
				{
					lines.Add(F_GetPropertyName(kv.Key) + " " + string.Format(Localization.Get("ItemTip_Common_Strength"), F_GetPropertyValue(kv.Key, kv.Value)));
				}
			}
			return string.Join("\n", lines.ToArray());
		}

		/// <summary>
		/// The upgrade (升级) line of an equipment: its upgrade level when it has one and the
		/// upgrade table has the row (q_item_add_attribute carries no attribute columns).
		/// </summary>
		public static string F_GetItemAdd(CEquipItem pItem)
		{
			if (pItem == null || pItem.V_AddLv <= 0 || pItem.V_AddCfg == null)
			{
				return string.Empty;
			}
			return string.Format(Localization.Get("script_UtilItem_addLv"), pItem.V_AddLv);
		}

		/// <summary>
		/// What the next strength level changes: per attribute "name now [green](+gain)[-]";
		/// empty at the top level (no next row).
		/// </summary>
		public static string F_GetEquipNextStrengthTxt(CEquipItem pItem)
		{
			if (pItem == null || pItem.V_Cfg == null)
			{
				return string.Empty;
			}
			CItemStrength next = pItem.V_NextStrengthCfg;
			if (next == null)
			{
				return string.Empty;
			}
			Dictionary<int, int> cur = pItem.V_StrengLv > 0 ? F_GetStrengthAttrs(pItem.V_StrengthCfg) : new Dictionary<int, int>();
			List<string> lines = new List<string>();
			foreach (KeyValuePair<int, int> kv in F_GetStrengthAttrs(next))
			{
				int now;
				cur.TryGetValue(kv.Key, out now);
				int gain = kv.Value - now;
				lines.Add(F_GetPropertyName(kv.Key) + " " + F_GetPropertyValue(kv.Key, now)
					+ (gain != 0 ? " " + COLOR_GREEN + "(+" + F_GetPropertyValue(kv.Key, gain) + ")" + COLOR_END : string.Empty));
			}
			return string.Join("\n", lines.ToArray());
		}
		#endregion

		#region excellent, wash, forge
		/// <summary>
		/// The rolled attributes of an equipment outside its wash attributes: the excellent ones
		/// (green), then the others (blue, the extra attributes when V_EKeyList names the excellent).
		/// </summary>
		public static string F_GetExcellenceAndExtra(CEquipItem pItem)
		{
			if (pItem == null || pItem.V_GoodAttributes == null)
			{
				return string.Empty;
			}
			List<int> excellent = F_GetExcellenceKeyList(pItem.V_GoodAttributes);
			List<string> lines = new List<string>();
			List<string> extra = new List<string>();
			foreach (KeyValuePair<int, int> kv in pItem.V_GoodAttributes)
			{
				if (V_WashTxts.ContainsKey(kv.Key))
				{
					continue;
				}
				if (excellent.Contains(kv.Key))
				{
					lines.Add(COLOR_GREEN + F_GetCommonOneAttr(kv.Key, kv.Value, true) + COLOR_END);
				}
				else
				{
					extra.Add("[00c0ff]" + F_GetCommonOneAttr(kv.Key, kv.Value, true) + COLOR_END);
				}
			}
			lines.AddRange(extra);
			return string.Join("\n", lines.ToArray());
		}

		/// <summary>
		/// How many excellent attributes an unowned item of a unique level rolls, as shown in the
		/// preview: unique level 1 is the plain grade, each level above adds one.
		/// </summary>
		public static string F_GetShowItemExcellence(int pUniqueLevel)
		{
			return string.Format(Localization.Get("script_UtilItem_excellenceCnt"), System.Math.Max(pUniqueLevel - 1, 0));
		}

		/// <summary>How many excellent attributes a totem of a unique level rolls (one a level).</summary>
		public static string F_GetShowTotemExcellence(int pUniqueLevel)
		{
			return string.Format(Localization.Get("script_UtilItem_excellenceCnt"), System.Math.Max(pUniqueLevel, 0));
		}

		/// <summary>
		/// Wash attribute lines, each in the colour of its quality (q_refine_attribute by value),
		/// followed by the quality's value range.
		/// </summary>
		public static string F_GetWash(CEquipItem pItem)
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<int, int> kv in F_GetWashAttrs(pItem))
			{
				CRefineAttribute cfg = DBMgr.GetInstance().V_ItemConfigDB.F_GetRefineAttribute(kv.Key, kv.Value);
				string color = cfg != null ? F_GetItemTextColor(cfg.q_quality) : string.Empty;
				string line = F_GetCommonOneAttr(kv.Key, kv.Value, true);
				lines.Add(string.IsNullOrEmpty(color) ? line : color + line + COLOR_END);
				if (cfg != null && !string.IsNullOrEmpty(cfg.q_value_range))
				{
					lines[lines.Count - 1] += cfg.q_value_range;
				}
			}
			return string.Join("\n", lines.ToArray());
		}

		/// <summary>
		/// The forge (熔铸) values that raise an equipment's score, each per 10000 of its base score:
		/// the q_base_up of its q_equip_soul row, when forged.
		/// </summary>
		public static List<int> F_GetForgeAttrs(CEquipItem pItem)
		{
			List<int> values = new List<int>();
			if (pItem == null || pItem.V_ForgeID <= 0)
			{
				return values;
			}
			int baseUp = DBMgr.GetInstance().V_ItemConfigDB.F_GetForgeBaseAttrById(pItem.V_ForgeID);
			if (baseUp > 0)
			{
				values.Add(baseUp);
			}
			return values;
		}

		/// <summary>
		/// Forge lines: the base raise (q_base_up in hundredths of a percent), then each special
		/// property ("name_value" of q_equip_soul_special, shown as ForgeSpecialPropertyItem does).
		/// </summary>
		public static string F_GetForge(CEquipItem pItem)
		{
			List<string> lines = new List<string>();
			if (pItem == null)
			{
				return string.Empty;
			}
			foreach (int baseUp in F_GetForgeAttrs(pItem))
			{
				lines.Add(string.Format(Localization.Get("script_UtilItem_forgeBase"), string.Format("{0:#0.0}%", baseUp / 100f)));
			}
			List<int> specials = pItem.V_ForgeSpecialProperties;
			for (int i = 0; specials != null && i < specials.Count; i++)
			{
				string attr = DBMgr.GetInstance().V_ItemConfigDB.F_GetForgeSpecialAttrById(specials[i]);
				if (string.IsNullOrEmpty(attr))
				{
					continue;
				}
				int split = attr.LastIndexOf('_');
				float value;
				if (split > 0 && float.TryParse(attr.Substring(split + 1), out value))
				{
					lines.Add(COLOR_ORANGE + Localization.Get("design_forge_attribute_" + attr.Substring(0, split)) + string.Format("{0:#0.0}%", value / 100) + COLOR_END);
				}
			}
			return string.Join("\n", lines.ToArray());
		}
		#endregion

		#region wings
		/// <summary>
		/// A wing's base lines (q_equipshow_value before '#'), each on a new line; an attribute type
		/// the wing rolled (pAttrs) shows the rolled value.
		/// </summary>
		public static string F_GetWingAttrBase(Dictionary<int, int> pAttrs, string pBaseShow)
		{
			List<string> lines = ShowValueLines(pBaseShow, pAttrs);
			return lines.Count == 0 ? string.Empty : "\n" + string.Join("\n", lines.ToArray());
		}

		/// <summary>
		/// A wing's excellent attributes, green. (Its q_value is the buff text the base section
		/// already shows, so only the rolled attributes are listed here.)
		/// </summary>
		public static string F_GetWingExcellence(Dictionary<int, int> pGoodAttrs, string pCfgValue)
		{
			List<string> lines = new List<string>();
			foreach (int type in F_GetExcellenceKeyList(pGoodAttrs))
			{
				lines.Add(COLOR_GREEN + F_GetCommonOneAttr(type, pGoodAttrs[type], true) + COLOR_END);
			}
			return string.Join("\n", lines.ToArray());
		}
		#endregion

		#region suits
		/// <summary>Whether an item carries a suit (an equipment with an epic or legend suit id).</summary>
		public static bool F_IsSuitItem(CItemBase pItem)
		{
			CEquipItem equip = pItem as CEquipItem;
			return equip != null && equip.V_HasSuitId;
		}

		/// <summary>Worn pieces of the player whose suit of the type is pSuitId.</summary>
		public static int GetSuitCount(EM_EquipSuitType pType, int pSuitId)
		{
			Entity.User user = BattleMgr.GetInstance().V_UserModel;
			if (user == null)
			{
				return 0;
			}
			int cnt = 0;
			foreach (CEquipItem item in user.GetAllEquips().Values)
			{
				if (item != null && item.F_GetSuitId(pType) == pSuitId)
				{
					cnt++;
				}
			}
			return cnt;
		}

		/// <summary>
		/// The tiers of a suit (q_suit_new q_attribute), one line each: "(n pieces) attributes".
		/// pColor: tiers the worn pieces reach green, the rest grey — pieces counted in pEquips (the
		/// worn set the tip shows) or the player's; without colour all white. pAttrOnly leaves the
		/// piece count out. A list that follows a header (no pEquips) starts on a new line.
		/// </summary>
		public static string F_GetSuitInfo(int pSuitId, Dictionary<EM_EquWearType, CEquipItem> pEquips = null, bool pColor = true, bool pAttrOnly = false)
		{
			CSuitNew cfg = DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo(pSuitId);
			if (cfg == null)
			{
				return string.Empty;
			}
			int worn = 0;
			if (pColor)
			{
				Dictionary<EM_EquWearType, CEquipItem> equips = pEquips;
				if (equips == null && BattleMgr.GetInstance().V_UserModel != null)
				{
					equips = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
				}
				if (equips != null)
				{
					foreach (CEquipItem item in equips.Values)
					{
						if (item != null && item.V_CurMaxSuitId == pSuitId)
						{
							worn++;
						}
					}
				}
			}
			List<string> lines = new List<string>();
			foreach (KeyValuePair<int, Dictionary<int, int>> tier in ParseSuitTiers(cfg.q_attribute))
			{
				List<string> attrs = new List<string>();
				foreach (KeyValuePair<int, int> kv in tier.Value)
				{
					attrs.Add(SuitAttrText(kv.Key, kv.Value));
				}
				string line = string.Join(" ", attrs.ToArray());
				if (!pAttrOnly)
				{
					line = string.Format(Localization.Get("suit_Count"), tier.Key) + " " + line;
				}
				if (pColor)
				{
					line = (worn >= tier.Key ? COLOR_GREEN : COLOR_GREY) + line + COLOR_END;
				}
				else
				{
					line = COLOR_WHITE + line + COLOR_END;
				}
				lines.Add(line);
			}
			string text = string.Join("\n", lines.ToArray());
			return (pEquips == null && text.Length > 0) ? "\n" + text : text;
		}

		/// <summary>A suit attribute as SuitAttrItemView shows it: "name +value", type "1" as a percentage.</summary>
		private static string SuitAttrText(int pType, int pValue)
		{
			string[] txt;
			if (V_SuitTxts.TryGetValue(pType, out txt))
			{
				string value = txt.Length > 1 && txt[1] == "1" ? string.Format("{0:#0.0}%", pValue / 10 / 10f) : pValue.ToString();
				return txt[0] + " +" + value;
			}
			return F_GetCommonOneAttr(pType, pValue, true);
		}
		#endregion

		#region totems
		/// <summary>A totem's rolled attributes "type_value;…" — the same lines as F_GetCommonAttr.</summary>
		public static string F_GetTotemCommonAttr(string pAttrs, int pStyle = 0)
		{
			return F_GetCommonAttr(pAttrs, pStyle);
		}

		/// <summary>One totem attribute "name +value", with what its worn equipment adds in green.</summary>
		public static string F_GetTotemShowAttr(int pType, int pValue, int pAdd)
		{
			string line = F_GetCommonOneAttr(pType, pValue, true);
			if (pAdd > 0)
			{
				line += " " + COLOR_GREEN + "(+" + F_GetPropertyValue(pType, pAdd) + ")" + COLOR_END;
			}
			return line;
		}

		/// <summary>
		/// Totem equipment attribute lines: each type of pFirst (then those only pSecond has)
		/// "name +first" and pSecond's value through pFormat. pPreview (strength preview, pSecond
		/// the next level): every line shows the second value, 0 when the next level lacks it;
		/// otherwise (base + strength) only a positive second value is shown.
		/// </summary>
		public static string F_GetTotemStrengthPreviewAttr(Dictionary<int, int> pFirst, Dictionary<int, int> pSecond, string pFormat, bool pPreview)
		{
			List<int> types = new List<int>();
			if (pFirst != null)
			{
				types.AddRange(pFirst.Keys);
			}
			if (pSecond != null)
			{
				foreach (int type in pSecond.Keys)
				{
					if (!types.Contains(type))
					{
						types.Add(type);
					}
				}
			}
			List<string> lines = new List<string>();
			for (int i = 0; i < types.Count; i++)
			{
				int first = 0, second = 0;
				if (pFirst != null)
				{
					pFirst.TryGetValue(types[i], out first);
				}
				if (pSecond != null)
				{
					pSecond.TryGetValue(types[i], out second);
				}
				string line = F_GetCommonOneAttr(types[i], first, true);
				if ((pPreview || second > 0) && !string.IsNullOrEmpty(pFormat))
				{
					line += " " + string.Format(pFormat, F_GetPropertyValue(types[i], second));
				}
				lines.Add(line);
			}
			return string.Join("\n", lines.ToArray());
		}
		#endregion

		#region talisman suits
		/// <summary>
		/// Attributes of each level of a talisman suit (q_talisman_coordinates): q_attribute level i
		/// "points:type_value|…" and q_attribute_show level i "x_kind_value" (kind 1 → type 72, else 73,
		/// as PanelTalisman adds them). Levels below pLv are reached.
		/// </summary>
		private static List<KeyValuePair<int, Dictionary<int, int>>> TalismanSuitLevels(CTalismanCoordinates pCfg)
		{
			List<KeyValuePair<int, Dictionary<int, int>>> levels = new List<KeyValuePair<int, Dictionary<int, int>>>();
			if (pCfg == null)
			{
				return levels;
			}
			string[] attrs = string.IsNullOrEmpty(pCfg.q_attribute) ? new string[0] : pCfg.q_attribute.Split(';');
			string[] shows = string.IsNullOrEmpty(pCfg.q_attribute_show) ? new string[0] : pCfg.q_attribute_show.Split(';');
			int count = System.Math.Max(attrs.Length, shows.Length);
			for (int i = 0; i < count; i++)
			{
				int points = 0;
				Dictionary<int, int> dic = new Dictionary<int, int>();
				if (i < attrs.Length)
				{
					string[] parts = attrs[i].Split(':');
					if (parts.Length == 2)
					{
						int.TryParse(parts[0], out points);
						foreach (KeyValuePair<int, int> kv in ParseIntPairs(parts[1]))
						{
							dic[kv.Key] = kv.Value;
						}
					}
				}
				if (i < shows.Length)
				{
					string[] sub = shows[i].Split('_');
					int kind, value;
					if (sub.Length == 3 && int.TryParse(sub[1], out kind) && int.TryParse(sub[2], out value))
					{
						int type = kind == 1 ? TALISMAN_PERCENT_MIN : TALISMAN_PERCENT_MAX;
						int old;
						dic.TryGetValue(type, out old);
						dic[type] = old + value;
					}
				}
				levels.Add(new KeyValuePair<int, Dictionary<int, int>>(points, dic));
			}
			return levels;
		}

		private static string TalismanSuitText(CTalismanCoordinates pCfg, int pLv, bool pHeader)
		{
			List<string> lines = new List<string>();
			List<KeyValuePair<int, Dictionary<int, int>>> levels = TalismanSuitLevels(pCfg);
			for (int i = 0; i < levels.Count; i++)
			{
				string color = i < pLv ? COLOR_GREEN : COLOR_GREY;
				if (pHeader)
				{
					lines.Add(color + string.Format(Localization.Get("script_UtilItem_talismanSuitLv"), i + 1, levels[i].Key) + COLOR_END);
				}
				foreach (KeyValuePair<int, int> kv in levels[i].Value)
				{
					lines.Add(color + GetTalismanAttribute(kv.Key, kv.Value, " ") + COLOR_END);
				}
			}
			return string.Join("\n", lines.ToArray());
		}

		/// <summary>The suit's attributes for the talisman tip: every level, the reached ones (below pLv) green.</summary>
		public static string F_GetTalismanSuitAttrs(CTalismanCoordinates pCfg, int pLv)
		{
			return TalismanSuitText(pCfg, pLv, false);
		}

		/// <summary>The same for the suit window, each level under a header with the points it needs.</summary>
		public static string F_GetTalismanSuitAttrsFromSuitWin(CTalismanCoordinates pCfg, int pLv)
		{
			return TalismanSuitText(pCfg, pLv, true);
		}
		#endregion
	}
}

using System;
using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;

namespace MU.Common
{
	/// <summary>
	/// Util's helpers that read the config, the player's state or the UI (the self-contained
	/// ones are in Util.cs).
	/// </summary>
	public static partial class Util
	{
		/// <summary>Lowest level a team match target can name.</summary>
		public static int V_MINLEVEL
		{
			get { return 1; }
		}

		/// <summary>Highest level a team match target can name: the top level of q_character.</summary>
		public static int V_MAXLEVEL
		{
			get
			{
				if (m_MaxLevel <= 0)
				{
					List<CCharacter> list = CfgManager.GetInstance().getAllCfgItems<CCharacter>(CCharacter.TableName);
					if (list != null)
					{
						for (int i = 0; i < list.Count; i++)
						{
							if (list[i].q_level > m_MaxLevel)
							{
								m_MaxLevel = list[i].q_level;
							}
						}
					}
				}
				return m_MaxLevel > 0 ? m_MaxLevel : V_MINLEVEL;
			}
		}

		private static int m_MaxLevel = 0;

		/// <summary>Clamps a level into [V_MINLEVEL, V_MAXLEVEL].</summary>
		public static int F_NormalizeLevel(int pLevel)
		{
			return Mathf.Clamp(pLevel, V_MINLEVEL, V_MAXLEVEL);
		}

		/// <summary>
		/// The level above which levels count as soul levels: the soul awakening level of the
		/// global config. 0 (no config) means no level is a soul level.
		/// </summary>
		public static int F_GetHeightLevel()
		{
			CGlobal cfg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig((int)EM_GlobalId.SoulAwakeningLevel);
			return cfg != null ? cfg.q_int_value : 0;
		}

		private static bool IsSoulLevel(int pLevel)
		{
			int height = F_GetHeightLevel();
			return height > 0 && pLevel > height;
		}

		/// <summary>
		/// A level as text: above the height level only the excess, after the soul mark; e.g. with
		/// a height of 400, 420 gives "战魂20" and 300 gives "300".
		/// </summary>
		public static string F_ChageToSoulLevelSt(int pLevel)
		{
			if (IsSoulLevel(pLevel))
			{
				return "战魂" + (pLevel - F_GetHeightLevel());
			}
			return pLevel.ToString();
		}

		/// <summary>
		/// Shows a level on a label and its soul-level mark. Above the height level the label shows
		/// the excess and the sprite is shown; otherwise the plain level and the sprite is hidden.
		/// pOnlyNum writes the bare number, otherwise "Lv." goes in front.
		/// </summary>
		public static void F_SetLevelState(int pLevel, UISprite pSprite, UILabel pLabel, bool pOnlyNum = false)
		{
			bool soul = IsSoulLevel(pLevel);
			int show = soul ? pLevel - F_GetHeightLevel() : pLevel;
			if (pLabel != null)
			{
				pLabel.text = pOnlyNum ? show.ToString() : "Lv." + show;
			}
			if (pSprite != null)
			{
				pSprite.spriteName = soul ? "zhujiemian_s_0137" : string.Empty;
				pSprite.gameObject.SetActive(soul);
			}
		}

		/// <summary>
		/// Sizes a text label for pLineCount lines: each line is the font size plus pSpacing high.
		/// </summary>
		public static void CalculateLabelSize(UILabel pLabel, int pLineCount, int pSpacing)
		{
			if (pLabel == null)
			{
				return;
			}
			pLabel.height = Mathf.Max(1, pLineCount) * (pLabel.fontSize + pSpacing);
		}

		/// <summary>Seconds left until an end time (seconds since 1970), never below 0 and at most int.MaxValue (a far close time).</summary>
		public static int F_RemainSec(long pEndTime)
		{
			return (int)Math.Min(int.MaxValue, Math.Max(0, pEndTime - Scence.Battle.BattleMgr.V_ServerTime));
		}

		/// <summary>The time left until a close time (seconds since 1970), as RoudTiemTextForSecs.</summary>
		public static string F_CaculateRemainTime(long pCloseTime)
		{
			return RoudTiemTextForSecs(Math.Max(0, pCloseTime - Scence.Battle.BattleMgr.V_ServerTime));
		}

		/// <summary>
		/// Fills a system-message template: "[#pN]" the Nth player's name (server prefix removed),
		/// "[#dN]" and "[#iN]" the Nth goods' item name in its quality colour, "[#mN]" the Nth map's
		/// name, "[#sN]" the Nth other value.
		/// </summary>
		public static string F_ParseStr(string pStr, List<PlayerInfoParam> pPlayers, List<GoodsInfoRes> pGoods, List<MapInfoParam> pMaps, List<string> pOthers)
		{
			if (string.IsNullOrEmpty(pStr))
			{
				return string.Empty;
			}
			if (pPlayers != null)
			{
				for (int i = 0; i < pPlayers.Count; i++)
				{
					string name = pPlayers[i] != null ? F_GetPlayerRealName(pPlayers[i].playerName) : string.Empty;
					pStr = pStr.Replace("[#p" + (i + 1) + "]", name);
				}
			}
			if (pGoods != null)
			{
				for (int i = 0; i < pGoods.Count; i++)
				{
					string name = string.Empty;
					if (pGoods[i] != null && pGoods[i].ItemInfo != null)
					{
						CItem cfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfigInfo(pGoods[i].ItemInfo.itemModelId);
						if (cfg != null)
						{
							name = string.Format(GetColorStr(cfg.q_quality_lv), cfg.q_name);
						}
					}
					pStr = pStr.Replace("[#d" + (i + 1) + "]", name).Replace("[#i" + (i + 1) + "]", name);
				}
			}
			if (pMaps != null)
			{
				for (int i = 0; i < pMaps.Count; i++)
				{
					string name = string.Empty;
					if (pMaps[i] != null)
					{
						CMap map = DBMgr.GetInstance().V_MapConfigDB.F_GetMapInfo(pMaps[i].mapModelId);
						if (map != null)
						{
							name = map.q_map_name;
						}
					}
					pStr = pStr.Replace("[#m" + (i + 1) + "]", name);
				}
			}
			if (pOthers != null)
			{
				for (int i = 0; i < pOthers.Count; i++)
				{
					pStr = pStr.Replace("[#s" + (i + 1) + "]", pOthers[i] ?? string.Empty);
				}
			}
			return pStr;
		}

		/// <summary>
		/// Opens the window with this EM_WinType number and shows tab pPageId in it (tabs are
		/// numbered from 11); pIndexId, when not -1, is the third-level tab, set before the tab is shown.
		/// </summary>
		public static void F_FastToOtherPanel(int pWinId, int pPageId = -1, int pIndexId = -1)
		{
			EM_WinType winType = (EM_WinType)pWinId;
			if (!Enum.IsDefined(typeof(EM_WinType), winType) || winType == EM_WinType.None)
			{
				Debuger.LogError("F_FastToOtherPanel: no window " + pWinId);
				return;
			}
			UIManager.GetInstance().F_ShowWin(winType, true, delegate (BaseWindow view)
			{
				if (view == null)
				{
					return;
				}
				if (pIndexId != -1)
				{
					view.F_SetTabValue(pIndexId);
				}
				if (pPageId > 0)
				{
					view.F_ShowIndexTab(pPageId);
				}
			});
		}

		/// <summary>
		/// The config form of a jump: "win", "win_page" or "win_page_index" (the parts of
		/// F_FastToOtherPanel). An empty or unreadable string does nothing.
		/// </summary>
		public static void F_FastToOtherPanel(string pOpenUI)
		{
			if (string.IsNullOrEmpty(pOpenUI))
			{
				return;
			}
			string[] parts = pOpenUI.Split('_');
			int win, page = -1, index = -1;
			if (!int.TryParse(parts[0], out win))
			{
				Debuger.LogError("F_FastToOtherPanel: bad jump " + pOpenUI);
				return;
			}
			if (parts.Length > 1) int.TryParse(parts[1], out page);
			if (parts.Length > 2 && !int.TryParse(parts[2], out index)) index = -1;
			F_FastToOtherPanel(win, page, index);
		}

		private static string m_LoadingOverUIOpen;

		/// <summary>
		/// A jump (F_FastToOtherPanel string form) to make once the next map has finished loading,
		/// e.g. the dungeon window after entering the island.
		/// </summary>
		public static void F_SetLoadingOverUIOpen(string pOpenUI)
		{
			if (string.IsNullOrEmpty(m_LoadingOverUIOpen))
			{
				EventMgr.GetInstance().AddEventHandler(EM_EventType.MapAllLoadingFinish.ToString(), OnLoadingOver);
			}
			m_LoadingOverUIOpen = pOpenUI;
		}

		private static void OnLoadingOver(params object[] pArgs)
		{
			EventMgr.GetInstance().RemoveEventHandler(EM_EventType.MapAllLoadingFinish.ToString(), OnLoadingOver);
			string open = m_LoadingOverUIOpen;
			m_LoadingOverUIOpen = null;
			F_FastToOtherPanel(open);
		}

		/// <summary>
		/// The tab of a window that a function page opens. The page's function (q_active) names the
		/// UI it opens in q_key as "win_tab"; the tab is returned when win is this window, else -1.
		/// </summary>
		public static int F_GetTabIndex(EM_WinType pWinType, EM_FunctionType pFunction)
		{
			CActive active = DBMgr.GetInstance().V_FunctionOpenConfigDB.F_GetActiveInfoByFunctionId(
				DBMgr.GetInstance().V_FunctionOpenConfigDB.F_GetQFuncByFuncType(pFunction));
			if (active == null || string.IsNullOrEmpty(active.q_key))
			{
				return -1;
			}
			string[] parts = active.q_key.Split('_');
			int win, tab;
			if (parts.Length > 1 && int.TryParse(parts[0], out win) && win == (int)pWinType && int.TryParse(parts[1], out tab))
			{
				return tab;
			}
			return -1;
		}
	}
}

using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Bag;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle.Model;
using UnityEngine;
using static Core.MVC.Notifier;

namespace MU.UI.FindTreasure
{
	/// <summary>
	/// Equipment treasure-hunt tab: the player's hunt score, the draw cost of one and ten draws
	/// (global config 1401 / 1402, "itemId_count") with the key items held, and the server's
	/// log. The draw buttons send ReqFindTreasure; the result (model event FindTreasureResult)
	/// opens the result window with the drawn items, which can draw again through this panel.
	/// Two entries lead on: the warehouse (the drawn items kept for the player, WinTreasureWarehouse,
	/// after asking for the storage) and the score shop (the hunt score exchanged, WinScoreShop).
	/// </summary>
	public class PanelFindTreasure : BaseTabPanel
	{
		/// <summary>Hunt types sent with ReqFindTreasure: one draw and ten draws.</summary>
		public const byte TYPE_ONE = 0;
		public const byte TYPE_TEN = 1;

		[SerializeField]
		private UILabel m_ScoreLabel;
		[SerializeField]
		private UILabel m_OwnKeyLabel;
		[SerializeField]
		private UILabel m_CostOneLabel;
		[SerializeField]
		private UILabel m_CostTenLabel;
		[SerializeField]
		private UILabel m_LogLabel;

		private bool m_bTen = false;
		private int m_KeyItemId;
		private int m_CostOne;
		private int m_CostTen;

		void Start()
		{
			Init(FindTreasureMgr.GetInstance().v_model);
			BindModel(EM_FindTreasureEventType.ScoreChange, OnScoreChange);
			BindModel(EM_FindTreasureEventType.FindTreasureResult, OnFindTreasureResult);
			BindModel(EM_FindTreasureEventType.LogChange, OnLogChange);
			ReadCost();
			OnScoreChange();
			OnLogChange();
			FindTreasureMgr.GetInstance().v_net.SendReqFindTreasureInfoMessage();
		}

		protected override void OnDestroy()
		{
			UnBindModel(EM_FindTreasureEventType.ScoreChange, OnScoreChange);
			UnBindModel(EM_FindTreasureEventType.FindTreasureResult, OnFindTreasureResult);
			UnBindModel(EM_FindTreasureEventType.LogChange, OnLogChange);
			base.OnDestroy();
		}

		void ReadCost()
		{
			CGlobal one = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1401);
			CGlobal ten = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1402);
			if (one != null && !string.IsNullOrEmpty(one.q_string_value))
			{
				string[] kv = one.q_string_value.Split('_');
				int.TryParse(kv[0], out m_KeyItemId);
				if (kv.Length > 1)
				{
					int.TryParse(kv[1], out m_CostOne);
				}
			}
			if (ten != null && !string.IsNullOrEmpty(ten.q_string_value))
			{
				string[] kv = ten.q_string_value.Split('_');
				if (kv.Length > 1)
				{
					int.TryParse(kv[1], out m_CostTen);
				}
			}
			if (m_CostOneLabel != null)
			{
				m_CostOneLabel.text = m_CostOne.ToString();
			}
			if (m_CostTenLabel != null)
			{
				m_CostTenLabel.text = m_CostTen.ToString();
			}
		}

		void OnScoreChange(params object[] args)
		{
			if (m_ScoreLabel != null)
			{
				m_ScoreLabel.text = FindTreasureMgr.GetInstance().v_model.V_iScore.ToString();
			}
			if (m_OwnKeyLabel != null && m_KeyItemId > 0)
			{
				m_OwnKeyLabel.text = BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_KeyItemId).ToString();
			}
		}

		void OnLogChange(params object[] args)
		{
			if (m_LogLabel == null)
			{
				return;
			}
			List<FindTreasureLog> logs = FindTreasureMgr.GetInstance().v_model.V_logList;
			List<string> lines = new List<string>();
			if (logs != null)
			{
				for (int i = 0; i < logs.Count; i++)
				{
					lines.Add(FormatLog(logs[i]));
				}
			}
			m_LogLabel.text = string.Join("\n", lines.ToArray());
		}

		/// <summary>
		/// "name: item xN, ..." for one log entry.
		/// </summary>
		static string FormatLog(FindTreasureLog log)
		{
			string who = log.players != null && log.players.Count > 0 ? log.players[0].playerName : string.Empty;
			List<string> items = new List<string>();
			if (log.items != null)
			{
				for (int i = 0; i < log.items.Count; i++)
				{
					ItemInfo info = log.items[i].ItemInfo;
					if (info == null)
					{
						continue;
					}
					CItem cfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(info.itemModelId);
					string name = cfg != null ? cfg.q_name : info.itemModelId.ToString();
					items.Add(info.num > 1 ? name + " x" + info.num : name);
				}
			}
			return who + ": " + string.Join(", ", items.ToArray());
		}

		void OnFindTreasureResult(params object[] args)
		{
			OnScoreChange();
			bool bTen = m_bTen;
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinFindTreasureResult, false, delegate (BaseWindow win)
			{
				WinFindTreasureResult result = win as WinFindTreasureResult;
				if (result != null)
				{
					FindTreasureModel model = FindTreasureMgr.GetInstance().v_model;
					result.F_OnFindTreasureResult(model.V_FindTreasureItemList, model.V_iGetScore, bTen, this);
				}
			});
		}

		public void OnClickFindOne()
		{
			m_bTen = false;
			FindTreasureMgr.GetInstance().v_net.SendReqFindTreasureMessage(TYPE_ONE);
		}

		public void OnClickFindTen()
		{
			m_bTen = true;
			FindTreasureMgr.GetInstance().v_net.SendReqFindTreasureMessage(TYPE_TEN);
		}

		public void OnClickWarehouse()
		{
			FindTreasureMgr.GetInstance().v_net.SendReqStorageInfoMessage();
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinTreasureWarehouse);
		}

		public void OnClickScoreShop()
		{
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinScoreShop);
		}
	}
}

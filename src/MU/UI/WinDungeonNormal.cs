using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Base;

namespace MU.UI
{
	/// <summary>
	/// The demon dungeon window (prefab Dungeon/WinDungeonNormal). Like WinDungeonRound it is refreshed with the
	/// activity row (F_Refresh) and picks the first dungeon of the activity's group whose maximum level covers the
	/// player; the attempts shown are the dungeon record's count over the dungeon's own count plus the demon
	/// attempts bought with VIP (VipInfo.demon, the q_devil column that VipModel reads for this window).
	/// </summary>
	public class WinDungeonNormal : BaseWindow
	{
		[SerializeField]
		private UILabel m_LastCount;
		[SerializeField]
		private UILabel m_LevelLabel;
		[SerializeField]
		private UILabel m_DescLabel;
		[SerializeField]
		private UIGrid m_Grid;
		[SerializeField]
		private GameObject m_ItemPrefab;
		[SerializeField]
		private UIButton m_BtnEnter;

		private CActiveEvent m_EventCfg;
		private CDungeonBase m_DungeonCfg;
		private RecordBean m_Data;

		public CDungeonBase V_DungeonCfg
		{
			get { return m_DungeonCfg; }
		}

		protected override void Start()
		{
			base.Start();
			if (m_BtnEnter != null)
			{
				EventDelegate.Add(m_BtnEnter.onClick, OnClickEnter);
			}
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinDungeonNormal;
		}

		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		public void F_Refresh(CActiveEvent cfg)
		{
			m_EventCfg = cfg;
			m_DungeonCfg = null;
			if (cfg == null)
			{
				return;
			}
			List<CDungeonBase> list = DBMgr.GetInstance().V_DungeonConfigDB.F_GetAllGroupDungeonInfo(cfg.q_group);
			list.Sort((CDungeonBase o1, CDungeonBase o2) => { return o1.q_dungeonid - o2.q_dungeonid; });
			int roleLevel = BattleMgr.GetInstance().V_UserModel.V_Level;
			for (int i = 0; i < list.Count; i++)
			{
				if (roleLevel <= list[i].q_level_max)
				{
					m_DungeonCfg = list[i];
					break;
				}
			}
			if (m_DungeonCfg == null)
			{
				return;
			}
			F_RefreshRemainCount();
			if (m_LevelLabel != null)
			{
				m_LevelLabel.text = roleLevel < cfg.q_level ? "[ff0000]" + cfg.q_level : cfg.q_level.ToString();
			}
			if (m_DescLabel != null)
			{
				m_DescLabel.text = cfg.q_desc;
			}
			InitDropItems(cfg.q_reward_show);
		}

		/// <summary>
		/// Remaining attempts over the total (own count + VIP demon attempts); none left shows a red 0.
		/// </summary>
		public void F_RefreshRemainCount()
		{
			if (m_DungeonCfg == null)
			{
				return;
			}
			m_Data = DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(m_DungeonCfg.q_group);
			int total = m_DungeonCfg.q_manual_num + BattleMgr.GetInstance().V_VipNetLogic.V_Model.m_VipInfo.demon;
			int left = m_Data == null ? 0 : m_Data.count;
			if (m_LastCount != null)
			{
				m_LastCount.text = left <= 0 ? string.Format("[ff0000]{0}[-]/{1}", 0, total) : left + "/" + total;
			}
		}

		/// <summary>
		/// Enters when the activity row and the player's record exist and an attempt is left.
		/// </summary>
		public void OnClickEnter()
		{
			if (m_EventCfg == null || m_DungeonCfg == null || m_Data == null || m_Data.count <= 0)
			{
				return;
			}
			DungeonMgr.GetInstance().V_NetLogic.F_ReqEnterDungeon(m_DungeonCfg.q_dungeonid, 0);
		}

		private void InitDropItems(string txt)
		{
			if (string.IsNullOrEmpty(txt) || m_Grid == null || m_ItemPrefab == null)
			{
				return;
			}
			string[] ids = txt.Split(';');
			for (int i = 0; i < ids.Length; i++)
			{
				int id;
				if (!int.TryParse(ids[i], out id))
				{
					continue;
				}
				GameObject go = NGUITools.AddChild(m_Grid.gameObject, m_ItemPrefab);
				go.SetActive(true);
				ItemIconBase icon = go.GetComponent<ItemIconBase>();
				if (icon != null)
				{
					icon.F_Refresh(id);
				}
			}
			m_Grid.Reposition();
		}
	}
}

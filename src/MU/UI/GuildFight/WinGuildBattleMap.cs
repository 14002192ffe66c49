using System.Collections.Generic;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// Map of the guild fortress with its banners (700077): each banner (m_Banners[index]) is
	/// tinted by who holds it: the player's side, the enemy side, or nobody (group 0). V_Open is
	/// true while the window is up; GuildNetLogic drops banner updates while it is false.
	/// Opening asks the server for the banners.
	/// </summary>
	public class WinGuildBattleMap : BaseWindow
	{
		private static bool m_Open = false;

		public static bool V_Open
		{
			get { return m_Open; }
		}

		/// <summary>The banner marks, by the banner index the server sends.</summary>
		[SerializeField]
		private UISprite[] m_Banners = new UISprite[0];
		[SerializeField]
		private Color m_SelfColor = Color.green;
		[SerializeField]
		private Color m_EnemyColor = Color.red;
		[SerializeField]
		private Color m_NobodyColor = Color.white;
		/// <summary>Shows how many banners each side holds ("self:enemy").</summary>
		[SerializeField]
		private UILabel m_CountLabel;

		private Dictionary<int, int> m_BannerGroups = new Dictionary<int, int>();
		private int m_Group;

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinGuildBattleMap;
		}

		public override bool F_CheckCanOpen()
		{
			m_Open = true;
			ShowSecondLevelWindowEffect();
			return true;
		}

		protected override void Start()
		{
			base.Start();
			m_Open = true;
			GuildMgr.GetInstance().v_net.F_ReqGuildFortBannerInfo();
		}

		public override void F_OnCloseToDo()
		{
			m_Open = false;
			base.F_OnCloseToDo();
		}

		protected override void OnDestroy()
		{
			m_Open = false;
			base.OnDestroy();
		}

		/// <summary>Group holding a banner index now; 0 when nobody holds it or it is unknown.</summary>
		public int F_GetBannerGroup(int pIndex)
		{
			int group;
			return m_BannerGroups.TryGetValue(pIndex, out group) ? group : 0;
		}

		/// <summary>pGroup is the player's side; each bean a banner index and its holder's group.</summary>
		public void F_RefreshBattleState(int pGroup, List<GuildFortBannerBean> pList)
		{
			m_Group = pGroup;
			if (pList != null)
			{
				for (int i = 0; i < pList.Count; i++)
				{
					m_BannerGroups[pList[i].index] = pList[i].group;
				}
			}
			int self = 0;
			int enemy = 0;
			foreach (KeyValuePair<int, int> pair in m_BannerGroups)
			{
				if (pair.Value == 0)
				{
					continue;
				}
				if (pair.Value == m_Group)
				{
					self++;
				}
				else
				{
					enemy++;
				}
			}
			for (int i = 0; i < m_Banners.Length; i++)
			{
				if (m_Banners[i] == null)
				{
					continue;
				}
				int group = F_GetBannerGroup(i);
				m_Banners[i].color = group == 0 ? m_NobodyColor : (group == m_Group ? m_SelfColor : m_EnemyColor);
			}
			if (m_CountLabel != null)
			{
				m_CountLabel.text = string.Format("{0}:{1}", self, enemy);
			}
		}
	}
}

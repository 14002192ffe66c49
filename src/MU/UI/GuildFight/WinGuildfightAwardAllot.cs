using System.Collections.Generic;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// The guild leader hands out the guild-fight award items (752201): the items left to hand
	/// out and the members who can get one. Clicking an item and a member selects them; the allot
	/// button sends which item goes to which player (the server answers with the panel again,
	/// which refreshes this window).
	/// </summary>
	public class WinGuildfightAwardAllot : BaseWindow
	{
		/// <summary>Copied once per award item; clicking a copy selects that item.</summary>
		[SerializeField]
		private ItemIconBase m_ItemTemplate;
		/// <summary>A member row: its first UILabel shows the name, the second the power level.</summary>
		[SerializeField]
		private GameObject m_MemberTemplate;
		[SerializeField]
		private UILabel m_SelItemLabel;
		[SerializeField]
		private UILabel m_SelMemberLabel;
		[SerializeField]
		private UIButton m_AllotBtn;
		[SerializeField]
		private GameObject m_NoAwardMark;

		private List<GameObject> m_Clones = new List<GameObject>();
		private ResGuildStageHomeAwardsDeliveringPanelMessage m_Msg;
		private ItemInfo m_SelItem;
		private ShortMemberInfo m_SelMember;

		public ItemInfo V_SelItem
		{
			get { return m_SelItem; }
		}

		public ShortMemberInfo V_SelMember
		{
			get { return m_SelMember; }
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinGuildfightAwardAllot;
		}

		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		protected override void Start()
		{
			base.Start();
			if (m_AllotBtn != null)
			{
				EventDelegate.Add(m_AllotBtn.onClick, F_OnClickAllot);
			}
			RefreshSelect();
		}

		public void refresh(ResGuildStageHomeAwardsDeliveringPanelMessage msg)
		{
			m_Msg = msg;
			for (int i = 0; i < m_Clones.Count; i++)
			{
				Destroy(m_Clones[i]);
			}
			m_Clones.Clear();
			// A selection survives a refresh only while its item / member is still listed.
			m_SelItem = msg != null ? msg.awards.Find(a => m_SelItem != null && a.itemId == m_SelItem.itemId) : null;
			m_SelMember = msg != null ? msg.memberInfoList.Find(m => m_SelMember != null && m.playerId == m_SelMember.playerId) : null;
			if (msg != null)
			{
				if (m_ItemTemplate != null)
				{
					m_ItemTemplate.gameObject.SetActive(false);
					for (int i = 0; i < msg.awards.Count; i++)
					{
						ItemInfo info = msg.awards[i];
						GameObject go = NGUITools.AddChild(m_ItemTemplate.transform.parent.gameObject, m_ItemTemplate.gameObject);
						go.SetActive(true);
						m_Clones.Add(go);
						ItemIconBase icon = go.GetComponent<ItemIconBase>();
						icon.F_Refresh(info);
						icon.F_SetNum(info.num);
						UIEventListener.Get(go).onClick = delegate (GameObject g) { F_SelectItem(info); };
					}
					Reposition(m_ItemTemplate.transform.parent);
				}
				if (m_MemberTemplate != null)
				{
					m_MemberTemplate.SetActive(false);
					for (int i = 0; i < msg.memberInfoList.Count; i++)
					{
						ShortMemberInfo member = msg.memberInfoList[i];
						GameObject go = NGUITools.AddChild(m_MemberTemplate.transform.parent.gameObject, m_MemberTemplate);
						go.SetActive(true);
						m_Clones.Add(go);
						UILabel[] labels = go.GetComponentsInChildren<UILabel>(true);
						if (labels.Length > 0)
						{
							labels[0].text = member.playerName;
						}
						if (labels.Length > 1)
						{
							labels[1].text = member.powerLevel.ToString();
						}
						UIEventListener.Get(go).onClick = delegate (GameObject g) { F_SelectMember(member); };
					}
					Reposition(m_MemberTemplate.transform.parent);
				}
			}
			if (m_NoAwardMark != null)
			{
				m_NoAwardMark.SetActive(msg == null || msg.awards.Count == 0);
			}
			RefreshSelect();
		}

		public void F_SelectItem(ItemInfo pItem)
		{
			m_SelItem = pItem;
			RefreshSelect();
		}

		public void F_SelectMember(ShortMemberInfo pMember)
		{
			m_SelMember = pMember;
			RefreshSelect();
		}

		/// <summary>Sends the selected item to the selected member; nothing without both.</summary>
		public void F_OnClickAllot()
		{
			if (m_SelItem == null || m_SelMember == null)
			{
				return;
			}
			GuildMgr.GetInstance().v_net.ReqGuildStageHomeAwardDeliverMessage(m_SelItem.itemId, m_SelMember.playerId);
		}

		private void RefreshSelect()
		{
			if (m_SelItemLabel != null)
			{
				string name = string.Empty;
				if (m_SelItem != null)
				{
					Data.Config.CItem cfg = Manager.DBMgr.GetInstance().V_ItemConfigDB.GetItemConfigInfo(m_SelItem.itemModelId);
					name = cfg != null ? cfg.q_name : m_SelItem.itemModelId.ToString();
				}
				m_SelItemLabel.text = name;
			}
			if (m_SelMemberLabel != null)
			{
				m_SelMemberLabel.text = m_SelMember != null ? m_SelMember.playerName : string.Empty;
			}
			if (m_AllotBtn != null)
			{
				m_AllotBtn.isEnabled = m_SelItem != null && m_SelMember != null;
			}
		}

		private static void Reposition(Transform pParent)
		{
			UIGrid grid = pParent != null ? pParent.GetComponent<UIGrid>() : null;
			if (grid != null)
			{
				grid.Reposition();
			}
		}
	}
}

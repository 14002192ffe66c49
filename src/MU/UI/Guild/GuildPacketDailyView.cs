/*
 * Lists the guild packet's daily log entries in a scroll view, reusing pooled GuildDailyItem rows.
 * Awake binds to the guild model so that both the full-list message and the add-entry message
 * trigger a complete F_Refresh, and Start runs the first refresh.
 */
namespace MU.UI.Guild
{
	using static Core.MVC.Notifier;
	using Core.Panel;
	using MU.Define;
	using MU.Guild;
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	public class GuildPacketDailyView : BaseTabPanel
	{
		[SerializeField]
		private UIScrollView m_ScrollView;
		[SerializeField]
		private GameObject m_Grid;
		[SerializeField]
		private GameObject m_GuildDailyItem;
		/// <summary>
		/// This row pool only grows. Rows beyond the current entry count are hidden rather than
		/// destroyed, and are reused on later refreshes.
		/// </summary>
		private List<GuildDailyItem> m_GuildDailyList = new List<GuildDailyItem>();

		protected override void Awake()
		{
			base.Awake();
			base.Init(GuildMgr.GetInstance().v_model);
			base.BindModel(EM_GuildModelMsg.GuildPacketLogList, new StandardDelegate(this.ResGuildPacketLogList));
			base.BindModel(EM_GuildModelMsg.GuildPacketLogAdd, new StandardDelegate(this.ResGuildPacketLogAdd));
		}

		private void ResGuildPacketLogAdd(params object[] p)
		{
			this.F_Refresh();
		}

		private void ResGuildPacketLogList(params object[] p)
		{
			this.F_Refresh();
		}

		private void Start()
		{
			this.F_Init();
			this.F_Refresh();
		}

		public void F_Init()
		{
		}

		public void F_Refresh()
		{
			MU.Base.Guild.GuildPacket v_GuildPacket = GuildMgr.GetInstance().v_model.V_GuildPacket;
			if (v_GuildPacket != null)
			{
				// Rows are stacked manually downward, each placed at the running height, which
				// grows by the row's height plus a 6-unit gap. Even indices get the alternate
				// background.
				float contentHeight = 0f;
				for (int i = 0; i < v_GuildPacket.m_PacketDailyList.Count; i++)
				{
					if (i < this.m_GuildDailyList.Count)
					{
						GuildDailyItem item = this.m_GuildDailyList[i];
						item.F_Init(v_GuildPacket.m_PacketDailyList[i]);
						item.F_SetBack((i % 2) == 0);
						item.V_Visible = true;
						item.transform.localPosition = new Vector3(0f, -contentHeight, 0f);
						contentHeight += item.F_GetHeight() + 6f;
					}
					else
					{
						// A new row is cloned under the grid with its transform reset, then added
						// to the pool so the next refresh reuses it.
						GameObject child = UnityEngine.Object.Instantiate<GameObject>(this.m_GuildDailyItem);
						child.name = "Item" + i;
						Transform transform = child.transform;
						transform.parent = this.m_Grid.transform;
						transform.localPosition = Vector3.zero;
						transform.localScale = Vector3.one;
						transform.localRotation = Quaternion.identity;
						GuildDailyItem newItem = child.GetComponent<GuildDailyItem>();
						newItem.F_Init(v_GuildPacket.m_PacketDailyList[i]);
						newItem.F_SetBack((i % 2) == 0);
						newItem.V_Visible = true;
						newItem.transform.localPosition = new Vector3(0f, -contentHeight, 0f);
						contentHeight += newItem.F_GetHeight() + 6f;
						this.m_GuildDailyList.Add(newItem);
					}
				}
				if (v_GuildPacket.m_PacketDailyList.Count < this.m_GuildDailyList.Count)
				{
					for (int j = v_GuildPacket.m_PacketDailyList.Count; j < this.m_GuildDailyList.Count; j++)
					{
						this.m_GuildDailyList[j].V_Visible = false;
					}
				}
				// The scroll offset is the content height beyond 350, clamped at 0. For example,
				// rows totalling 378 shift the view by 28, while shorter content stays at the
				// reset position.
				float b = contentHeight - 350f;
				if (b < 0f)
				{
					b = 0f;
				}
				this.m_ScrollView.ResetPosition();
				this.m_ScrollView.MoveRelative(new Vector3(0f, b, 0f));
			}
		}
	}
}

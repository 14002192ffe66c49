/*
 * Draws one row of the guild member list from a GuildMember. It shows name, title effect, level,
 * job, guild rank, contribution, last online time and a red-packet marker. Row text is green for
 * the local player and gray for others, and yellow while the row is selected. Clicks on other
 * players' rows are passed to the GuildBaseView given through F_SetBaseView.
 */
using UnityEngine;
using Core.Panel;
using MU.Common;
using MU.Define;
using MU.Manager;
using MU.Guild;
using MU.Scence.Battle;

// 成员Item
namespace MU.UI.Guild
{
    public class GuildMemberItem : BaseMonoBehaviour
    {
        /// <summary>
        /// F_SetColor maps each value to a serialized color; any value not listed there gets
        /// yellow.
        /// </summary>
        public enum ColorType
        {
            Ct_Green,
            Ct_Gray,
            Ct_Yellow
        }

        [SerializeField]
        private UITable m_tTable = null;

        [SerializeField]
        private UILabel m_MemberName = null;
        [SerializeField]
        private UILabel m_newTitleLab = null;
        [SerializeField]
        private UILabel m_Level = null;
        [SerializeField]
        private UISprite m_LevelSp = null;
        [SerializeField]
        private UITable m_table = null;
        [SerializeField]
        private UILabel m_Job = null;
        [SerializeField]
        private UILabel m_Work = null;
        [SerializeField]
        private GameObject m_Packet = null;
        [SerializeField]
        private UILabel m_WeekCont = null;
        [SerializeField]
        private UILabel m_OfflineTime = null;
        [SerializeField]
        private GameObject m_SelMark = null;
        [SerializeField]
        private UISprite m_Back = null;

        [SerializeField]
        private Color m_Green;
        [SerializeField]
        private Color m_Gray;
        [SerializeField]
        private Color m_Yellow;

        private MU.Base.Guild.GuildMember m_Info = null;
        
        /// <summary>
        /// F_MemberClick calls through this reference, so it must be set before a click on another
        /// player's row.
        /// </summary>
        private GuildBaseView m_BaseView = null;

        private bool m_bVisible = false;
		
		public bool V_Visible
		{
			set
			{
				m_bVisible = value;
				gameObject.SetActive(m_bVisible);
			}
			
            get
            {
                return m_bVisible;
            }
		}

        public MU.Base.Guild.GuildMember V_Info
        {
            get
            {
                return m_Info;
            }
        }

		public void F_Init(MU.Base.Guild.GuildMember Info)
        {
            m_Info = Info;
            var n_UserId = BattleMgr.GetInstance().V_UserModel.V_ID;

            if (m_Info.V_Info.playerId == n_UserId)
            {
                m_MemberName.text = "[1eff00]" + GuildStrParser.F_FilterName(m_Info.V_Info.playerName) + "[-]";
            } else
            {
                m_MemberName.text = GuildStrParser.F_FilterName(m_Info.V_Info.playerName);
            }
            m_MemberName.text = GuildStrParser.F_FilterName(m_Info.V_Info.playerName);
            // When the title id has no record, the label is hidden and emptied. A title effect
            // left under it is destroyed, and m_tTable is re-laid out without it.
            if (Manager.DBMgr.GetInstance().V_NewTitleDB.F_GetRecByTitleId(m_Info.V_Info.newTitleId)== null)
            {
                m_newTitleLab.text = string.Empty;
                m_newTitleLab.gameObject.SetActive(false);

                //只有一份共享代码，滚动界面的时候，会产生叠加 所以不显示的时候移除挂载的特效
                if (m_newTitleLab.transform.childCount > 0)
                {
                    Destroy(m_newTitleLab.transform.GetChild(0).gameObject);
                }
                m_tTable.Reposition();
            }
            else
            {
                m_newTitleLab.gameObject.SetActive(true);
            // A known title is drawn by the user model into the label, with m_tTable passed for
            // layout.
            BattleMgr.GetInstance().V_UserModel.F_SetPlayerNewTitleName(m_Info.V_Info.newTitleId,m_newTitleLab,null,false,30,null, m_tTable);
            }
            
            // Level and contribution numbers are turned into strings by joining them to an empty
            // string.
            m_Level.text = "" + m_Info.V_Info.playerLevel;
            m_Job.text = MU.Common.UtilJob.GetJobNameByJobIdx(m_Info.V_Info.job);
            m_Work.text = GuildStrParser.F_GetPowerLevelById((EM_GuildPowerLevel)m_Info.V_Info.guildPowerLevel);
            m_WeekCont.text = "" + m_Info.V_Info.historyContributionPoint;
            m_OfflineTime.text = GuildStrParser.F_GetLastTimeName(m_Info);
            F_InitPacket();
            // Resets the selection colors after all labels are filled, so each reused row starts
            // unselected.
            F_bSel(false);
            Util.F_SetLevelState(m_Info.V_Info.playerLevel, m_LevelSp, m_Level, false);
            
            // Re-lays out the row table after the label texts change.
            m_table.Reposition();
			
		}

        public void F_InitPacket()
        {
            // The marker shows only when the guild packet feature is open and this member has an
            // open packet.
            if (m_Info != null && GuildMgr.GetInstance().v_model.V_GuildPacket.F_PacketOpen())
            {
                MU.Base.Guild.GuildPacketData pd = GuildMgr.GetInstance().v_model.V_GuildPacket.GetOpenPacket(m_Info.V_Info.playerId);
                m_Packet.SetActive(!(pd == null));
            }
            else
            {
                m_Packet.SetActive(false);
            }
        }

        /// <summary>
        /// Yellow with the mark when selected; when unselected, green for the local player and gray
        /// for others. When no member is set, the color stays as it was.
        /// </summary>
        public void F_bSel(bool bSel)
        {
            if (bSel)
            {
                F_SetColor(ColorType.Ct_Yellow);
                m_SelMark.SetActive(true);
            }
            else
            {
                m_SelMark.SetActive(false);
                if (m_Info != null)
                {
                   var n_UserId = BattleMgr.GetInstance().V_UserModel.V_ID;
                    if (m_Info.V_Info.playerId == n_UserId)
                    {
                        F_SetColor(ColorType.Ct_Green);
                    }
                    else
                    {
                        F_SetColor(ColorType.Ct_Gray);
                    }
                }
            }
        }

        public void F_MemberClick()
        {

            var n_UserId = BattleMgr.GetInstance().V_UserModel.V_ID;

            // Clicking one's own row does nothing.
            if (m_Info.V_Info.playerId != n_UserId)
            {
                m_BaseView.F_MemberClick(gameObject);
            }
        }

        public void F_SetColor(ColorType cType)
        {
            // Yellow is the default, used for Ct_Yellow.
            Color Temp = m_Yellow;
            switch (cType)
            {
                case ColorType.Ct_Green:
                    Temp = m_Green;
                break;
				
				case ColorType.Ct_Gray:
                    Temp = m_Gray;
                break;
            }
            m_MemberName.color = Temp;
            m_Level.color = Temp;
            m_Job.color = Temp;
            m_Work.color = Temp;
            m_WeekCont.color = Temp;
            m_OfflineTime.color = Temp;
        }

        public void F_SetBaseView(GuildBaseView sView)
        {
            m_BaseView = sView;
        }

        /// <summary>
        /// bDouble picks one of two background sprites, so adjacent rows can alternate.
        /// </summary>
        public void F_SetBack(bool bDouble)
        {
            if (bDouble)
            {
                m_Back.spriteName = "tongyong_0062";
            }
            else
            {
                m_Back.spriteName = "tongyong_0061";
            }
        }

        /// <summary>
        /// Opens the packet info window only when this member has an open packet, and passes that
        /// packet to the view once it loads.
        /// </summary>
        public void F_OpenPacket()
        {
            if (m_Info != null)
            {
                MU.Base.Guild.GuildPacketData pd = GuildMgr.GetInstance().v_model.V_GuildPacket.GetOpenPacket(m_Info.V_Info.playerId);
                if (pd != null)
                {
                    UIManager.GetInstance().F_ShowWin(EM_WinType.WinGuildPacketInfo, true,
                        (view) =>
                        {
                            var PacketInfoView = (WinGuildPacketInfoView)view;
                            PacketInfoView.F_Init(true, pd);
                        }, true, false, false);
                }
            }
        }

        public void F_SetScrollView(UIScrollView sView)
        {
            // Points the row's drag component at the list's scroll view, so dragging the row
            // scrolls the list.
            UIDragScrollView uiDrag = this.gameObject.GetComponent<UIDragScrollView>();
            uiDrag.scrollView = sView;
        }

    }
}

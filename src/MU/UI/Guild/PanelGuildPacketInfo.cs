/*
 * Fills a panel that shows one GuildPacketData: the sender's icon and name, a progress line on how
 * many shares have been received, the current player's own amount, and a list of everyone who
 * received one. F_Init is the only entry point; it does nothing when given null, and it stores the
 * data in m_PacketData before painting. Member rows come from a pool in m_PacketMemberList that
 * grows to the largest list seen. Rows are reused in order, new ones are cloned from
 * m_PacketMemberItem, and leftovers are hidden rather than destroyed, so calling F_Init again with
 * a shorter list creates nothing.
 */
using UnityEngine;
using MU.Base.Guild;
using MU.Guild;
using System.Collections.Generic;

namespace MU.UI.Guild
{
    public class PanelGuildPacketInfo : Core.Panel.BaseTabPanel
    {
        [SerializeField]
        private UISprite m_PlayerIcon = null;
        [SerializeField]
        private UILabel m_PacketName = null;
        [SerializeField]
        private UILabel m_PacketInfo = null;
        [SerializeField]
        private UILabel m_Num = null;
        [SerializeField]
        private UISprite m_Icon = null;

        [SerializeField]
        private UIScrollView m_ScrollView = null;
        [SerializeField]
        private UIGrid m_Grid = null;

        [SerializeField]
        private GameObject m_PacketMemberItem = null;

        [SerializeField]
        private UISprite m_Get_Icon = null;
        [SerializeField]
        private GameObject m_OverObj = null;

        private GuildPacketData m_PacketData = null;
        /// <summary>
        /// Pooled member rows in grid order; rows at an index at or beyond the current received
        /// count are kept but hidden.
        /// </summary>
        List<GuildPacketMemberItem> m_PacketMemberList = new List<GuildPacketMemberItem>();


        public void F_Init(GuildPacketData Info)
        {
            m_PacketData = Info;
            if (m_PacketData != null)
            {
                // The icon sprite name is built from the sender's m_SendJob, e.g. a job value of 3
                // gives "tx_3".
                m_PlayerIcon.spriteName = string.Format("tx_{0}", Info.m_SendJob);
                m_PacketName.text = string.Format(Localization.Get("script_PanelGuildPacketInfo_desc0"), GuildStrParser.F_FilterName(m_PacketData.m_SendName));


                // Picks one of four localized formats from two tests: whether the received count
                // has reached m_HandOutNum, and whether IsPlayerSend() holds. The finished formats
                // take (m_HandOutNum, m_TotalNum); the unfinished ones also lead with the received
                // count, e.g. 3 received of 5 passes (3, 5, m_TotalNum).
                if (m_PacketData.m_GetNemberList.Count >= m_PacketData.m_HandOutNum)
                {
                    if (m_PacketData.IsPlayerSend())
                    {
                        m_PacketInfo.text = string.Format(Localization.Get("HongBaoTip_8"), m_PacketData.m_HandOutNum, m_PacketData.m_TotalNum); 
                    }
                    else
                    {
                        m_PacketInfo.text = string.Format(Localization.Get("HongBaoTip_7"), m_PacketData.m_HandOutNum, m_PacketData.m_TotalNum);
                    }
                }
                else
                {
                    if (m_PacketData.IsPlayerSend())
                    {
                        m_PacketInfo.text = string.Format(Localization.Get("HongBaoTip_6"), m_PacketData.m_GetNemberList.Count, m_PacketData.m_HandOutNum, m_PacketData.m_TotalNum);
                    }
                    else
                    {
                        m_PacketInfo.text = string.Format(Localization.Get("HongBaoTip_5"), m_PacketData.m_GetNemberList.Count, m_PacketData.m_HandOutNum, m_PacketData.m_TotalNum);
                    }
                }

                // A positive m_MeNum shows the amount and a received icon whose sprite depends on
                // IsPlayerSend(); zero or less hides that icon and shows m_OverObj instead.
                if (m_PacketData.m_MeNum > 0)
                {
                    m_Num.text = string.Empty + m_PacketData.m_MeNum;
                    if (m_PacketData.IsPlayerSend())
                    {
                        m_Get_Icon.spriteName = "zhanmenghongbao_0012";
                    }
                    else
                    {
                        m_Get_Icon.spriteName = "zhanmenghongbao_0009";
                    }
                    m_Get_Icon.gameObject.SetActive(true);
                    m_OverObj.SetActive(false);
                }
                else
                {
                    m_Get_Icon.gameObject.SetActive(false);
                    m_OverObj.SetActive(true);
                }

                for (int index = 0; index < m_PacketData.m_GetNemberList.Count; index++)
                {
                    if (index < m_PacketMemberList.Count)
                    {
                        GuildPacketMemberItem Item = m_PacketMemberList[index];
                        Item.F_Init(m_PacketData.m_GetNemberList[index], m_PacketData.IsPlayerSend());
                        // Alternates the row background by parity, so rows 0, 2 and 4 get one look
                        // and rows 1, 3 and 5 the other.
                        Item.F_SetBack(index % 2 == 0);
                        Item.V_Visible = true;
                    }
                    else
                    {
                        GameObject ItemObj = Instantiate(m_PacketMemberItem);
                        ItemObj.name = "Item" + index;
                        Transform Tran = ItemObj.transform;
                        // Assigning Transform.parent keeps the world transform, so local position,
                        // scale and rotation are reset afterwards to seat the clone on the grid.
                        Tran.parent = m_Grid.transform;
                        Tran.localPosition = Vector3.zero;
                        Tran.localScale = Vector3.one;
                        Tran.localRotation = Quaternion.identity;
                        GuildPacketMemberItem Item = ItemObj.GetComponent<GuildPacketMemberItem>();
                        Item.F_Init(m_PacketData.m_GetNemberList[index], m_PacketData.IsPlayerSend());
                        Item.F_SetBack(index % 2 == 0);
                        Item.V_Visible = true;
                        m_PacketMemberList.Add(Item);
                    }
                }
                // Hides surplus pooled rows, e.g. 6 pooled rows and 4 received entries hide the
                // rows at indexes 4 and 5.
                if (m_PacketData.m_GetNemberList.Count < m_PacketMemberList.Count)
                {
                    for (int index = m_PacketData.m_GetNemberList.Count; index < m_PacketMemberList.Count; index++)
                    {
                        m_PacketMemberList[index].V_Visible = false;
                    }
                }
                // Reposition lays out the grid now and repositionNow asks for another layout pass;
                // ResetPosition then scrolls back to the start of the list.
                m_Grid.Reposition();
                m_Grid.repositionNow = true;
                m_ScrollView.ResetPosition();
            }
        }
    }
}

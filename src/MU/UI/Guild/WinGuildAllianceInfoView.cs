/*
 * Shows the alliance member guilds from the model's V_AllianceMemberList in a ScrollItemList that
 * fills rows through callbacks. F_Init sets up the list and registers OnInitShowItem to fill a row
 * by index. F_Refresh resets the rows for the current count, deletes the rows beyond it, and
 * records the count in m_iGuildNum for the next refresh.
 */
using UnityEngine;
using MU.Define;
using MU.Data.Net;
using MU.Base.Guild;
using MU.Scence.Battle;
using MU.Guild;


namespace MU.UI.Guild
{
    public class WinGuildAllianceInfoView : Core.Panel.BaseWindow
    {
#region UI

        [SerializeField]
        private MU.UI.Base.ScrollItemList m_GuildShowList = null;
     


#endregion

        /// <summary>
        /// Row count from the last F_Refresh, used to know how many rows to delete when the list
        /// shrinks or becomes null.
        /// </summary>
        private int m_iGuildNum = 0;
 #region 生命周期

        protected override void Awake()
        {
            base.Awake();
            Init(GuildMgr.GetInstance().v_model);
        }

        protected override void Start()
        {
            base.Start();
            F_Init();
            F_Refresh();
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        #endregion

        public void F_Init()
        {
            m_GuildShowList.F_Init();
            m_GuildShowList.F_UpdateItemList();
            m_GuildShowList.F_SetItemLoadCallBack(OnInitShowItem);
            m_GuildShowList.F_SetPageChangeCallBack(OnPageChange);
        }

        #region 刷新显示

        public void F_Refresh()
        {
            ResGetAllianceMemberListMessage AllianceInfo = GuildMgr.GetInstance().v_model.V_AllianceMemberList;
            if (AllianceInfo != null)
            {
                for (int i = 0; i < AllianceInfo.memberList.Count; i++)
                {
                    // Resets each row still in use, from index 0 to count - 1.
                    m_GuildShowList.F_ResetItem(i, true);
                }
                int Temp = AllianceInfo.memberList.Count;
                // Deletes at the fixed index Temp, the new count, once for each row beyond it;
                // e.g. 5 rows before and 3 now run F_DelItem(3) twice.
                for (int i = AllianceInfo.memberList.Count; i < m_iGuildNum; i++)
                {
                    m_GuildShowList.F_DelItem(Temp);
                }
                m_iGuildNum = AllianceInfo.memberList.Count;
            }
            else
            {
                // With no member list, index 0 is deleted m_iGuildNum times.
                for (int i = 0; i < m_iGuildNum; i++)
                {
                    m_GuildShowList.F_DelItem(0);
                }
                m_iGuildNum = 0;
            }
            m_GuildShowList.F_ResetScrollView();
            m_GuildShowList.F_UpdateItemList();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGuildAllianceInfo;
        }

      

        /// <summary>
        /// Row callback that fills a row only when iIndex is within the current member list. The
        /// row's F_Init and F_Refresh both get the entry, and F_Refresh also gets the index.
        /// </summary>
        void OnInitShowItem(GameObject Obj, int iIndex)
        {
            ResGetAllianceMemberListMessage AllianceInfo = GuildMgr.GetInstance().v_model.V_AllianceMemberList;
            if (AllianceInfo != null)
            {
                if (iIndex >= 0 && iIndex < AllianceInfo.memberList.Count)
                {
                    GuildAllianceMemberItem towerInstanceItem = Obj.GetComponent<GuildAllianceMemberItem>();
                    towerInstanceItem.F_Init(AllianceInfo.memberList[iIndex]);
                    towerInstanceItem.F_Refresh(AllianceInfo.memberList[iIndex], iIndex);
                }
            }
        }

       /// <summary>
       /// Page changes are accepted and ignored.
       /// </summary>
       public void OnPageChange(int iStartPage, int iEndPage)
        {
         
        }


        #endregion
    }
}

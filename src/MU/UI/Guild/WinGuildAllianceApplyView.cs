/*
 * Lists pending alliance invitations from the guild model's V_AllianceInviteList and closes itself
 * whenever that list is null or empty. Awake binds ResAllianceApproveApplyMessage to F_Refresh,
 * and Start runs F_Init and F_Refresh once. F_Refresh keeps the rows in m_ApplyItemList in step
 * with the list: rows are reused by index, new ones are cloned from m_GuildApplyItemObj under the
 * grid, and surplus ones are destroyed. F_RefuseAll declines every invitation, clears the model
 * list and the rows, and then closes the window through CheckClose.
 */
using UnityEngine;
using MU.Define;
using MU.Data.Net;
using System.Collections.Generic;
using MU.Base.Guild;
using MU.Scence.Battle;
using MU.Guild;


namespace MU.UI.Guild
{
    public class WinGuildAllianceApplyView : Core.Panel.BaseWindow
    {

#region UI
        [SerializeField]
        private UIScrollView m_ScrollView = null;
        [SerializeField]
        private UIGrid m_Grid = null;

        
        [SerializeField]
        private GameObject m_GuildApplyItemObj = null;

        /// <summary>
        /// Row objects in grid order, one per invitation shown; the count is compared with the
        /// model list to decide whether rows are reused, added or destroyed.
        /// </summary>
        private List<GameObject> m_ApplyItemList = new List<GameObject>();

#endregion
 #region 生命周期

        protected override void Awake()
        {
            base.Awake();
            Init(GuildMgr.GetInstance().v_model);
            BindModel(EM_GuildModelMsg.ResAllianceApproveApplyMessage, ResApproveApply);
        }

        protected override void Start()
        {
            base.Start();
            F_Init();
            F_Refresh();
        }

        public override bool F_CheckCanOpen()
        {
            // Plays the window-open effect and never refuses to open.
            ShowSecondLevelWindowEffect();
            return true;
        }



#endregion

        public void F_Init()
        {
            
        }

        void ResApproveApply(params object[] p)
        {
            F_Refresh();
        }

        #region 刷新显示

        public void F_Refresh()
        {

            List<ResInviteAllianceMessage> ApplyList = GuildMgr.GetInstance().v_model.V_AllianceInviteList;
            if (ApplyList != null)
            {
                for (int i = 0; i < ApplyList.Count; i++)
                {
                    if (i < m_ApplyItemList.Count)
                    {
                        // Reused rows only get new data; F_SetScrollView and the active flag are
                        // set once, when a row is cloned.
                        GuildAllianceApplyItem Item = m_ApplyItemList[i].GetComponent<GuildAllianceApplyItem>();
                        Item.F_Init(ApplyList[i]);

                    }
                    else
                    {
                        GameObject ItemObj = Instantiate(m_GuildApplyItemObj);
                        ItemObj.name = "Item" + i;
                        ItemObj.SetActive(true);
                        Transform Tran = ItemObj.transform;
                        // Setting Transform.parent keeps the world transform, so the local values
                        // are reset to place the row on the grid.
                        Tran.parent = m_Grid.transform;
                        Tran.localPosition = Vector3.zero;
                        Tran.localScale = Vector3.one;
                        Tran.localRotation = Quaternion.identity;
                        GuildAllianceApplyItem Item = ItemObj.GetComponent<GuildAllianceApplyItem>();
                        Item.F_Init(ApplyList[i]);
                        Item.F_SetScrollView(m_ScrollView);
                        m_ApplyItemList.Add(ItemObj);
                    }
                }
                // Surplus rows are copied out first and then removed, because removing from
                // m_ApplyItemList while indexing it would shift the remaining rows. E.g. 5 rows
                // and 3 invitations remove the rows at indexes 3 and 4.
                if (ApplyList.Count < m_ApplyItemList.Count)
                {
                    List<GameObject> ListTemp = new List<GameObject>();
                    for (int index = ApplyList.Count; index < m_ApplyItemList.Count; index++)
                    {
                        ListTemp.Add(m_ApplyItemList[index]);
                    }

                    for (int iIndex = 0; iIndex < ListTemp.Count; iIndex++)
                    {
                        m_ApplyItemList.Remove(ListTemp[iIndex]);
                        Destroy(ListTemp[iIndex]);
                    }
                    ListTemp.Clear();
                }
                m_ScrollView.ResetPosition();
                m_Grid.repositionNow = true;
            }
            else
            {
                // A null list destroys all rows.
                F_Clear();
                m_ScrollView.ResetPosition();
                m_Grid.repositionNow = true;
            }

            // Runs on every refresh, so an empty or null list closes the window after the rows are
            // updated.
            CheckClose();
        }

        public void F_Clear()
        {
  
            for (int i = 0; i < m_ApplyItemList.Count; i++)
            {
                Destroy(m_ApplyItemList[i]);
            }
            m_ApplyItemList.Clear();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGuildAllianceApply;
        }

        #endregion

        public void F_RefuseAll()
        {
            // Nothing is sent when no rows are shown, even if the model list has entries.
            if (m_ApplyItemList.Count > 0)
            {
                List<ResInviteAllianceMessage> listAlliance = GuildMgr.GetInstance().v_model.V_AllianceInviteList;
                if (listAlliance != null && listAlliance.Count > 0)
                {
                    for (int iIndex = 0; iIndex < listAlliance.Count; iIndex++)
                    {
                        // Sends one decline, with false, for each invitation's guildId before the
                        // model list is cleared.
                        GuildMgr.GetInstance().v_net.F_ReqProcessAllianceInviteMessage(listAlliance[iIndex].guildId, false);
                    }

                    listAlliance.Clear();
                    // F_RefeshPoint is called after the list has been emptied.
                    GuildMgr.GetInstance().v_model.F_RefeshPoint();
                }

                for (int i = 0; i < m_ApplyItemList.Count; i++)
                {
                    Destroy(m_ApplyItemList[i].gameObject);
                }
                m_ApplyItemList.Clear();

                // Raises ResAllianceApproveApplyMessage, the message that Awake binds to
                // F_Refresh.
                GuildMgr.GetInstance().v_net.F_RefreshEvent(EM_GuildModelMsg.ResAllianceApproveApplyMessage);
            }

            CheckClose();
        }

        void CheckClose()
        {
            List<ResInviteAllianceMessage> listAlliance = GuildMgr.GetInstance().v_model.V_AllianceInviteList;
            // Closes through OnClickCloseBtn when the list is null or empty.
            if (listAlliance == null || listAlliance.Count <= 0)
            {
                OnClickCloseBtn();
            }
        }
    }
}

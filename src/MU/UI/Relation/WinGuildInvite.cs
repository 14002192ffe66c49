/*
 * Shows the guild invitations held in the guild model as a scrolling list of items cloned from a
 * template object, and rebuilds that list on start and whenever the model reports an invite
 * change. A refresh reuses existing clones for the first entries, clones more as needed, destroys
 * any surplus from the end, then resets the scroll and grid layout. When no invites remain, it
 * clears the guild-invite tip on the main UI. Refuse-all sends a decline for every invite, removes
 * each from the model and closes the window.
 */
using UnityEngine;
using MU.Data.Net;
using static Core.MVC.Notifier;
using System.Collections.Generic;

using MU.Guild;
using Core.Panel;
using MU;
using MU.Define;
namespace MU.UI.Relation
{
    public class WinGuildInvite : BaseWindow
    {
        [SerializeField] private UIScrollView m_ScrollView;
        [SerializeField] private UIGrid m_Grid;
        [SerializeField] private GameObject m_InviteItemObj;
        /// <summary>
        /// Clones currently shown, matched index for index with the model's invite list after each
        /// refresh; the template is not in it.
        /// </summary>
        private List<GameObject> m_InviteItemList = new List<GameObject>();
        protected override void Awake()
        {
            base.Awake();
            Init(GuildMgr.GetInstance().v_model);

            // Any later invite change runs a full refresh, reusing or trimming clones rather than
            // rebuilding all of them.
            BindModel(EM_GuildModelMsg.GuildInviteChange, F_GuildInviteChange);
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

        public void F_Init()
        {

        }
        void F_GuildInviteChange(params object[] p)
        {
            F_Refresh();
        }

        public void F_Refresh()
        {
            List<ResInviteJoinGuildMessage> inviteList = GuildMgr.GetInstance().v_model.V_InviteJoinGuildList;

            for (int i = 0; i < inviteList.Count; i++)
            {
                // Example: with 3 clones and 5 invites, indices 0 to 2 reuse clones and indices 3
                // and 4 clone the template.
                if (i < m_InviteItemList.Count)
                {
                    GuildInviteItem item = m_InviteItemList[i].GetComponent<GuildInviteItem>();
                    item.F_Init(inviteList[i]);
                }
                else
                {
                    GameObject copyObj = GameObject.Instantiate(m_InviteItemObj);

                    copyObj.name = "Item" + i;
                    // Activated so the clone is visible even if the template is kept inactive.
                    copyObj.SetActive(true);

                    Transform trans = copyObj.transform;
                    // Parenting to the grid lets it lay the item out; the local reset removes any
                    // offset, scale or rotation carried over from the template.
                    trans.parent = m_Grid.transform;
                    trans.localPosition = Vector3.zero;
                    trans.localScale = Vector3.one;
                    trans.localRotation = Quaternion.identity;

                    GuildInviteItem item = copyObj.GetComponent<GuildInviteItem>();
                    item.F_Init(inviteList[i]);
                    m_InviteItemList.Add(copyObj);
                }
            }

            if (inviteList.Count < m_InviteItemList.Count)
            {
                // Walks backward so RemoveAt never shifts entries not yet visited; with 5 clones
                // and 2 invites it removes indices 4, 3, then 2.
                for (int i = m_InviteItemList.Count - 1; i >= inviteList.Count; i--)
                {
                    GameObject.Destroy(m_InviteItemList[i]);
                    m_InviteItemList.RemoveAt(i);
                }
            }

            m_ScrollView.ResetPosition();
            m_Grid.repositionNow = true;

            // An empty invite list also clears the queued invite tip, so the main UI stops
            // pointing at this window.
            if (GuildMgr.GetInstance().v_model.V_InviteJoinGuildList == null || GuildMgr.GetInstance().v_model.V_InviteJoinGuildList.Count == 0)
            {
                ClearTip();
            }
        }

        void ClearTip()
        {
            MainUIView win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (win != null && win.V_QueueTip != null)
            {
                win.V_QueueTip.F_ClearTip(EM_QueueTip.GuildInviteMsg);
            }
        }
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGuildInvite;
        }

        public void F_RefuseAll()
        {
            // Nothing is sent or closed while no items are shown.
            if (m_InviteItemList.Count > 0)
            {
                List<ResInviteJoinGuildMessage> inviteList = GuildMgr.GetInstance().v_model.V_InviteJoinGuildList;
                for (int i = inviteList.Count - 1; i >= 0; i--)
                {
                    // The false argument declines the invite; each entry is declined and then
                    // dropped from the model, last entry first.
                    GuildMgr.GetInstance().v_net.F_ReqProcessGuildInviteMessage(inviteList[i].inviteId, inviteList[i].guildId, false);
                    GuildMgr.GetInstance().v_model.F_RemoveInviteItem(inviteList[i]);
                }

                UIManager.GetInstance().F_CloseWin(EM_WinType.WinGuildInvite);
            }
        }
    }
}

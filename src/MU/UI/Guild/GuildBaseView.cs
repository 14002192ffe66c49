/*
 * Shows the player's guild panel: header labels for the current guild, a sortable member list
 * built from a row template, and buttons for the bulletin, applications, chat and the guild
 * packet. All data comes from the shared guild model held by GuildMgr. Start binds model messages
 * to handlers that redraw the whole panel, the header, or only the member rows. The usual redraw
 * path is F_ShowGuildView, which runs F_Init (request members if needed, sync the sort headers)
 * and then F_Refresh (header, post button, then SortList). SortList reorders the model's member
 * list in place and then calls F_RefreshMemberList, which reuses, creates or destroys row objects
 * to match it.
 */
namespace MU.UI.Guild
{
    using Core.Panel;
    using MU;
    using MU.Base.Guild;
    using MU.Data.Net;
    using MU.Define;
    using MU.Guild;
    using MU.Scence.Battle.Model;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using StandardDelegate = Core.MVC.Notifier.StandardDelegate;
    using Transform = UnityEngine.Transform;
    using UILabel = UILabel;
    using UIPopupList = UIPopupList;
    using UIToggle = UIToggle;
    using UnityEngine;

    public class GuildBaseView : BaseTabPanel
    {
        [SerializeField]
        private UILabel m_GuildName;
        [SerializeField]
        private UILabel m_GuildLevel;
        [SerializeField]
        private UILabel m_GuildOrder;
        [SerializeField]
        private UILabel m_GuildPeopleNum;
        [SerializeField]
        private UILabel m_Chief;
        [SerializeField]
        private UILabel m_TotalGold;
        [SerializeField]
        private UILabel m_TotalCont;
        [SerializeField]
        private UILabel m_GuildPost;
        [SerializeField]
        private GameObject m_BtnChangePost;
        [SerializeField]
        private GameObject m_BtnApplyList;
        [SerializeField]
        private GuildOperateView m_OperateView;
        [SerializeField]
        private UIScrollView m_ScrollView;
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private GameObject m_GuildMemberItem;
        [SerializeField]
        private UIToggle m_AutoBtn;
        [SerializeField]
        private GameObject m_PacketBtn;
        [SerializeField]
        private GuildMemberTitle[] m_TitleList;
        /// <summary>
        /// Row objects under the grid. F_RefreshMemberList keeps them index-aligned with the
        /// model's member list; F_Clear and the null-list branch destroy them.
        /// </summary>
        private List<GameObject> m_MenberList = new List<GameObject>();
        private bool m_bVisible;
        /// <summary>
        /// Viewport height of the member list, used only by the scroll correction in
        /// F_RefreshMemberList.
        /// </summary>
        private float m_ListHeight = 415f;

        /// <summary>
        /// Init gives the base panel the shared guild model before any message is bound. The last
        /// call draws the panel from what the model already holds instead of waiting for a message.
        /// </summary>
        private void Start()
        {
            this.Init(GuildMgr.GetInstance().v_model);
            base.BindModel(EM_GuildModelMsg.ResGuildInfoMessage, new StandardDelegate(this.ResGuildInfo));
            base.BindModel(EM_GuildModelMsg.ResGetMemberListMessage, new StandardDelegate(this.ResGetMemberList));
            base.BindModel(EM_GuildModelMsg.ResGuildBulletinChangedMessage, new StandardDelegate(this.ResGuildBulletinChanged));
            base.BindModel(EM_GuildModelMsg.ResQuitGuildMessage, new StandardDelegate(this.ResQuitGuild));
            base.BindModel(EM_GuildModelMsg.ResExpelledMessage, new StandardDelegate(this.ResExpelled));
            base.BindModel(EM_GuildModelMsg.ResJoinedGuildMessage, new StandardDelegate(this.ResJoinedGuild));
            base.BindModel(EM_GuildModelMsg.ResMemberInfoChangedMessage, new StandardDelegate(this.ResMemberInfoChanged));
            base.BindModel(EM_GuildModelMsg.ResMemberJoinMessage, new StandardDelegate(this.ResMemberJoin));
            base.BindModel(EM_GuildModelMsg.ResMemberLeaveMessage, new StandardDelegate(this.ResMemberLeave));
            base.BindModel(EM_GuildModelMsg.ResGuildCreatedMessage, new StandardDelegate(this.ResGuildCreated));
            base.BindModel(EM_GuildModelMsg.ResGuildDismissedMessage, new StandardDelegate(this.ResGuildDismissed));
            base.BindModel(EM_GuildModelMsg.ResGuildShortInfoMessage, new StandardDelegate(this.ResGuildShortInfo));
            base.BindModel(EM_GuildModelMsg.GuildPacketList, new StandardDelegate(this.ResGuildPacketList));
            base.BindModel(EM_GuildModelMsg.GuildPacketChange, new StandardDelegate(this.ResGuildPacketChange));
            base.BindModel(EM_GuildModelMsg.GuildPacketOpen, new StandardDelegate(this.ResGuildPacketOpen));
            base.BindModel(EM_GuildModelMsg.GuildPacketFunctionOpen, new StandardDelegate(this.GuildPacketFunctionOpen));
            this.F_ShowGuildView();
        }

        /// <summary>
        /// Only a user record whose guildPowerLevel is 2 or less may open the application list.
        /// Everyone else, including a missing user record, gets system tip 101085.
        /// </summary>
        public void F_ApplyList()
        {
            bool hasApplyPower = false;
            GuildMember vInfo = GuildMgr.GetInstance().v_model.V_UserInfo;
            if ((vInfo != null) && (vInfo.V_Info.guildPowerLevel <= 2))
            {
                hasApplyPower = true;
            }
            if (hasApplyPower)
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.GuildApply, true, null, true, false, false);
            }
            else
            {
                UIManager.GetInstance().F_ShowSystemMsgTips(101085);
            }
        }

        /// <summary>
        /// Handler for the auto-accept toggle. With permission, the model flag and the server
        /// request change only when the value actually differs. Without permission, a toggle that
        /// no longer matches the model is snapped back to the model value and the tip is shown. Any
        /// re-entry carrying the model value takes neither branch.
        /// </summary>
        public void F_AutoAgree(bool bSel)
        {
            bool hasApplyPower = false;
            GuildMember vInfo = GuildMgr.GetInstance().v_model.V_UserInfo;
            if ((vInfo != null) && (vInfo.V_Info.guildPowerLevel <= 2))
            {
                hasApplyPower = true;
            }
            if (hasApplyPower)
            {
                if (GuildMgr.GetInstance().v_model.V_AutoAgreeApply != bSel)
                {
                    GuildMgr.GetInstance().v_model.V_AutoAgreeApply = bSel;
                    GuildMgr.GetInstance().v_net.F_ReqChangeGuildAutoJoinFlagMessage(bSel);
                }
            }
            else if (GuildMgr.GetInstance().v_model.V_AutoAgreeApply != bSel)
            {
                this.m_AutoBtn.Set(GuildMgr.GetInstance().v_model.V_AutoAgreeApply);
                UIManager.GetInstance().F_ShowSystemMsgTips(101085);
            }
        }

        /// <summary>
        /// Opens the bulletin window and, in its ready callback, copies in the bulletin currently
        /// shown in m_GuildPost, so the editor starts from the displayed text rather than reading
        /// the model.
        /// </summary>
        public void F_ChangePost()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.GuildPost, true, view => {
                WinGuildPostView view2 = view as WinGuildPostView;
                if (view2 != null)
                {
                    view2.F_SetPostText(this.m_GuildPost.text);
                }
            }, true, false, false);
        }

        /// <summary>
        /// Resets the panel to the no-guild state. It blanks the header labels, then destroys every
        /// row and empties the list before F_CloseOperate, so that call only hides the operate
        /// view.
        /// </summary>
        public void F_Clear()
        {
            this.m_GuildName.text = string.Empty;
            this.m_GuildLevel.text = string.Empty;
            this.m_GuildOrder.text = string.Empty;
            this.m_GuildPeopleNum.text = string.Empty;
            this.m_Chief.text = string.Empty;
            this.m_TotalGold.text = string.Empty;
            this.m_TotalCont.text = string.Empty;
            this.m_GuildPost.text = string.Empty;
            for (int i = 0; i < this.m_MenberList.Count; i++)
            {
                Destroy(this.m_MenberList[i]);
            }
            this.m_MenberList.Clear();
            this.F_CloseOperate();
        }

        /// <summary>
        /// Hides the member action view and clears the selection mark on every row.
        /// F_RefreshMemberList ends with this call, so a selection never survives a rebuild.
        /// </summary>
        public void F_CloseOperate()
        {
            this.m_OperateView.V_Visible = false;
            for (int i = 0; i < this.m_MenberList.Count; i++)
            {
                GuildMemberItem component = this.m_MenberList[i].GetComponent<GuildMemberItem>();
                component.F_bSel(false);
            }
        }

        /// <summary>
        /// Opens the chat window. Once the window exists, the callback switches the chat model to
        /// group chat with no private target and then selects tab 11.
        /// </summary>
        public void F_GuildChat()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinChat, false, view => {
                MU.UI.Chat.WinChatView view2 = view as MU.UI.Chat.WinChatView;
                if (view2 != null)
                {
                    MU.UI.Chat.ChatManager.GetInstance().V_ChatModel.m_ChatUIType = EM_ChatType.GROUP;
                    MU.UI.Chat.ChatManager.GetInstance().V_ChatModel.m_ChatPrivateName = string.Empty;
                    view2.F_ShowIndexTab(11);
                }
            }, true, false, false);
        }

        /// <summary>
        /// The packet window opens only when the model reports the packet feature as open;
        /// otherwise the model shows its own tip.
        /// </summary>
        public void F_GuildPacket()
        {
            if (GuildMgr.GetInstance().v_model.V_GuildPacket.F_PacketOpen())
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinGuildPacket, true, view => {
                }, true, false, false);
            }
            else
            {
                GuildMgr.GetInstance().v_model.V_GuildPacket.F_PacketNoOpenTips();
            }
        }

        public void F_Init()
        {
            // On the first call the member list is requested from the server and an empty list is
            // stored at once, so later calls do not resend the request. The reply arrives as
            // ResGetMemberListMessage and is drawn by ResGetMemberList.
            if (GuildMgr.GetInstance().v_model.V_MemberList == null)
            {
                GuildMgr.GetInstance().v_net.F_ReqGetMemberListMessage();
                GuildMgr.GetInstance().v_model.V_MemberList = new List<GuildMember>();
            }
            this.m_OperateView.F_SetBaseView(this);
            // Syncs each column header with the model's sort state. The active column gets 1 when
            // V_SortUp is set and 2 otherwise; every other column gets 0.
            int index = 0;
            while (index < this.m_TitleList.Length)
            {
                if (this.m_TitleList[index].V_TitleType == GuildMgr.GetInstance().v_model.V_SortType)
                {
                    if (GuildMgr.GetInstance().v_model.V_SortUp)
                    {
                        this.m_TitleList[index].F_SetSelType(1);
                    }
                    else
                    {
                        this.m_TitleList[index].F_SetSelType(2);
                    }
                }
                else
                {
                    this.m_TitleList[index].F_SetSelType(0);
                }
                index++;
            }
            // The packet button is visible only while the packet feature is open.
            this.m_PacketBtn.SetActive(GuildMgr.GetInstance().v_model.V_GuildPacket.F_PacketOpen());
        }

        /// <summary>
        /// Loads the clicked row's member into the operate view, refreshes it and shows it, then
        /// marks that row selected. Other rows keep their mark until F_CloseOperate clears them.
        /// </summary>
        public void F_MemberClick(GameObject Obj)
        {
            GuildMemberItem component = Obj.GetComponent<GuildMemberItem>();
            this.m_OperateView.F_Init(component.V_Info);
            this.m_OperateView.F_Refresh();
            this.m_OperateView.V_Visible = true;
            for (int i = 0; i < this.m_MenberList.Count; i++)
            {
                if (this.m_MenberList[i] == Obj)
                {
                    component = this.m_MenberList[i].GetComponent<GuildMemberItem>();
                    component.F_bSel(true);
                }
            }
        }

        /// <summary>
        /// Draws the header, or fully clears the panel when the user has no guild, then the post
        /// button, then SortList, which also rebuilds the rows.
        /// </summary>
        public void F_Refresh()
        {
            if (GuildMgr.GetInstance().v_model.V_UserGuildInfo != null)
            {
                this.F_RefreshGuildInfo();
            }
            else
            {
                this.F_Clear();
            }
            this.F_WorkChange();
            this.SortList();
        }

        /// <summary>
        /// Fills the header from the model's guild info; member count reads count/max, so 12 of 30
        /// gives "12/30". m_TotalCont is always blanked. The auto-accept toggle is synced even when
        /// there is no guild info.
        /// </summary>
        public void F_RefreshGuildInfo()
        {
            GuildInfo vUserGuildInfo = GuildMgr.GetInstance().v_model.V_UserGuildInfo;
            if (vUserGuildInfo != null)
            {
                this.m_GuildName.text = GuildStrParser.F_FilterName(vUserGuildInfo.guildName);
                this.m_GuildLevel.text = string.Empty + vUserGuildInfo.guildLevel;
                this.m_GuildOrder.text = string.Empty + vUserGuildInfo.guildRank;
                this.m_GuildPeopleNum.text = string.Concat(new object[] { string.Empty, vUserGuildInfo.memberCount, "/", vUserGuildInfo.maxMember });
                this.m_Chief.text = GuildStrParser.F_FilterName(vUserGuildInfo.presidentName);
                this.m_TotalGold.text = string.Empty + vUserGuildInfo.weekGuildContribution;
                this.m_TotalCont.text = string.Empty;
                this.m_GuildPost.text = string.Empty + vUserGuildInfo.guildBulletin;
            }
            this.m_AutoBtn.Set(GuildMgr.GetInstance().v_model.V_AutoAgreeApply);
        }

        public void F_RefreshMemberList()
        {
            List<GuildMember> vMemberList = GuildMgr.GetInstance().v_model.V_MemberList;
            if (vMemberList != null)
            {
                for (int i = 0; i < vMemberList.Count; i++)
                {
                    // Existing rows are reused and re-initialised; indexes past the current row
                    // count get new rows below. Odd indexes (the second, fourth and so on) get the
                    // alternate background; for example, i = 1 gives (1+1)%2 == 0.
                    if (i < this.m_MenberList.Count)
                    {
                        GuildMemberItem component = this.m_MenberList[i].GetComponent<GuildMemberItem>();
                        component.F_Init(vMemberList[i]);
                        if (((i + 1) % 2) == 0)
                        {
                            component.F_SetBack(true);
                        }
                        else
                        {
                            component.F_SetBack(false);
                        }
                    }
                    else
                    {
                        // A new row is parented to the grid with a reset transform and given the
                        // scroll view and this panel before it is added to m_MenberList.
                        GameObject item = Instantiate(this.m_GuildMemberItem);
                        item.name = "Item" + i;
                        Transform transform = item.transform;
                        transform.parent = this.m_Grid.transform;
                        transform.localPosition = Vector3.zero;
                        transform.localScale = Vector3.one;
                        transform.localRotation = Quaternion.identity;
                        GuildMemberItem item3 = item.GetComponent<GuildMemberItem>();
                        item3.F_Init(vMemberList[i]);
                        if (((i + 1) % 2) == 0)
                        {
                            item3.F_SetBack(true);
                        }
                        else
                        {
                            item3.F_SetBack(false);
                        }
                        item3.F_SetScrollView(this.m_ScrollView);
                        item3.F_SetBaseView(this);
                        this.m_MenberList.Add(item);
                    }
                }
                // Surplus rows are gathered first and removed afterwards, so removing them does
                // not shift the indexes being walked. For example, 8 rows and 5 members destroys
                // rows 5 to 7.
                if (vMemberList.Count < this.m_MenberList.Count)
                {
                    List<GameObject> surplusRows = new List<GameObject>();
                    for (int j = vMemberList.Count; j < this.m_MenberList.Count; j++)
                    {
                        surplusRows.Add(this.m_MenberList[j]);
                    }
                    for (int k = 0; k < surplusRows.Count; k++)
                    {
                        this.m_MenberList.Remove(surplusRows[k]);
                        Destroy(surplusRows[k]);
                    }
                    surplusRows.Clear();
                }
                // viewBottom is the scroll view's local y plus the 415 viewport height;
                // contentHeight is member count times cell height. If the list fills at least one
                // viewport and viewBottom is past the content end, y is set to contentHeight -
                // 415, and the view is reset and then moved by that vector. For example, with a
                // cell height of 50, 10 members give 500 and a local y of 200 gives 615, so y
                // becomes 85. Lists shorter than 415 are left alone.
                Vector3 localPosition = this.m_ScrollView.transform.localPosition;
                float viewBottom = localPosition.y + this.m_ListHeight;
                float contentHeight = vMemberList.Count * this.m_Grid.cellHeight;
                float emptyHeight = viewBottom - contentHeight;
                if ((emptyHeight > 0f) && (contentHeight >= this.m_ListHeight))
                {
                    localPosition.y = contentHeight - this.m_ListHeight;
                    this.m_ScrollView.ResetPosition();
                    this.m_ScrollView.MoveRelative(localPosition);
                }
                // Asks the grid to lay the rows out again on its next update, because rows were
                // re-initialised, added or removed.
                this.m_Grid.repositionNow = true;
            }
            else
            {
                // With no member list in the model, every row is destroyed.
                for (int i = 0; i < this.m_MenberList.Count; i++)
                {
                    Destroy(this.m_MenberList[i]);
                }
                this.m_MenberList.Clear();
            }
            this.F_CloseOperate();
        }

        /// <summary>
        /// Updates only the bulletin label and does nothing when the user has no guild.
        /// </summary>
        public void F_RefreshPost()
        {
            GuildInfo vUserGuildInfo = GuildMgr.GetInstance().v_model.V_UserGuildInfo;
            if (vUserGuildInfo != null)
            {
                this.m_GuildPost.text = string.Empty + vUserGuildInfo.guildBulletin;
            }
        }

        /// <summary>
        /// Changes to the guild itself (expelled, created, dismissed, joined, quit, full info)
        /// redraw the whole panel through F_ShowGuildView.
        /// </summary>
        private void ResExpelled(params object[] p)
        {
            this.F_ShowGuildView();
        }

        /// <summary>
        /// A new or changed member list is re-sorted, which rebuilds the rows. The post button is
        /// re-checked because F_WorkChange reads the user's own member record.
        /// </summary>
        private void ResGetMemberList(params object[] p)
        {
            this.SortList();
            this.F_WorkChange();
        }

        private void ResGuildBulletinChanged(params object[] p)
        {
            this.F_RefreshPost();
        }

        private void ResGuildCreated(params object[] p)
        {
            this.F_ShowGuildView();
        }

        private void ResGuildDismissed(params object[] p)
        {
            this.F_ShowGuildView();
        }

        private void ResGuildInfo(params object[] p)
        {
            this.F_ShowGuildView();
        }

        /// <summary>
        /// Packet changes redraw the rows, then ask the model to run F_RefeshPoint.
        /// </summary>
        private void ResGuildPacketChange(params object[] p)
        {
            this.F_RefreshMemberList();
            GuildMgr.GetInstance().v_model.F_RefeshPoint();
        }

        private void ResGuildPacketList(params object[] p)
        {
            this.F_RefreshMemberList();
        }

        private void ResGuildPacketOpen(params object[] p)
        {
            this.F_RefreshMemberList();
        }

        /// <summary>
        /// Short guild info runs F_Refresh only: header, post button and rows, without F_Init.
        /// </summary>
        private void ResGuildShortInfo(params object[] p)
        {
            this.F_Refresh();
        }

        private void ResJoinedGuild(params object[] p)
        {
            this.F_ShowGuildView();
        }

        private void ResMemberInfoChanged(params object[] p)
        {
            this.SortList();
            this.F_WorkChange();
        }

        /// <summary>
        /// Joins and leaves only re-sort, which rebuilds the rows but leaves the header as it is.
        /// </summary>
        private void ResMemberJoin(params object[] p)
        {
            this.SortList();
        }

        private void ResMemberLeave(params object[] p)
        {
            this.SortList();
        }

        private void ResQuitGuild(params object[] p)
        {
            this.F_ShowGuildView();
        }

        /// <summary>
        /// When the packet feature opens, the packet button is re-evaluated and every existing row
        /// re-initialises its packet part; rows are not rebuilt.
        /// </summary>
        private void GuildPacketFunctionOpen(params object[] p)
        {
            this.m_PacketBtn.SetActive(GuildMgr.GetInstance().v_model.V_GuildPacket.F_PacketOpen());
            for (int i = 0; i < this.m_MenberList.Count; i++)
            {
                GuildMemberItem component = this.m_MenberList[i].GetComponent<GuildMemberItem>();
                component.F_InitPacket();
            }
        }

        /// <summary>
        /// F_Init runs first, so the member list exists (possibly empty) and the headers match the
        /// sort state before SortList reads them.
        /// </summary>
        public void F_ShowGuildView()
        {
            this.F_Init();
            this.F_Refresh();
        }

        /// <summary>
        /// The clicked title handles its own click state and every other title is reset to 0. The
        /// clicked title's type and its click state (1 means ascending) are then stored in the
        /// model, so F_Init restores them later, and the list is re-sorted.
        /// </summary>
        public void F_TitleClick(GuildMemberTitle Title)
        {
            for (int i = 0; i < this.m_TitleList.Length; i++)
            {
                if (this.m_TitleList[i] == Title)
                {
                    this.m_TitleList[i].F_Click();
                }
                else
                {
                    this.m_TitleList[i].F_SetSelType(0);
                }
            }
            GuildModel vModel = GuildMgr.GetInstance().v_model;
            vModel.V_SortType = Title.V_TitleType;
            vModel.V_SortUp = (Title.V_ClickType == 1) ? true : false;
            this.SortList();
        }

        /// <summary>
        /// Sorts the model's member list in place by V_SortType and redraws the rows. Does nothing
        /// when the list is null.
        /// </summary>
        private void SortList()
        {
            GuildModel vModel = GuildMgr.GetInstance().v_model;
            List<GuildMember> vMemberList = vModel.V_MemberList;
            if (vMemberList != null)
            {
                // Types 1 and 3 sort by player level and by history contribution, ascending when
                // V_SortUp is set. Type 2, on guildPowerLevel, is inverted: V_SortUp puts the
                // highest number first.
                switch (vModel.V_SortType)
                {
                    case 1:
                        if (vModel.V_SortUp)
                        {
                            vMemberList.Sort((a, b) => a.V_Info.playerLevel - b.V_Info.playerLevel);
                        }
                        else
                        {
                            vMemberList.Sort((a, b) => b.V_Info.playerLevel - a.V_Info.playerLevel);
                        }
                        break;

                    case 2:
                        if (vModel.V_SortUp)
                        {
                            vMemberList.Sort((a, b) => b.V_Info.guildPowerLevel - a.V_Info.guildPowerLevel);
                        }
                        else
                        {
                            vMemberList.Sort((a, b) => a.V_Info.guildPowerLevel - b.V_Info.guildPowerLevel);
                        }
                        break;

                    case 3:
                        if (vModel.V_SortUp)
                        {
                            vMemberList.Sort((a, b) => a.V_Info.historyContributionPoint - b.V_Info.historyContributionPoint);
                        }
                        else
                        {
                            vMemberList.Sort((a, b) => b.V_Info.historyContributionPoint - a.V_Info.historyContributionPoint);
                        }
                        break;

                    default:
                    {
                        // For any other type, members with a zero lastOnlineTime go into buckets
                        // indexed by guildPowerLevel - 1, so level 1 lands in bucket 0, with
                        // buckets added as needed. All other members go to membersWithTime.
                        List<List<GuildMember>> list = new List<List<GuildMember>>();
                        List<GuildMember> membersWithTime = new List<GuildMember>();
                        for (int i = 0; i < vMemberList.Count; i++)
                        {
                            if (vMemberList[i].V_Info.lastOnlineTime == 0L)
                            {
                                int index = vMemberList[i].V_Info.guildPowerLevel - 1;
                                if (index >= list.Count)
                                {
                                    while (index >= list.Count)
                                    {
                                        list.Add(new List<GuildMember>());
                                    }
                                }
                                list[index].Add(vMemberList[i]);
                            }
                            else
                            {
                                membersWithTime.Add(vMemberList[i]);
                            }
                        }
                        // Ascending: each bucket is sorted by player level, high to low, and timed
                        // members by lastOnlineTime, newest first. The result is the buckets from
                        // index 0 up, followed by the timed members.
                        if (vModel.V_SortUp)
                        {
                            if (list.Count > 0)
                            {
                                for (int j = 0; j < list.Count; j++)
                                {
                                    list[j].Sort((a, b) => b.V_Info.playerLevel - a.V_Info.playerLevel);
                                }
                            }
                            if (membersWithTime.Count > 0)
                            {
                                // Returns the sign of the long difference instead of casting it to
                                // int, which could overflow for large gaps.
                                membersWithTime.Sort(delegate (GuildMember a, GuildMember b) {
                                    long timeDiff = b.V_Info.lastOnlineTime - a.V_Info.lastOnlineTime;
                                    if (timeDiff > 0L)
                                    {
                                        return 1;
                                    }
                                    if (timeDiff < 0L)
                                    {
                                        return -1;
                                    }
                                    return 0;
                                });
                            }
                            vMemberList.Clear();
                            for (int k = 0; k < list.Count; k++)
                            {
                                for (int m = 0; m < list[k].Count; m++)
                                {
                                    vMemberList.Add(list[k][m]);
                                }
                            }
                            for (int n = 0; n < membersWithTime.Count; n++)
                            {
                                vMemberList.Add(membersWithTime[n]);
                            }
                            break;
                        }
                        // Descending gives the reverse of the ascending order: timed members
                        // oldest first, then buckets from the highest index down, each sorted by
                        // level from low to high. Example: A (power 1, level 50) and B (power 3,
                        // level 40) have zero time, C has time 100 and D has time 200. Ascending
                        // gives A, B, D, C; descending gives C, D, B, A.
                        if (list.Count > 0)
                        {
                            for (int j = 0; j < list.Count; j++)
                            {
                                list[j].Sort((a, b) => a.V_Info.playerLevel - b.V_Info.playerLevel);
                            }
                        }
                        if (membersWithTime.Count > 0)
                        {
                            membersWithTime.Sort(delegate (GuildMember a, GuildMember b) {
                                long timeDiff = a.V_Info.lastOnlineTime - b.V_Info.lastOnlineTime;
                                if (timeDiff > 0L)
                                {
                                    return 1;
                                }
                                if (timeDiff < 0L)
                                {
                                    return -1;
                                }
                                return 0;
                            });
                        }
                        vMemberList.Clear();
                        for (int i = 0; i < membersWithTime.Count; i++)
                        {
                            vMemberList.Add(membersWithTime[i]);
                        }
                        for (int i = list.Count - 1; i >= 0; i--)
                        {
                            for (int l = 0; l < list[i].Count; l++)
                            {
                                vMemberList.Add(list[i][l]);
                            }
                        }
                        break;
                    }
                }
                // Reached for every sort type, so every sort also rebuilds the rows.
                this.F_RefreshMemberList();
            }
        }

        /// <summary>
        /// The post button shows only for a user record whose guildPowerLevel is 2 or less, the
        /// same threshold F_ApplyList and F_AutoAgree use.
        /// </summary>
        public void F_WorkChange()
        {
            GuildMember vInfo = GuildMgr.GetInstance().v_model.V_UserInfo;
            if (vInfo != null)
            {
                if (vInfo.V_Info.guildPowerLevel <= 2)
                {
                    this.m_BtnChangePost.SetActive(true);
                }
                else
                {
                    this.m_BtnChangePost.SetActive(false);
                }
            }
            else
            {
                this.m_BtnChangePost.SetActive(false);
            }
        }

        /// <summary>
        /// Stores the flag and activates or deactivates the whole panel object to match.
        /// </summary>
        public bool V_Visible
        {
            get
            {
                return this.m_bVisible;
            }
            set
            {
                this.m_bVisible = value;
                base.gameObject.SetActive(this.m_bVisible);
            }
        }
    }
}

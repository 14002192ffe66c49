/*
 * Drives the cross-server guild alliance tab: it shows the player's own guild and its ally, lists
 * candidate guilds from the guild model, and offers search, sorting, per-guild operations and
 * disbanding. Start binds model messages to refresh methods and then calls F_Init, which requests
 * the list with an empty name filter and wires up the scroll list callbacks. When the list reply
 * arrives, RefreshViewList sorts the model's list in place and rebuilds the rows. OnInitShowItem
 * then fills each row by index from that same sorted list. The operate popup, apply-list and
 * disband actions are offered only to members whose guildPowerLevel is 2 or lower.
 */
namespace MU.UI.Guild
{
    using static Core.MVC.Notifier;
    using Core.Panel;
    using MU;
    using MU.Base.Guild;
    using MU.Data.Config;
    using MU.Data.Net;
    using MU.Define;
    using MU.Guild;
    using MU.Manager;
    using MU.Scence.Battle;
    using MU.Scence.Battle.Model;
    using MU.UI.Base;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class PanelGuildAlliance : BaseTabPanel
    {
        [SerializeField]
        private GuildAllianceOperateView m_OperateView;
        [SerializeField]
        private GameObject m_GuildMemberItem;
        [SerializeField]
        private ScrollItemList m_GuildShowList;
        [SerializeField]
        private GameObject m_EmptyTip;
        /// <summary>
        /// Number of rows the scroll list held after the last rebuild; RefreshViewList uses it to
        /// delete rows left over when the new list is shorter.
        /// </summary>
        private int m_iGuildNum;
        [SerializeField]
        private List<GuildMemberTitle> m_TitleList = new List<GuildMemberTitle>();
        [SerializeField]
        private UILabel m_Self_GuildName;
        [SerializeField]
        private UILabel m_Self_GuildLevel;
        [SerializeField]
        private UILabel m_Self_PersonNum;
        [SerializeField]
        private UILabel m_Self_Leader;
        [SerializeField]
        private UILabel m_Self_Grade;
        [SerializeField]
        private UILabel m_Alliance_GuildName;
        [SerializeField]
        private UILabel m_Alliance_ServerName;
        [SerializeField]
        private UILabel m_Alliance_GuildLevel;
        [SerializeField]
        private UILabel m_Alliance_PersonNum;
        [SerializeField]
        private UILabel m_Alliance_Leader;
        [SerializeField]
        private UILabel m_Alliance_Grade;
        [SerializeField]
        private UILabel m_txt_Tips;
        [SerializeField]
        private GameObject m_Alliance_Info_obj;
        [SerializeField]
        private GameObject m_Tip_obj;
        [SerializeField]
        private UIButton m_Btn_ApplyList;
        [SerializeField]
        private UIButton m_Btn_Disband;
        [SerializeField]
        private UIInput m_Name_Input;
        /// <summary>
        /// Column chosen by the last title click: 1 sorts by server name, 2 by member count and 3
        /// by whether a guild has an ally. Any other value, including the initial 0, uses the
        /// default multi-key order in SortList.
        /// </summary>
        private int m_AllianceSortType;
        /// <summary>
        /// True for ascending order in columns 1 to 3; the default order ignores it.
        /// </summary>
        private bool m_bAllianceSortUp = false;

        public void F_ApplyClick()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinGuildAllianceApply, true, null, true, false, false);
        }

        /// <summary>
        /// Hides the operate popup and clears the selection highlight on every loaded row, skipping
        /// slots whose item object is null.
        /// </summary>
        public void F_CloseOperate()
        {
            this.m_OperateView.V_Visible = false;
            int itemCount = this.m_GuildShowList.F_GetCount();
            for (int i = 0; i < itemCount; i++)
            {
                GameObject itemObj = this.m_GuildShowList.F_GetItem(i);
                if (itemObj != null)
                {
                    GuildAllianceItem component = itemObj.GetComponent<GuildAllianceItem>();
                    component.F_bSel(false);
                }
            }
        }

        public void F_DisbandClick()
        {
            // Two-button alert: the first callback fills in the text once the alert view exists,
            // and the second receives the player's choice.
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, delegate (BaseAlert view) {
                SystemTwoAlert alert = view as SystemTwoAlert;
                if (alert != null)
                {
                    CSystemmessage systemMessageConfig = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(0x18b00);
                    GuildInfo vUserGuildInfo = GuildMgr.GetInstance().v_model.V_UserGuildInfo;
                    if ((systemMessageConfig != null) && (vUserGuildInfo != null))
                    {
                        // The message template gets the ally's filtered name followed by its
                        // server in parentheses, e.g. ally "Lions" on server "S3" becomes "Lions
                        // (S3)". If the template or the guild info is missing, the alert keeps its
                        // default text.
                        string str = string.Format(systemMessageConfig.q_system_message, GuildStrParser.F_FilterName(vUserGuildInfo.allianceGuildName) + " (" + vUserGuildInfo.allianceServerName + ")");
                        alert.F_Refresh(str, string.Empty, string.Empty, string.Empty, 0);
                    }
                }
            }, delegate (EM_AlertType type, object[] args) {
                // args[0] carries the confirm flag; only a confirmed choice sends the
                // dismiss-alliance request, so cancelling or an empty args array does nothing.
                if ((args != null) && (args.Length > 0))
                {
                    bool confirmed = (bool) args[0];
                    if (confirmed)
                    {
                        GuildMgr.GetInstance().v_net.F_ReqDismissAllianceMessage();
                    }
                }
            }, false, false);
        }

        public void F_HelpClick()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinGuildAllianceRule, true, null, true, false, false);
        }

        /// <summary>
        /// Opens the operate popup for the clicked guild row at the touch point, but only for
        /// members whose guildPowerLevel is 2 or lower; others get a system tip and the popup is
        /// closed. The clicked row is highlighted in every branch.
        /// </summary>
        public void F_MemberClick(GameObject Obj)
        {
            GuildAllianceItem component = Obj.GetComponent<GuildAllianceItem>();
            GuildMember vUserInfo = GuildMgr.GetInstance().v_model.V_UserInfo;
            if (vUserInfo != null)
            {
                if (vUserInfo.V_Info.guildPowerLevel <= 2)
                {
                    // Converts the touch's screen position to a world point so the popup appears
                    // where the row was tapped; without a current touch or camera the popup keeps
                    // its last position.
                    if ((UICamera.currentTouch != null) && (UICamera.mainCamera != null))
                    {
                        Vector3 vector;
                        Vector2 pos = UICamera.currentTouch.pos;
                        Vector3 position = new Vector3(pos.x, pos.y, 0f);
                        vector = UICamera.mainCamera.ScreenToWorldPoint(position);
                        this.m_OperateView.transform.position = vector;
                    }
                    // The view is initialised with this row's guild and refreshed before it is
                    // made visible.
                    this.m_OperateView.F_Init(component.V_Info);
                    this.m_OperateView.F_Refresh();
                    this.m_OperateView.Show();
                }
                else
                {
                    UIManager.GetInstance().F_ShowSystemTips(0x18b0c);
                    this.F_CloseOperate();
                }
            }
            else
            {
                this.F_CloseOperate();
            }
            component.F_bSel(true);
        }

        /// <summary>
        /// Sends the raw input text as a name filter; the reply arrives as
        /// ResGetAllianceGuildListMessage, which Start binds to RefreshViewList.
        /// </summary>
        public void F_SearchClick()
        {
            string inputGuildName = this.m_Name_Input.value;
            GuildMgr.GetInstance().v_net.F_ReqGetAllianceListMessage(inputGuildName);
        }

        /// <summary>
        /// Only the clicked title handles its own click; the rest are reset to the unselected
        /// state. The clicked title's resulting V_ClickType sets the direction: 1 means ascending
        /// and any other value descending. The list is then re-sorted and redrawn at once.
        /// </summary>
        public void F_TitleClick(GuildMemberTitle Title)
        {
            for (int i = 0; i < this.m_TitleList.Count; i++)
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
            this.m_AllianceSortType = Title.V_TitleType;
            this.m_bAllianceSortUp = (Title.V_ClickType == 1) ? true : false;
            this.RefreshViewList(new object[0]);
        }

        /// <summary>
        /// Requests the unfiltered list, hides the row template, and sets up the scroll list with
        /// the row-fill and page callbacks. Title states are restored from the stored sort: the
        /// active column gets 1 for ascending or 2 for descending, and the others get 0. Guild info
        /// is then drawn from whatever the model already holds.
        /// </summary>
        public void F_Init()
        {
            GuildMgr.GetInstance().v_net.F_ReqGetAllianceListMessage(string.Empty);
            this.m_OperateView.F_SetBaseView(this);
            this.m_GuildMemberItem.SetActive(false);
            this.m_GuildShowList.F_Init();
            this.m_GuildShowList.F_UpdateItemList();
            this.m_GuildShowList.F_SetItemLoadCallBack(new ScrollItemList.ItemLoad(this.OnInitShowItem));
            this.m_GuildShowList.F_SetPageChangeCallBack(new ScrollItemList.PageChange(this.OnPageChange));
            for (int i = 0; i < this.m_TitleList.Count; i++)
            {
                if (this.m_TitleList[i].V_TitleType == this.m_AllianceSortType)
                {
                    if (this.m_bAllianceSortUp)
                    {
                        this.m_TitleList[i].F_SetSelType(1);
                    }
                    else
                    {
                        this.m_TitleList[i].F_SetSelType(2);
                    }
                }
                else
                {
                    this.m_TitleList[i].F_SetSelType(0);
                }
            }
            this.RefrreshGuildInfo(new object[0]);
        }

        /// <summary>
        /// Row-fill callback from the scroll list: iIndex is a position in the model's sorted
        /// guildList, and an out-of-range index or a missing list leaves the row untouched. The row
        /// also gets a reference back to this panel.
        /// </summary>
        private void OnInitShowItem(GameObject Obj, int iIndex)
        {
            ResGetAllianceGuildListMessage vAllianceGuildList = GuildMgr.GetInstance().v_model.V_AllianceGuildList;
            if ((vAllianceGuildList != null) && ((iIndex >= 0) && (iIndex < vAllianceGuildList.guildList.Count)))
            {
                GuildAllianceItem component = Obj.GetComponent<GuildAllianceItem>();
                GuildShortInfo info = vAllianceGuildList.guildList[iIndex];
                component.F_Init(info);
                component.F_Refresh(vAllianceGuildList.guildList[iIndex], iIndex);
                component.F_SetBaseView(this);
            }
        }

        public void OnPageChange(int iStartPage, int iEndPage)
        {
        }

        /// <summary>
        /// On submit, cuts the search text to at most 6 characters, e.g. "ABCDEFGH" becomes
        /// "ABCDEF"; shorter text is kept unchanged.
        /// </summary>
        private void OnInputChange()
        {
            int keepLength = (this.m_Name_Input.value.Length < 6) ? this.m_Name_Input.value.Length : 6;
            this.m_Name_Input.value = this.m_Name_Input.value.Substring(0, keepLength);
        }

        /// <summary>
        /// Draws the player's guild and, depending on allianceGuildId, either the ally's details or
        /// a tip, then refreshes the buttons. Nothing changes when the model has no guild info.
        /// </summary>
        private void RefrreshGuildInfo(params object[] objs)
        {
            GuildInfo vUserGuildInfo = GuildMgr.GetInstance().v_model.V_UserGuildInfo;
            if (vUserGuildInfo != null)
            {
                string str;
                this.m_Self_GuildName.text = GuildStrParser.F_FilterName(vUserGuildInfo.guildName);
                this.m_Self_GuildLevel.text = string.Empty + vUserGuildInfo.guildLevel;
                // Member count is shown as current over maximum, e.g. 12 of 30 becomes "12/30".
                object[] objArray1 = new object[] { string.Empty, vUserGuildInfo.memberCount, "/", vUserGuildInfo.maxMember };
                this.m_Self_PersonNum.text = string.Concat(objArray1);
                this.m_Self_Leader.text = GuildStrParser.F_FilterName(vUserGuildInfo.presidentName);
                // An empty war-grade string falls back to the localized not-ranked text; the
                // ally's grade below has no such fallback.
                if (string.IsNullOrEmpty(str = GuildModel.F_GetWarGrade(vUserGuildInfo.warGrade)))
                {
                    this.m_Self_Grade.text = Localization.Get("design_cross_server_alliance_notRank");
                }
                else
                {
                    this.m_Self_Grade.text = str;
                }
                // An allianceGuildId above 0 means the guild has an ally, so the ally panel is
                // shown and the tip is hidden.
                if (vUserGuildInfo.allianceGuildId > 0L)
                {
                    this.m_Alliance_GuildName.text = GuildStrParser.F_FilterName(vUserGuildInfo.allianceGuildName);
                    this.m_Alliance_ServerName.text = string.Empty + vUserGuildInfo.allianceServerName;
                    this.m_Alliance_GuildLevel.text = string.Empty + vUserGuildInfo.allianceGuildLevel;
                    object[] objArray2 = new object[] { vUserGuildInfo.allianceMemberCount, "/", vUserGuildInfo.allianceMaxMember };
                    this.m_Alliance_PersonNum.text = string.Concat(objArray2);
                    this.m_Alliance_Leader.text = GuildStrParser.F_FilterName(vUserGuildInfo.allianceGuildPresident);
                    this.m_Alliance_Grade.text = GuildModel.F_GetWarGrade(vUserGuildInfo.allianceWarGrade);
                    NGUITools.SetActive(this.m_Alliance_Info_obj, true);
                    NGUITools.SetActive(this.m_Tip_obj, false);
                }
                else
                {
                    // The tip compares the own war grade with a value read from global config. A
                    // grade of 0, or one above that value, picks desc1; a grade from 1 up to the
                    // value picks desc2. For a value of 8, grade 5 gives desc2 and grade 10 gives
                    // desc1.
                    int crossWarRisingTop = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(0x389).q_int_value;
                    if ((vUserGuildInfo.warGrade > crossWarRisingTop) || (vUserGuildInfo.warGrade == 0))
                    {
                        this.m_txt_Tips.text = Localization.Get("design_cross_server_alliance_desc1");
                    }
                    else
                    {
                        this.m_txt_Tips.text = Localization.Get("design_cross_server_alliance_desc2");
                    }
                    NGUITools.SetActive(this.m_Alliance_Info_obj, false);
                    NGUITools.SetActive(this.m_Tip_obj, true);
                }
                this.RefreshButtonInfo(new object[0]);
            }
        }

        /// <summary>
        /// Both buttons start hidden and at most one is shown, and only for members with
        /// guildPowerLevel 2 or lower. The apply-list button appears when there is no ally and at
        /// least one invite is pending; the disband button appears when an ally exists. With no
        /// ally and no invites, neither appears.
        /// </summary>
        private void RefreshButtonInfo(params object[] objs)
        {
            NGUITools.SetActive(this.m_Btn_Disband.gameObject, false);
            NGUITools.SetActive(this.m_Btn_ApplyList.gameObject, false);
            GuildInfo vUserGuildInfo = GuildMgr.GetInstance().v_model.V_UserGuildInfo;
            GuildMember vUserInfo = GuildMgr.GetInstance().v_model.V_UserInfo;
            int inviteCount = GuildMgr.GetInstance().v_model.V_AllianceInviteList.Count;
            if ((vUserInfo != null) && (vUserInfo.V_Info.guildPowerLevel <= 2))
            {
                if ((vUserGuildInfo.allianceGuildId <= 0L) && (inviteCount > 0))
                {
                    NGUITools.SetActive(this.m_Btn_ApplyList.gameObject, true);
                }
                else if (vUserGuildInfo.allianceGuildId > 0L)
                {
                    NGUITools.SetActive(this.m_Btn_Disband.gameObject, true);
                }
            }
        }

        /// <summary>
        /// Sorts first so that row indexes line up with the order OnInitShowItem reads. An empty
        /// list shows the empty tip, hides the scroll list and returns before any row work.
        /// </summary>
        private void RefreshViewList(params object[] objs)
        {
            ResGetAllianceGuildListMessage vAllianceGuildList = GuildMgr.GetInstance().v_model.V_AllianceGuildList;
            this.SortList();
            if (vAllianceGuildList != null)
            {
                if (vAllianceGuildList.guildList.Count == 0)
                {
                    this.m_EmptyTip.SetActive(true);
                    this.m_GuildShowList.gameObject.SetActive(false);
                    return;
                }
                this.m_EmptyTip.SetActive(false);
                this.m_GuildShowList.gameObject.SetActive(true);
                // Existing indexes are reset so the scroll list refills them through
                // OnInitShowItem.
                for (int i = 0; i < vAllianceGuildList.guildList.Count; i++)
                {
                    this.m_GuildShowList.F_ResetItem(i, true);
                }
                int count = vAllianceGuildList.guildList.Count;
                // Surplus rows are removed by deleting at the same index repeatedly, since each
                // delete shifts later rows down: going from 8 rows to 5 deletes index 5 three
                // times.
                for (int j = vAllianceGuildList.guildList.Count; j < this.m_iGuildNum; j++)
                {
                    this.m_GuildShowList.F_DelItem(count);
                }
                this.m_iGuildNum = vAllianceGuildList.guildList.Count;
            }
            else
            {
                // Without a list, every previously shown row is deleted from the front.
                for (int k = 0; k < this.m_iGuildNum; k++)
                {
                    this.m_GuildShowList.F_DelItem(0);
                }
            }
            this.m_GuildShowList.F_ResetScrollView();
            this.m_GuildShowList.F_UpdateItemList();
        }

        /// <summary>
        /// Sorts the model's guildList in place while keeping the player's current ally pinned at
        /// index 0. The first guild that F_IsUserAlliance accepts is taken out, the rest are sorted
        /// by the chosen column, and that guild is put back at the front.
        /// </summary>
        private void SortList()
        {
            GuildModel vModel = GuildMgr.GetInstance().v_model;
            if (vModel.V_AllianceGuildList != null)
            {
                List<GuildShortInfo> guildList = vModel.V_AllianceGuildList.guildList;
                GuildShortInfo item = null;
                for (int i = 0; i < guildList.Count; i++)
                {
                    if (GuildMgr.GetInstance().v_model.F_IsUserAlliance(guildList[i].guildId))
                    {
                        item = guildList[i];
                        guildList.RemoveAt(i);
                        break;
                    }
                }
                int m_AllianceSortType = this.m_AllianceSortType;
                switch (m_AllianceSortType)
                {
                    case 1:
                        guildList.Sort(delegate (GuildShortInfo a, GuildShortInfo b) {
                            int serverCompare = string.Compare(a.serverName, b.serverName);
                            // Server names are compared with the culture-aware string.Compare, and
                            // the result is negated for descending order.
                            return !this.m_bAllianceSortUp ? (0 - serverCompare) : serverCompare;
                        });
                        break;

                    case 2:
                        guildList.Sort(delegate (GuildShortInfo a, GuildShortInfo b) {
                            int memberDiff = a.memberCount - b.memberCount;
                            // Negating the difference reverses the order. For member counts 30 and
                            // 20 the difference 10 becomes -10 when descending, so the larger
                            // guild comes first.
                            return !this.m_bAllianceSortUp ? (0 - memberDiff) : memberDiff;
                        });
                        break;

                    case 3:
                        guildList.Sort(delegate (GuildShortInfo a, GuildShortInfo b) {
                            // Each guild maps to 1 if it has an ally and 0 if not, so ascending
                            // order puts guilds without an ally first.
                            int r2 = (a.allianceGuildId > 0L) ? 1 : 0;
                            int bHasAlly = (b.allianceGuildId > 0L) ? 1 : 0;
                            return !this.m_bAllianceSortUp ? (0 - (r2 - bHasAlly)) : (r2 - bHasAlly);
                        });
                        break;

                    default:
                        // Default order, independent of m_bAllianceSortUp: lower warGrade first,
                        // then higher allianceGuildId, then guilds that F_IsCanAlliance accepts.
                        // Remaining ties go by server name ascending, then by more members first,
                        // and finally by lower guildId.
                        guildList.Sort(delegate (GuildShortInfo a, GuildShortInfo b) {
                            if (a.warGrade != b.warGrade)
                            {
                                return (a.warGrade - b.warGrade);
                            }
                            if (a.allianceGuildId != b.allianceGuildId)
                            {
                                return b.allianceGuildId.CompareTo(a.allianceGuildId);
                            }
                            int aCanAlly = GuildMgr.GetInstance().v_model.F_IsCanAlliance(a) ? 1 : 0;
                            int bCanAlly = GuildMgr.GetInstance().v_model.F_IsCanAlliance(b) ? 1 : 0;
                            if (aCanAlly != bCanAlly)
                            {
                                return (bCanAlly - aCanAlly);
                            }
                            int serverCompare = string.Compare(a.serverName, b.serverName);
                            if (serverCompare != 0)
                            {
                                return serverCompare;
                            }
                            if (a.memberCount != b.memberCount)
                            {
                                return (b.memberCount - a.memberCount);
                            }
                            return a.guildId.CompareTo(b.guildId);
                        });
                        break;
                }
                if (item != null)
                {
                    guildList.Insert(0, item);
                }
            }
        }

        /// <summary>
        /// The model bindings are set before F_Init sends its request. List replies redraw the
        /// rows, approve-apply replies redraw the buttons, and guild-info replies redraw both info
        /// panels.
        /// </summary>
        private void Start()
        {
            this.Init(GuildMgr.GetInstance().v_model);
            this.BindModel(EM_GuildModelMsg.ResGetAllianceGuildListMessage, new StandardDelegate(this.RefreshViewList));
            this.BindModel(EM_GuildModelMsg.ResAllianceApproveApplyMessage, new StandardDelegate(this.RefreshButtonInfo));
            this.BindModel(EM_GuildModelMsg.ResGuildInfoMessage, new StandardDelegate(this.RefrreshGuildInfo));
            this.F_Init();
            // Submitting the name input truncates it through OnInputChange.
            EventDelegate.Add(this.m_Name_Input.onSubmit, new EventDelegate.Callback(this.OnInputChange));
        }
    }
}

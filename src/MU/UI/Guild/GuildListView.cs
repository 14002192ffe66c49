/*
 * Shows the guild list tab, holding two scroll lists: the paged guild list and the name-search
 * results. The model flag V_bFindGuildList decides which list network responses draw into. Start
 * binds the panel to GuildMgr's model messages and reads the search-name limits from global config
 * 797. It then builds both lists and requests page 1. Each list or join response calls F_Refresh,
 * which fits the active list to the guild count held in the model. Selection, join, create, search
 * and quit actions send requests through GuildMgr's v_net and then wait for those model messages.
 */
using UnityEngine;
using MU.Define;
using MU.Data.Net;
using Core.Panel;
using MU.Base.Guild;
using MU.UI.Base;
using System;
using MU.Common;
using MU.Guild;

namespace MU.UI.Guild
{

    public class GuildListView : Core.Panel.BaseTabPanel
    {
        [SerializeField]
        private ScrollItemList m_GuildShowList = null;
        [SerializeField]
        private ScrollItemList m_GuildFindList = null;
        [SerializeField]
        private UIInput m_GuildFindName = null;
        [SerializeField]
        private GameObject m_OpeateBtn = null;
        [SerializeField]
        private GameObject m_ExitBtn = null;

        /// <summary>
        /// Row the player last highlighted; F_JoinGuild reads its guild id, and F_Refresh
        /// deactivates and clears it.
        /// </summary>
        private GuildListItem m_SelItem = null;

        private bool m_bVisible = false;

        /// <summary>
        /// True when the model's guild id is above 0 at the last F_Refresh; while true,
        /// F_ChangeIndex ignores clicks on rows.
        /// </summary>
        private bool m_bJoinGuild = false;
        /// <summary>
        /// Row counts each list held after its last F_Refresh, kept so a shorter or null new list
        /// knows how many surplus rows to delete.
        /// </summary>
        private int m_iGuildNum = 0;
        private int m_iFindGuildNum = 0;

        /// <summary>
        /// Search-name length limits from global config 797; both stay 0 when that config or its
        /// string is missing.
        /// </summary>
        private int m_minLength = 0;
        private int m_maxLength = 0;

        // Use this for initialization
        void Start()
        {
            Init(MU.Guild.GuildMgr.GetInstance().v_model);
            // Quit, expelled and info messages jump back to page 1; list and joined messages only
            // redraw the current data.
            BindModel(EM_GuildModelMsg.ResGuildInfoMessage, new Core.MVC.Notifier.StandardDelegate(ResGuildInfo));
            BindModel(EM_GuildModelMsg.ResGetGuildListMessage, new Core.MVC.Notifier.StandardDelegate(ResGetGuildList));
            BindModel(EM_GuildModelMsg.ResQuitGuildMessage, new Core.MVC.Notifier.StandardDelegate(ResQuitGuild));
            BindModel(EM_GuildModelMsg.ResExpelledMessage, new Core.MVC.Notifier.StandardDelegate(ResExpelled));
            BindModel(EM_GuildModelMsg.ResJoinedGuildMessage, new Core.MVC.Notifier.StandardDelegate(ResJoinedGuild));

            var names = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(797);
            if (names != null && !string.IsNullOrEmpty(names.q_string_value))
            {
                // The config string is "min_max", e.g. "2_12" gives min 2 and max 12;
                // Convert.ToInt32 throws on a non-numeric part.
                var nameInfo = names.q_string_value.Split('_');
                m_minLength = Convert.ToInt32(nameInfo[0]);
                m_maxLength = Convert.ToInt32(nameInfo[1]);
            }

            // F_Refresh runs at once on whatever the model already holds, before the page 1
            // response arrives.
            F_Init();
            F_Refresh();

            EventDelegate.Add(m_GuildFindName.onSubmit, OnInputChange);
        }

        public void OnInputChange()
        {
            // Cuts the submitted text to m_maxLength characters by plain string length, e.g. max
            // 12 and 15 typed characters keep the first 12.
            var Namelength = m_GuildFindName.value.Length <= m_maxLength ? m_GuildFindName.value.Length : m_maxLength;
            m_GuildFindName.value = m_GuildFindName.value.Substring(0, Namelength);
        }




        void ResGuildInfo(params object[] p)
        {
            F_ShowFirstPge();
        }

        void ResGetGuildList(params object[] p)
        {
            F_Refresh();
        }

        void ResQuitGuild(params object[] p)
        {
            F_ShowFirstPge();
        }

        void ResExpelled(params object[] p)
        {
            F_ShowFirstPge();
        }

        void ResJoinedGuild(params object[] p)
        {
            F_Refresh();
        }

        void ResGuildCreated(params object[] p)
        {
            F_Refresh();
        }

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

        /// <summary>
        /// Moves the show list back to index 0 and requests page 1 with an empty name, which is the
        /// unfiltered list request; a search sends page 0 with a name instead.
        /// </summary>
        public void F_ShowFirstPge()
        {
            m_GuildShowList.F_ChangeIndex(0);
            MU.Guild.GuildMgr.GetInstance().v_net.F_ReqGetGuildListMessage(1, string.Empty);
        }

        /// <summary>
        /// The find flag is cleared here so the page 1 response is drawn into the show list. The
        /// search list stays hidden until F_FindGuild switches to it.
        /// </summary>
        public void F_Init()
        {
            m_GuildFindName.defaultText = Localization.Get("design_Guildlist_pleaseinsert");
            // 请求列表
            MU.Guild.GuildMgr.GetInstance().v_net.F_ReqGetGuildListMessage(1, string.Empty);
            MU.Guild.GuildMgr.GetInstance().v_model.V_bFindGuildList = false;
            m_GuildShowList.F_Init();
            m_GuildShowList.F_UpdateItemList();
            m_GuildShowList.F_SetItemLoadCallBack(OnInitShowItem);
            m_GuildShowList.F_SetPageChangeCallBack(OnPageChange);
            m_GuildFindList.F_Init();
            m_GuildFindList.F_UpdateItemList();
            m_GuildFindList.F_SetItemLoadCallBack(OnInitFindItem);
            m_GuildShowList.gameObject.SetActive(true);
            m_GuildFindList.gameObject.SetActive(false);
        }

        /// <summary>
        /// Called by the show list for each row it loads. An index outside the model's current
        /// guildList leaves the row's old content, and a null list leaves every row unchanged.
        /// </summary>
        void OnInitShowItem(GameObject Obj, int iIndex)
        {
            ResGetGuildListMessage GuildList = MU.Guild.GuildMgr.GetInstance().v_model.V_GuildList;
            if (GuildList != null)
            {
                if (iIndex >= 0)
                {
                    if (iIndex < GuildList.guildList.Count)
                    {
                        GuildListItem GuildItem = Obj.GetComponent<GuildListItem>();
                        GuildItem.F_Refresh(GuildList.guildList[iIndex], iIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Same as OnInitShowItem but reads the search results held in V_FindGuildList.
        /// </summary>
        void OnInitFindItem(GameObject Obj, int iIndex)
        {
            ResGetGuildListMessage GuildList = MU.Guild.GuildMgr.GetInstance().v_model.V_FindGuildList;
            if (GuildList != null)
            {
                if (iIndex >= 0)
                {
                    if (iIndex < GuildList.guildList.Count)
                    {
                        GuildListItem GuildItem = Obj.GetComponent<GuildListItem>();
                        GuildItem.F_Refresh(GuildList.guildList[iIndex], iIndex);
                    }
                }
            }
        }

        public void F_Refresh()
        {
            m_bJoinGuild = MU.Guild.GuildMgr.GetInstance().v_model.V_GuildId > 0 ? true : false;
            if (m_SelItem != null)
            {
                m_SelItem.Active(false);
                m_SelItem = null;
            }
            if (MU.Guild.GuildMgr.GetInstance().v_model.V_GuildId > 0)
            {
                m_OpeateBtn.SetActive(false);
                m_ExitBtn.SetActive(true);
            }
            else
            {
                m_OpeateBtn.SetActive(true);
                m_ExitBtn.SetActive(false);
            }

            // Picks the data and list view by the find flag, pairing each with its own previous
            // count.
            ResGetGuildListMessage GuildList = null;
            ScrollItemList ListView = null;
            if (MU.Guild.GuildMgr.GetInstance().v_model.V_bFindGuildList)
            {
                GuildList = MU.Guild.GuildMgr.GetInstance().v_model.V_FindGuildList;
                ListView = m_GuildFindList;
            }
            else
            {
                GuildList = MU.Guild.GuildMgr.GetInstance().v_model.V_GuildList;
                ListView = m_GuildShowList;
            }
            int iPrevNum = MU.Guild.GuildMgr.GetInstance().v_model.V_bFindGuildList ? m_iFindGuildNum : m_iGuildNum;
            if (GuildList != null)
            {
                // Example: the list held 10 rows and now 7 arrive. Rows 0 to 6 are reset, then
                // F_DelItem(7) is called three times, once for each surplus row.
                for (int i = 0; i < GuildList.guildList.Count; ++i)
                {
                    ListView.F_ResetItem(i, true);
                }
                int iTemp = GuildList.guildList.Count;
                for (int i = GuildList.guildList.Count; i < iPrevNum; ++i)
                {
                    ListView.F_DelItem(iTemp);
                }
            }
            else
            {
                // With no data at all, index 0 is deleted once for each row the list held before.
                for (int i = 0; i < iPrevNum; ++i)
                {
                    ListView.F_DelItem(0);
                }
            }
            // Stores the new count so the next refresh starts from the right row number.
            if (MU.Guild.GuildMgr.GetInstance().v_model.V_bFindGuildList)
            {
                if (GuildList != null)
                {
                    m_iFindGuildNum = GuildList.guildList.Count;
                }
                else
                {
                    m_iFindGuildNum = 0;
                }
            }
            else
            {
                if (GuildList != null)
                {
                    m_iGuildNum = GuildList.guildList.Count;
                }
                else
                {
                    m_iGuildNum = 0;
                }
            }
            ListView.F_UpdateItemList();
        }

        public void F_ChangeIndex(GuildListItem Item)
        {
            // Selection works only for a player without a guild, judged by the flag from the last
            // F_Refresh. Only the row that equals Item is activated; every other loaded row is
            // deactivated.
            if (!m_bJoinGuild)
            {
                if (Item != null)
                {
                    ScrollItemList ListView = null;
                    if (MU.Guild.GuildMgr.GetInstance().v_model.V_bFindGuildList)
                    {
                        ListView = m_GuildFindList;
                    }
                    else
                    {
                        ListView = m_GuildShowList;
                    }
                    for (int i = 0; i < ListView.F_GetCount(); ++i)
                    {
                        GameObject Obj = ListView.F_GetItem(i);
                        if (Obj != null)
                        {
                            GuildListItem ListItem = Obj.GetComponent<GuildListItem>();
                            if (ListItem == Item)
                            {
                                ListItem.Active(true);
                            }
                            else
                            {
                                ListItem.Active(false);
                            }
                        }
                    }
                    m_SelItem = Item;
                }
            }
        }

        public void F_FindGuild()
        {

            // The name is measured by Util.GetNameLength and checked against the config limits; a
            // failure shows system tip 101042 and sends no request.
            int length = MU.Common.Util.GetNameLength(m_GuildFindName.value);
            if (length > m_maxLength || length < m_minLength)
            {
                UIManager.GetInstance().F_ShowSystemMsgTips(101042);
                return;
            }

            
            if (!string.IsNullOrEmpty(m_GuildFindName.value))
            {
          
                
                // Old results are cleared and the find flag is set before the request, so the
                // response's F_Refresh fills the search list.
                MU.Guild.GuildMgr.GetInstance().v_model.V_FindGuildList = null;
                m_GuildFindList.F_Clear();
                m_GuildFindList.F_ResetScrollView();
                MU.Guild.GuildMgr.GetInstance().v_model.V_bFindGuildList = true;
                m_GuildShowList.gameObject.SetActive(false);
                m_GuildFindList.gameObject.SetActive(true);
                MU.Guild.GuildMgr.GetInstance().v_net.F_ReqGetGuildListMessage(0, m_GuildFindName.value);

            }
            else
            {
                // An empty name returns to the normal list without a new request.
                m_GuildShowList.gameObject.SetActive(true);
                m_GuildFindList.gameObject.SetActive(false);
                MU.Guild.GuildMgr.GetInstance().v_model.V_bFindGuildList = false;
            }
        }

        /// <summary>
        /// After the fast-join request, V_JoinGuildDeal is set and F_RefeshPoint is called so the
        /// model updates its point state.
        /// </summary>
        public void F_OneKeyJoin()
        {
            MU.Guild.GuildMgr.GetInstance().v_net.F_ReqFastJoinGuildMessage();
            MU.Guild.GuildMgr.GetInstance().v_model.V_JoinGuildDeal = true;
            MU.Guild.GuildMgr.GetInstance().v_model.F_RefeshPoint();
        }

        public void F_JoinGuild()
        {
            // With no selected row nothing is sent.
            if (m_SelItem != null)
            {
                long GuildId = m_SelItem.V_GuildInfo.guildId;
                MU.Guild.GuildMgr.GetInstance().v_net.F_ReqApplyJoinGuildMessage(GuildId);
                MU.Guild.GuildMgr.GetInstance().v_model.V_JoinGuildDeal = true;
                MU.Guild.GuildMgr.GetInstance().v_model.F_RefeshPoint();
            }
		}


        public void F_CreateGuild()
        {
            // Opens the create window. If the show list has no guilds loaded, it also marks the
            // join deal and refreshes points, as the join actions do.
            UIManager.GetInstance().F_ShowWin(EM_WinType.GuildCreate, true, null, true, false, false);
            // 本次没有公会数据
            if (MU.Guild.GuildMgr.GetInstance().v_model.V_GuildList == null || 
                MU.Guild.GuildMgr.GetInstance().v_model.V_GuildList.guildList.Count <= 0)
            {
                MU.Guild.GuildMgr.GetInstance().v_model.V_JoinGuildDeal = true;
                MU.Guild.GuildMgr.GetInstance().v_model.F_RefeshPoint();
            }
        }

        public void F_ExitGuild()
        {
            // The first callback fills the alert from system message 101038. It puts the filtered
            // guild name in place of "[#s1]" and turns literal "\n" sequences into line breaks.
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, (view) =>
            {
                SystemTwoAlert alert = view as SystemTwoAlert;
                if (alert != null)
                {
                    Data.Config.CSystemmessage db = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(101038);
                    if (db != null)
                    {
                        string strcont = db.q_system_message.Replace("[#s1]", GuildStrParser.F_FilterName(MU.Guild.GuildMgr.GetInstance().v_model.V_UserGuildInfo.guildName));
                        string temp = strcont.Replace("\\n", "\n");
                        alert.F_Refresh(temp, string.Empty, string.Empty, string.Empty, 0);
                    } 
                }
            }, (type, b) =>
            {
                // The second callback gets the answer in b[0]; the quit request is sent only when
                // it is true.
                if (b != null && b.Length > 0)
                {
                    bool bOk = (bool)b[0];
                    if(bOk)
                    {
                        MU.Guild.GuildMgr.GetInstance().v_net.F_ReqQuitGuildMessage();
                    }
                }
            }, true, false);
        }

        /// <summary>
        /// Runs for the normal list only; search results are not paged.
        /// </summary>
        public void OnPageChange(int iStartPage, int iEndPage)
        {
            if (!MU.Guild.GuildMgr.GetInstance().v_model.V_bFindGuildList)
            {
                ResGetGuildListMessage GuildList = MU.Guild.GuildMgr.GetInstance().v_model.V_GuildList;
                if (GuildList == null)
                {
                    return;
                }
                // Each page is requested only within 1 to totalPage, and the end page only when it
                // differs from the start. Example: with totalPage 5, pages 2 and 3 request both,
                // while 5 and 6 request only 5.
                if (iStartPage > 0 && iStartPage <= GuildList.totalPage)
                {
                    MU.Guild.GuildMgr.GetInstance().v_net.F_ReqGetGuildListMessage(iStartPage, string.Empty);
                }
                if (iEndPage != iStartPage && iEndPage > 0 && iEndPage <= GuildList.totalPage)
                {
                    MU.Guild.GuildMgr.GetInstance().v_net.F_ReqGetGuildListMessage(iEndPage, string.Empty);
                }
            }
        }

        public void OpenWorshipTips()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinGuildWorshipTips, true, null, true, false, false);
        }


    

    }
}

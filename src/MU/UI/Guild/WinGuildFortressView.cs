/*
 * Shows the guild fortress panel as one of three pages: the bid ranking, the match result, or the
 * fortress running or finished. The page is chosen from the model's bid, fortress and enemy status
 * codes. Start fills the scroll list and starts a repeating poll that asks the server for fresh
 * panel data while bidding is open. Each server response arrives as ResFortressPanelMessage and
 * triggers F_Refresh, which rebuilds the visible state; list rows are filled on demand by
 * InitItem. Update runs each frame and keeps the open or close countdown label current from the
 * server clock.
 */
using UnityEngine;
using MU.Define;
using MU.UI;
using MU.Data.Net;
using MU.Data.Config;
using MU.Base;
using MU.Base.Guild;
using MU.Scence.Battle;
using Core.Panel;
using MU.UI.Base;
using MU.Scence;
using MU.UI.Chat;
using MU.UI.RoleInfo;
using MU.Guild;
namespace MU.UI.Guild
{
    public class WinGuildFortressView : BaseWindow
    {
        /// <summary>
        /// m_Btn_Join_a is shown only while the fortress is running and the enemy status is 0;
        /// every other state that shows a page uses m_Btn_Join_d instead.
        /// </summary>
        [SerializeField]
        GameObject m_Btn_Join_a;
        [SerializeField]
        GameObject m_Btn_Join_d;
        [SerializeField]
        GameObject m_RankPage;
        [SerializeField]
        ScrollItemList m_RankList;
        /// <summary>
        /// Row outside the scroll list that F_Refresh fills with the player's own bid entry.
        /// </summary>
        [SerializeField]
        GuildAuctionItem m_OwnRank;

        [SerializeField]
        GameObject m_MatchFinishPage;
        [SerializeField]
        GameObject MatchFinish_Match;
        [SerializeField]
        GameObject MatchFinish_NoMatch;
        [SerializeField]
        GameObject MatchFinish_NoReach;
        [SerializeField]
        GameObject m_FortressOpenPage;
        [SerializeField]
        GameObject FortressOpen_Runing;
        [SerializeField]
        GameObject FortressOpen_Win;
        [SerializeField]
        GameObject FortressOpen_Fail;
        [SerializeField]
        GameObject FortressOpen_NoMatch;
        [SerializeField]
        GameObject FortressOpen_NoReach;

        [SerializeField]
        GameObject m_TitleRank;
        [SerializeField]
        GameObject m_TitleJoin;
        [SerializeField]
        GameObject m_TitleOpen;
        [SerializeField]
        UILabel m_OpenLastTime;
        [SerializeField]
        UILabel m_CloseLastTime;
        [SerializeField]
        UILabel m_OverTime;
        [SerializeField]
        UILabel m_OpenTime;
        [SerializeField]
        GameObject m_OverTimeFinish;
        [SerializeField]
        GameObject m_OpenTimeFinish;

        private int m_iItemNum;

        protected override void Awake()
        {
            base.Awake();
            // The model is attached in Awake so the message binding below exists before Start's
            // first refresh and before any poll response arrives.
            this.Init(GuildMgr.GetInstance().v_model);
            BindModel(EM_GuildModelMsg.ResFortressPanelMessage, ResFortressPanel);
        }

        protected override void Start()
        {
            base.Start();
            m_RankList.F_Init();
            m_RankList.F_UpdateItemList();
            // Rows created or reused by the list are filled through InitItem, which reads the
            // shared fortress model.
            m_RankList.F_SetItemLoadCallBack(this.InitItem);
            this.F_Init();
            this.F_Refresh();

            // Scrolls to the first entry only when there is at least one bid, so an empty list is
            // not indexed.
            if ( GuildMgr.GetInstance().v_model.V_GuildFortress.V_bidList.Count > 0)
                m_RankList.F_ChangeIndex(0);
        }


        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGuildFortress;
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        void ResFortressPanel(params object[] obj)
        {
            F_Refresh();
        }

        public void F_Init()
        {
            // Polls by method name, first after 1 second and then every 5 seconds, for as long as
            // the component is alive.
            InvokeRepeating("GetbidList", 1f, 5f);
        }

        void GetbidList()
        {
            GuildFortress fortress = GuildMgr.GetInstance().v_model.V_GuildFortress;
            // Requests only in bid status 0 or 1, so once bidding moves to 2 the poll keeps
            // running but sends nothing.
            if (fortress.V_bidStatus == 1 || fortress.V_bidStatus == 0 )
            {
                GuildMgr.GetInstance().v_net.F_ReqFortressPanelMessage();
            }
        }

        public void F_Refresh()
        {
            // Everything is hidden first so each branch below only has to enable its own parts; a
            // status combination no branch matches leaves every page hidden.
            m_RankPage.SetActive(false);
            m_MatchFinishPage.SetActive(false);
            m_FortressOpenPage.SetActive(false);

            m_TitleRank.SetActive(false);
            m_TitleJoin.SetActive(false);
            m_TitleOpen.SetActive(false);
            m_OpenLastTime.gameObject.SetActive(false);
            m_CloseLastTime.gameObject.SetActive(false);
            m_OverTime.gameObject.SetActive(false);
            m_OpenTime.gameObject.SetActive(false);

            m_OverTimeFinish.SetActive(false);
            m_OpenTimeFinish.SetActive(false);
            m_Btn_Join_a.SetActive(false);
            m_Btn_Join_d.SetActive(false);

            GuildFortress fortress = GuildMgr.GetInstance().v_model.V_GuildFortress;
            if (fortress.V_bidStatus == 1 || fortress.V_bidStatus == 0)
            {
                m_TitleRank.SetActive(true);
                m_RankPage.SetActive(true);
              
                // Resets one list slot per bid entry so rows show the newly received data, then
                // rebuilds the list.
                for (int i = 0; i < fortress.V_bidList.Count; i++)
                {
                    m_RankList.F_ResetItem(i, true);
                }

                m_RankList.F_UpdateItemList();

               
                m_OwnRank.F_Refresh(fortress.V_OwnBid);
                m_OverTime.gameObject.SetActive(true);
                m_OpenTime.gameObject.SetActive(true);
                m_Btn_Join_d.SetActive(true);
            }
            else if (fortress.V_bidStatus == 2 && fortress.V_fortressStatus == 0)//匹配结束
            {
                m_TitleJoin.SetActive(true);
                m_MatchFinishPage.SetActive(true);

                MatchFinish_Match.SetActive(false);
                MatchFinish_NoMatch.SetActive(false);
                MatchFinish_NoReach.SetActive(false);

                // Exactly one match-result marker is shown for enemy status 0, 1 or 2; any other
                // value shows none.
                if (fortress.V_enermyStatus == 0)
                    MatchFinish_Match.SetActive(true);
                else if (fortress.V_enermyStatus == 1)
                    MatchFinish_NoMatch.SetActive(true);
                else if (fortress.V_enermyStatus == 2)
                    MatchFinish_NoReach.SetActive(true);


                m_OverTimeFinish.SetActive(true);
                m_OpenTime.gameObject.SetActive(true);
                m_OpenLastTime.gameObject.SetActive(true);
                m_Btn_Join_d.SetActive(true);
            }
            else if (fortress.V_bidStatus == 2 && fortress.V_fortressStatus == 1)//进行中
            {
                m_TitleOpen.SetActive(true);
                m_FortressOpenPage.SetActive(true);

                FortressOpen_Runing.SetActive(false);
                FortressOpen_NoMatch.SetActive(false);
                FortressOpen_NoReach.SetActive(false);

                if (fortress.V_enermyStatus == 0)
                {
                    FortressOpen_Runing.SetActive(true);
                    m_Btn_Join_a.SetActive(true);
                }
                else if (fortress.V_enermyStatus == 1)
                {
                    FortressOpen_NoMatch.SetActive(true);
                    m_Btn_Join_d.SetActive(true);
                }
                else if (fortress.V_enermyStatus == 2)
                {
                    FortressOpen_NoReach.SetActive(true);
                    m_Btn_Join_d.SetActive(true);
                }
                else
                {
                     m_Btn_Join_d.SetActive(true);
                }

                m_OverTimeFinish.SetActive(true);
                m_OpenTimeFinish.SetActive(true);
                m_CloseLastTime.gameObject.SetActive(true);
            }
            else if (fortress.V_bidStatus == 2 && fortress.V_fortressStatus == 2)//结束
            {
                m_TitleOpen.SetActive(true);
                m_FortressOpenPage.SetActive(true);

                FortressOpen_Runing.SetActive(false);
                FortressOpen_NoMatch.SetActive(false);
                FortressOpen_NoReach.SetActive(false);

                // In the finished state, enemy status 3 and 4 select the win and fail markers,
                // while 1 and 2 reuse the no-match and no-reach markers of the running page.
                if (fortress.V_enermyStatus == 3)
                    FortressOpen_Win.SetActive(true);
                else if (fortress.V_enermyStatus == 4)
                    FortressOpen_Fail.SetActive(true);
                else if (fortress.V_enermyStatus == 1)
                    FortressOpen_NoMatch.SetActive(true);
                else if (fortress.V_enermyStatus == 2)
                    FortressOpen_NoReach.SetActive(true);

                m_OverTimeFinish.SetActive(true);
                m_OpenTimeFinish.SetActive(true);
                m_CloseLastTime.gameObject.SetActive(true);
                m_Btn_Join_d.SetActive(true);
            }

            // Both time texts are written in every state, even when their labels are hidden.
            m_OverTime.text = fortress.F_GetBidTime();
            m_OpenTime.text = fortress.F_GetfortressTime();
        }

        public void F_Join()
        {
            GuildFortress fortress = GuildMgr.GetInstance().v_model.V_GuildFortress;
            // Enters the dungeon only when the model exists and its V_joinOverOneDay flag is set;
            // otherwise a system message is shown instead of a request.
            if (fortress != null && fortress.V_joinOverOneDay)
            {
                DungeonMgr.GetInstance().V_NetLogic.F_ReqEnterDungeon(10005, 0);
            }
            else
            {
                UIManager.GetInstance().F_ShowSystemMsgTips(157039);
            }
        }

        public void F_RuleHelp()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinGuildRule, true, null, true, false, false);
        }



        private void InitItem(GameObject Obj, int iIndex)
        {
            GuildFortress fortress = GuildMgr.GetInstance().v_model.V_GuildFortress;
            if (fortress.V_bidStatus == 1 || fortress.V_bidStatus == 0)
            {
                // Bounds check guards against the list asking for a row index the current bid list
                // does not have.
                if (iIndex >= 0 && iIndex < fortress.V_bidList.Count )
                {
                    FortressBidInfo info = fortress.V_bidList[iIndex];
                    GuildAuctionItem item = Obj.GetComponent<GuildAuctionItem>();
                    item.F_Refresh(info);
                }
            }




        }

        /// <summary>
        /// Last whole-second countdown written to a label; both countdown branches share it, so the
        /// text is only rewritten when the value changes.
        /// </summary>
        int m_iLastTime;
        void Update()
        {
            GuildFortress fortress = GuildMgr.GetInstance().v_model.V_GuildFortress;
            if (fortress.V_bidStatus == 2 && (fortress.V_fortressStatus == 1 || fortress.V_fortressStatus == 2))
            {
                // Seconds left until the fortress end time, truncated to an int; the open and
                // close labels are switched on by F_Refresh, this only updates their text.
                int lastTime = (int)(fortress.V_fortressEndTime - BattleMgr.V_ServerTime);
                if (lastTime != m_iLastTime)
                {
                    m_iLastTime = lastTime;

                    int day = m_iLastTime;
                    // Splits the seconds into parts, e.g. 3725 gives hour 1, leaves 125, then min
                    // 2 and sec 5. Integer division truncates toward zero, so a negative remainder
                    // such as -65 gives hour 0, min -1, sec -5.
                    int hour = day / 3600;
                    day -= (hour * 3600);

                    int min = day / 60;
                    day -= (min * 60);

                    int sec = day;
                    m_CloseLastTime.text = GuildStrParser.F_GetGuildBossTime(hour, min, sec);
                }
            }
            else if (fortress.V_bidStatus == 2 && fortress.V_fortressStatus == 0)
            {
                // Before the fortress opens, counts down to its start time into the open label,
                // using the same split as above.
                int lastTime = (int)(fortress.V_fortressStartTime - BattleMgr.V_ServerTime);
                if (lastTime != m_iLastTime)
                {
                    m_iLastTime = lastTime;

                    int day = m_iLastTime;
                    int hour = day / 3600;
                    day -= (hour * 3600);

                    int min = day / 60;
                    day -= (min * 60);

                    int sec = day;
                    m_OpenLastTime.text = GuildStrParser.F_GetGuildBossTime(hour, min, sec);
                }
            }

        }





    }
}

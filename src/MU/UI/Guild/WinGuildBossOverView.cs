/*
 * Shows the result screen after a guild boss challenge. On success it shows the challenge time as
 * hours, minutes and seconds, the rank and up to one reward per fixed slot; on failure it shows a
 * single value from the boss data. Start reads the model's boss data once. Update then counts down
 * ten seconds and writes the remaining seconds to both exit labels. At zero it runs the same
 * quit-dungeon and close steps that F_Exit runs when pressed.
 */
using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Base.Guild;
using MU.Define;
using MU.Guild;
using UnityEngine;

namespace MU.UI.Guild
{
    public class WinGuildBossOverView : BaseWindow
    {
        [SerializeField]
        private UILabel m_RankShow;
        [SerializeField]
        private UILabel m_ExitText_s;
        [SerializeField]
        private UILabel m_ExitText_f;
        [SerializeField]
        private UILabel m_DareTime;
        [SerializeField]
        private GuildGoodItem[] m_ItemList;
        [SerializeField]
        private UILabel m_BackText;
        [SerializeField]
        private GameObject m_SuccessUI;
        [SerializeField]
        private GameObject m_FailUI;
        /// <summary>
        /// Whole seconds of Time.time at which the countdown began. It is set in both Awake and
        /// Start, so the countdown effectively runs from Start.
        /// </summary>
        private int m_iOpenTime;
        /// <summary>
        /// The countdown value last written to the labels. Its starting value of -1 never matches a
        /// real value, so the first Update always writes.
        /// </summary>
        private int m_iCurTime = -1;

        protected override void Awake()
        {
            base.Awake();
            Init(GuildMgr.GetInstance().v_model);

            m_iOpenTime = (int) Time.time;
            m_iCurTime = -1;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        protected override void Start()
        {
            base.Start();

            F_Refresh();

            m_iOpenTime = (int) Time.time;
            m_iCurTime = -1;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.GuildBossOver;
        }

        public void F_Refresh()
        {
            GuildBoss pBoss = GuildMgr.GetInstance().v_model.V_GuildBoss;
            if (pBoss.V_bDareSuccess)
            {
                m_SuccessUI.SetActive(true);
                m_FailUI.SetActive(false);

                int iLeftTime = pBoss.V_DareTime;
                // Splits total seconds into parts. For example, 3725 gives 1 hour, leaves 125,
                // which gives 2 minutes, and leaves 5 seconds.
                int iHour = iLeftTime/3600;
                iLeftTime -= iHour*3600;
                int iMinu = iLeftTime/60;
                iLeftTime -= iMinu*60;
                int iSec = iLeftTime;
                m_DareTime.text = GuildStrParser.F_GetGuildBossTime(iHour, iMinu, iSec);
                m_RankShow.text = "" + pBoss.V_DareRank;

                List<MU.Data.Net.ItemInfo> itemList = pBoss.V_DareItemList;
                for (int i = 0; i < m_ItemList.Length; i++)
                {
                    // The fixed slots in m_ItemList are filled from the reward list in order.
                    // Slots beyond its count are hidden, and all slots are hidden when the list is
                    // null.
                    if (itemList != null && i < itemList.Count)
                    {
                        m_ItemList[i].F_Init(itemList[i]);
                        m_ItemList[i].F_SetVisible(true);
                    }
                    else
                    {
                        m_ItemList[i].F_SetVisible(false);
                    }
                }
            }
            else
            {
                m_SuccessUI.SetActive(false);
                m_FailUI.SetActive(true);

                //通关层数
                m_BackText.text = "" + pBoss.V_DareBackWeed;
            }
        }

        public void F_Clear()
        {
        }

        //结束退出
        public void F_Exit()
        {
            MU.Scence.Battle.DungeonMgr.GetInstance().V_NetLogic.F_ReqQuitDungeon();

            UIManager.GetInstance().F_CloseWin(EM_WinType.GuildBossOver);
            UIManager.GetInstance().F_CloseTopAlert();
        }

        public void Update()
        {
            // For example, 3 seconds after Start this gives 7. It reaches 0 at 10 seconds and goes
            // negative after that, which the >= 0 check ignores, so the quit steps run only once.
            int iLeftTime = 10 - ((int) Time.time - this.m_iOpenTime);
            if (iLeftTime >= 0 && this.m_iCurTime != iLeftTime)
            {
                m_iCurTime = iLeftTime;
                m_ExitText_s.text = GuildText.v_HouZiDongTuiChu + "(" + m_iCurTime + ")";
                m_ExitText_f.text = GuildText.v_HouZiDongTuiChu + "(" + m_iCurTime + ")";
                if (m_iCurTime == 0)
                {
                    MU.Scence.Battle.DungeonMgr.GetInstance().V_NetLogic.F_ReqQuitDungeon();

                    UIManager.GetInstance().F_CloseWin(EM_WinType.GuildBossOver);
                    UIManager.GetInstance().F_CloseTopAlert();
                }
            }
        }
    }
}

/*
 * Shows the result window at the end of a guild boss dungeon. The success or failure panel is
 * chosen from the guild model's boss state, and on success the reward slots are filled from its
 * drop list. A ten-second countdown runs in Update. When it reaches zero it requests leaving the
 * dungeon and closes this window and the top alert, the same steps F_Exit performs on demand.
 */
using MU.Base.Guild;
using MU.Common;
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using MU.Scence.Battle;
using System.Collections.Generic;
using Core.Panel;
using UnityEngine;

namespace MU.UI.Task
{
    public class WinCopyOverView : BaseWindow
    {
        [SerializeField]
        private UILabel m_ExitText = null;

        [SerializeField]
        private TaskGoodItem[] m_ItemList = null;
        [SerializeField]
        private GameObject m_SuccessUI = null;
        [SerializeField]
        private GameObject m_FailUI = null;
        private int m_iOpenTime;
        private int m_iCurTime = -1;


        public WinCopyOverView()
        {

        }
        protected override void Awake()
        {
            base.Awake();
            Init(GuildMgr.GetInstance().v_model);
            m_iOpenTime = (int)Time.time;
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
            // The start time is taken again here, so the countdown measures from Start rather than
            // from Awake.
            m_iOpenTime = (int)Time.time;
            m_iCurTime = -1;
        }
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.CopyDungeonOver;
        }

        public void F_Refresh()
        {
            
            GuildBoss gBoss = GuildMgr.GetInstance().v_model.V_GuildBoss;
            if (gBoss.V_bDareSuccess)
            {
                m_SuccessUI.SetActive(true);
                m_FailUI.SetActive(false);
                List<ItemInfo> itemList = gBoss.V_DareItemList;
                // Slots beyond the drop list's length are hidden, and all slots are hidden when
                // the list is null. For example, three drops with five slots fill slots 0 to 2 and
                // hide slots 3 and 4.
                for (int i = 0; i < m_ItemList.Length; i++)
                {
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
            }
        }
        public void F_Clear()
        {
        }

        public void F_Exit()
        {
            DungeonMgr.GetInstance().V_NetLogic.F_ReqQuitDungeon();
            UIManager.GetInstance().F_CloseWin(EM_WinType.CopyDungeonOver);
            UIManager.GetInstance().F_CloseTopAlert();
        }

        void Update()
        {
           // Seconds left are computed from whole seconds. If the window opened at time 5.7
           // (stored as 5), then at time 12.2 this gives 10 - (12 - 5) = 3. Negative values are
           // ignored. m_iCurTime stops the label being rewritten for the same value, so the quit
           // request fires only on the frame the count first reaches 0.
           int iTempTime = 10 - ((int)Time.time - m_iOpenTime);
               if (iTempTime >= 0 && m_iCurTime != iTempTime)
               {
                   m_iCurTime = iTempTime;
                   m_ExitText.text = m_iCurTime + "s" + TaskText.v_HouZiDongTuiChu;
                   if (m_iCurTime == 0)
                   {
                       DungeonMgr.GetInstance().V_NetLogic.F_ReqQuitDungeon();
                       UIManager.GetInstance().F_CloseWin(EM_WinType.CopyDungeonOver);
                       UIManager.GetInstance().F_CloseTopAlert();
                   }
               }
        }
		
    }
}

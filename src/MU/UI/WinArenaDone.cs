/*
 * Runs the arena result window: it shows the win or fail panel, the experience and score gained,
 * and a streak bonus once the streak reaches three. F_Refresh starts a repeating timer when
 * dungeon 10002's config has a finish countdown. When the count runs out, the window requests
 * leaving the dungeon and closes itself. Either exit button sends the same quit request without
 * closing. Opening the window hides the main UI view. The timer handle is released on destroy so
 * no tick runs after the window is gone.
 */
using Core.Panel;
using MU.Common;
using UnityEngine;
using MU.Manager;
using MU.Scence.Battle;
using MU.Define;
using System;
using Core.Timer;
using MU.Data.Config;

namespace MU.UI
{
    public class WinArenaDone : Core.Panel.BaseWindow
    {
        [SerializeField]
        private GameObject m_goSuccess;
        [SerializeField]
        private UILabel m_LblScore;
        [SerializeField]
        private UILabel m_LblExp;
        [SerializeField]
        private UIButton m_BtnSuccessExit;
        [SerializeField]
        private UILabel m_LblSuccessExit;
        [SerializeField]
        private UILabel m_LblAwardDetail;
        [SerializeField]
        private GameObject m_goFail;
        [SerializeField]
        private UIButton m_BtnFailExit;
        private uint timer = 0;
        private int cd = 0;
        private bool win = false;

        protected override void  Start()
        {
            base.Start();
            EventDelegate.Add(m_BtnFailExit.onClick, exit);
            EventDelegate.Add(m_BtnSuccessExit.onClick, exit);
        }
		/// <summary>
		/// Hides the main UI as a side effect and never refuses to open.
		/// </summary>
		public override bool F_CheckCanOpen()
		{
			MainUIView mainUi = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
			if (mainUi != null)
			{
				mainUi.gameObject.SetActive(false);
			}
			
		return true;
        }
        protected override void OnDestroy()
        {
            clear();
            base.OnDestroy();
        }
        public override MU.Define.EM_WinType F_GetWinType()
        {
            return Define.EM_WinType.WinArenaDone;
        }
        void exit()
        {
            DungeonMgr.GetInstance().V_NetLogic.F_ReqQuitDungeon();
        }

        /// <summary>
        /// Returns before touching any panel if dungeon 10002 has no config. The countdown is
        /// q_finish_countdown divided by 1000 with integer division, so 10500 gives 10 ticks of the
        /// 1000 interval passed to the timer.
        /// </summary>
        public void F_Refresh(bool pState,long pExp,int pScore,int pContinuous,long pExtraExp,int pExtraScore)
        {
            CDungeonBase cfg = Manager.DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(10002);
            if (cfg == null)
            {
                return;
            }
            win = pState;
            m_goFail.SetActive(!win);
            m_goSuccess.SetActive(win);
            if (cfg.q_finish_countdown > 0)
            {
                cd = cfg.q_finish_countdown/1000;
                timer = TimerHeap.AddTimer(0, 1000, OnTimer);
            }
            m_LblExp.text = Util.F_CostToString(pExp);
            m_LblScore.text = Util.F_CostToString(pScore);            
            if (win)
            {                
                if (pContinuous < 3)
                {
                    m_LblAwardDetail.text = Localization.Get("design_Arena_NormalWinTitle");
                }
                else
                {
                    // Global config 417 is split on both '_' and ';' into one flat token list,
                    // read as streak/value pairs. The token after the first one equal to
                    // pContinuous becomes the extra rate. For example, "3_1000;5_2000" with a
                    // streak of 5 gives the tokens [3, 1000, 5, 2000] and an extraRate of 2000,
                    // which is shown as 20 after integer division by 100. With no match, extraRate
                    // stays 0.
                    int extraRate = 0;
                    CGlobal cfg1 = Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(417);
                    if (!string.IsNullOrEmpty(cfg1.q_string_value))
                    {
                        string[] connectRates = cfg1.q_string_value.Split('_',';');
                        for (int index = 0; index < connectRates.Length; index++)
                        {
                            if (connectRates[index].Equals(pContinuous.ToString()) && index+1 < connectRates.Length)
                            {
                                int.TryParse(connectRates[index+1],out extraRate);
                                break;
                            }
                        }
                    }
                    m_LblAwardDetail.text = string.Format(Localization.Get("design_Arena_SeriesWinTitle"), pContinuous, extraRate/100);
                    // The bonus amounts are appended in coloured label markup only when a rate was
                    // found.
                    if (extraRate > 0)
                    {
                        m_LblExp.text = string.Format("[fffffe]{0}[-][2ec946](+{1})[-]",Util.F_CostToString( pExp), Util.F_CostToString( pExtraExp));
                        m_LblScore.text = string.Format("[fffffe]{0}[-][2ec946](+{1}[-])",Util.F_CostToString( pScore), Util.F_CostToString( pExtraScore));
                    }
                }
            }
        }
        void OnTimer()
        {
            // The timer is removed before quitting and closing, so the quit request is sent once.
            --cd;
            if (cd <= 0)
            {
                clear();
                exit();
				OnClickCloseBtn();
            }
        }
        /// <summary>
        /// A timer id of 0 means no timer is running. Resetting it to 0 makes a second call, from
        /// OnDestroy after the countdown, do nothing.
        /// </summary>
        void clear()
        {
            if (timer > 0)
            {
                TimerHeap.DelTimer(timer);
            }
            timer = 0;
        }
    }
}

/*
 * Shows a death notice in the oblivion dungeon with a countdown on its button, and leaves the
 * dungeon when the player confirms or the countdown runs out. F_Refresh, run from Start, starts a
 * repeating timer whose OnTimer counts down. OnClickOk and OnDestroy both stop the timer through
 * DelTimer.
 */
namespace MU.UI.Boss
{
    using System;
    using Core.Panel;
    using Core.Timer;
    using MU.Bag;
    using MU.Data.Config;
    using MU.Define;
    using MU.Manager;
    using MU.Scence.Battle;
    using UnityEngine;

    public class WinLostWorldDie : BaseWindow
    {
        [SerializeField]
        private UILabel m_TitleLab;
        [SerializeField]
        private UILabel m_DescLab;
        [SerializeField]
        private UILabel m_BtnLab;
        private int m_RageNum;
        private int m_RemainTime;
        /// <summary>
        /// Zero means no timer is running; DelTimer relies on this.
        /// </summary>
        private uint m_TimerId;
        private int maxRage;

        public void F_Refresh()
        {
            this.m_RageNum = DungeonMgr.GetInstance().V_Model.V_OblivionRageNum;
            // Clears any earlier timer so that calling F_Refresh again does not leave two
            // countdowns running.
            this.DelTimer();
            this.m_TitleLab.text = Localization.Get("design_oblivion_desc27");
            this.m_DescLab.text = Localization.Get("design_oblivion_desc28");
            this.m_RemainTime = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(81).q_int_value;
            this.m_BtnLab.text = string.Format(Localization.Get("design_alert_confirm_countdown"), this.m_RemainTime);
            this.m_TimerId = TimerHeap.AddTimer(0, 0x3e8, new Action(this.OnTimer), 0);
        }

        /// <summary>
        /// Writes the label before decrementing. Starting from 3, the label shows 3 at refresh,
        /// then 3, 2 and 1 on the ticks, and the third tick reaches 0 and calls OnClickOk.
        /// </summary>
        private void OnTimer()
        {
            this.m_BtnLab.text = string.Format(Localization.Get("design_alert_confirm_countdown"), this.m_RemainTime);
            this.m_RemainTime--;
            if (this.m_RemainTime <= 0)
            {
                this.OnClickOk();
            }
        }

        private void DelTimer()
        {
            if (this.m_TimerId != 0)
            {
                TimerHeap.DelTimer(this.m_TimerId);
                this.m_TimerId = 0;
            }
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinLostWorldDie;
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        public void OnClickOk()
        {
            // Stops the timer first so a pending tick cannot call this method again after the exit
            // request.
            this.DelTimer();
            DungeonMgr.GetInstance().V_NetLogic.F_ReqExitOblivion();
            UIManager.GetInstance().F_CloseWin(EM_WinType.WinLostWorldDie);
        }

        protected override void OnDestroy()
        {
            this.DelTimer();
            base.OnDestroy();
        }

        protected override void Start()
        {
            base.Start();
            this.F_Refresh();
        }

        protected override void Awake()
        {
            base.Awake();
        }
    }
}

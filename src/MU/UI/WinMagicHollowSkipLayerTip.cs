/*
 * Shows a floor-skip notice with an auto-confirm countdown. F_Init clears any previous timer,
 * writes the target floor text from the miracle config, and then ticks once a second. When the
 * count runs out or the sure button is clicked, the timer is removed and the window closes.
 */
using UnityEngine;
using Core.Panel;
using MU.Manager;
using MU.Define;
using MU.Data.Config;
using Core.Timer;

namespace MU.UI
{
    public class WinMagicHollowSkipLayerTip : BaseWindow
    {
        [SerializeField]
        private UIButton m_BtnSure;
        [SerializeField]
        private UILabel m_SureTxt;
        [SerializeField]
        private UILabel m_StatementTxt;
        private int m_RemindTime;
        private uint m_TimerId;

        public WinMagicHollowSkipLayerTip() { }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();

            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinMagicHollowSkipLayerTip;
        }

        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(m_BtnSure.onClick, OnClickSure);
        }

        protected override void OnDestroy()
        {
            DelTimer();

            base.OnDestroy();
        }

        public void F_Init(int timer, int skipLayer)
        {
            DelTimer();

            SetMessage(skipLayer);

            m_SureTxt.text = Localization.Get("design_WinNargulTip_desc2");
            m_RemindTime = timer;
            m_TimerId = TimerHeap.AddTimer(0, 1000, OnTimer);
        }

        private void OnTimer()
        {
            // The label shows the value before the decrement. A timer of 3 therefore shows 3, 2, 1
            // and 0, and the window closes on the fourth tick when the count reaches -1.
            m_SureTxt.text = string.Format(Localization.Get("design_WinNargulTip_desc3"), m_RemindTime);
            m_RemindTime--;

            if (m_RemindTime < 0)
            {
                OnClickSure();
            }
        }

        void SetMessage(int skipLayer)
        {
            // The target is one past the skipped layers, so skipping 4 looks up config key 5. A
            // missing key leaves the statement text unchanged.
            int showLayer = skipLayer + 1;

            CMiracleislandBase cfg = DBMgr.GetInstance().V_DungeonConfigDB.F_GetMiracleConfigByKey(showLayer);
            if (cfg != null)
            {
                string str = string.Format(Localization.Get("design_magichollow_enterfloor"), cfg.q_typename, cfg.q_typeid);
                m_StatementTxt.text = str;
            }
        }

        void OnClickSure()
        {
            DelTimer();
            OnClickCloseBtn();
        }

        /// <summary>
        /// Resetting the id to 0 lets OnClickSure and OnDestroy both call this without deleting the
        /// timer twice.
        /// </summary>
        private void DelTimer()
        {
            if (m_TimerId != 0)
            {
                TimerHeap.DelTimer(m_TimerId);
                m_TimerId = 0;
            }
        }
    }
}

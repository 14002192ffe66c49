using Core.Panel;
using Core.Timer;
using MU.Define;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// Angmar dungeon notice with a countdown: Dead tells the player he has fallen, Quit that the
    /// score target is reached. When a Quit countdown runs out (or the player confirms) the client
    /// asks to leave the dungeon; a Dead notice just closes.
    /// </summary>
    public class WinAngmarNotice : BaseWindow
    {
        [SerializeField]
        private UILabel m_DescLabel;
        [SerializeField]
        private UILabel m_TimeLabel;
        [SerializeField]
        private UIButton m_OkBtn;

        private EM_AngmarNoticeType m_Type;
        private int m_LeftSecs;
        private bool m_ShowOk;
        private uint m_TimerId;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinAngmarNotice;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        protected override void Start()
        {
            base.Start();
            if (m_OkBtn != null)
            {
                EventDelegate.Add(m_OkBtn.onClick, OnCountDownEnd);
            }
        }

        /// <summary>
        /// Shows notice pType counting pSeconds down; pShowOk shows the button that ends it at once.
        /// </summary>
        public void F_Refresh(EM_AngmarNoticeType pType, int pSeconds, bool pShowOk)
        {
            m_Type = pType;
            m_LeftSecs = pSeconds < 0 ? 0 : pSeconds;
            m_ShowOk = pShowOk;
            m_DescLabel.text = Localization.Get(pType == EM_AngmarNoticeType.Dead ? "script_WinAngmarNotice_dead" : "script_WinAngmarNotice_quit");
            if (m_OkBtn != null)
            {
                m_OkBtn.gameObject.SetActive(pShowOk);
            }
            ShowTime();
            StopTimer();
            if (m_LeftSecs > 0)
            {
                m_TimerId = TimerHeap.AddTimer(1000, 1000, OnTick);
            }
            else
            {
                OnCountDownEnd();
            }
        }

        public EM_AngmarNoticeType V_Type
        {
            get { return m_Type; }
        }

        public int V_LeftSecs
        {
            get { return m_LeftSecs; }
        }

        private void ShowTime()
        {
            m_TimeLabel.text = m_LeftSecs.ToString();
        }

        private void OnTick()
        {
            m_LeftSecs--;
            ShowTime();
            if (m_LeftSecs <= 0)
            {
                OnCountDownEnd();
            }
        }

        private void StopTimer()
        {
            if (m_TimerId != 0)
            {
                TimerHeap.DelTimer(m_TimerId);
                m_TimerId = 0;
            }
        }

        private void OnCountDownEnd()
        {
            StopTimer();
            if (m_Type == EM_AngmarNoticeType.Quit)
            {
                DungeonMgr.GetInstance().V_NetLogic.F_ReqQuitDungeon();
            }
            OnClickCloseBtn();
        }

        protected override void OnDestroy()
        {
            StopTimer();
            base.OnDestroy();
        }
    }
}

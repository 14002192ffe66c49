using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// Entry window of the sacred-city activity: shows the activity event's name, description and
    /// open time, and the enter button asks the server to enter the event's dungeon.
    /// </summary>
    public class WinDungeonSacredCity : BaseWindow
    {
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        private UILabel m_DescLabel;
        [SerializeField]
        private UILabel m_TimeLabel;
        [SerializeField]
        private UIButton m_EnterBtn;

        private CActiveEvent m_EventInfo;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinDungeonSacredCity;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        protected override void Start()
        {
            base.Start();
            if (m_EnterBtn != null)
            {
                EventDelegate.Add(m_EnterBtn.onClick, OnClickEnter);
            }
        }

        /// <summary>
        /// Shows the activity event pEventId (q_activity_event row); an unknown id leaves the
        /// window empty and the enter button does nothing.
        /// </summary>
        public void SetActivityEventId(int pEventId)
        {
            m_EventInfo = DBMgr.GetInstance().V_ActivityConfigDB.F_GetActivityEventInfo(pEventId);
            if (m_EventInfo == null)
            {
                Debuger.LogError("WinDungeonSacredCity: no activity event " + pEventId);
                m_NameLabel.text = string.Empty;
                m_DescLabel.text = string.Empty;
                m_TimeLabel.text = string.Empty;
                return;
            }
            m_NameLabel.text = m_EventInfo.q_name;
            m_DescLabel.text = m_EventInfo.q_desc.Replace(@"\n", "\n");
            m_TimeLabel.text = m_EventInfo.q_open_time;
        }

        public CActiveEvent V_EventInfo
        {
            get { return m_EventInfo; }
        }

        private void OnClickEnter()
        {
            if (m_EventInfo == null)
            {
                return;
            }
            DungeonMgr.GetInstance().V_NetLogic.F_ReqEnterDungeon(m_EventInfo.q_dungeon_id);
            OnClickCloseBtn();
        }
    }
}

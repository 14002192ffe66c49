using System;
using Core.Panel;
using MU.Define;
using MU.Manager;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// The count-down shown when a dungeon is about to start (parameter: the seconds left). It
    /// counts down once a second; at zero it raises DungeonStartCountDownOver (the dungeon panel
    /// then shows its own parts) and closes. The sacred-city dungeon uses the same alert under
    /// its own alert type.
    /// </summary>
    public class DungeonStartCountDownAlert : BaseAlert
    {
        [SerializeField]
        private UILabel m_TimeLabel;

        private int m_LeftSecs;
        private float m_Elapsed;

        public override EM_AlertType F_GetAlertType()
        {
            return this is DungeonStartCountDownAlertSacred ? EM_AlertType.DungeonStartCountDownSacred : EM_AlertType.DungeonStartCountDown;
        }

        public int V_LeftSecs
        {
            get { return m_LeftSecs; }
        }

        public override void F_OpenAlertPar(object[] pPar, Action<EM_AlertType, object[]> pCloseCallBackFun)
        {
            m_CloseCallBack = pCloseCallBackFun;
            m_LeftSecs = pPar != null && pPar.Length > 0 ? Convert.ToInt32(pPar[0]) : 0;
            m_Elapsed = 0f;
            m_TimeLabel.text = m_LeftSecs.ToString();
            if (m_LeftSecs <= 0)
            {
                Finish();
            }
        }

        private void Update()
        {
            if (m_LeftSecs <= 0)
            {
                return;
            }
            m_Elapsed += Time.deltaTime;
            while (m_Elapsed >= 1f && m_LeftSecs > 0)
            {
                m_Elapsed -= 1f;
                m_LeftSecs--;
                m_TimeLabel.text = m_LeftSecs.ToString();
                if (m_LeftSecs == 0)
                {
                    Finish();
                }
            }
        }

        private void Finish()
        {
            EventMgr.GetInstance().RaiseEvent(EM_EventType.DungeonStartCountDownOver.ToString());
            OnClickCloseBtn();
        }
    }
}

/*
 * Shows one day's row of the month-card investment reward list. F_Refresh fills the static text
 * from an invest config and keeps its q_level as the day key. It then calls F_RefreshState, which
 * looks up the model's info for that day and picks which get-state mark to show. A click sends the
 * reward request only when the last computed state is CanGet, so the state is as current as the
 * last F_RefreshState call.
 */
using MU.Scence.Battle;
using UnityEngine;
using static Core.MVC.Notifier;
using MU.Define;

namespace MU.UI.activity
{
    public class MonthCardInvestItemView : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        private UILabel m_NumLabel;
        [SerializeField]
        private UILabel m_TipLabel;
        [SerializeField]
        private GameObject m_HasGetMark;
        [SerializeField]
        private GameObject m_CanGetMark;
        [SerializeField]
        private GameObject m_CanNotGetMark;
        [SerializeField]
        private GameObject m_MissMark;
        /// <summary>
        /// Cached state for m_Day; it holds the enum default until F_RefreshState runs, and
        /// OnClickGetBtn reads only this value.
        /// </summary>
        private EM_InvestState m_State;
        /// <summary>
        /// Day key copied from cfg.q_level, used both for the model lookup and for the reward
        /// request.
        /// </summary>
        private int m_Day;
        
        public void F_Refresh(Data.Config.CInvest cfg)
        {
            // A null config leaves every label and mark untouched and does not refresh the state.
            if(cfg == null)
            {
                return;
            }
            m_Day = cfg.q_level;
            m_NameLabel.text = cfg.q_describe;
            // An empty or null tip hides the tip label instead of showing blank text.
            if(string.IsNullOrEmpty(cfg.q_tips))
            {
                m_TipLabel.gameObject.SetActive(false);
            }
            else
            {
                m_TipLabel.text = cfg.q_tips;
            }
            m_NumLabel.text = cfg.q_reward_rate.ToString();
            // Marks are reset to the not-yet look before F_RefreshState overrides them from the
            // model.
            m_HasGetMark.SetActive(false);
            m_CanGetMark.SetActive(false);
            m_CanNotGetMark.SetActive(true);
            m_MissMark.SetActive(false);
            F_RefreshState();
        }

        public void F_RefreshState()
        {
            var info = ActivityMgr.GetInstance().V_Model.F_GetMonthCardInvestInfo(m_Day);
            if(info != null)
            {
                m_CanNotGetMark.SetActive(false);
                // The model's status is cast straight to EM_InvestState. When info exists,
                // CanNotGet shows the miss mark rather than the not-yet mark. A status outside the
                // three cases shows no mark, since the not-yet mark was just hidden.
                m_State = (EM_InvestState) info.status;
                switch(m_State)
                {
                    case EM_InvestState.HasGet:
                        m_HasGetMark.SetActive(true);
                        m_CanGetMark.SetActive(false);
                        m_MissMark.SetActive(false);
                        break;
                    case EM_InvestState.CanGet:
                        m_HasGetMark.SetActive(false);
                        m_CanGetMark.SetActive(true);
                        m_MissMark.SetActive(false);
                        break;
                    case EM_InvestState.CanNotGet:
                        m_HasGetMark.SetActive(false);
                        m_CanGetMark.SetActive(false);
                        m_MissMark.SetActive(true);
                        break;
                }
            }
            else
            {
                // A day with no info is treated as CanNotGet, which makes OnClickGetBtn ignore
                // clicks, and it keeps the not-yet mark.
                m_State = EM_InvestState.CanNotGet;
                m_HasGetMark.SetActive(false);
                m_CanGetMark.SetActive(false);
                m_CanNotGetMark.SetActive(true);
                m_MissMark.SetActive(false);
            }
        }
        
        public void OnClickGetBtn()
        {
            if(m_State == EM_InvestState.CanGet)
            {
                ActivityMgr.GetInstance().V_NetLogic.F_ReqGetMonthCardInvestReward(m_Day);
            }
        }
    }
}

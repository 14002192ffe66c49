using MU.Data.Config;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// One line of the rune exchange panel: the rune's name, the level it needs, how many rune
    /// fragments it costs (red when the player has fewer), and the exchange button, which asks the
    /// server for the rune (ReqExchangeRuneMessage).
    /// </summary>
    public class ExchangeItemView : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        private UILabel m_LevelLabel;
        [SerializeField]
        private UILabel m_CostLabel;
        [SerializeField]
        private UIButton m_ExchangeBtn;

        private CRuneExchange m_Cfg;

        public CRuneExchange V_Cfg
        {
            get { return m_Cfg; }
        }

        private void Start()
        {
            if (m_ExchangeBtn != null)
            {
                EventDelegate.Add(m_ExchangeBtn.onClick, OnClickExchange);
            }
        }

        public void F_Refresh(int pId)
        {
            m_Cfg = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneExchangeInfo(pId);
            if (m_Cfg == null)
            {
                m_NameLabel.text = string.Empty;
                m_LevelLabel.text = string.Empty;
                m_CostLabel.text = string.Empty;
                return;
            }
            m_NameLabel.text = m_Cfg.q_name;
            m_LevelLabel.text = string.Format("Lv.{0}", m_Cfg.q_lv_limit);
            int have = RuneMgr.GetInstance().V_Model.V_FragmentNum;
            m_CostLabel.text = have >= m_Cfg.q_debris_limit
                ? m_Cfg.q_debris_limit.ToString()
                : string.Format("[ff0000]{0}[-]", m_Cfg.q_debris_limit);
        }

        private void OnClickExchange()
        {
            if (m_Cfg != null)
            {
                RuneMgr.GetInstance().V_NetLogic.F_ReqExchangeRune(m_Cfg.q_id);
            }
        }
    }
}

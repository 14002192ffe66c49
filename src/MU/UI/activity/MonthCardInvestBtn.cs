/*
 * Sets the month-card investment button to one of three looks from two flags: whether the
 * month-card investment was bought and whether the Invest function is open. Start attaches the
 * view to the function-open model and subscribes to the Invest notification, so every change
 * reruns the same check. It then runs that check once for the initial look.
 */
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Define;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI.activity
{
    public class MonthCardInvestBtn : Core.MVC.View
    {
        [SerializeField]
        private UIButton m_Btn;
        [SerializeField]
        private UIButtonScale m_BtnScale;
        [SerializeField]
        private GameObject m_BtnNoOpen;
        [SerializeField]
        private GameObject m_BtnOpen;
        [SerializeField]
        private GameObject m_BtnJump;

        void Start()
        {
            this.Init(FunctionOpenMgr.GetInstance().V_Model);

            base.BindModel(EM_QFunction.Invest, OnFunctionOpen);

            CheckState();
        }

        private void CheckState()
        {
            m_BtnNoOpen.SetActive(false);
            m_BtnOpen.SetActive(true);
            m_BtnJump.SetActive(false);
            m_Btn.enabled = true;
            m_BtnScale.enabled = true;
            bool bHasBuyMonthCard = ActivityMgr.GetInstance().V_Model.F_HasMonthCardInvest();
            if(bHasBuyMonthCard)
            {
                // Bought but Invest still closed: shows the not-open look and disables both the
                // button and its scale feedback, so the button cannot be pressed or animate.
                if(!FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.Invest))
                {
                    m_BtnNoOpen.SetActive(true);
                    m_BtnOpen.SetActive(false);
                    m_BtnJump.SetActive(false);
                    m_Btn.enabled = false;
                    m_BtnScale.enabled = false;
                }
                else
                {
                    // Bought and open: only the jump look is shown, and the button stays enabled
                    // from the defaults above.
                    m_BtnNoOpen.SetActive(false);
                    m_BtnOpen.SetActive(false);
                    m_BtnJump.SetActive(true);
                }
            }
        }
        private void OnFunctionOpen(params object[] args)
        {
            CheckState();
        }
    }
}

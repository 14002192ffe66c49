/*
 * Shows a VIP purchase window with an extra tip checkbox, and reports buying and closing to
 * whoever assigned the V_OnBuy and V_OnClose callbacks. The checkbox state is mirrored both ways:
 * Start copies the toggle's value into m_TipCheckSelected and subscribes to its changes, and
 * setting TipCheckSelected pushes the value back to the toggle.
 */
using System;
using UnityEngine;
using Core.Panel;
using MU.Define;
namespace MU.UI
{
    public class CheckWinVipBuy : WinVipBuy
    {
        public Action<CheckWinVipBuy> V_OnBuy;

        public Action<CheckWinVipBuy> V_OnClose;
        
        [SerializeField]
        private UIToggle m_TipToggle = null;
        private bool m_TipCheckSelected = false;

        public bool TipCheckSelected
        {
            get { return m_TipCheckSelected; }
            // Writes only on a change, so the toggle's onChange, which calls back into this setter
            // with the same value, does not loop.
            set
            {
                if (value != m_TipCheckSelected)
                {
                    m_TipCheckSelected = value;
                    if (m_TipToggle != null)
                    {
                        m_TipToggle.value = value;
                    }

                }
            }
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
            if (V_OnClose != null)
            {
                V_OnClose(this);
            }
        }

        protected override void Start()
        {
            base.Start();
            // Unlike the setter, this dereferences m_TipToggle directly, so the toggle must be
            // assigned before Start runs.
            m_TipCheckSelected = m_TipToggle.value;
            EventDelegate.Add(m_TipToggle.onChange, F_OnToggleChanged);
        }

        private void F_OnToggleChanged()
        {
            this.TipCheckSelected = m_TipToggle.value;
        }

        public override void F_OnBuy()
        {
            string _tUPgrade = Localization.Get("design_vip_desc26");
            // V_OnBuy fires only when the button label equals that localized text; the window is
            // closed in either case.
            if (F_GetBtnLab().text.Equals(_tUPgrade) && V_OnBuy != null)
            {
                V_OnBuy(this);
            }
            UIManager.GetInstance().F_CloseWin(this.F_GetWinType());
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.CheckWinVipBuy;
        }
    }
}

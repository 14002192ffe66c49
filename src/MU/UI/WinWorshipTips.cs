/*
 * Shows a text tip window whose background widget grows each frame to fit its label.
 */
using Core.Panel;
using UnityEngine;
using MU.Define;
using MU.Data.Config;
using MU.Scence.Battle;

namespace MU.UI
{
    public class WinWorshipTips : BaseWindow
    {
        [SerializeField]
        private UIWidget m_Scroll;
        [SerializeField]
        private UILabel m_ContentLb;

        public WinWorshipTips()
        {
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinWorshipTips;
        }

        protected override void Start()
        {
            base.Start();
        }

        private void Update()
        {
            // The widget only grows, never shrinks. Once the label is taller, the widget becomes
            // the label height plus 20, so a label of 300 gives 320.
            if (m_Scroll.height < m_ContentLb.height)
            {
                m_Scroll.height = m_ContentLb.height + 20;
            }
        }
    }
}

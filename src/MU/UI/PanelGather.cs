using Core.Panel;
using MU.Define;
using MU.UI.PayFunction;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// The cross-server resource-gathering panel. Its two reward rings are the invade ring
    /// (ID_Ring1, "富甲天下") and the defence ring (ID_Ring2, "称霸沙城"); clicking a ring's
    /// button opens WinRingTips2 on that ring.
    /// </summary>
    public class PanelGather : BaseTabPanel
    {
        public const int ID_Ring1 = (int)EM_RingType.Rt_Invade;
        public const int ID_Ring2 = (int)EM_RingType.Rt_Defense;

        [SerializeField]
        private UIButton m_Ring1Btn;
        [SerializeField]
        private UIButton m_Ring2Btn;

        protected override void Start()
        {
            base.Start();
            if (m_Ring1Btn != null)
            {
                EventDelegate.Add(m_Ring1Btn.onClick, () => F_ShowRingTips(ID_Ring1));
            }
            if (m_Ring2Btn != null)
            {
                EventDelegate.Add(m_Ring2Btn.onClick, () => F_ShowRingTips(ID_Ring2));
            }
        }

        public void F_ShowRingTips(int pRingId)
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinRingTips2, false, (BaseWindow view) =>
            {
                WinRingTips2 tips = view as WinRingTips2;
                if (tips != null)
                {
                    tips.F_SetData(pRingId);
                }
            });
        }
    }
}

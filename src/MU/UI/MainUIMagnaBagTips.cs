/*
 * Tip whose OK button opens the magna bag window. On Start it sets its panel depth from a static
 * counter that all instances share, so each tip started later draws above the earlier ones.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;

namespace MU.UI
{
    public class MainUIMagnaBagTips : BaseTips
    {
        public MainUIMagnaBagTips()
        {
        }

        /// <summary>
        /// Each read of m_MaxTipDepth returns the counter and then increments it, so three tips
        /// started in turn get depths 1, 2 and 3.
        /// </summary>
        private static int m_Depth = 1;
        int m_MaxTipDepth
        {
            get
            {
                // At 0, the counter is reseeded from the main UI window's panel depth, but only if
                // that window and its panel exist.
                if (m_Depth == 0)
                {
                    BaseWindow win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView);
                    if (win != null && win.GetComponent<UIPanel>() != null)
                    {
                        m_Depth = win.GetComponent<UIPanel>().depth;
                    }
                }
                return m_Depth++;
            }
        }

        // Use this for initialization
        void Start()
        {
            UIPanel thePanel = GetComponent<UIPanel>();
            if (thePanel != null)
            {
                thePanel.depth = m_MaxTipDepth;
            }
        }

        protected override void OnCloseToDo()
        {
        }

        public override void F_InitTipsInfo(object[] pParam)
        {
        }

        public override EM_TipsType F_GetTipsType()
        {
            return EM_TipsType.MainUIMagnaBagTips;
        }


        public override EM_NewTipsShowType F_GetShowTipsType()
        {
            return EM_NewTipsShowType.CheckLive;
        }

        public void OnOkBtnClick()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinMagnaBag, true, null, true);
        }
    }
}

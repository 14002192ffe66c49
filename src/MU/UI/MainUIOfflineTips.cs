/*
 * A notice tip that always shows the same item, fixed by m_modelId, whatever parameters it
 * receives. Its OK button sends that ID to a fast-jump helper, then destroys the tip. Close only
 * destroys it. Its panel depth comes from its own static counter, separate from the guard tips'
 * counter.
 */
using Core.Panel;
using MU.Common;
using MU.Define;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI
{
    public class MainUIOfflineTips : BaseTips
    {
        [SerializeField] private ItemIconBase item;
        private                  int          m_modelId = 700101;
        
        /// <summary>
        /// Starts at 5, and each read of m_MaxTipDepth returns the value and then increments it, so
        /// successive tips stack upward.
        /// </summary>
        private static int m_Depth = 5;
        
        private int m_MaxTipDepth {
            get {
                // A zero counter is seeded from the main UI view's panel depth when that window
                // exists.
                if (MainUIOfflineTips.m_Depth == 0) {
                    BaseWindow pwin = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView);
                    if (pwin != null && pwin.GetComponent<UIPanel>() != null) {
                        MainUIOfflineTips.m_Depth = pwin.GetComponent<UIPanel>().depth;
                    }
                }

                return MainUIOfflineTips.m_Depth++;
            }
        }
        
        private void Start () {
            var panel = this.GetComponent<UIPanel>();
            if (panel != null) {
                panel.depth = m_MaxTipDepth;
            }
        }
        
        protected override void OnCloseToDo() {
        }

        public override void F_InitTipsInfo(object[] pParam) {
            // The pParam array is ignored; the icon always shows m_modelId.
            item.F_Refresh(m_modelId);
        }
        public override EM_TipsType F_GetTipsType()
        {
            return EM_TipsType.MainUIOffline;
        }
        
        public override EM_NewTipsShowType F_GetShowTipsType()
        {
            return EM_NewTipsShowType.Notice;
        }
        
        public void OnOkBtnClick() {
            // The panel jump is requested before the tip destroys itself.
            Util.F_FastToOtherPanel(42, 12, m_modelId);
            this.OnClickCloseBtn();
        }
        
        public void OnClickCloseBtn() {
            Destroy(this.gameObject);
        }
    }
}

/*
 * A mask window that places its panel at depth 999 on start. It cannot open while the guide view
 * window exists, and it closes itself on the first frame that window appears.
 */
using UnityEngine;
using MU;
using MU.Define;
using Core.Panel;

namespace MU.UI
{
    public class WinUIMask : BaseWindow
    {
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinUIMask;
        }

        public void F_Close()
        {

        }

        protected override void Start()
        {
            base.Start();
            UIPanel panel = GetComponent<UIPanel>();
            if (panel != null)
            {
                panel.depth = 999;
                panel.Refresh();
            }
        }

        public override bool F_CheckCanOpen()
        {
            return UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinUIGuideView) == null;
        }

        void Update()
        {
            // Checked every frame, so a guide view opened after this mask still closes it.
            if(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinUIGuideView) != null)
            {
                OnClickCloseBtn();
            }
        }
    }
}

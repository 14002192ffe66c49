/*
 * Keeps the main-UI magna bag tip in step with the bag model. On Start it attaches to the bag
 * manager's magna bag model, subscribes to BagChange, and checks once so the tip matches the
 * current contents. OnDestroy unsubscribes before base cleanup.
 */
using UnityEngine;
using MU.Define;
using MU.Bag;

namespace MU.UI.Bag
{
    public class MagnaBagMainUIView : Core.MVC.View
    {
        public MagnaBagMainUIView()
        {
        }

	    private	void	Start()
        {
            Init(BagMgr.GetInstance().V_MagnaBagModel);

            BindModel(EM_MagnaBagEventType.BagChange, this.OnRecvAllInfo);

            OnRecvAllInfo();
        }

        protected override void OnDestroy()
        {
            UnBindModel(EM_MagnaBagEventType.BagChange, this.OnRecvAllInfo);

            base.OnDestroy();
        }

        private void OnRecvAllInfo(params object[] pArgs)
        {
            if (BagMgr.GetInstance().V_MagnaBagModel == null)
            {
                return;
            }

            int colCount = BagMgr.GetInstance().V_MagnaBagModel.F_GetAllPackInfo().Count;
            // A non-empty pack list shows the tip and an empty one closes it; a null model leaves
            // the tip unchanged.
            if (colCount > 0)
            {
                Core.Panel.UIManager.GetInstance().F_ShowTips(EM_TipsType.MainUIMagnaBagTips);
            }
            else
            {
                Core.Panel.UIManager.GetInstance().F_CloseTips(EM_TipsType.MainUIMagnaBagTips);
            }
        }
    }
}

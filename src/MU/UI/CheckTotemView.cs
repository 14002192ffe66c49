/*
 * Recomputes the Totem red-dot tip once on Awake and again each time a bag item is added, changed
 * or removed, so the tip follows bag contents.
 */
using Core.MVC;

using MU.Scence.Battle.Model;
using MU.Scence.Battle;
using MU.Define;
using MU.Bag;

namespace MU.UI
{
    public class CheckTotemView : View
    {
        protected override void Awake()
        {
            base.Awake();
            Init(BagMgr.GetInstance().V_BagModel);
            BindModel(EM_BagEventType.AddBagItem, CheckTotemDot);
            BindModel(EM_BagEventType.ChangeBagItem, CheckTotemDot);
            BindModel(EM_BagEventType.RemoveBagItem, CheckTotemDot);
            CheckTotemDot();
        }

        private void CheckTotemDot(params object[] param)
        {
            // While the function is closed it returns without writing the tip, leaving whatever
            // state was stored earlier.
            if (!FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.Totem))
                return;
            bool ret = TotemMgr.GetInstance().V_Model.IsTotemDotActive(-1);
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Totem, ret);
        }
    }
}

/*
 * Watches bag item changes and, while the EragonCultivate function is open, updates two
 * dragon-related states for the changed item: the upgrade tip and the unlock check. The handler is
 * registered in Start and removed in OnDestroy before base cleanup.
 */
using static Core.MVC.Notifier;
using MU.Manager;
using MU.UI;
using System;
using System.Linq;

namespace MU.UI
{
    public class CheckEragonView : Core.MVC.View
    {
        void Start()
        {
            EventMgr.GetInstance().AddEventHandler(Define.EM_EventType.ItemChanged.ToString(), new StandardDelegate(OnBagItemChange));
        }

        protected override void OnDestroy()
        {
            // Unregisters the Start handler so it stops firing once the view is destroyed.
            EventMgr.GetInstance().RemoveEventHandler(Define.EM_EventType.ItemChanged.ToString(), new StandardDelegate(OnBagItemChange));
            base.OnDestroy();
        }

        void OnBagItemChange(params object[] args)
        {
            bool IsOpen = Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(Define.EM_QFunction.EragonCultivate);

            // The changed item's id is read from the third argument, so events with fewer than
            // three arguments do nothing.
            if (IsOpen && args.Length > 2)
            {
                int bagSlotId = (int)(args[2]);

                Data.Config.CItem itemCfg = MU.Manager.DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(bagSlotId, 0);
                if (itemCfg != null)
                {
                    // Only items with q_type 95 drive the upgrade tip, which is shown while the
                    // bag holds at least one of them.
                    if (itemCfg.q_type == 95)
                    {
                        int itemHaveCount = MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetItemCount(bagSlotId);
                        Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(Define.EM_FunctionType.Dot_EragonUpgrade2, itemHaveCount > 0);
                    }
                }

                string unlockDragon = Scence.Battle.EragonMgr.GetInstance().V_Model.F_GetUnlockDragonItemID();
                if (unlockDragon != null)
                {
                    // The unlock item ids come back as one string, and the check tests whether it
                    // contains the id's text.
                    if (unlockDragon.Contains(bagSlotId.ToString()))
                    {
                        Scence.Battle.EragonMgr.GetInstance().V_Model.F_CheckDragonCanUnlock();
                    }
                }
            }
        }
    }
}

/*
 * Re-checks holiday exchange at start and on every global item change, always calling the bag
 * check with 0. When the changed item id is 201036 and at least one is held, it also sends the
 * special boss red-dot request through the dungeon net logic. The first call passes null, so only
 * the bag check runs then.
 */
using Core.MVC;
using MU.Scence.Battle;
using MU.Define;
using MU.Bag;
using MU.Manager;
namespace MU.UI
{
    public class CheckHolidayExchangeView : View
    {
        private void Start()
        {
            F_Refresh(null);
            EventMgr.GetInstance().AddEventHandler(EM_EventType.ItemChanged.ToString(), F_Refresh);
        }

        private void F_Refresh(params object[] arg)
        {
            if (arg != null && arg.Length > 2)
            {
                int itemId = (int)arg[2];
                if (itemId == 201036)
                {
                    int heldCount = BagMgr.GetInstance().V_BagModel.F_GetItemCount(201036);
                    if (heldCount > 0)
                    {
                        DungeonMgr.GetInstance().V_NetLogic.F_ReqSpecialBossRedDot();
                    }
                }
            }
            BagMgr.GetInstance().V_BagModel.F_IsCanHolidayExchange(0);
        }
    }
}

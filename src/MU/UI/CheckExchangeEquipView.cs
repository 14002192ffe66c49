/*
 * Stores in the EquipExchange global value whether the bag model reports an equipment exchange as
 * possible, and raises ShowUpGradeEf when it does. The check runs at start and again on every
 * global item change.
 */
using Core.MVC;
using MU.Define;
using MU.Bag;
using MU.Manager;
namespace MU.UI
{
    public class CheckExchangeEquipView : View
    {
        private void Start()
        {
            // Called with null, since the refresh reads no arguments.
            F_Refresh(null);
            EventMgr.GetInstance().AddEventHandler(EM_EventType.ItemChanged.ToString(), F_Refresh);
        }

        private void F_Refresh(params object[] arg)
        {
            bool val = BagMgr.GetInstance().V_BagModel.F_IsCanExchangeEquip();
            DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.EquipExchange, val.ToString());
            // The effect event is raised only when an exchange is possible.
            if (val)
            {
                EventMgr.GetInstance().RaiseEvent(EM_EventType.ShowUpGradeEf.ToString(), null);
            }
        }
    }
}

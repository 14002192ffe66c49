/*
 * Lights the level-gift reminder when a level gift can be claimed: Start binds to the activity
 * model, checks once at once, and checks again on each LvGiftInfo event.
 */
using MU.Define;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI;
using MU.Manager;
using UnityEngine;
using Core.MVC;

namespace MU.UI
{
public class LvGiftGetView : View {

	void Start ()
	{
	    Init<ActivityModel>(ActivityMgr.GetInstance().V_Model);

        BindModel(EM_ActivityEvent.LvGiftInfo, OnLvGiftGetChange);
       
        OnLvGiftGetChange();
    }

    void SetCanGetGift(bool val)
    {
        // bool.ToString stores "True" or "False", capitalised, together with the matching tip
        // state.
        DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.LvGiftCanGet, val.ToString());
        Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip
         (EM_FunctionType.LvGift, val);     
    }
    void CheckCanGet()
    {
        bool canGet = false;
        foreach (var item in ActivityMgr.GetInstance().V_Model.V_LvGiftDatas.Values)
        {
            // A gift counts only if it is claimable and its count is above zero; the first such
            // gift ends the search.
            if (item.V_State == EM_ActivityLvGiftState.CanGet&&item.V_Count>0)
            {
                canGet = true;
                break;
            }
        }
        SetCanGetGift(canGet);
    }
    void OnLvGiftGetChange(params object[] args)
    {
        CheckCanGet();
    }
}
}

/*
 * Keeps the horse function's operate tip in step with the bag. Start binds one handler to the
 * bag's add, remove and change events and runs it once; OnDestroy unbinds the same three events.
 * The handler passes whether the bag holds the current horse's item to the tip refresh.
 */
using Core.MVC;
using static Core.MVC.Notifier;
using MU.Base.DB;
using MU.Bag;
using MU.Define;
using MU.Scence.Battle;
using UnityEngine;
namespace MU.UI.Horse {
public class HorseMainUIView : View {
    public HorseMainUIView() {
    }
    private void Start () {
        Init (BagMgr.GetInstance ().V_BagModel);
        BindModel (EM_BagEventType.AddBagItem, BagDataChange);
        BindModel (EM_BagEventType.RemoveBagItem, BagDataChange);
        BindModel (EM_BagEventType.ChangeBagItem, BagDataChange);
        // Runs once so the tip reflects the bag before any event fires.
        BagDataChange ();
    }
    protected override void OnDestroy () {
        UnBindModel (EM_BagEventType.AddBagItem, BagDataChange);
        UnBindModel (EM_BagEventType.RemoveBagItem, BagDataChange);
        UnBindModel (EM_BagEventType.ChangeBagItem, BagDataChange);
        base.OnDestroy ();
    }
    private void BagDataChange (params object[] args) {
        // This return and the one below leave the tip as it was rather than clearing it.
        if (!FunctionOpenMgr.GetInstance ().V_Model.F_IsFunctionOpen (EM_FunctionType.Horse)) {
            return;
        }
        CBaseHorse avatar= BattleMgr.GetInstance().V_UserModel.F_GetHorseInfo();
        if (avatar == null) {
            return;
        }
        // Count 0 gives false; a count of 1 or more gives true.
        bool result = BagMgr.GetInstance ().V_BagModel.F_GetItemCount (avatar.V_HorseCurCfg.horse_item_id) >= 1;
        FunctionOpenMgr.GetInstance ().V_Model.F_RefreshOperateTip (EM_FunctionType.Horse, result);
    }
}
}

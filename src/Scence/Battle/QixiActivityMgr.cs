/*
 * Drives the Qixi activity's red-tip markers for the bird bridge and shake tree functions.
 * Creating the single instance builds the model and network logic and registers network events. It
 * then subscribes to the global function-open and login events and to the model's own events.
 * Function-open changes trigger panel data requests and bag item tracking. Model events recompute
 * whether a donate reward can be claimed, and each function's operate tip is refreshed through
 * FunctionOpenMgr.
 */
using static Core.MVC.Notifier;
using MU.Define;
using Scence.Battle.Logic;
using Scence.Battle.Model;

namespace Scence.Battle
{
    public class QixiActivityMgr
    {
        public QixiActivityModel V_Model;
        public QixiActivityNetLogic V_Net;

        private static QixiActivityMgr m_instance;

        private QixiActivityMgr()
        {
            V_Model = new QixiActivityModel();
            V_Net = new QixiActivityNetLogic();
            V_Net.F_InitEvent();
            // F_Start must run after V_Model is created, because it registers handlers on the
            // model.
            F_Start();
        }

        public static QixiActivityMgr F_GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new QixiActivityMgr();
            }
            return m_instance;
        }

        private void F_Start()
        {
            MU.Manager.EventMgr.GetInstance().AddEventHandler(MU.Define.EM_EventType.FunctionOpenChanged.ToString(),
                 new StandardDelegate(F_FunctionOpenChanged));
            MU.Manager.EventMgr.GetInstance().AddEventHandler(MU.Define.EM_EventType.LoginSuccess.ToString(),
                 new StandardDelegate(F_OnLoginSuccess));
            V_Model.AddEventHandlerEx(EM_QixiActivityEvent.QixiShakingTreeLeftTimesChanged,
                new StandardDelegate(F_ShakeTreeLeftTimeChanged));
            V_Model.AddEventHandlerEx(EM_QixiActivityEvent.CanGetDonateRewardStateChanged,
                new StandardDelegate(F_CanGetDonateRewardStateChanged));
            V_Model.AddEventHandlerEx(EM_QixiActivityEvent.UpdateQixiDonateLiveness,
                  new StandardDelegate(F_CheckCanGetReward));
            V_Model.AddEventHandlerEx(EM_QixiActivityEvent.ResetQixiDonateServerData,
                 new StandardDelegate(F_CheckCanGetReward));
            V_Model.AddEventHandlerEx(EM_QixiActivityEvent.BackQixiDonateReward,
                  new StandardDelegate(F_CheckCanGetReward));
        }
        private void F_OnLoginSuccess(params object[] arg1)
        {
            // The not-show flag is reset to false on every login success.
            V_Model.V_NotShowVipBuyPanel = false;
        }
        private void F_CanGetDonateRewardStateChanged(params object[] arg1)
        {
            F_CheckBirBridgeRedTip();
        }
        private void F_ShakeTreeLeftTimeChanged(params object[] arg1)
        {
            F_CheckShakeTreeRedTip();
        }
        private void F_FunctionOpenChanged(params object[] arg1)
        {
            // The event's first argument must be a boxed int, because it is unboxed to int before
            // the enum cast. The open state is then read from FunctionOpenMgr, not taken from the
            // event.
            EM_QFunction functionType = (EM_QFunction)(int)arg1[0];
            bool functionState = MU.Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(functionType);

            if (functionType == EM_QFunction.QixiBirdBridge)
            {
                if (functionState)
                {
                    // Opening bird bridge requests its panel data and recomputes the tip. Closing
                    // it only clears the tip.
                    V_Net.F_ReqQixiDonatePanelMessage();
                    F_CheckBirBridgeRedTip();

                }
                else
                {
                    MU.Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.QixiBirdBridge, false);
                }
            }
            else if (functionType == EM_QFunction.QixiShakeTree)
            {
                if (functionState)
                {
                    V_Net.F_ReqQixiShakingPanelMessage();
                    // Bag changes are tracked only while shake tree is open. The handler
                    // recomputes the bird bridge tip.
                    MU.Manager.EventMgr.GetInstance().AddEventHandler(MU.Define.EM_EventType.ItemChanged.ToString(), new StandardDelegate(F_OnBagItemChange));
                    F_CheckShakeTreeRedTip();
                }
                else
                {
                    MU.Manager.EventMgr.GetInstance().RemoveEventHandler(MU.Define.EM_EventType.ItemChanged.ToString(), new StandardDelegate(F_OnBagItemChange));
                    MU.Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.QixiShakeTree, false);

                }
            }
        }
        private void F_CheckShakeTreeRedTip()
        {
            // The tip shows only while more than zero shakes are left. A value of 0 or below
            // clears it.
            MU.Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.QixiShakeTree, V_Model.V_ShakeLeftTimes > 0);
        }
        private void F_CheckBirBridgeRedTip()
        {
            MU.Property.CPackItem cPackItem = V_Model.F_GetDonateGoods();
            // If there is no donate goods item, V_EnougthDonateGoods keeps its previous value.
            // Example: holding 3 against a required 5 gives false, so the tip then depends only on
            // V_CanGetDonateReward.
            if (cPackItem != null)
            {
                int cnt = MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetItemCount(cPackItem.V_Cfg.q_id);
                V_Model.V_EnougthDonateGoods = cnt >= cPackItem.V_Num ? true : false;
            }
            bool tipState = false;
            if (V_Model.V_EnougthDonateGoods) tipState = true;
            else if (V_Model.V_CanGetDonateReward) tipState = true;
            MU.Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.QixiBirdBridge, tipState);
        }
        private void F_OnBagItemChange(params object[] pArgs)
        {
            F_CheckBirBridgeRedTip();
        }
        private void F_CheckCanGetReward(params object[] pArgs)
        {
            // Without server data, the previous V_CanGetDonateReward value is kept.
            if (V_Model.V_QixiDonateServerData == null)
            {
                return;
            }
            bool canGetFlag = false;
            // Received phases are skipped, and the first unreceived phase whose maxLiveness is
            // reached sets the flag. Example: currLiveness 120, with phase 100 received and phase
            // 150 unreceived, gives false. An unreceived phase 100 would give true.
            foreach (var phaseInfo in V_Model.V_QixiDonateServerData.phases)
            {
                if (phaseInfo.received)
                {
                }
                else if (V_Model.V_QixiDonateServerData.currLiveness >= phaseInfo.maxLiveness)
                {
                    canGetFlag = true;
                    break;
                }
            }
            V_Model.V_CanGetDonateReward = canGetFlag;
        }
    }
}

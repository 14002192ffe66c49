/*
 * Keeps each activity's red-dot tip and claimable flag in step with the award data the server
 * sends for it. On Start it attaches to the activity model, listens for per-activity info changes,
 * then checks every activity already in the info map. Each check finds the activity's open config
 * and maps its q_active to a function type. It sets both the operate tip and the get state to true
 * if any award field equals 1, and to false otherwise.
 */
using UnityEngine;
using MU.Scence.Battle;
using MU.Define;
using MU.Manager;
using Core.MVC;
using MU.Data.Net;
using static Core.MVC.Notifier;


namespace MU.UI
{
    public class CheckKaiFuView : View
    {
        public CheckKaiFuView()
            : base()
        {

        }

        void Start()
        {
            InitEvent();
        }

        private void InitEvent()
        {
            Init(ActivityMgr.GetInstance().V_Model);

            BindModel(EM_ActivityEvent.KaiFuInfoChange, OnKaiFuInfo);

            // The handler is bound first, so later changes are caught; this sweep covers infos
            // that are already loaded.
            CheckKaiFuState();
        }

        private void CheckKaiFuState()
        {
            foreach (var pair in ActivityMgr.GetInstance().V_Model.V_KaiFuInfos)
            {
                CheckSingleKaiFuState(pair.Key);
            }
        }

        private void CheckSingleKaiFuState(int activityId)
        {
            var config = DBMgr.GetInstance().V_ActivityOpenConfigDB.F_GetActivityOpenInfo(activityId);
            // Activities with no open config are skipped, and their tip and get state keep their
            // old values.
            if (config == null)
            {
                return;
            }

            // q_active is used both as the function type for the tip and as the key for the get
            // state.
            EM_FunctionType functionType = (EM_FunctionType)config.q_active;

            ResActivityAwardPanelMessage kaifuInfo = ActivityMgr.GetInstance().V_Model.F_GetKaiFuInfo(activityId);
            if (kaifuInfo != null)
            {
                if (kaifuInfo.normalAward == 1 ||
                kaifuInfo.rankAward == 1 ||
                kaifuInfo.presidentAward == 1 ||
                kaifuInfo.memberAward == 1 ||
                kaifuInfo.enterAward == 1)
                {
                    FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(functionType, true);
                    ActivityMgr.GetInstance().V_Model.F_SetKaiFuGetState(config.q_active, true);
                    return;
                }
            }

            // Reached when the info is missing or no award flag equals 1, so an earlier true is
            // cleared.
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(functionType, false);
            ActivityMgr.GetInstance().V_Model.F_SetKaiFuGetState(config.q_active, false);
        }

        private void OnFunctionOpen(params object[] args)
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.KaiFuActivity))
            {
                UnBindModel(EM_FunctionType.KaiFuActivity, OnFunctionOpen);
                InitEvent();
            }
        }
        private void OnKaiFuInfo(params object[] args)
        {
            // The activity id must be the first argument. An empty payload is ignored, and a first
            // argument that is not an int fails the cast.
            if (args.Length < 1)
            {
                return;
            }

            int activityId = (int)args[0];

            CheckSingleKaiFuState(activityId);
        }
    }
}

/*
 * Keeps the star-soul function's operate tip in step with the soul model. On Start the view binds
 * to the soul model, subscribes to three model events, and then asks the server for soul info.
 * Every event runs the same handler, which turns the tip on once the held piece count reaches the
 * next level's cost.
 */
using UnityEngine;
using Core.MVC;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using Core.Timer;
using MU.Define;

namespace MU.UI.Boss
{
    public class StarSoulMainUIView : View
    {

        private void Start()
        {
            Init(SoulMgr.GetInstance().V_Model);

            BindModel(EM_StarSoulEventType.StarSoulInfos, OnSoulInfo);    //星魂信息
            BindModel(EM_StarSoulEventType.StarSoulResult, OnSoulInfo);    //更新星魂信息（点亮），结果通知
            BindModel(EM_StarSoulEventType.StarSoulValueRefresh, OnSoulInfo);    //星魂碎片刷新


            // Requested after binding, so the reply's event reaches OnSoulInfo.
            SoulMgr.GetInstance().V_NetLogic.F_ReqSoulInfo();
        }

        protected override void OnDestroy()
        {
            UnBindModel(EM_StarSoulEventType.StarSoulInfos, OnSoulInfo);    //星魂信息
            UnBindModel(EM_StarSoulEventType.StarSoulResult, OnSoulInfo);    //更新星魂信息（点亮），结果通知
            UnBindModel(EM_StarSoulEventType.StarSoulValueRefresh, OnSoulInfo);    //星魂碎片刷新

            base.OnDestroy();
        }

        private void OnSoulInfo(params object[] args)
        {
            // A missing model or missing current soul leaves the tip as it was.
            if (SoulMgr.GetInstance().V_Model == null || SoulMgr.GetInstance().V_Model.V_CurSoul == null)
                return;
            bool isShowTip = SoulMgr.GetInstance().V_Model.V_CurSoulCount >= SoulMgr.GetInstance().V_Model.V_CurSoul.q_nextlv_piece;
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.SoulStar, isShowTip);
        }

    }
}

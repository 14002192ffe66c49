/*
 * When the ring model reports that a ring was obtained, records the ring id in RingSkillOpenMgr's
 * model and then asks that manager to check whether ring skills open. Start binds this view to
 * RingMgr's model and subscribes to the notice; OnDestroy unsubscribes before base cleanup.
 */
using UnityEngine;
using Core.MVC;
using MU.Define;
using Core.Panel;
using MU.Manager;
using MU.Scence.Battle;
using MU.Ring;

namespace MU.UI.functionOpen
{
    public class RingSkillOpenMainUIView : View
    {
        #region 初始化
        void Start()
        {
            Init(RingMgr.GetInstance().v_model);
            BindModel(EM_RingModelMsg.RingGet, OnResRingStateNotify);
        }
        #endregion

        #region 变量,组件,数据
        #endregion

        #region 功能
        protected override void OnDestroy()
        {
            UnBindModel(EM_RingModelMsg.RingGet, OnResRingStateNotify);
            base.OnDestroy();
        }
        #endregion

        #region 功能函数
        #endregion

        #region 回调函数       
        //领取返回
        private void OnResRingStateNotify(params object[] args)
        {
            // The ring id arrives as a boxed int in args[0].
            int vId = (int)args[0];
            // The id is added before the check so that the check includes the new ring.
            RingSkillOpenMgr.GetInstance().V_Model.AddRing(vId);
            RingSkillOpenMgr.GetInstance().CheckRingSkillOpen();
        }
        #endregion

        #region 测试函数
        #endregion
    }
}

/*
 * Component that caches its own transform and a linked transform, and runs its LateUpdate step at
 * Start and whenever the link is set, as well as once per frame. That step checks the chain from
 * BattleMgr to the main scene camera.
 */
using UnityEngine;
using MU.Common;
using MU.Define;
using Core.Timer;
using MU.Tool;
using MU.Scence.Battle;

namespace MU.UI.entityEff
{
    public class BilPanelEff : BaseMonoBehaviour
    {
        private Transform m_Tran;

        private Transform m_LinkObj;

        public BilPanelEff()
        {

        }


        void Start()
        {
            // m_Tran is cached before the direct LateUpdate call, because that step requires it to
            // be non-null.
            m_Tran = transform;
            LateUpdate();
        }

        public void F_SetLinkObj(Transform Obj)
        {
            m_LinkObj = Obj;
            this.LateUpdate();
        }

        void LateUpdate()
        {
            // Each link, from the view manager through the camera manager to the main camera, is
            // null-checked because any of them may be missing.
            if (m_LinkObj != null && m_Tran != null && null != BattleMgr.GetInstance().V_AllViewMgr && null != BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr && BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr.M_MainCamera != null)
            {
            }
        }

    }//Class_over
}

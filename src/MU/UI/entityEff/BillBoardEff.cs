/*
 * Each frame copies the active scene camera's rotation onto this object, so it faces the same way
 * as the camera; Start runs the same step once.
 */
using UnityEngine;
using MU.Scence.Battle;

namespace MU.UI.entityEff
{
    public class BillBoardEff : BaseMonoBehaviour
    {
        public BillBoardEff()
        {

        }

        void Start()
        {
            Update();
        }

        void Update()
        {
            // When any link of the camera chain is null the frame is skipped, and the last
            // rotation stays.
            if (BattleMgr.GetInstance().V_AllViewMgr != null && BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr != null && BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr.V_ActiveCameraObj != null)
            {
                transform.rotation = BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr.V_ActiveCameraObj.transform.rotation;
            }
        }

    }//Class_over
}

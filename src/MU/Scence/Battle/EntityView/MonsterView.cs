using System;
using Pathfinding;
using UnityEngine;
using UnityEngine.Rendering;
using MU.Scence.Battle;

namespace MU.Scence.Battle.EntityView
{
    public class MonsterView : EntityFightView
    {
 

        /// <summary>
        /// Only the avatar is loaded; no head display is created for monsters here.
        /// </summary>
        protected override void InitAllEquip()
        {
            InitUIAvatar();
        }

        protected override void InitAllUIEquip()
        {
            InitUIAvatar();

        }

        protected override void OnBronToDo()
        {
        }
        protected override void OnDeadToDo()
        {
          }

        /// <summary>
        /// Callback for a finished model load; attaches the model under this view.
        /// </summary>
        protected override void InitMapEntityViewFinsh(UnityEngine.Object pObj)
        {
            // If the entity is gone, the loaded object is destroyed so it does not linger in the
            // scene.
            if (pObj == null || m_Entity == null)
            {
                Destroy(pObj);
                return;
            }
            GameObject pEntityObj = pObj as GameObject;

            // For example, ID 7 gives "7-Monster".
            pEntityObj.name = m_Entity.V_ID.ToString() + "-Monster";

            // Reparent before resetting, so the model sits exactly at this view's origin.
            pEntityObj.transform.parent = transform;
            pEntityObj.transform.localPosition = Vector3.zero;
            pEntityObj.transform.localEulerAngles = Vector3.zero;
            pEntityObj.transform.localScale = Vector3.one;
        }

        protected override void InitGameObjAttachPoint(Transform pGameObj)
        {
            base.InitGameObjAttachPoint(pGameObj);
        }


        protected override void CreateHeadUI()
        {
            if (BattleMap.IsPvPBattleMap())
            {
            }
        }
    }
}

/*
 * Shows a ground effect entity as a fight view that only parents its loaded model under itself.
 * Equipment, head UI, birth and death hooks are empty, so F_StartToDead plays no death here.
 */
using System;


using Pathfinding;
using UnityEngine;
using MU.Scence.Battle;

namespace MU.Scence.Battle.EntityView
{
    public class GroundEffView : EntityFightView
    {
        protected override void InitAllEquip()
        {
        }

        protected override void InitAllUIEquip()
        {
        }

        public override void F_OnDeadAnimPlayEnd()
        {
        }

        protected override void OnBronToDo()
        {

        }
        protected override void OnDeadToDo()
        {
         }

        public override void F_ReviveSelf()
        {
            base.F_ReviveSelf();
        }

        protected override void InitMapEntityViewFinsh(UnityEngine.Object pObj)
        {
            // Unity's overloaded == makes this == null true once this view is destroyed, so a
            // model that finishes loading after that is thrown away instead of being left
            // ownerless in the scene.
            if (this == null || m_Entity == null)
            {
                UnityEngine.Object.Destroy(pObj);
                return;
            }

            GameObject pEntityObj = pObj as GameObject;

            // For an entity with V_ID 12 the object is named "12-Ground".
            pEntityObj.name = m_Entity.V_ID.ToString() + "-Ground";

            pEntityObj.transform.parent = transform;
            // Local values are reset after parenting so the model sits on this view's origin with
            // no rotation or scale of its own.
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
        }

        public override void F_StartToDead()
        {
        }
    }
}

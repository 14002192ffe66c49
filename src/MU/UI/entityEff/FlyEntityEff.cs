/*
 * Moves its object along its own forward axis each frame at the set speed. Once an entity view is
 * given, it also calls CollisionMotor.F_UpdateHeight on the transform every frame. F_InitFlyInfo
 * sets only the speed.
 */
using UnityEngine;
using MU.Entity.Motor;
using MU.Scence.Battle.EntityView;

namespace MU.UI.entityEff
{
    public class FlyEntityEff : BaseMonoBehaviour
    {
        private float m_FlySpeed;

        private EntityFightView m_EntityView;

        private void OnDestroy()
        { 
        }

        public void F_InitFlyInfo(float pSpeed)
        { 
            m_FlySpeed = pSpeed;
        }

        public void F_InitEntityFly(EntityFightView pEntityView,float pSpeed,float pLiveTime)
        {
            m_FlySpeed = pSpeed;
            m_EntityView = pEntityView;
            // Destroy(this, t) removes only this component after pLiveTime seconds, not the
            // GameObject; a zero or negative value keeps it running.
            if (pLiveTime > 0.0f)
                Destroy(this,pLiveTime);
        }

        void Update()
        {
            gameObject.transform.Translate(Vector3.forward * m_FlySpeed * Time.deltaTime);

            if(null != m_EntityView)
                CollisionMotor.F_UpdateHeight(transform);
        }
    }
}

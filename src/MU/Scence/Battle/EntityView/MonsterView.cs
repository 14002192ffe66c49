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


        /// <summary>
        /// The target a tower (or other fixed monster) has locked on; null when none.
        /// </summary>
        private EntityFightView m_LockTarget;

        public MU.Entity.Monster F_GetMonsterModel()
        {
            return m_Entity as MU.Entity.Monster;
        }

        public bool IsBoss()
        {
            MU.Entity.Monster monster = F_GetMonsterModel();
            return monster != null && monster.V_MonsterConfig != null && monster.F_IsBoss();
        }

        public bool IsTower()
        {
            MU.Entity.Monster monster = F_GetMonsterModel();
            return monster != null && monster.V_MonsterConfig != null && monster.F_IsTower();
        }

        public bool IsFriend()
        {
            MU.Entity.Monster monster = F_GetMonsterModel();
            return monster != null && monster.V_MonsterConfig != null && monster.F_IsFriend();
        }

        /// <summary>
        /// A monster of the user's own camp (titans war camps).
        /// </summary>
        public bool IsSameCamp()
        {
            MU.Entity.Monster monster = F_GetMonsterModel();
            return monster != null && monster.V_MonsterConfig != null && monster.F_IsUserCampMst();
        }

        /// <summary>
        /// Plays the death now, whatever decides the monster's death otherwise (the titans war end
        /// scene kills the crystal itself).
        /// </summary>
        public void InternalStartToDead()
        {
            base.F_StartToDead();
        }

        /// <summary>
        /// The tower locked on a new target (null releases it): it turns to face the target.
        /// </summary>
        public void F_LockTarget(EntityFightView pTarget)
        {
            m_LockTarget = pTarget;
            if (pTarget == null || pTarget == this)
            {
                return;
            }
            Vector3 dir = pTarget.transform.position - transform.position;
            dir.y = 0;
            if (dir != Vector3.zero)
            {
                transform.rotation = Quaternion.LookRotation(dir);
            }
        }

        protected override void CreateHeadUI()
        {
            if (BattleMap.IsPvPBattleMap())
            {
            }
        }
    }
}

/*
 * Displays a map rune driven by AngmarBuffData. V_Update stores the data, places the view on its
 * grid cell and, once the avatar exists, shows or hides it and gives it a BuffColliderCheck
 * holding the data. InitMapEntityViewFinsh repeats the attachment when the avatar finishes
 * loading, so data that arrives before or after loading both reach the collider. Lifecycle and
 * equip hooks are empty.
 */
using MU.Data.Config;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle.Model;
using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
    public class MapRuneView : EntityFightView
    {
        AngmarBuffData m_buffData;
        protected override void InitMapEntityViewFinsh(UnityEngine.Object pObj)
        {
            if (this == null)
            {
                Destroy(pObj);
                return;
            }
            base.InitMapEntityViewFinsh(pObj);

            GameObject avatar = F_GetEntityAvatar();
            // Without data yet, setup waits for the next V_Update call, which attaches the check
            // itself.
            if (avatar == null || m_buffData == null)
                return;
            BuffColliderCheck check = avatar.GetComponent<BuffColliderCheck>();
			if (check == null)
			{
				check = avatar.AddComponent<BuffColliderCheck>();

			}
            check.v_data = m_buffData;
			avatar.SetActive(m_buffData.v_exist);
        }

        protected override void InitGameObjAttachPoint(Transform pGameObj)
        {
            base.InitGameObjAttachPoint(pGameObj);
        }

        //装备角色模型
        protected override void InitAllEquip()
        {
            //因为从base的InitMapEntityView主动调用
        }

        //装备头上挂接在UI层的部件
        protected override void InitAllUIEquip()
        {
        }

        //死亡动画播完
        public override void F_OnDeadAnimPlayEnd()
        {
            
        }
        /// <summary>
        /// Overridden without calling base.Update, so the base per-frame logic never runs for
        /// runes.
        /// </summary>
        protected override void Update()
        {
        }
        public override void F_ReviveSelf()
        {
            base.F_ReviveSelf();
        }

        protected override void OnBronToDo()
        {
        }

        protected override void OnDeadToDo()
        {
        }

        public override void F_StartToDead()
        {
        }

        protected override void SetSelectResPath()
        {
        }

        /// <summary>
        /// Safe to call repeatedly, since each call replaces the data. Before the avatar loads,
        /// only the grid position is updated.
        /// </summary>
        public void V_Update(AngmarBuffData pData)
        {
            m_buffData = pData;
            // v_x and v_y are grid coordinates, converted through the grid API rather than set as
            // a world position.
            this.V_EntityPos.F_UpdateByGrid(new Vector2(pData.v_x, pData.v_y));
            GameObject avatar = F_GetEntityAvatar();
            if(avatar != null)
            {
                avatar.SetActive(m_buffData.v_exist);
				BuffColliderCheck check = F_GetEntityAvatar().GetComponent<BuffColliderCheck>();
                if (check == null)
                {
					check = F_GetEntityAvatar().AddComponent<BuffColliderCheck>();
                }
                if(check != null){
                    check.v_data = m_buffData;
                    avatar.SetActive(m_buffData.v_exist);
                }
			}

        }

    }
}

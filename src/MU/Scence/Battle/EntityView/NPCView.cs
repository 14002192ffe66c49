/*
 * Shows an npc as a fight view that reads its entity as MU.Entity.Npc and always reports itself as
 * alive. Both equipment set-ups build the UI avatar and then the head UI. The loaded model is
 * named from the entity id and parented under the view, while birth and death hooks do nothing.
 */
using System;

using Pathfinding;
using UnityEngine;
using UnityEngine.Rendering;
using MU.Scence.Battle;

namespace MU.Scence.Battle.EntityView
{
    public class NpcView : EntityFightView
    {
        /// <summary>
        /// Null when m_Entity is unset or is not an Npc, because the cast uses as.
        /// </summary>
        public MU.Entity.Npc m_NpcModel
        {
            get { return m_Entity as MU.Entity.Npc; }
        }

        /// <summary>
        /// The npc's config id (the npc table's q_id); 0 before the npc is set.
        /// </summary>
        public int F_GetModelId()
        {
            MU.Entity.Npc npc = m_NpcModel;
            // Both the npc and its config must be present, so a missing config also gives 0
            // instead of throwing.
            return npc != null && npc.V_NpcConfigInfo != null ? npc.V_NpcConfigInfo.q_id : 0;
        }

        /// <summary>
        /// Npcs have no hp and never die.
        /// </summary>
        public override bool F_IsDead()
        {
            return false;
        }

        protected override void InitAllEquip()
        {
            InitUIAvatar();
            // The head UI is built after the avatar, in the same order as in InitAllUIEquip.
            CreateHeadUI();
        }

        protected override void InitAllUIEquip()
        {
            InitUIAvatar();
               CreateHeadUI();
        }

        protected override void OnBronToDo()
        {

        }
        protected override void OnDeadToDo()
        {
        }

        protected override void InitMapEntityViewFinsh(UnityEngine.Object pObj)
        {
            // If loading gave nothing or the entity has been cleared, the object is discarded and
            // nothing is parented.
            if (pObj == null || m_Entity == null)
            {
                Destroy(pObj);
                return;
            }
            GameObject pEntityObj = pObj as GameObject;

            // An npc with V_ID 7 gets the object name "7-NPC".
            pEntityObj.name = m_Entity.V_ID.ToString() + "-NPC";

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

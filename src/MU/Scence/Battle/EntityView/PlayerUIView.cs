/*
 * Shows a player model in a UI setting instead of on the battle map. The view remembers a local
 * position and yaw, and when the model finishes loading it reapplies them with unit scale and a
 * standing pose. It also leaves out head UI. Playing a skill switches to the attack action and can
 * spawn hit effects that ignore hiding. After the skill's delay it adds each passive buff that has
 * a client action type, then removes each one after a set time.
 */
using Core.Timer;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.UI;
using MU.UI.entityEff;
using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
    public class PlayerUIView : PlayerView
    {
        /// <summary>
        /// Stored so the load callback can put the rotation back even when F_SetDir ran before the
        /// model was ready.
        /// </summary>
        private float m_initDir = 0f;
        private Vector3 m_initPos = Vector3.zero;

        public PlayerUIView() { }

        /// <summary>
        /// Init without view info is refused with only an error log, so callers must use
        /// F_InitViewInfo.
        /// </summary>
        public override void F_OnlyInitView(Entity.Entity pEntity)
        {
            Debug.LogError("不支持F_OnlyInitView接口，请使用F_InitViewInfo接口");
        }

        public override void F_InitViewInfo(Entity.Entity pEntity)
        {
            base.F_InitViewInfo(pEntity);
        }

        protected override void InitMapEntityViewFinsh(Object pObj)
        {
            base.InitMapEntityViewFinsh(pObj);
            var t = transform;
            t.localScale = Vector3.one;
            t.localEulerAngles = new Vector3(0f, m_initDir, 0f);
            t.localPosition = m_initPos;
            F_ChangeToStand(string.Empty);
        }

        protected override void CreateHeadUI()
        {
        }

        public void F_SetPos(Vector3 pos)
        {
            m_initPos = pos;
            transform.localPosition = pos;
        }

        public void F_SetDir(float dir)
        {
            m_initDir = dir;
            transform.eulerAngles = new Vector3(0f, dir, 0f);
        }

        /// <summary>
        /// 为了等待进入场景，释放技能
        /// </summary>
        /// <returns></returns>
        public bool F_IsPlayingSkill()
        {
            // A skill counts as playing only while the action state is Attack.
            return F_GetCurState() == EM_ActionState.Attack;
        }

        protected override bool IsIgnoreHideBuffEff()
        {
            return true;
        }

        public void F_PlaySkill(CSkillModel pSkill, int buffEffectTime = 3000)
        {
            // With no current state the skill is ignored, so no action, effect or buff timer
            // starts.
            if (F_GetCurState() == EM_ActionState.None)
            {
                return;
            }

            //播放动作
            F_ChangeToAttack(pSkill.q_attack_id, pSkill);

            //播放技能特效emPlayerSkillHitType
            if (!Util.V_StopEffect)
            {
                var pEntityEffMgr = new EntityEffMgr();
                pEntityEffMgr.SetIgnoreHide();
                pEntityEffMgr.F_InitSkillHitEffInfo(pSkill, this, null, false, false, false);
            }

            string[] conditionStr;

            Core.Timer.TimerHeap.AddTimer((uint)pSkill.q_delay_time, 0, () =>
            {
                // Unity's equality makes a destroyed view compare equal to null, so a timer that
                // fires after destruction does nothing.
                if (this == null)
                {
                    return;
                }

                // For "101;;x;205" only 101 and 205 are tried, because blank and non-numeric
                // entries are skipped.
                conditionStr = pSkill.q_passive_buff.Split(';');
                if (conditionStr.Length > 0)
                {
                    for (int j = 0; j < conditionStr.Length; j++)
                    {
                        int buffId;
                        if (string.IsNullOrEmpty(conditionStr[j]) || !int.TryParse(conditionStr[j], out buffId))
                        {
                            continue;
                        }

                        var buffConfig = DBMgr.GetInstance().V_SkillConfigDB.F_GetBuffInfoById(buffId);
                        if (buffConfig == null)
                        {
                            continue;
                        }

                        if (string.IsNullOrEmpty(buffConfig.q_action_type_client))
                        {
                            continue;
                        }

                        m_FightEntity.F_AddBuff(new CBuffItem(buffId), -1);

                        // Each added buff gets its own removal timer, which fires buffEffectTime
                        // milliseconds later (3000 by default).
                        TimerHeap.AddTimer((uint)buffEffectTime, 0, () =>
                        {
                            if (this == null)
                            {
                                return;
                            }

                            var buffIds = new System.Collections.Generic.List<int>() { buffId };
                            m_FightEntity.F_TryDelBuffByModelId(ref buffIds);
                        }, 1);
                    }
                }
            }, 1);
        }

        public void F_CleanBuff()
        {
            m_FightEntity.F_CleanBuff();
        }
    }
}

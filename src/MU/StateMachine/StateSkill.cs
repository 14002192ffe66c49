/*
 * Skill casting state: entry plays the passed skill clip at the entity's attack animation speed,
 * with control values held by passing false. The update step returns to StandIdle once a one-shot
 * clip finishes, or at once for a looping clip. Hit cannot interrupt it, and attribute changes are
 * ignored.
 */
using MU.Define;
using MU.Entity;

namespace MU.StateMachine
{
    /// <summary>
    /// 实体释放技能状态
    /// </summary>
    public class StateSkill : StateBase
    {
        public StateSkill() : base() { }  //只需要传递这个内容就可以了，其他都有父类创建了
        #region  释放技能状态
        //受击免疫
        public override bool F_IsCanChange(EM_ActionState pNextAction)
        {
            if (pNextAction == EM_ActionState.Hit)
            {
                return false;
            }
            return true;
        }
        public override bool F_Enter(string pActionName = "")
        {
            //技能优先级最高，禁止动作，进入奔跑状态时需要打断
            m_Machine.V_StateBit.F_RestAllControlValue(false);
            // Entry reports success even when playback fails; in that case control values are
            // restored so they are not left held.
            if (!m_Machine.F_PlayStateAnim(pActionName, string.Empty, string.Empty, m_EntityInfo.F_GetAttackAccAnimSpeed()))
            {
                //播放动作失败则恢复所有控制值
                m_Machine.V_StateBit.F_RestAllControlValue(true);
            }
            return true;
        }
        public override void F_Process()
        {
            //待动作播放完成则调用恢复到待机动作
            if (m_Machine.F_IsGetCurAnimLoop() == false)
            {//非循环动作
                // Normalized time 1 means the clip has played through once; e.g. 0.95 keeps the
                // state for another update.
                if (m_Machine.F_GetCurAnimPlayNormalizedTime() >= 1f)
                {
                    m_Machine.F_ChangeState(EM_ActionState.StandIdle);
                }
            }
            else//循环动作则立即优先结束
            {
                m_Machine.F_ChangeState(EM_ActionState.StandIdle);
            }
        }
        public override void F_Exit()
        {
        }
        #endregion
        ///<summary>
        /// 属性值刷新后检查当前实体特征变化，如果有变化则调用重新播放动作
        ///</summary>
        public override void F_CheckAttributeChange()
        {
        }
    }
}

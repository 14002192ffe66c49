/*
 * Hit reaction state: on entry it restores control values and plays "hit", but only for monsters.
 * Its update step hands back to StandIdle once that clip is past 90% played. Entering fails for
 * dead entities, for non-monster types, and for monsters whose config type is 3.
 */
using MU.Define;
using MU.Entity;

namespace MU.StateMachine
{
    /// <summary>
    /// 受击状态(受到伤害后播放短暂硬直动作，然后进入站立待机)
    /// </summary>
    public class StateHit : StateBase
    {
        public StateHit() : base() { }  //只需要传递这个内容就可以了，其他都有父类创建了
        #region  先要硬直后活蹦乱跳 
        public override bool F_IsCanChange(EM_ActionState pNextAction)
        {
            // Any next state may interrupt a hit reaction.
            return true;
        }
        public override bool F_Enter(string pActionName = "")
        {
            //死亡状态转受击状态情况
            if (m_Machine.F_GetCurState() == EM_ActionState.Dead) return false;

            string tTempActionName = string.Empty;
            switch (m_EntityInfo.V_Type)
            {
                case EM_EntityType.Monster:
                    { 
                        //BOSS类型怪物不进行受击动作
                        var tMonsterConfig = ((Monster)m_EntityInfo).V_MonsterConfig;
                        if (tMonsterConfig.q_monster_type == 3)
                            return false;
                        tTempActionName = "hit";
                    }
                    break;
                default:
                    return false;
            }
            // Passing true restores all control values, as StateSkill does when its own clip fails
            // to play.
            m_Machine.V_StateBit.F_RestAllControlValue(true);
            // The result of entry is whatever the machine reports for playing "hit".
            return m_Machine.F_PlayStateAnim(tTempActionName);
        }

        //受击状态不会停留太久，会在播放一定时间后恢复怪物的待机状态
        public override void F_Process()
        {
            //动作时间播放完成最后切换到站立待机上去
            if (m_Machine.F_GetCurAnimPlayNormalizedTime() > 0.9)
                m_Machine.F_ChangeState(EM_ActionState.StandIdle);
        }
        public override void F_Exit()
        {

        }
        #endregion
        ///<summary>
        /// 属性值刷新后检查当前实体特征变化(受击状态不做处理)
        ///</summary>

        public override void F_CheckAttributeChange()
        {
        }
    }
}

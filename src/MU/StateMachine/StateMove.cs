/*
 * Running state: F_Enter picks run clips much like the idle state. Players get plain "run" unless
 * V_NotChangeAva is set, and then a mount, wing or plain run. The clips play at the entity's move
 * animation speed. Monster, Eudemon, Guard and Element entities always use "run", and other types
 * fail. Hit cannot interrupt running, and attribute changes re-run F_Enter to pick the clip again.
 */
using MU.Define;
using MU.Entity;

namespace MU.StateMachine
{
    /// <summary>
    /// 奔跑状态
    /// </summary>
    public class StateMove : StateBase
    {
        public StateMove() : base() { }  //只需要传递这个内容就可以了，其他都有父类创建了
        #region  跑跑跑
        public override bool F_IsCanChange(EM_ActionState pNextAction)
        {
            //免疫伤害，受击状态不会打断动作
            if (pNextAction == EM_ActionState.Hit)
            {
                return false;
            }
            return true;
        }
        public override bool F_Enter(string pActionName = "")
        {
            // Control values are restored before the clip is chosen, including on the failing
            // paths below.
            m_Machine.V_StateBit.F_RestAllControlValue(true);
            //检查下是否是主控人物，如果是则调用专门的待机逻辑代码
            string tTempActionName = string.Empty;
            string tTempHorseName = string.Empty;
            string tTempDoubleName = string.Empty;
            // The passed name is ignored here; the clip always comes from the entity's type and
            // state.
            if (m_EntityInfo.V_Type == EM_EntityType.Player
                || m_EntityInfo.V_Type == EM_EntityType.User
                || m_EntityInfo.V_Type == EM_EntityType.PlotPlayer)
            {
                if (!m_Machine.V_StateBit.V_NotChangeAva)
                {
                    tTempActionName = "run";
                }
                else
                {
                    // Player-only data is needed below, and entry fails without it.
                    if (m_EntityPlayer == null) return false;
                    if (m_Machine.F_IsARView())
                    {
                        // In this view a hidden mount or wing is skipped and falls through to
                        // plain "run"; unlike idle, running has no V_Saveing case.
                        if ((m_EntityPlayer.F_GetHorseInfo() != null) && (m_EntityPlayer.V_hideHorse == false))
                        {
                            m_Machine.F_GetPlayerHorseAnimator();
                            tTempHorseName = CountHorsePlayAnimName(false);
                            tTempActionName = CountHorsePlayAnimName(true);
                        }
                        else if ((m_EntityPlayer.F_GetEquipInfoByType(EM_EquWearType.Wing) != null) && (m_EntityPlayer.V_hideWing == false))
                        {
                            m_Machine.F_GetPlayerFlyAnimator();
                            tTempActionName = "flyrun";
                            tTempDoubleName = "run";
                        }
                        else
                        {
                            tTempActionName = "run";
                        }
                    }
                    else
                    {
                        // Outside that view F_IsRideHorse decides the mount case, and V_hideWing
                        // is not consulted.
                        if ((m_EntityPlayer.F_IsRideHorse()))
                        {
                            m_Machine.F_GetPlayerHorseAnimator();
                            tTempHorseName = CountHorsePlayAnimName(false);
                            tTempActionName = CountHorsePlayAnimName(true);
                        }
                        else if (m_EntityPlayer.F_GetEquipInfoByType(EM_EquWearType.Wing) != null)
                        {
                            m_Machine.F_GetPlayerFlyAnimator();
                            tTempActionName = "flyrun";
                            tTempDoubleName = "run";
                        }
                        else
                        {
                            tTempActionName = "run";
                        }
                    }
                }

            }
            else if (m_EntityInfo.V_Type == EM_EntityType.Monster
                || m_EntityInfo.V_Type == EM_EntityType.Eudemon
                || m_EntityInfo.V_Type == EM_EntityType.Guard
                || m_EntityInfo.V_Type == EM_EntityType.Element)
            {
                tTempActionName = "run";
            }
            else
            {
                Debuger.LogError("还没有处理其他类型实体的状态机");
                return false;
            }
            // The entity's move animation speed is passed as the playback speed, and the machine's
            // play result becomes the result of entry.
            return m_Machine.F_PlayStateAnim(tTempActionName, tTempHorseName, tTempDoubleName, m_EntityInfo.F_GetMoveAnimSpeed());
        }
        public override void F_Process()
        {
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
            // Re-entry lets mounting or equipping wings switch the run clip without leaving the
            // state.
            F_Enter();
        }
        private string CountHorsePlayAnimName(bool pIsPlayer)
        {
            // There is no null check here; the only callers are reached after F_Enter has checked
            // m_EntityPlayer.
            MU.Base.DB.CBaseHorse tBaseHorse = m_EntityPlayer.F_GetHorseInfo();
            if (tBaseHorse != null && tBaseHorse.V_HorseCurCfg != null)
            {
                if (pIsPlayer)
                {// 人使用人专有动画名称
                    // The rider and mount names are both q_horse_stand plus "run"; e.g. a stand
                    // value "h1" gives "h1run" for both.
                    return tBaseHorse.V_HorseCurCfg.q_horse_stand + "run";
                }
                else
                { // 坐骑都使用统一的动画名称
                    return tBaseHorse.V_HorseCurCfg.q_horse_stand + "run";
                }
            }
            else
            {
                Debuger.LogError("坐骑信息没有获得");
            }
            return string.Empty;
        }
    }
}

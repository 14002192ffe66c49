/*
 * Standing idle state: F_Enter picks which clips to play and passes up to three names to the
 * machine: the main action, a mount clip and a second clip used with wings. A caller-supplied name
 * wins. Otherwise players choose between mount, wing, the V_Saveing clip and fight or normal idle.
 * Monster, Eudemon, Guard and Element entities use "idle", and Npc uses "npc_idle".
 * F_CheckAttributeChange re-runs F_Enter, so an attribute change picks the clip again.
 */
using MU.Define;
using MU.Manager;
using MU.Entity;

namespace MU.StateMachine
{
    /// <summary>
    /// 实体待机状态
    /// </summary>
    public class StateIdle : StateBase
    {
        public StateIdle() : base() { }  //只需要传递这个内容就可以了，其他都有父类创建了
        #region  站待发呆 
        public override bool F_IsCanChange(EM_ActionState pNextAction)
        {
            // Player and User entities refuse a switch to Hit while idle, but PlotPlayer does not;
            // every other pair is allowed.
            if (m_EntityInfo.V_Type == EM_EntityType.Player || m_EntityInfo.V_Type == EM_EntityType.User)
            {
                if (pNextAction == EM_ActionState.Hit)
                {
                    return false;
                }
            }
           return true;
        }
        public override bool F_Enter(string pActionName = "")
        {
            // Control values are restored before any early return below, so they are reset even if
            // entry fails.
            m_Machine.V_StateBit.F_RestAllControlValue(true);
            //检查下是否是主控人物，如果是则调用专门的待机逻辑代码
            string tTempActionName = string.Empty;
            string tTempHorseName = string.Empty;
            string tTempDoubleName = string.Empty;
            
            // A non-empty name passed in is played as is for any entity type and skips every
            // lookup below.
            if (!string.IsNullOrEmpty(pActionName))
            {
                tTempActionName = pActionName;
            }
            else
            {
                if (m_EntityInfo.V_Type == EM_EntityType.Player
                    || m_EntityInfo.V_Type == EM_EntityType.User
                    || m_EntityInfo.V_Type == EM_EntityType.PlotPlayer)
                {
                    // When V_NotChangeAva is false the player plays plain "idle" with no mount or
                    // wing clip.
                    if (!m_Machine.V_StateBit.V_NotChangeAva)
                    {
                        tTempActionName = "idle";
                    }
                    else
                    {
                        // m_EntityPlayer is set in F_InitState only for player types; without it
                        // entry fails.
                        if (m_EntityPlayer == null) return false;
                        // This branch differs from the other one by also checking V_hideHorse and
                        // V_hideWing, so a hidden mount or wing falls through to the next case.
                        if (m_Machine.F_IsARView())
                        {
                            if ((m_EntityPlayer.F_GetHorseInfo() != null)
                            && (m_EntityPlayer.V_hideHorse == false))
                            {
                                // The mount animator is fetched before naming the clips;
                                // CountHorsePlayAnimName gives the mount clip with false and the
                                // rider clip with true.
                                m_Machine.F_GetPlayerHorseAnimator();
                                tTempHorseName = CountHorsePlayAnimName(false);
                                tTempActionName = CountHorsePlayAnimName(true);
                            }
                            else if (m_EntityPlayer.F_GetEquipInfoByType(EM_EquWearType.Wing) != null && m_EntityPlayer.V_hideWing == false)
                            {
                                // The wing case plays "flyidel" as the main clip and "idle" as the
                                // second clip.
                                m_Machine.F_GetPlayerFlyAnimator();
                                tTempActionName = "flyidel";
                                tTempDoubleName = "idle";
                            }

                            else if (m_Machine.V_StateBit.V_Saveing)
                            {
                                // The checks run in order, so skill10_1 is chosen for V_Saveing
                                // only when neither the mount case nor the wing case applies.
                                tTempActionName = "skill10_1";
                            }
                            else
                            {
                                // Fight and PK styles use "fightidle"; any other style uses
                                // "idle".
                                switch (m_EntityPlayer.V_StateStyle)
                                {
                                    case MU.Define.EM_StateStyle.Fight:
                                    case MU.Define.EM_StateStyle.PK:
                                        tTempActionName = "fightidle";
                                        break;
                                    default:
                                        tTempActionName = "idle";
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // Outside that view the mount test is F_IsRideHorse, and the wing test
                            // does not consult V_hideWing.
                            if ((m_EntityPlayer.F_IsRideHorse()))
                            {
                                m_Machine.F_GetPlayerHorseAnimator();
                                tTempHorseName = CountHorsePlayAnimName(false);
                                tTempActionName = CountHorsePlayAnimName(true);
                            }
                            else if (m_EntityPlayer.F_GetEquipInfoByType(EM_EquWearType.Wing) != null)
                            {
                                m_Machine.F_GetPlayerFlyAnimator();
                                tTempActionName = "flyidel";
                                tTempDoubleName = "idle";
                            }
                            else if (m_Machine.V_StateBit.V_Saveing)
                            {
                                tTempActionName = "skill10_1";
                            }
                            else
                            {
                                switch (m_EntityPlayer.V_StateStyle)
                                {
                                    case MU.Define.EM_StateStyle.Fight:
                                    case MU.Define.EM_StateStyle.PK:
                                        tTempActionName = "fightidle";
                                        break;
                                    default:
                                        tTempActionName = "idle";
                                        break;
                                }
                            }
                        }
                    }
                }
                else if (m_EntityInfo.V_Type == EM_EntityType.Monster
                    || m_EntityInfo.V_Type == EM_EntityType.Eudemon
                    || m_EntityInfo.V_Type == EM_EntityType.Guard
                    || m_EntityInfo.V_Type == EM_EntityType.Element)
                {
                    tTempActionName = "idle";
                    if (m_EntityInfo.V_Type == EM_EntityType.Monster && !string.IsNullOrEmpty(pActionName))
                    {
                        tTempActionName = pActionName;
                    }
                }
                else if (m_EntityInfo.V_Type == EM_EntityType.Npc)
                {
                    tTempActionName = "npc_idle";
                }
                else
                {
                    // Any other entity type logs and fails entry without playing anything.
                    Debuger.LogError("还没有处理其他类型实体的状态机，类型为：" + m_EntityInfo.V_Type);
                    return false;
                }
            }
            // Returns the machine's play result; names that no case set stay empty.
            return m_Machine.F_PlayStateAnim(tTempActionName, tTempHorseName, tTempDoubleName);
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
            // Re-entry runs the whole selection with no name, so a custom idle clip passed in
            // earlier is replaced by the computed one.
            F_Enter();
        }
        //根据玩家职业确认播放的坐骑动画名称
        private string CountHorsePlayAnimName(bool pIsPlayer)
        {
            // Returns empty for non-player entities.
            if (m_EntityPlayer == null) return string.Empty;
            // The rider and mount names are both q_horse_stand plus "idle"; e.g. a stand value
            // "h1" gives "h1idle" for both.
            MU.Base.DB.CBaseHorse tBaseHorse = m_EntityPlayer.F_GetHorseInfo();
            if (tBaseHorse != null && tBaseHorse.V_HorseCurCfg != null)
            {
                if (pIsPlayer)
                {// 人使用人专有动画名称
                    return tBaseHorse.V_HorseCurCfg.q_horse_stand + "idle";
                }
                else
                { // 坐骑都使用统一的动画名称
                    return tBaseHorse.V_HorseCurCfg.q_horse_stand + "idle";
                }
            }
            else
            {
                // A missing mount or missing current config logs an error and yields an empty
                // name.
                Debuger.LogError("坐骑信息没有获得");
            }
            return string.Empty;
        }
    }
}

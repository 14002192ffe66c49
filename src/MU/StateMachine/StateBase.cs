/*
 * Defines what every entity state implements, plus the shared setup that binds a state to its
 * entity and machine. Subclasses use m_EntityInfo and m_Machine directly in all their methods, so
 * F_InitState must run before them. m_EntityPlayer is a second, typed view of the same entity,
 * filled only for player kinds.
 */
using MU.Define;
using MU.Entity;

namespace MU.StateMachine
{
    /// <summary>
    /// 实体状态机基类
    /// </summary>
    public abstract class StateBase
    {
        protected EntityFight                  m_EntityInfo;
        protected Player                       m_EntityPlayer;
        protected StateMachine                 m_Machine;
        #region 此块为状态机实现类的统一接口定义
        public abstract bool F_IsCanChange(EM_ActionState pNextAction);
        public abstract bool F_Enter(string pActionName = "");
        public abstract void F_Process();
        public abstract void F_Exit();
        #endregion
        ///<summary>
        /// 属性值刷新后检查当前实体特征变化，如果有变化则状态需要进行调整
        ///</summary>
        public abstract void F_CheckAttributeChange();
        /// <summary>
        /// 函数功能：创建实体状态机，由具体的状态类来决策，可以将其当作构造函数来用
        /// 参 数：父类受保护继承属性
        /// </summary>
        /// <param name="pEntityInfo">实体数据内容</param>
        /// <param name="pMachine">具体状态机</param>
        public void F_InitState(EntityFight pEntityInfo, StateMachine pMachine)
        {
            m_EntityInfo = pEntityInfo;
            // On a null entity the method returns early, so m_Machine is left unset too.
            if (m_EntityInfo == null)
            {
                Debuger.LogError("状态机挂接实体没有数据内容");
                return;
            }
            //如果是玩家则将其进行转换
            if (m_EntityInfo.V_Type == EM_EntityType.Player || m_EntityInfo.V_Type == EM_EntityType.User || m_EntityInfo.V_Type == EM_EntityType.PlotPlayer)
            {
                // m_EntityPlayer stays null for other entity types, so the player branches in the
                // states check it before use.
                m_EntityPlayer = (MU.Entity.Player)m_EntityInfo;
            }
            m_Machine = pMachine;
        }
    }
}

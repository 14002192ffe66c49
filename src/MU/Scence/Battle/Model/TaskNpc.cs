/*
 * Holds an NPC id, task type and position for a task, and lazily looks up the NPC config,
 * reloading it whenever v_iNpcId changes.
 */
namespace MU.Scence.Battle.Model
{
    public class TaskNpc
    {
        public int v_iNpcTaskType;
        public int v_iNpcId;
        public int v_NpcPosX;
        public int v_NpcPosY;

        private Data.Config.CNpc m_npc;
        public Data.Config.CNpc V_Config
        {
            get
            {
                if (m_npc == null || m_npc.q_id != v_iNpcId)
                {
                    m_npc = Manager.DBMgr.GetInstance().V_NpcConfigDB.F_GetNpc(v_iNpcId);
                }

                return m_npc;
            }
        }
    }
}

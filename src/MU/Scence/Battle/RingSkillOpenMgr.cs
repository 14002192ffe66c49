/*
 * Decides, from the current map's configuration and the main UI fight state, whether the ring
 * skill open model should show its skill after a delay. The model lives in one lazily created
 * instance.
 */
using static Core.MVC.Notifier;
using MU;
using MU.Define;
using MU.Manager;

namespace MU.Scence.Battle
{
    public class RingSkillOpenMgr
    {

        public RingSkillOpenModel V_Model = new RingSkillOpenModel();

        private RingSkillOpenMgr() { }

        private static RingSkillOpenMgr m_sInstance = null;
        public static RingSkillOpenMgr GetInstance()
        {
            if (m_sInstance == null)
            {
                m_sInstance = new RingSkillOpenMgr();
            }
            return m_sInstance;
        }

        public void CheckRingSkillOpen()
        {
            // If the map id has no config entry, the lookup gives null and nothing is shown.
            // Example: q_map_zones 0 while not in fight state calls ShowRingSkillDelay, but
            // q_map_zones 1 does not.
            int mapId = SceneMgr.GetInstance().V_CurrentMapId;
            MU.Data.Config.CMap cMap = DBMgr.GetInstance().V_MapConfigDB.F_GetMapInfo(mapId);
            //只有当前战斗不是关卡 而且改地图支持主角技能才调用展示技能
            if (cMap != null && cMap.q_map_zones == 0 && !MainUIFightStateMgr.GetInstance().F_IsInFightState()) 
            {
                V_Model.ShowRingSkillDelay();
            }
        }
    }
}

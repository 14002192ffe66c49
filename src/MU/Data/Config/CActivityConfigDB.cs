/*
 * Indexes activity-open rows and incident rows by q_id. Both lookups log the same error and return
 * null when the id is missing.
 */
using System.Collections.Generic;
using MU.Base.DB;

namespace MU.Data.Config
{
    public class CActivityConfigDB : ConfigBase
    {
        private Dictionary<int, CActivities> m_DicActivityOpen = new Dictionary<int, CActivities>();
        private Dictionary<int, CIncident> m_DicIncident = new Dictionary<int, CIncident>();
        public CActivityConfigDB() { }

        public override void F_InitConfigInfo()
        {
            InitActivityOpenConfig();
            InitIncidentConfig();
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            m_DicActivityOpen.Clear();
            m_DicIncident.Clear();
        }

        void InitActivityOpenConfig()
        {
            // The activity table is fetched by a literal name, while the incident table uses its
            // TableName constant.
            var actList = CfgManager.GetInstance().getAllCfgItems<CActivities>("q_activities");
            foreach (var item in actList)
            {
                // Add throws on a duplicate q_id, and init does not clear the dictionaries, so
                // init needs an unload before it runs again.
                m_DicActivityOpen.Add(item.q_id, item);
            }
        }

        void InitIncidentConfig()
        {
            var list = CfgManager.GetInstance().getAllCfgItems<CIncident>(CIncident.TableName);
            foreach (var item in list)
            {
                m_DicIncident.Add(item.q_id, item);
            }
        }

        public CActivities F_GetActivityOpenInfo(int pId)
        {
            if (m_DicActivityOpen.ContainsKey(pId))
            {
                return m_DicActivityOpen[pId];
            }
            Debuger.LogError("找不到活动开启数据 ！");
            return null;
        }

        public CIncident F_GetIncident(int id)
        {
            if (m_DicIncident.ContainsKey(id))
            {
                return m_DicIncident[id];
            }
            // The incident lookup logs the same activity-open message as F_GetActivityOpenInfo.
            Debuger.LogError("找不到活动开启数据 ！");
            return null;
        }
    }
}

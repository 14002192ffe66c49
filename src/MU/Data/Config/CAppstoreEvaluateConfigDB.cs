/*
 * Groups the App Store evaluate rows by q_type, parsed as an int, into lists that keep table
 * order. F_GetListByType returns the list for a type, or null for a type with no rows.
 */
using System.Collections.Generic;
using MU.Base.DB;

namespace MU.Data.Config
{
    public class CAppstoreEvaluateConfigDB : ConfigBase
    {
        public CAppstoreEvaluateConfigDB()
        { }

        Dictionary<int, List<CAppstoreEvaluate>> m_AppEvaluateDic = new Dictionary<int, List<CAppstoreEvaluate>>();
        public override void F_InitConfigInfo()
        {
            InitAppEvaluateConfig();
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            if(m_AppEvaluateDic != null)
                m_AppEvaluateDic.Clear();
        }

        void InitAppEvaluateConfig()
        {
            List<CAppstoreEvaluate> list = CfgManager.GetInstance().getAllCfgItems<CAppstoreEvaluate>(CAppstoreEvaluate.TableName);
            CAppstoreEvaluate config = null;
            for (int i = 0; i < list.Count; i++)
            {
                config = list[i];
                // int.Parse throws when q_type is not a plain integer, which stops the whole init.
                int type = int.Parse(config.q_type);
                List<CAppstoreEvaluate> targetList = null;
                // TryGetValue leaves targetList null when the type is new, so each type's list is
                // created once and reused.
                m_AppEvaluateDic.TryGetValue(type, out targetList);
                if (targetList == null)
                {
                    targetList = new List<CAppstoreEvaluate>();
                    m_AppEvaluateDic.Add(type, targetList);
                }
                targetList.Add(config);
            }
        }

        public List<CAppstoreEvaluate> F_GetListByType(int type)
        {
            List<CAppstoreEvaluate> list = null;
            m_AppEvaluateDic.TryGetValue(type, out list);
            // Returns null, not an empty list, for an unknown type, so callers must check.
            return list;
        }
    }
}

/*
 * Caches all CDropActivity records by int id and gathers the records that belong to a given
 * activity, ordered by type.
 */
using System.Collections.Generic;

using MU.Data.Config;

namespace MU.Data.Config
{
    public class CCollectActivityDB : MU.Base.DB.ConfigBase
    {
        private Dictionary<int, CDropActivity> m_map = new Dictionary<int, CDropActivity>();
        public Dictionary<int, CDropActivity> M_map
        {
            get { return m_map; }
        }

        public CCollectActivityDB()
        {

        }

        override public void F_InitConfigInfo()
        {
            InitAllExchangeInfo();
        }

        override public void F_UnLoadNoUseConfigInfo()
        {
            m_map.Clear();
        }


        private void InitAllExchangeInfo()
        {
            m_map = CfgManager.GetInstance().getAllCfgItems<int, CDropActivity>(CDropActivity.TableName);
        }

        /// <summary>
        /// Builds a new list on each call, empty if the activity has no records. Records with
        /// q_type 3 and 1 come back as 1 then 3; equal types have no guaranteed order because
        /// List.Sort is not stable.
        /// </summary>
        public List<CDropActivity> F_GetActivityInfoByActivityId(int pActivityId)
        {
            List<CDropActivity> retList = new List<CDropActivity>();
            foreach (var item in m_map)
            {
                if (item.Value.q_activity == pActivityId)
                {
                    retList.Add(item.Value);
                }
            }

            retList.Sort((CDropActivity o1, CDropActivity o2) => { return o1.q_type - o2.q_type; });
            return retList;
        }

    }
}

/*
 * Builds an id-keyed map of CRetrieve records from the table's list at init and serves lookups by
 * q_id, returning null for unknown ids.
 */
using System.Collections.Generic;
using MU.Data.Config;

namespace MU.Data.Config
{
    public class CCRetrieveConfigDB : MU.Base.DB.ConfigBase
    {
        private Dictionary<int, CRetrieve> m_DicREstrive = new Dictionary<int, CRetrieve>();
        public CCRetrieveConfigDB()
        {
        }
        override public void F_InitConfigInfo()
        {
            F_InitSoulAttributeConfig();
        }

        override public void F_UnLoadNoUseConfigInfo()
        {
            m_DicREstrive.Clear();
        }

        private void F_InitSoulAttributeConfig()
        {
            List<CRetrieve> list = CfgManager.GetInstance().getAllCfgItems<CRetrieve>(CRetrieve.TableName);

            foreach (CRetrieve info in list)
            {
                // Add throws if two rows share a q_id, or if init runs again before the map has
                // been cleared.
                m_DicREstrive.Add(info.q_id,info);
            }
        }

        public CRetrieve F_GetSoulAtrributeById(int id)
        {
            CRetrieve rec = null;
            if (m_DicREstrive != null)
            {
                m_DicREstrive.TryGetValue(id, out rec);
            }
            return rec;
        }
    }
}

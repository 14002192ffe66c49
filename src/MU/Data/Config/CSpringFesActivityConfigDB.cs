/*
 * Caches two tables, CBlessActivities and CBlessBox rows keyed by int, read through the base
 * class's ReadTable at init. The single-key getters return null for unknown keys, and the
 * whole-table getters hand out the stored dictionaries.
 */
using System.Collections.Generic;
using MU.Base.DB;

namespace MU.Data.Config
{
	public class CSpringFesActivityConfigDB : ConfigBase
	{
		private Dictionary<int, CBlessBox> m_SpringBoxDic = new Dictionary<int, CBlessBox>();
        
        private Dictionary<int, CBlessActivities> m_SpringActivityDic = new Dictionary<int, CBlessActivities>();

		public CSpringFesActivityConfigDB()
		{
		}

		public override void F_InitConfigInfo()
		{
            InitData();
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            m_SpringActivityDic.Clear();
            m_SpringBoxDic.Clear();
        } 

        void InitData()
        {
            // Each call replaces the field with the dictionary ReadTable returns, so the empty
            // instances created at construction are discarded.
            m_SpringActivityDic = ReadTable<int, CBlessActivities>(CBlessActivities.TableName);
            m_SpringBoxDic = ReadTable<int, CBlessBox>(CBlessBox.TableName);
        }          

        public CBlessActivities F_GetActivityConfig(int keyId)
        {
            if(m_SpringActivityDic.ContainsKey(keyId))
            {
                return m_SpringActivityDic[keyId];
            }
            return null;
        }

        public CBlessBox F_GetGiftConfig(int keyId)
        {
            if(m_SpringBoxDic.ContainsKey(keyId))
            {
                return m_SpringBoxDic[keyId];
            }
            return null;
        }

        public Dictionary<int, CBlessActivities> F_GetAllActivities()
        {
            // The stored dictionary is returned directly, so callers share it with this class and
            // see it emptied by F_UnLoadNoUseConfigInfo.
            return m_SpringActivityDic;
        }

        public Dictionary<int, CBlessBox> F_GetAllGift()
        {
            return m_SpringBoxDic;
        }
	}
}

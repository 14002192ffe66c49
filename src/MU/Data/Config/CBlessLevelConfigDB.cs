/*
 * Holds the bless level rows as the list CfgManager returns. GetBlessLevelConfig scans it for the
 * first row with a matching q_id and returns null when none matches.
 */
using System.Collections.Generic;
using UnityEngine;
using MU.Base.DB;


namespace MU.Data.Config
{
    public class CBlessLevelConfigDB : ConfigBase
    {
        private List<CBlessLevel> m_blesslevelList = new List<CBlessLevel>();



        public CBlessLevelConfigDB()
        {
          
        }


        public override void F_InitConfigInfo() {
            // Replaces the field's initial list with the manager's list, which unload later
            // clears.
            m_blesslevelList = CfgManager.GetInstance().getAllCfgItems<CBlessLevel>(CBlessLevel.TableName);
        }

        public override void F_UnLoadNoUseConfigInfo() {
            m_blesslevelList.Clear();
        }

		#region <可能需要的工具，void ReadTable<T>(TypeKey, regexpkey) where T : Bean, class>
		public CBlessLevel GetBlessLevelConfig(int id)
		{
			for (int i = 0; i < m_blesslevelList.Count; i++) 
			{
				if (m_blesslevelList [i].q_id == id) {
					return m_blesslevelList[i];
				}
			}
			return null;
		}

		public List<CBlessLevel> GetBlessLevel() {
			// Returns the live list, so caller changes affect later lookups and the count.
			return m_blesslevelList;
		}
		#endregion

		public int GetBlessLevelCount() {
			return m_blesslevelList.Count;
		}
    }

}

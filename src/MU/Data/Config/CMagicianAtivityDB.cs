/*
 * Holds the magician activity table as a dictionary keyed by int, replaces it wholesale on each
 * init and exposes it directly through M_map.
 */
using System.Collections.Generic;

namespace MU.Data.Config
{
    public class CMagicianAtivityDB : MU.Base.DB.ConfigBase
    {
        private Dictionary<int, CMagicianAtivity> m_map = new Dictionary<int, CMagicianAtivity>();

        public Dictionary<int, CMagicianAtivity> M_map
        {
            get { return this.m_map; }
        }

        public override void F_InitConfigInfo()
        {
            InitAllExchangeInfo();
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
			m_map.Clear(); 
        }

        private void InitAllExchangeInfo()
        {
			m_map =  CfgManager.GetInstance().getAllCfgItems<int,CMagicianAtivity>(CMagicianAtivity.TableName); 
        }

		public CMagicianAtivity F_GetMageConfigInfo(int pId)
		{
			// A missing id is logged as an error and yields null, so callers must check the
			// result.
			if (m_map.ContainsKey (pId))
				return m_map [pId];

			Debuger.LogError ("找不到法师事件配置，Id :" + pId);
			return null;
		}
	
    }
}

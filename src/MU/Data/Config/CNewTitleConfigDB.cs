/*
 * Takes the whole title table as a dictionary keyed by id at init, exposes it through M_map and
 * returns a single title, or null, by id.
 */
using System.Collections.Generic;
using MU.Base.DB;

namespace MU.Data.Config
{
	public class CNewTitleConfigDB : ConfigBase
	{
		private Dictionary<int, CNewtitle> m_map = new Dictionary<int, CNewtitle>();

		public CNewTitleConfigDB()
		{
		}

		/// <summary>
		/// Hands out the live dictionary, so callers see the clear done by unloading.
		/// </summary>
		public Dictionary<int, CNewtitle> M_map
		{
			get
			{
				return m_map;
			}
		}

		public override void F_InitConfigInfo()
		{
			this.InitAllInfo();
		}

		public override void F_UnLoadNoUseConfigInfo()
		{
			this.m_map.Clear();
		}

		private void InitAllInfo()
		{
			this.m_map = CfgManager.GetInstance().getAllCfgItems<int, CNewtitle>(CNewtitle.TableName);
		}

		public CNewtitle F_GetRecByTitleId(int pId)
		{
            if (m_map.ContainsKey(pId)) return m_map[pId];
			return null;
		}
	}
}

/*
 * Holds the bless exp rows in a dictionary keyed by id, filled by ReadTable at init.
 * GetBlessExpConfig returns null for an unknown id.
 */
using System.Collections.Generic;
using UnityEngine;
using MU.Base.DB;


namespace MU.Data.Config
{
    public class CBlessExpConfigDB : ConfigBase
    {
        private Dictionary<int, CBlessExp> m_BlessExpDict = new Dictionary<int, CBlessExp>();



        public CBlessExpConfigDB()
        {
          
        }


        public override void F_InitConfigInfo() {
            // Replaces the field's initial dictionary with the one that ReadTable returns.
            m_BlessExpDict = ReadTable<int, CBlessExp>(CBlessExp.TableName);
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            m_BlessExpDict.Clear();
        }

		#region <可能需要的工具，void ReadTable<T>(TypeKey, regexpkey) where T : Bean, class>
		public CBlessExp GetBlessExpConfig(int id)
		{
			if(m_BlessExpDict.ContainsKey(id))
			{
				return m_BlessExpDict[id];
			}
			return null;
		}
		#endregion




		public int GetBlessExpCount() {
			// Returns the number of rows loaded, 0 after unload.
			return m_BlessExpDict.Count;
		}

    }

}

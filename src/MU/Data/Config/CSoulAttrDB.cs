/*
 * Keeps soul ring attribute rows keyed by integer id, read with ReadTable on init and cleared on
 * unload. F_GetSoulRingAttr returns null for an unknown id and logs nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Data.Config;

namespace MU.Data.Config
{
	public class CSoulAttrDB : MU.Base.DB.ConfigBase
	{
		private Dictionary<int, CSoulringAttribute> m_attrDic = new Dictionary<int, CSoulringAttribute> ();

		public CSoulAttrDB ()
		{
		}
		public override void F_InitConfigInfo()
		{
			m_attrDic = ReadTable<int, CSoulringAttribute> (CSoulringAttribute.TableName);
		}

		public override void F_UnLoadNoUseConfigInfo()
		{
			m_attrDic.Clear ();
		}

		public CSoulringAttribute F_GetSoulRingAttr(int pId)
		{
			if(m_attrDic.ContainsKey(pId))
				return m_attrDic[pId];
			return null;
		}
	}

}

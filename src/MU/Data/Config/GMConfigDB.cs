/*
 * Exposes GM function rows straight from CfgManager and holds no cached state. Init and unload
 * therefore do nothing.
 */
using System;
using MU.Base.DB;
using System.Collections.Generic;

namespace MU.Data.Config
{

	public class GMConfigDB : ConfigBase
	{
		public GMConfigDB()
		{

		}

		public override void F_InitConfigInfo()
		{
			
		}

		public override void F_UnLoadNoUseConfigInfo()
		{

		}

		/// <summary>
		/// 获取GmInfo
		/// </summary>
		/// <returns>The gm info.</returns>
		/// <param name="idx">Index.</param>
		public CGmFunction F_GetGMInfo(int idx)
		{
			return CfgManager.GetInstance().getCfgItemByKey<CGmFunction>(CGmFunction.TableName, idx);
		}

		/// <summary>
		/// 获取数据缓存
		/// </summary>
		/// <returns>The cache dict.</returns>
		public Dictionary<int, CGmFunction> F_GetCacheDict()
		{
			// The dictionary comes from CfgManager on every call; nothing is kept here.
			return CfgManager.GetInstance().getAllCfgItems<int, CGmFunction>(CGmFunction.TableName);
		}
	}

}

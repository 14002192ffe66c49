/*
 * Builds two views of the title table on init: a cache from title id to row, and a sorted map from
 * title type to the ids of that type. Rows with title id 0 are skipped entirely. The type-0 group
 * is removed after loading, so type-0 titles stay in the cache but are not listed by kind.
 */
using System.Collections.Generic;
using MU.Base.DB;

namespace MU.Data.Config
{
	public class CTitleConfigDB : ConfigBase 
	{
		/// <summary>
		/// 类型为主键，子项为属于该类型的Id；
		/// </summary>
		private SortedDictionary<int,List<int>> m_TitleKindDict = new SortedDictionary<int, List<int>>();
		/// <summary>
		/// 称号配置表缓存
		/// </summary>
		private Dictionary<int,CTitle> m_TitleCaches = new Dictionary<int, CTitle>();
		public CTitleConfigDB()
		{
		}
		
		public override void F_InitConfigInfo()
		{
			InitTitleInfo();
		}

		public override void F_UnLoadNoUseConfigInfo()
		{
			m_TitleCaches.Clear();
			m_TitleKindDict.Clear();
		}
		
		private void InitTitleInfo()
		{
			CTitle info = null;
			// The callback returns false for every row. A repeated title id overwrites the cached
			// row but is appended again to its type list.
			CfgManager.GetInstance().Foreach<CTitle>(CTitle.TableName,(Bean obj)=>{
				info = (CTitle)(obj);
				if(info.q_titleid != 0)
				{
					m_TitleCaches[info.q_titleid] = info;
					if(!m_TitleKindDict.ContainsKey(info.q_type))
					{
						m_TitleKindDict.Add(info.q_type,new List<int>());
					}
					m_TitleKindDict[info.q_type].Add(info.q_titleid);
				}
				return false;});
			if(m_TitleKindDict.ContainsKey(0))
			{
				m_TitleKindDict.Remove(0);
			}
			
		}

		
		/// <summary>
		/// 获取称号信息.
		/// </summary>
		/// <returns>The title info by id.</returns>
		public CTitle F_GetTitleInfo(int titleId)
		{
			if(m_TitleCaches.ContainsKey(titleId))
			{
				return m_TitleCaches[titleId];
			}
			return null;
		}

		/// <summary>
		/// Returns the internal sorted map itself, with types in ascending order.
		/// </summary>
		public SortedDictionary<int,List<int>> F_GetAllKindTitleInfos()
		{
			return m_TitleKindDict;
		}

        /// <summary>
        /// 根据itemId 得到 title
        /// </summary>
        /// <param name="modelId"></param>
        /// <returns></returns>
        public CTitle F_GetTitleInfoByItemModel(int modelId)
        {
            // Linear scan that returns the first title whose q_get_value equals modelId, or null.
            foreach (var item in m_TitleCaches.Values)
            {
                if (item.q_get_value == modelId)
                {
                    return item;
                }
            }
            return null;
        }  
	}
}

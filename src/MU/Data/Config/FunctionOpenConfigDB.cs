/*
 * Links top-level functions (CActive rows keyed by q_function) to the UI pages they open, and
 * answers lookups in both directions. The two maps are built lazily by CheckFunctionData on the
 * first query, not by F_InitConfigInfo. They are rebuilt whenever the function map is empty, for
 * example after unloading.
 */
using System;
using MU.Base.DB;
using System.Collections.Generic;
using MU.Define;

namespace MU.Data.Config
{
	public class FunctionOpenConfigDB : ConfigBase
	{
		private Dictionary<int, CActive> m_FunctionTypes = new Dictionary<int, CActive>();
		private Dictionary<EM_FunctionType,EM_QFunction> m_FunctionPageDic = new Dictionary<EM_FunctionType, EM_QFunction>() ;

		public FunctionOpenConfigDB()
		{

		}
		public override void F_InitConfigInfo()
		{
			// The table returned here is not stored; the maps are filled later by
			// CheckFunctionData.
			ReadTable<int, CActive>(CActive.TableName);
		}

		public override void F_UnLoadNoUseConfigInfo()
		{
			m_FunctionTypes.Clear();
			m_FunctionPageDic.Clear();
		}

		private void CheckFunctionData()
		{
			// Both maps are rebuilt together so a page never refers to a function from an older
			// load. For a repeated q_function, the first row is kept and the error is logged.
			if(m_FunctionTypes == null || m_FunctionTypes.Count == 0)
			{ 
				CActive config = null;
				m_FunctionPageDic.Clear();
				m_FunctionTypes = new Dictionary<int, CActive>();
				CfgManager.GetInstance().Foreach<CActive>(CActive.TableName,(obj) =>
				{
					config = (CActive)obj;
					if (m_FunctionTypes.ContainsKey(config.q_function))
					{
						Debuger.LogError("------------大功能id重复了，马上找策划修改！id：" + config.q_function);
					}
					else
					{
						m_FunctionTypes.Add(config.q_function, config);
					}
                    // Runs for every row, including one whose q_function was a duplicate, so its
                    // pages can still be mapped.
                    AddFuncPage(config);
					return false;
				});
			} 
		}
		/// <summary>
		/// 页签可以同时被多个开启，取最大值
		/// </summary>
		/// <param name="active"></param>
		private void AddFuncPage(CActive active)
		{
			//page
			var pages = active.q_function_list.Split(new char[] { ';' });
			// q_function_list is a ';' list of page numbers. For example, "3;5" maps pages 3 and 5
			// to this function. A page already mapped keeps the first function seen and later ones
			// are only logged. None is skipped, and a non-numeric or empty entry (such as one from
			// a trailing ';') is caught and logged.
			for ( int i=0;i< pages.Length;i++)
			{
				try
				{
					var page = (EM_FunctionType)Convert.ToInt32(pages[i]);
					if (!m_FunctionPageDic.ContainsKey(page) && page != EM_FunctionType.None )
					{
						m_FunctionPageDic.Add(page, (EM_QFunction)active.q_function);
					}
					else if(page != EM_FunctionType.None)
					{
						Debuger.Log("出现一个页签被多个功能开启控制:" + page + "  " + active.q_function);
					}
				}
				catch
				{
					Debuger.LogError(active.q_function_list + " is not match q_function:" + active.q_function);
				}
			}
		}

		// 大功能id， 和大转发模块的枚举一致
		public CActive F_GetActiveInfoByFunctionId( EM_QFunction functionId)
		{
			CheckFunctionData();
			if( m_FunctionTypes.ContainsKey((int)functionId))
			{
				return m_FunctionTypes[(int)functionId];
			}
			return null;
		}
		/// <summary>
		/// Returns EM_QFunction.None for a page that no function opens.
		/// </summary>
		public EM_QFunction F_GetQFuncByFuncType(EM_FunctionType pageId) 
		{
			CheckFunctionData();
			if(!m_FunctionPageDic.ContainsKey(pageId) )
			{
				return EM_QFunction.None;
			}
			return m_FunctionPageDic[pageId];
		}
        public CActive F_GetActiveInfoByFunctionPageId(EM_FunctionType pageID)
        {
            // Like the other queries this one fills the tables through CheckFunctionData first.
            CheckFunctionData();
            if(m_FunctionPageDic.ContainsKey(pageID) )
            {
                // Two-step lookup: page to function, then function to its CActive row.
                return F_GetActiveInfoByFunctionId(m_FunctionPageDic[pageID]);
            }
            return null;
        }


        /// <summary>
        /// Re-parses the function's list and keeps entries as written, including None and repeats.
        /// Bad entries are logged and skipped, and an unknown function gives an empty list.
        /// </summary>
        public List<EM_FunctionType> F_GetFucntionListByFunctionId( EM_QFunction functionId) 
		{
			List<EM_FunctionType> pageList = new List<EM_FunctionType>();
			CheckFunctionData();
			if( m_FunctionTypes.ContainsKey( (int)functionId) )
			{
				var strPages = m_FunctionTypes[(int)functionId].q_function_list.Split(new char[]{';'});
				for( int i=0;i<strPages.Length;i++ )
				{
					try
					{
						pageList.Add( (EM_FunctionType)System.Convert.ToInt32(strPages[i]));
					}
					catch
					{
						Debuger.LogError("解析功能开放页签id失败");
					}
				}
			}
			return pageList;
		}
		
		//active
		public CActive F_GetActiveInfo(int id)
		{
			// Reads the table directly by key and does not use the cached maps.
			return CfgManager.GetInstance().getCfgItemByKey<CActive>(CActive.TableName, id);
		}
	}
}

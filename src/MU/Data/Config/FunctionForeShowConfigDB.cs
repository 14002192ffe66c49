/*
 * Caches the function-preview table by id at init and returns a row, or null when the id is
 * absent.
 */
using MU.Base.DB;
using System.Collections.Generic;


namespace MU.Data.Config
{
	public class FunctionForeShowConfigDB : ConfigBase
	{	
		private Dictionary<int, CFunctionForeshow> FunctionForeShowDic = new Dictionary<int, CFunctionForeshow>();

		public FunctionForeShowConfigDB()
		{
			
		}
		
		public override void F_InitConfigInfo()
		{
			// Replaces the field-initialised dictionary with the table read by ReadTable.
			FunctionForeShowDic = ReadTable<int, CFunctionForeshow>(CFunctionForeshow.TableName) ;
		}
		
		public override void F_UnLoadNoUseConfigInfo()
		{
			FunctionForeShowDic.Clear();
		}

	    /// <summary>
        /// 通过Id 获取功能预告信息
        /// </summary>
        /// <param name="id">Identifier.</param>
		public CFunctionForeshow F_GetFunctionForeById( int id) 	
		{
			if( FunctionForeShowDic.ContainsKey(id))
			{
				return FunctionForeShowDic[id];
			}
			
			return null;
		}
	}

}

using UnityEngine;

namespace MU.Common{
	public class ClassFilter : IFilter
	{
		/// <summary>
		/// 后缀名列表
		/// </summary>
		private string[] subfix;
		
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="subfix">File subfix.</param>
		public ClassFilter(string[] subfix)
		{
			this.subfix = subfix;
		}

		/// <summary>
		/// 判断该文件是否要过滤
		/// </summary>
		/// <param name="fileName">File name.</param>
		public bool Filter (string fileName) 
		{
			if (subfix == null)
			{
				return true;//如果没有设置文件后缀名
			}

			if (fileName == null)
			{
				return false;
			}
			
			for (int i=0; i<subfix.Length; ++i)
			{
				if (fileName.ToLower().EndsWith(subfix[i].ToLower()))
				{
					return false;
				}
			}

			return true;
		}
	}
}

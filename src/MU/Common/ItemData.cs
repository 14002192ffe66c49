/*
 * Parses item strings of up to four underscore-separated fields into ItemData records, then checks
 * them against game singletons: the player's job, the item config table and the bag's item counts.
 * ItemDatas holds a list and reports whether every entry is in the bag in enough quantity.
 */
using System;
using System.Collections.Generic;
using MU.Data.Net;
using MU.Bag;
using MU.Scence.Battle;

namespace MU.Common
{
	/// <summary>
	/// 目前用于背包展示，和 ItemInfo 没有太大区别
	/// 单独开一个是这样可以做轻量的初量化从 string
	/// </summary>
	public class ItemData
	{
		public int V_id;
		public int V_num;
		public bool V_bind;
		//职业限制
		public string V_job;

		public ItemData(){
		}

		/// <summary>
		/// Example: "1001_5_1_2" gives id 1001, num 5, bind true, job "2", while "1001" gives num
		/// 1, bind false and an empty job. int.Parse throws if the first field (or a second field,
		/// when present) is not an integer.
		/// </summary>
		public static ItemData Parse(string s)
		{
			ItemData data = new ItemData ();
			string[] s_array = s.Split (new char[]{ '_' });
			data.V_id = int.Parse (s_array [0]);
			data.V_num = s_array.Length > 1 ? int.Parse (s_array [1]) : 1;
			data.V_bind = s_array.Length > 2 && s_array[2].Trim () == "1";
			data.V_job = s_array.Length > 3 ? s_array [3].Trim () : string.Empty;
			return data;
		}

        /// <summary>
        /// 符合职业限制
        /// </summary>
        public bool IsFitJob
        {
            get
            {
                // An empty job string means no restriction, so the job check is skipped.
                return string.IsNullOrEmpty(V_job) ||
                    UtilJob.IsFitJob(V_job, BattleMgr.GetInstance().V_UserModel.V_Job);
            }
        }

		public Data.Config.CItem Cfg
		{
			get
			{
				return Manager.DBMgr.GetInstance ().V_ItemConfigDB.GetItemConfig (V_id, 0);
			}
		}

		public bool IsEnough
		{
			get
			{
				return BagMgr.GetInstance ().V_BagModel.F_GetItemCount (V_id) >= V_num;
			}
		}

		public Data.Net.ItemInfo GetItemInfo()
		{
			return new ItemInfo () {
				itemModelId = this.V_id,
				num = this.V_num,
				isBind = (byte)(V_bind ? 1 : 0)
			};
		}
	}

	/// <summary>
	/// 物品列表
	/// </summary>
	public class ItemDatas
	{
		public List<ItemData> V_datas = new List<ItemData> ();

		public ItemDatas ()
		{
		}

		public bool IsEnough
		{
			get
			{
				// An empty list passes, because nothing can be short.
				foreach (ItemData data in this.V_datas) {
					if (!data.IsEnough)
						return false;
				}
				return true;
			}
		}
	}
}

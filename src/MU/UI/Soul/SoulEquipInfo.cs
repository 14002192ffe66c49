/*
 * Holds one soul equipment page: the worn items keyed by kind, their star total, and the stage and
 * job taken from the first item. F_UpdateAllAttrs rebuilds everything from a network label, while
 * F_CalCulate recomputes the total, stage and job from the current dictionary.
 */
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Property;
using System.Collections.Generic;
using System.Linq;

namespace MU.UI.Soul
{
	public class SoulEquipInfo
	{
		public int V_Index;

		public int V_SelectStage;

        public int V_TotalStar;

		/// <summary>
		/// Keyed by the item config's q_kind, so there is at most one item per kind.
		/// </summary>
		public Dictionary<int, CEquipItem> V_EuipDict = new Dictionary<int, CEquipItem>();

		public EM_JobSystemType V_SelectJobSystem = EM_JobSystemType.None;

		public SoulEquipInfo()
		{
		}

		public SoulEquipInfo(SoulEquipLabelInfo pInfo)
		{
			this.F_UpdateAllAttrs(pInfo);
		}

		/// <summary>
		/// A label with two items of the same kind makes Dictionary.Add throw. An empty label
		/// clears the items and the total but leaves the stage and job as they were.
		/// </summary>
		public void F_UpdateAllAttrs(SoulEquipLabelInfo pInfo)
		{
			this.V_Index = pInfo.labelIndex;
			this.V_EuipDict.Clear();
            this.V_TotalStar = 0;
            if (pInfo.equips.Count > 0)
			{
				for (int i = 0; i < pInfo.equips.Count; i++)
				{
					CEquipItem value = new CEquipItem(pInfo.equips[i]);
					int q_kind = value.V_Cfg.q_kind;
					this.V_EuipDict.Add(q_kind, value);
					this.V_TotalStar += value.V_TotalStar;
				}
				// Stage and job come from the item that First returns from the dictionary's
				// values.
				CEquipItem cEquipItem = this.V_EuipDict.Values.First<CEquipItem>();
				this.V_SelectStage = cEquipItem.V_Cfg.q_equip_steplv;
				this.V_SelectJobSystem = UtilJob.F_GetCurJobProfession(cEquipItem.V_Cfg.q_job_limit);
			}
		}

		/// <summary>
		/// Unlike F_UpdateAllAttrs, an empty dictionary here also resets the stage to 0 and the job
		/// to None.
		/// </summary>
		public void F_CalCulate()
		{
			if (this.V_EuipDict.Count > 0)
			{
				this.V_TotalStar = 0;
				foreach (CEquipItem current in this.V_EuipDict.Values)
				{
					this.V_TotalStar += current.V_TotalStar;
				}

                CEquipItem cEquipItem = this.V_EuipDict.Values.First<CEquipItem>();
                this.V_SelectStage = cEquipItem.V_Cfg.q_equip_steplv;
				this.V_SelectJobSystem = UtilJob.F_GetCurJobProfession(cEquipItem.V_Cfg.q_job_limit);

            }
			else
			{
				this.V_TotalStar = 0;
                this.V_SelectStage = 0;
                this.V_SelectJobSystem = EM_JobSystemType.None;
            }
		}
	}
}

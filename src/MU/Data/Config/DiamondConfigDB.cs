/*
 * Keeps two lookup tables of diamond reward rows, split by q_type: rows with type 1 go to the
 * space table and all others to the general table. The tables are filled either from the config
 * table at init or from server beans through F_RestDiamondData. Either way, the first row for a
 * repeated id is kept. Queries read whichever table or tables fit: by job, by id, for the log
 * flag, or for space membership. Unloading empties both tables but keeps them non-null.
 */
using System;
using System.Collections.Generic;
using MU.Base.DB;
using MU.Data.Net;
using MU.Common;

namespace MU.Data.Config
{

	public class DiamondConfigDB : ConfigBase
	{
		private Dictionary<int, CDiamond> m_spaceDiamondConfigDic;
		private Dictionary<int, CDiamond> m_DiamondConfigDic;

		public DiamondConfigDB()
		{

		}

		public override void F_InitConfigInfo()
		{
			m_spaceDiamondConfigDic = new Dictionary<int, CDiamond>();
			m_DiamondConfigDic = new Dictionary<int, CDiamond>();
			CDiamond info = null;
			// The callback returns false for every row. The shared local info is just the current
			// row cast to CDiamond.
			CfgManager.GetInstance().Foreach<CDiamond>(CDiamond.TableName, (obj) =>
			{
				info = (CDiamond)obj;
				if(info.q_type == 1)
				{
					if(!m_spaceDiamondConfigDic.ContainsKey(info.q_id))
					{
						m_spaceDiamondConfigDic.Add(info.q_id, info);
					}
				}
				else
				{
					if(!m_DiamondConfigDic.ContainsKey(info.q_id))
					{
						m_DiamondConfigDic.Add(info.q_id, info);
					}
				}
				return false;
			});
		}

		public override void F_UnLoadNoUseConfigInfo()
		{
			if(m_spaceDiamondConfigDic != null)
			{
				m_spaceDiamondConfigDic.Clear();
			}
			if(m_DiamondConfigDic != null)
			{
				m_DiamondConfigDic.Clear();
			}
		}

		/// <summary>
		/// 通过职业获取空间系统的数值奖励
		/// </summary>
		/// <param name="job">Job.</param>
		public CDiamond F_GetSpaceDiamondConfigByJob(int job)
		{
			// Each q_reward is a comma list of underscore-split entries, and the fourth field
			// (index 3) is the job value passed to UtilJob.IsFitJob. For example, an entry
			// "a_b_c_d" tests "d" against job. The first row with any matching entry is returned,
			// and null is returned when nothing matches.
			if(m_spaceDiamondConfigDic != null && m_spaceDiamondConfigDic.Count > 0)
			{
				var enumerator = m_spaceDiamondConfigDic.GetEnumerator();
				while (enumerator.MoveNext())
				{
					if(!string.IsNullOrEmpty(enumerator.Current.Value.q_reward))
					{
						var rewards = enumerator.Current.Value.q_reward.Split(new char[] { ',' });
						for (int i = 0; i < rewards.Length; i++)
						{
							var rewardSigle = rewards[i].Split(new char[] { '_' });
							if(UtilJob.IsFitJob(rewardSigle[3], job))
							{
								return enumerator.Current.Value;
							}
						}
					}
				}
			}
			return null;
		}		

		public bool F_IsLogDiamondReward(int id)
		{
			// The space table is checked first, so an id present in both tables takes its log flag
			// from the space row. Only q_log == 1 counts as logged.
			if(m_spaceDiamondConfigDic != null && m_spaceDiamondConfigDic.ContainsKey(id))
			{
				return m_spaceDiamondConfigDic[id].q_log == 1;
			}
			if(m_DiamondConfigDic != null && m_DiamondConfigDic.ContainsKey(id))
			{
				return m_DiamondConfigDic[id].q_log == 1;
			}
			return false;
		}

		public bool F_IsSpaceDiamonReward(int id)
		{
			if(m_spaceDiamondConfigDic != null)
			{
				return m_spaceDiamondConfigDic.ContainsKey(id);
			}
			return false;
		}

		/// <summary>
		/// Returns the live general table, not a copy. After F_RestDiamondData replaces it, a
		/// reference fetched earlier no longer sees new data.
		/// </summary>
		public Dictionary<int,CDiamond> F_GetDiamondConfig()
		{
			return m_DiamondConfigDic;
		}

		public CDiamond F_GetDiamondConfigById(int id)
		{
			// The lookup order here is the reverse of F_IsLogDiamondReward: a general row wins
			// over a space row with the same id.
			if(m_DiamondConfigDic != null && m_DiamondConfigDic.ContainsKey(id))
			{
				return m_DiamondConfigDic[id];
			}
			if(m_spaceDiamondConfigDic != null && m_spaceDiamondConfigDic.ContainsKey(id))
			{
				return m_spaceDiamondConfigDic[id];
			}
			return null;
		}

		/// <summary>
		/// Replaces both tables outright with rows built from the beans, so data loaded at init is
		/// dropped. Only id, log, reward and type are copied.
		/// </summary>
		public void F_RestDiamondData(List<DiamondBean> info)
		{
			m_spaceDiamondConfigDic = new Dictionary<int, CDiamond>();
			m_DiamondConfigDic = new Dictionary<int, CDiamond>();
			for(int index = 0; index < info.Count; index++)
			{
				CDiamond config = new CDiamond();
				config.q_id = info[index].id;
				config.q_log = info[index].log;
				config.q_reward = info[index].reward;
				config.q_type = info[index].type;

				if(config.q_type == 1)
				{
					if(!m_spaceDiamondConfigDic.ContainsKey(config.q_id))
					{
						m_spaceDiamondConfigDic.Add(config.q_id, config);
					}
				}
				else
				{
					if(!m_DiamondConfigDic.ContainsKey(config.q_id))
					{
						m_DiamondConfigDic.Add(config.q_id, config);
					}
				}
			}
		}
	}
}

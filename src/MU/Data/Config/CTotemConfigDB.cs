/*
 * Loads four totem tables from CfgManager into dictionaries keyed by q_id: strength, totem,
 * equipment and skill. The strength table is keyed by string. Loading is guarded by m_HadLoaded,
 * and every getter calls LoadData first. Lookups therefore work whether or not F_InitConfigInfo
 * ran, and after an unload they load the tables again. UnLoadData clears all four dictionaries and
 * resets the flag.
 */
using System.Collections.Generic;
using MU.Base.DB;
using UnityEngine;
using MU.Define;
using MU.Tool;
namespace MU.Data.Config
{
	public class CTotemConfigDB:ConfigBase
	{
		private bool m_HadLoaded = false;//是否已经加载对应的数据；

		private Dictionary<string,CTotemStrength> m_TotemStrenthDict = new Dictionary<string,CTotemStrength>();
		private Dictionary<int,CTotem> m_TotemDict = new Dictionary<int, CTotem>();
		private Dictionary<int,CTotemEquip> m_TotemEquipDict = new Dictionary<int, CTotemEquip>();
		private Dictionary<int,CTotemSkill> m_TotemSkillDict = new Dictionary<int, CTotemSkill>();

        /// <summary>
        /// Ids of m_TotemDict, built on the first GetAllTotemIds call and then returned as they
        /// are.
        /// </summary>
        private List<int> allTotemIds;

		public CTotemConfigDB()
		{
		}
	
		
		public override void F_InitConfigInfo()
		{
			LoadData();
		}

		public override void F_UnLoadNoUseConfigInfo()
		{
			UnLoadData();
		}
		
		private void LoadData()
		{
			if(m_HadLoaded)
			{
				return;//已经加载，直接返回；
			}

			#region 图腾强化
			CTotemStrength strenth = null;
			// A repeated q_id is logged and the first row is kept; the same rule applies to the
			// other three tables below.
			List<CTotemStrength> strenthList = CfgManager.GetInstance().getAllCfgItems<CTotemStrength>(CTotemStrength.TableName);
			for(int i = 0;i < strenthList.Count;i ++)
			{
				strenth = strenthList[i];
				if(!m_TotemStrenthDict.ContainsKey(strenth.q_id))
				{
					m_TotemStrenthDict.Add(strenth.q_id,strenth);
				}
				else
				{
					Debuger.LogError("主键重复");
				}
			}
			#endregion

			#region 图腾信息
			CTotem totem = null;
			List<CTotem> totemList = CfgManager.GetInstance().getAllCfgItems<CTotem>(CTotem.TableName);
			for(int i = 0;i < totemList.Count;i ++)
			{
				totem = totemList[i];
				if(!m_TotemDict.ContainsKey(totem.q_id))
				{
					m_TotemDict.Add(totem.q_id,totem);
				}
				else
				{
					Debuger.LogError("主键重复");
				}
			}
			#endregion

			#region 图腾装备
			CTotemEquip equip = null;
			List<CTotemEquip> equipList = CfgManager.GetInstance().getAllCfgItems<CTotemEquip>(CTotemEquip.TableName);
			for(int i = 0;i < equipList.Count;i ++)
			{
				equip = equipList[i];
				if(!m_TotemEquipDict.ContainsKey(equip.q_id))
				{
					m_TotemEquipDict.Add(equip.q_id,equip);
				}
				else
				{
					Debuger.LogError("主键重复");
				}
			}
			#endregion

			#region 图腾技能
			CTotemSkill skill = null;
			List<CTotemSkill> SkillList = CfgManager.GetInstance().getAllCfgItems<CTotemSkill>(CTotemSkill.TableName);
			for(int i = 0;i < SkillList.Count;i ++)
			{
				skill = SkillList[i];
				if(!m_TotemSkillDict.ContainsKey(skill.q_id))
				{
					m_TotemSkillDict.Add(skill.q_id,skill);
				}
				else
				{
					Debuger.LogError("主键重复");
				}
			}
			#endregion

			// Set only after all four tables are read, so later calls skip loading until
			// UnLoadData clears the flag.
			m_HadLoaded = true;
		}

		private void UnLoadData()
		{
			m_TotemStrenthDict.Clear();
			m_TotemDict.Clear();
			m_TotemEquipDict.Clear();
			m_TotemSkillDict.Clear();

			m_HadLoaded = false;
		}

		#region GetData

		/// <summary>
		/// 通过key获取强化表数据
		/// </summary>
		/// <param name="key"></param>
		public CTotemStrength GetTotemStrengthInfo(string key)
		{
			// Loads on demand; returns null for an unknown key.
			LoadData();
			if(m_TotemStrenthDict.ContainsKey(key))
			{
				return m_TotemStrenthDict[key];
			}
			return null;
		}

		/// <summary>
		/// 通过key获取图腾表数据
		/// </summary>
		/// <param name="key"></param>
		public CTotem GetTotemInfo(int key)
		{
			LoadData();
			if(m_TotemDict.ContainsKey(key))
			{
				return m_TotemDict[key];
			}
			return null;
		}

        /// <summary>
        /// 得到图腾所有的id
        /// </summary>
        /// <returns></returns>
        public List<int> GetAllTotemIds()
        {
            LoadData();
            // Built once from the keys of m_TotemDict and then kept, so every caller shares the
            // same list instance.
            if (allTotemIds == null)
            {
                allTotemIds = new List<int>();
                foreach (KeyValuePair<int, CTotem> var in m_TotemDict)
                {
                    allTotemIds.Add(var.Key);
                }
            }
            return allTotemIds;
        }  
        /// <summary>
        /// 得到所有的图腾
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, CTotem> GetAllTotemInfo()
        {
            // Returns the internal dictionary itself, not a copy.
            LoadData();
            return m_TotemDict;
        }
		/// <summary>
		/// 通过key获取图腾装备表数据
		/// </summary>
		/// <param name="key"></param>
		public CTotemEquip GetTotemEquipInfo(int key)
		{
			LoadData();
			if(m_TotemEquipDict.ContainsKey(key))
			{
				return m_TotemEquipDict[key];
			}
			return null;
		}

		/// <summary>
		/// 通过key获取图腾技能表数据
		/// </summary>
		/// <param name="key"></param>
		public CTotemSkill GetTotemSkillInfo(int key)
		{
			LoadData();
			if(m_TotemSkillDict.ContainsKey(key))
			{
				return m_TotemSkillDict[key];
			}
			return null;
		}
		#endregion
	}

}

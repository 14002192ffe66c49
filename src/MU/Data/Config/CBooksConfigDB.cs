/*
 * Loads the book rows into a list at init and answers lookups by linear scans over it: by id, by
 * model id through q_get_value, and by map and type. The map and resolve tables are not cached and
 * are walked through CfgManager.Foreach on every call. GetAllBookMapConfig derives a per-map total
 * from the map rows.
 */
using MU.Base.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MU.Data.Config
{
    public class CBooksConfigDB : ConfigBase
    {
        private List<CBooksBase> m_bookList = new List<CBooksBase>();
        public CBooksConfigDB()
        { }

        public override void F_InitConfigInfo()
        {
            m_bookList = CfgManager.GetInstance().getAllCfgItems<CBooksBase>(CBooksBase.TableName);
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            m_bookList.Clear();
        }

        public CBooksBase GetBooksBaseConfig(int id) {
            for (int i = 0; i < m_bookList.Count; i++)
            {
                // Returns the first row with the id, or null when none matches.
                if (m_bookList[i].q_id == id) 
                {
                    return m_bookList[i];
                }
            }
            return null;
        }

        /// <summary>
		/// 通过modelId拿CBooksBase类当中的对应数据
		/// </summary>
        public CBooksBase GetBooksBaseConfigByModelId(int modelId)
        {
            for (int i = 0; i < m_bookList.Count; i++)
            {
                // Matches the model id against q_get_value and returns the first such row.
                if (m_bookList[i].q_get_value == modelId)
                {
                    return m_bookList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the matching rows themselves, while GetBookBaseConfigByMapIdAndType returns only
        /// their ids.
        /// </summary>
        public List<CBooksBase> GetBooksConfigByMapIdAndType(int mapId, int type) 
		{
            List<CBooksBase> list = new List<CBooksBase>();
            for (int i = 0; i < m_bookList.Count; i++)
            {
                CBooksBase info = m_bookList[i];
                if (info.q_map_id == mapId && info.q_type == type) 
                {
                    list.Add(info);
                }
            }
            return list;
        }

        public int GetBooksBaseCount() {
			return m_bookList.Count;
		}

        /// <summary>
        /// 获取当前mapId下全部的bookId
        /// </summary>
        public List<int> GetAllBookBaseConfigByMapId(int mapId)
        {
            List<int> list = new List<int>();
            for (int i = 0; i < m_bookList.Count; i++)
            {
                CBooksBase info = m_bookList[i];
                // Filters on map alone, so every type for the map is included.
                if (info.q_map_id == mapId)
                {
                    list.Add(info.q_id);
                }
            }
            return list;
        }

        public List<int> GetBookBaseConfigByMapIdAndType(int mapId, int type)
        {
            List<int> list = new List<int>();
            for (int i = 0; i < m_bookList.Count; i++)
            {
                CBooksBase info = m_bookList[i];
                if (info.q_map_id == mapId && info.q_type == type)
                {
                    list.Add(info.q_id);
                }
            }
            return list;
        }
        public CBooksMap GetBooksMapConfig(int mapId) {
			CBooksMap info = null;
			// Returns true at the first row for the map, so only that row is returned, or null
			// when no row has the map id.
			CfgManager.GetInstance().Foreach<CBooksMap>(CBooksMap.TableName, (obj)=>
			{
				CBooksMap row = (CBooksMap)obj;
				if (row.q_map_id == mapId) 
				{
					info = row;
					return true;
				}
				return false;
			});
			return info;
		}

        public Dictionary<string, int> GetNormalBookMapConfig()
        {
            var info = null as CBooksMap;
            var dic = new Dictionary<string, int>();
            CfgManager.GetInstance().Foreach<CBooksMap>(CBooksMap.TableName, (obj) =>
            {
                info = (CBooksMap)obj;
                // Keys are "1_" followed by the map id, so map 101 with q_common_num 5 gives
                // "1_101" = 5; maps with a count of zero or less are left out.
                if (info.q_common_num > 0)
                    dic["1_" + info.q_map_id] = info.q_common_num;
                return false;
            });

            return dic;
        }

        public Dictionary<int, int> GetAllBookMapConfig()
        {
            var info = null as CBooksMap;
            var dic = new Dictionary<int, int>();
            CfgManager.GetInstance().Foreach<CBooksMap>(CBooksMap.TableName, (obj) =>
            {
                info = (CBooksMap)obj;
                int count = 0;
                int mapid = info.q_map_id;
                int normal = info.q_common_num;
                int special = info.q_special_num;
                string boss = info.q_boss_add;
                string bossSpecial = info.q_boss_special_add;
                // A boss list with ';' counts one per field, so "7;8;9" adds 3; one value without
                // ';' adds 1.
                if (!string.IsNullOrEmpty(boss))
                {
                    
                    if (boss.Contains(";"))
                        count += boss.Split(';').Length;
                    else
                        count += 1;
                }

                // For q_common_num 4, q_special_num 2 and boss list "7;8" the total is 8; a later
                // row with the same map id overwrites an earlier one.
                dic[mapid] = normal + special + count;
                return false;
            });

            return dic;
        }

        public Dictionary<int, int> GetAllBossBookMapConfig()
        {
            // Returns a new empty dictionary on each call.
            return new Dictionary<int, int>();
        }

        public CBooksResolve GetBooksResolveConfig(int lv) {
			CBooksResolve info = null;
			CfgManager.GetInstance().Foreach<CBooksResolve>(CBooksResolve.TableName, (obj)=>
			{
				CBooksResolve row = (CBooksResolve)obj;
				// Returns the first resolve row whose q_level equals lv, or null when none
				// matches.
				if (row.q_level == lv) 
				{
					info = row;
					return true;
				}
				return false;
			});
			return info;
		}
    }
}

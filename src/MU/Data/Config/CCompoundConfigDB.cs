/*
 * Caches the CEquipCompose table as an int-keyed map and serves three lookups: by id, the
 * CEquipComposeAppend record matching a compose_id, and the tabs_type 3 record whose client result
 * item is a given gem id. Append records are not cached; each of those lookups walks the table
 * through CfgManager.
 */
using System.Collections.Generic;

using MU.Data.Config;


namespace MU.Data.Config
{
    public class CCompoundConfigDB : MU.Base.DB.ConfigBase
    {
        private Dictionary<int, CEquipCompose> m_CacheDict = new Dictionary<int, CEquipCompose>();

        public CCompoundConfigDB()
        {
        }

        override public void F_InitConfigInfo()
        {
            InitCacheDict();
        }

        override public void F_UnLoadNoUseConfigInfo()
        {
            m_CacheDict.Clear();
        }


        private void InitCacheDict()
        {
            // ReadTable's result replaces the field, so dictionaries returned earlier by
            // F_GetCacheDict stay bound to the previous instance.
            m_CacheDict = ReadTable<int, CEquipCompose>(CEquipCompose.TableName);
        }

        public Dictionary<int, CEquipCompose> F_GetCacheDict()
        {
            return m_CacheDict;
        }

        public CEquipCompose F_GetComposeInfo(int id)
        {
            if (m_CacheDict.ContainsKey(id))
            {
                return m_CacheDict[id];
            }

            return null;
        }

        public CEquipComposeAppend F_GetComposeAppendInfo(int id)
        {
            CEquipComposeAppend tempInfo = null;
            // The callback stores every record it visits, so when none matches, tempInfo holds the
            // last one visited; the check below turns that case into null.
            CfgManager.GetInstance().Foreach<CEquipComposeAppend>(CEquipComposeAppend.TableName, (Bean obd) =>
                {
                    tempInfo = obd as CEquipComposeAppend;
                    if (tempInfo.compose_id == id)
                    {
                        return true;
                    }
                    return false;
                });
            // Also covers an empty table, where tempInfo stays null.
            if (tempInfo != null && tempInfo.compose_id != id)
            {
                return null;
            }
            return tempInfo;
        }

        /// <summary>
        ///  通过宝石id拿裸钻转化配置
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public CEquipCompose F_GetComposeInfoByGemId(int id)
        {
            // Returns the first match in dictionary order. other_result_items_client must be a
            // whole integer: "5001" matches gem id 5001, while text such as "5001_1" fails to
            // parse and is passed over.
            foreach (var item in m_CacheDict)
            {
                if (item.Value.tabs_type == 3)//3裸钻转化
                {
                    int tempInt = 0;
                    if (int.TryParse(item.Value.other_result_items_client, out tempInt))
                    {
                        if (tempInt ==id)
                        {
                            return item.Value;
                        }
                    }
                    
                }
            }
            return null;
        }
    }
}

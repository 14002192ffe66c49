/*
 * Sorts market rows by the shape of their q_id. Ids containing '_' are children, grouped under the
 * text of their prefix before the first '_'. Ids without '_' are parents. Every row also goes into
 * m_marketingList in table order. Child lookups take the prefix as a string or as an int turned
 * into the same string form.
 */
using System;
using System.Collections.Generic;
using MU.Base.DB;
using MU.Common;

namespace MU.Data.Config
{
    public class CAuctionConfigDB : ConfigBase
    {
        private Dictionary<string, List<CMarketing>> AuctionChildConfig = new Dictionary<string, List<CMarketing>>(); 
        private List<CMarketing> m_marketingList = new List<CMarketing>();
        private List<CMarketing> m_parentList = new List<CMarketing>();
        public CAuctionConfigDB() { }

        public override void F_InitConfigInfo()
        {
            // Only the two lists are cleared here; AuctionChildConfig is emptied by unload.
            m_marketingList.Clear();
            m_parentList.Clear();
            CfgManager.GetInstance().Foreach<CMarketing>(CMarketing.TableName,(obj)=>
            {
                CMarketing info = (CMarketing)obj;
                string[] temp_id = info.q_id.Split('_');
                // For id 3_2 the prefix parses to 3 and the row is a child under key "3"; for id 3
                // it is a parent. A non-numeric prefix makes int.Parse throw, and a prefix like 03
                // becomes key "3".
                int condition = int.Parse(temp_id[0]);
               if (temp_id.Length > 1)
                {
                    // Adding string.Empty turns the int back into its decimal text, the key form
                    // that both lookups use.
                    if (AuctionChildConfig.ContainsKey(condition + string.Empty))
                    {

                        AuctionChildConfig[condition + string.Empty].Add(info);
                    }
                    else
                    {
                        List<CMarketing> list = new List<CMarketing>();
                        list.Add(info);
                        AuctionChildConfig.Add(condition + string.Empty, list);
                    }
                }
               else
                {
                    m_parentList.Add(info);
                }
                m_marketingList.Add(info);
                return false;
            });
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            AuctionChildConfig.Clear();
            m_marketingList.Clear();
            m_parentList.Clear();
        }

        /// <summary>
        /// 获得所有父级的配置
        /// </summary>
        /// <returns></returns>
        public List<CMarketing> F_GetMarketAllParent()
        {
            // Returns the live list, so changes by callers change the stored parents.
            return m_parentList;
        }

        /// <summary>
        /// 获取所有字子集 数据
        /// </summary>
        /// <returns></returns>
        public List<CMarketing> F_GetMarketAllChild(string pCondition)
        {
            if(AuctionChildConfig.ContainsKey(pCondition))
            {
                return AuctionChildConfig[pCondition];
            }
            // A missing key gives a new empty list that is not stored, so adding to it changes
            // nothing here.
            return new List<CMarketing>();
        }

        /// <summary>
        /// 获取子级别 数目
        /// </summary>
        /// <param name="pCondition"></param>
        /// <returns></returns>
        public int F_GetMarketChildCount(int pCondition)
        { 
            // Builds the same string key from the int, so condition 3 reads the "3" group.
            if (AuctionChildConfig.ContainsKey(pCondition+string.Empty))
            {
                return AuctionChildConfig[pCondition + string.Empty].Count;
            }
            return 0;
        }

    }
}

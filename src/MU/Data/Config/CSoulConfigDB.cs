/*
 * Reads soul config straight from CfgManager on every call and caches nothing, so init and unload
 * have no work to do. GetSoulFormationConfig scans the whole CSoul table and collects each row
 * whose q_star_array equals the given formation id.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Data.Config;
using MU.Base.DB;

namespace MU.Data.Config
{
    public class CSoulConfigDB : ConfigBase
    {
     
        public CSoulConfigDB()
        {

        }
        public override void F_InitConfigInfo()
        {
          
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
         
        }

        public CSoul GetSoulConfig(int pId)
        {
            return CfgManager.GetInstance().getCfgItemByKey<CSoul>(CSoul.TableName, pId);
        }

        public List<CSoul> GetSoulFormationConfig(int pFormationId)
        {
            List<CSoul> tmpConfigItemList = new List<CSoul>();
            CSoul data = null;
            CfgManager.GetInstance().Foreach<CSoul>(CSoul.TableName, (obj) =>
            {
                data = obj as CSoul;
                if (data.q_star_array == pFormationId)
                {
                    tmpConfigItemList.Add(data);
                }
                return false;
            });

            // When no row matches, this returns null rather than an empty list, so callers must
            // check for null.
            if (tmpConfigItemList.Count <= 0)
                return null;

            return tmpConfigItemList;
        }
        public int GetSoulConfigCount()
        {
            return CfgManager.GetInstance().getCfgCount(CSoul.TableName);
        }
    }
}

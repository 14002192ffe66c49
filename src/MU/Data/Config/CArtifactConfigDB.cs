/*
 * Keeps no cached state: init and unload do nothing, and each lookup walks its table through
 * CfgManager.Foreach on every call. The single-row lookups return true from the callback at their
 * match and return null when no row matches. The list-building lookup returns false for every row
 * so that it sees all of them.
 */
using System.Collections.Generic;
using MU.Base.DB;

namespace MU.Data.Config
{
    public class CArtifactConfigDB : ConfigBase
    {
        public CArtifactConfigDB()
        { }

        public override void F_InitConfigInfo()
        {
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
        }

        /// <summary>
        /// 获取Artifact配置
        /// </summary>
        /// <param name="lv"></param>
        /// <returns></returns>
        public CArtifact F_GetAtrifactInfo(int lv)
        {
            CArtifact temp = null;
            // Returns the first row whose q_level equals lv, so rows sharing a level after it are
            // never returned.
            CfgManager.GetInstance().Foreach<CArtifact>(CArtifact.TableName, (obj)=>
            {
                CArtifact row = (CArtifact)obj;
                if (row.q_level == lv)
                {
                    temp = row;
                    return true;
                }
                return false;
            });
            return temp;
        }

        /// <summary>
        /// 获取Artifact变化配置
        /// </summary>
        /// <returns>The artifact remottion info.</returns>
        /// <param name="modelId">Model identifier.</param>
        public CArtifactRemold F_GetArtifactRemoInfo(int modelId)
        {
            CArtifactRemold temp = null;
            CfgManager.GetInstance().Foreach<CArtifactRemold>(CArtifactRemold.TableName, (obj) =>
            {
                CArtifactRemold row = (CArtifactRemold)obj;
                // Matches on q_id, so modelId is compared against the row id itself.
                if (row.q_id == modelId)
                {
                    temp = row;
                    return true;
                }
                return false;
            });
            return temp;
        }

        public List<CArtifactRemold> F_GetArtifactRemoInfoByLv(int pPlayeLv) 
        {
            List<CArtifactRemold> list = new List<CArtifactRemold>();
            CArtifactRemold temp = null;
            // Builds a new list on each call and captures temp, which each row overwrites.
            CfgManager.GetInstance().Foreach<CArtifactRemold>(CArtifactRemold.TableName, (obj) =>
            {
                temp = (CArtifactRemold)obj;
                // Keeps every row at or below the player's level; with levels 10, 20 and 30 and a
                // player at 25, rows 10 and 20 are returned.
                if (temp.q_level <= pPlayeLv)
                {
                    list.Add(temp);
                }
                return false;
            });
            return list;
        }

        /// <summary>
        /// Same first-match search by level as F_GetAtrifactInfo, on the extract table.
        /// </summary>
        public CArtifactExtract F_GetAtrifactExtractInfo(int lv)
        {
            CArtifactExtract temp = null;
            CfgManager.GetInstance().Foreach<CArtifactExtract>(CArtifactExtract.TableName, (obj)=>
            {
                CArtifactExtract row = (CArtifactExtract)obj;
                if (row.q_level == lv)
                {
                    temp = row;
                    return true;
                }
                return false;
            });
            return temp;
        }
    }
}

/*
 * Caches two tables at init: fetish rows keyed by their int q_id, and strength rows keyed by their
 * string q_id, which the lookup rebuilds from an id and a level. Both getters log an error and
 * return null on a miss, and unloading clears both dictionaries.
 */
using System.Collections.Generic;
using MU.Base.DB;
namespace MU.Data.Config
{
    public class CNewArtifactConfigDB: ConfigBase
    {
        private Dictionary<int, CFetish> m_DicFetish = new Dictionary<int, CFetish>();
        private Dictionary<string, CFetishStrength> m_DicFetishStrength = new Dictionary<string, CFetishStrength>();
        public CNewArtifactConfigDB():base()
        {
     
        }
        public override void F_InitConfigInfo()
        {
            F_InitFetishConfig();
            F_InitFetishStrengthConfig();
        }
        public override void  F_UnLoadNoUseConfigInfo()
        {
            m_DicFetish.Clear();
            m_DicFetishStrength.Clear();
        }
        private void  F_InitFetishConfig()
        {
            List<CFetish> Fetishs = CfgManager.GetInstance().getAllCfgItems<CFetish>(CFetish.TableName);
            foreach (CFetish item in Fetishs)
            {
                // Add throws on a repeated q_id, and also throws if init runs twice without an
                // unload in between.
                m_DicFetish.Add(item.q_id, item);
            }
        }
        private void F_InitFetishStrengthConfig()
        {
            List<CFetishStrength> Fetishstrengts = CfgManager.GetInstance().getAllCfgItems<CFetishStrength>(CFetishStrength.TableName);
            foreach (CFetishStrength item in Fetishstrengts)
            {
                m_DicFetishStrength.Add(item.q_id, item);
            }
        }
        public CFetish GetFetishById(int id)
        {
            if (m_DicFetish.ContainsKey(id))
            {
                return m_DicFetish[id];
            }
            Debuger.LogError(CFetishStrength.TableName + " not has Id:" + id);
            return null;
        }
        public CFetishStrength GetFetishStrengthByIdAndLv(int id,int lv)
        {
            // Builds the strength key as id, underscore, level; id 3 at level 5 looks up "3_5", so
            // the table's q_id strings have to follow that form to be found.
            string key = id + "_" + lv;
            if (m_DicFetishStrength.ContainsKey(key))
            {
                return m_DicFetishStrength[key];
            }
            Debuger.LogError(CFetishStrength.TableName + "not has key:" + key);
            return null;
        }
    }
}

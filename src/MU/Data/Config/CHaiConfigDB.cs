/*
 * Caches two id-keyed tables from the config manager, one of CHai entries and one of CNationalday
 * entries, and serves lookups by id. F_InitConfigInfo must run before any lookup, sum or unload,
 * because both dictionaries stay null until it does.
 */
using MU.Base.DB;
using System.Collections.Generic;
namespace MU.Data.Config {
    public class CHaiConfigDB : ConfigBase {
        Dictionary<int, CHai> m_DicHai;
        Dictionary<int, CNationalday> m_DicNationalHai;
        public CHaiConfigDB()
        {
        }
        public override void F_InitConfigInfo() {
            this.InitHaiConfig();
        }

        public override void F_UnLoadNoUseConfigInfo() {
            // Clearing leaves empty dictionaries, so later lookups log an error and return null
            // instead of throwing.
            this.m_DicHai.Clear();
            this.m_DicNationalHai.Clear();
        }

        private void InitHaiConfig() {
            this.m_DicHai = CfgManager.GetInstance().getAllCfgItems<int, CHai>(CHai.TableName);
            this.m_DicNationalHai = CfgManager.GetInstance().getAllCfgItems<int, CNationalday>(CNationalday.TableName);
        }

        public CHai F_GetHaiConfigInfo(int pId) {
            // A missing id logs an error and returns null, so callers must check for null.
            if (this.m_DicHai.ContainsKey(pId)) {
                return this.m_DicHai[pId];
            }

            Debuger.LogError("找不到嗨点事件配置，Id :" + pId);
            return null;
        }

        /// <summary>
        /// GetTotalPointLimit
        /// </summary>
        /// <returns></returns>
        public int F_GetTotalPointLimit() {
            // Adds q_hai_unlimited across every entry, so entries of 5, 0 and 3 give 8, and an
            // empty table gives 0.
            int total = 0;
            foreach (var item in this.m_DicHai.Values) {
                total += item.q_hai_unlimited;
            }
            return total;
        }

        /// <summary>
        /// Gets the national holiday event config by id.
        /// </summary>
        /// <returns>The nation hai config info.</returns>
        /// <param name="pId">P identifier.</param>
        public CNationalday F_GetNationalHaiConfigInfo(int pId) {
            if (this.m_DicNationalHai.ContainsKey(pId)) {
                return this.m_DicNationalHai[pId];
            }

            Debuger.LogError("找不到国庆嗨翻事件配置，Id :" + pId);
            return null;
        }
    }
}

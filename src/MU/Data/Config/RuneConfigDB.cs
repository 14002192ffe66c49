/*
 * Serves rune-related config: a lazily loaded CRune cache, plus direct CfgManager lookups for
 * challenge drops, open times and exchanges. F_InitConfigInfo loads nothing; the first
 * F_GetRuneInfo call fills the cache. F_UnLoadNoUseConfigInfo empties the cache, so the next
 * lookup reloads it. The list getters return rows sorted by q_id or q_serial.
 */
using System.Collections.Generic;
using MU.Base.DB;
using MU.Manager;
using MU.Common;

namespace MU.Data.Config {
    public class RuneConfigDB : ConfigBase {
        #region Private Member
        Dictionary<int, CRune> m_ChacheInfos = new Dictionary<int, CRune>();
        #endregion

        #region MonoBehaviour
        public RuneConfigDB() { }
        public override void F_InitConfigInfo() {
        }

        public override void F_UnLoadNoUseConfigInfo() {
            m_ChacheInfos.Clear();
        }
        private void InitAllRuneInfos() {
            m_ChacheInfos = ReadTable<int, CRune>(CRune.TableName);
        }
        #endregion

        #region Common
        public CRune F_GetRuneInfo(int id) {
            // An empty cache triggers a reload, so an empty table is read again on every call. An
            // unknown id falls back to the rune stored under UtilItem.CommonItemIds[2]. Null is
            // returned only when that rune is missing too.
            if (m_ChacheInfos.Count == 0) {
                InitAllRuneInfos();
            }
            if (m_ChacheInfos.ContainsKey(id)) {
                return m_ChacheInfos[id];
            }
            //默认情况，取最第一个符石
            id = UtilItem.CommonItemIds[2];

            if (m_ChacheInfos.ContainsKey(id)) {
                return m_ChacheInfos[id];
            }
            return null;
        }

        /// <summary>
        /// 符石挑战掉落
        /// </summary>
        public CChallengedrop F_GetChallengeDropInfo(int id) {
            return CfgManager.GetInstance().getCfgItemByKey<CChallengedrop>(CChallengedrop.TableName, id);
        }

        /// <summary>
        /// 符石挑战解锁(精英符石开放时间信息)
        /// </summary>
        public CRuneOpentime F_GetRuneOpenInfo(int id) {
            return CfgManager.GetInstance().getCfgItemByKey<CRuneOpentime>(CRuneOpentime.TableName, id);
        }

        public CRuneOpentime F_GetMaxRuneOpenInfo() {
            CRuneOpentime info = null;
            CRuneOpentime maxInfo = null;
            // Walks all rows and keeps the one with the largest q_id. Ties keep the first row
            // seen, and an empty table returns null.
            int maxid = int.MinValue;
            CfgManager.GetInstance().Foreach<CRuneOpentime>(CRuneOpentime.TableName, obj => {
                info = (CRuneOpentime)obj;
                if (info.q_id > maxid) {
                    maxid = info.q_id;
                    maxInfo = info;
                }
                return false;
            });
            return maxInfo;
        }

        /// <summary>
        /// Sorts ascending by q_id for List.Sort. SortBySerial does the same on q_serial.
        /// </summary>
        public static int SortById(CRuneOpentime a, CRuneOpentime b) {
            return a.q_id.CompareTo(b.q_id);
        }

        public List<CRuneOpentime> F_GetAllRuneOpenInfos() {
            List<CRuneOpentime> list = CfgManager.GetInstance().getAllCfgItems<CRuneOpentime>(CRuneOpentime.TableName);
            list.Sort(SortById);
            return list;
        }

        public CRuneExchange F_GetRuneExchangeInfo(int id) {
            return CfgManager.GetInstance().getCfgItemByKey<CRuneExchange>(CRuneExchange.TableName, id);
        }

        public static int SortBySerial(CRuneExchange a, CRuneExchange b) {
            return a.q_serial.CompareTo(b.q_serial);
        }

        public List<CRuneExchange> F_GetAllRuneExchangeList() {
            List<CRuneExchange> list = CfgManager.GetInstance().getAllCfgItems<CRuneExchange>(CRuneExchange.TableName);
            list.Sort(SortBySerial);
            return list;
        }
        #endregion
    }
}

/*
 * Reads three tables at init through the config manager's row-by-row Foreach: puppet rewards into
 * a dictionary keyed by q_id, and score events and score rewards into lists in the order Foreach
 * visits them. The reward lookup returns the row or null, and the two list getters return the
 * cached lists themselves. Unloading empties all three.
 */
using System.Collections.Generic;

using MU.Base;
using MU.Base.DB;

namespace MU.Data.Config
{
    public class CPuppetConfigDB:ConfigBase
    {
        private Dictionary<int, CPuppetReward> m_QidToRewardInfo = new Dictionary<int, CPuppetReward>();
        private List<CScoreEvent> m_ScoreEventCach = new List<CScoreEvent>();
        private List<CScoreReward> m_ScoreRewardCach = new List<CScoreReward>();

        public CPuppetConfigDB()
        {

        }

        public override void F_InitConfigInfo()
        {
            InitPuppetGainItemInfo();
            InitScoreEventInfo();
            InitScoreRewardInfo();
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            m_ScoreEventCach.Clear();
            m_ScoreRewardCach.Clear();
            m_QidToRewardInfo.Clear();
        }

        private void InitPuppetGainItemInfo()
        {
            CPuppetReward info = null;
            CfgManager.GetInstance().Foreach<CPuppetReward>(CPuppetReward.TableName, delegate(Bean obj)
            {
                info = obj as CPuppetReward;
                // A null cast result is skipped, and when two rows share a q_id the first one read
                // is kept instead of Add throwing.
                if (info != null && !m_QidToRewardInfo.ContainsKey(info.q_id))
                {
                    m_QidToRewardInfo.Add(info.q_id, info);
                }
                // Returning false lets Foreach go on to the next row.
                return false;
            });
        }

        private void InitScoreEventInfo()
        {
            CScoreEvent info = null;
            CfgManager.GetInstance().Foreach<CScoreEvent>(CScoreEvent.TableName, delegate(Bean obj)
            {
                info = obj as CScoreEvent;
                if (info != null)
                {
                    // The list is only ever appended to, so a second init without an unload
                    // duplicates every event.
                    m_ScoreEventCach.Add(info);
                }
                return false;
            });
        }

        private void InitScoreRewardInfo()
        {
            CScoreReward info = null;
            CfgManager.GetInstance().Foreach<CScoreReward>(CScoreReward.TableName, delegate(Bean obj)
            {
                info = obj as CScoreReward;
                if (info != null)
                {
                    m_ScoreRewardCach.Add(info);
                }
                return false;
            });
        }

        public CPuppetReward F_GetPuppetRewardInfo(int iId)
        {
            if(m_QidToRewardInfo.ContainsKey(iId))
            {
                return m_QidToRewardInfo[iId];
            }
            return null;
        }

        /// <summary>
        /// Returns the cached list itself, not a copy: changes by a caller alter the cache, and an
        /// unload empties the list the caller holds.
        /// </summary>
        public List<CScoreEvent> F_GetScoreEventInfo()
        {
            return m_ScoreEventCach;
        }

        public List<CScoreReward> F_GetScoreRewardInfo()
        {
            return m_ScoreRewardCach;
        }
    }
}

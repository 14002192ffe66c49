/*
 * Keeps the player's rune state in memory: pack runes keyed by a long id, embedded runes keyed by
 * slot position, plus counters for experience, lottery draws, fragments, crystals, open slots and
 * the lottery cooldown. Most setters raise a Refresh event of EM_RuneEventType only when the
 * stored value actually changes, so repeated assignments stay silent. The two dictionaries are
 * swapped in wholesale by F_SetPackRunes and F_SetEmbedRuns, then edited by add and remove methods
 * that raise pack or embed change events. Query methods combine those dictionaries with rune,
 * exchange and global configs read through DBMgr to answer capacity, same-type, exchange and embed
 * questions.
 */
using System;
using System.Collections.Generic;
using Core.MVC;
using MU.Data.Net;
using MU.Data.Config;
using MU.Manager;
using UnityEngine;
using MU.Define;
using MU.Base.Rune;

namespace MU.Scence.Battle.Model
{
    public class RuneModel : Core.MVC.Model
    {
        private int m_CurRuneExp;
        private int m_LotteryCount = 0;
        /// <summary>
        /// Starts at -1 to mark the config value as not yet loaded; V_MaxLotteryNum fills it on
        /// first read.
        /// </summary>
        private int m_MaxLotteryNum = -1;
        /// <summary>
        /// Starts at -1, so the first assignment of 0 still counts as a change and raises
        /// RuneFragmentNumChange.
        /// </summary>
        private int m_FragmentNum = -1;
        private int m_OpenGrooveNum;
        private int m_CrystalNum;

        /// <summary>
        /// Starts at -1 to mark the pack capacity as not yet loaded; MAX_NUM fills it on first
        /// read.
        /// </summary>
        private int m_MaxNum = -1;

        /// <summary>
        /// Property keys listed here are shown by F_GetRunePropTxt as a percentage of the stored
        /// value divided by 100.
        /// </summary>
        public readonly List<int> V_PercentPropIdxs = new List<int> { 1, 2, 3, 4, 11, 12, 13, 14, 16 };

        /// <summary>
        /// Property keys listed here are shown by F_GetRunePropTxt as a two-decimal number of the
        /// stored value divided by 100.
        /// </summary>
        public readonly List<int> V_DecimalPropIdxs = new List<int> { 8 };
        private Dictionary<long, CRuneDataObj> m_PackRuneDict = new Dictionary<long, CRuneDataObj>();
        private Dictionary<int, CRuneDataObj> m_EmbedRunDict = new Dictionary<int, CRuneDataObj>();

        //红点提示
        private bool m_isShowAlert = false;

        //记录
        private List<FindTreasureLog> m_PersonalLogList = new List<FindTreasureLog>();
        private bool m_IsRefreshPersonLog = true;

        private ResRuneLotteryMessage _msg;
        private int m_Count = 0;
        //抽卡cd 展示cd
        private int lotteryCd;
        /// <summary>
        /// Absolute end of the lottery cooldown in Unity Time.time seconds, recomputed whenever
        /// V_LotteryCDTime changes.
        /// </summary>
        public float V_LotteryCDEndTime = 0.0f;

        public int MAX_NUM
        {
            get
            {
                // Loads the capacity once from global config entry 2121 and caches it; a missing
                // entry falls back to 450, so later reads never touch the config again.
                if (m_MaxNum < 0)
                {
                    CGlobal rCGlobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(2121);
                    if (rCGlobal != null)
                    {
                        m_MaxNum = rCGlobal.q_int_value;
                    }
                    else
                    {
                        m_MaxNum = 450;
                    }
                }
                return m_MaxNum;
            }
        }
        public void F_SetPackRunes(Dictionary<long, CRuneDataObj> runes)
        {
            // The previous dictionary is cleared before the new one is stored, so any reference
            // obtained earlier through V_PackRuns becomes empty rather than keeping stale runes.
            // No event is raised here.
            if(m_PackRuneDict != null)
            {
                m_PackRuneDict.Clear();
                m_PackRuneDict = null;
            }
            m_PackRuneDict = runes;
        }

        public void F_SetEmbedRuns(Dictionary<int, CRuneDataObj> runes)
        {
            // Same replacement rule as for pack runes: the old embed dictionary is emptied, and no
            // EmbedRuneChange event is raised.
            if(m_EmbedRunDict != null)
            {
                m_EmbedRunDict.Clear();
                m_EmbedRunDict = null;
            }
            m_EmbedRunDict = runes;
        }

        public Dictionary<long, CRuneDataObj> V_PackRuns
        {
            get { return m_PackRuneDict; }
        }

        public Dictionary<int, CRuneDataObj> V_EmbedRuns
        {
            get { return m_EmbedRunDict; }
        }
    //抽卡次数
        public int V_Count
        {
            get { return m_Count; }
        }
    //符文经验
     public int V_RuneCurExp
        {
            get { return m_CurRuneExp; }
            set {
                if (m_CurRuneExp != value)
                {
                    m_CurRuneExp = value;
                    // Raises the event without a payload; listeners must read V_RuneCurExp
                    // themselves.
                    Refresh(EM_RuneEventType.RuneCurExpChange);
                }
            }
        }
   //符文抽卡次数
       public int V_LotteryCount
        {
			get
			{
				return m_LotteryCount;
			}
			set
			{
                if ( m_LotteryCount != value)
                {
                    m_LotteryCount = value;

                    // Passes the new count as the event argument.
                    Refresh(EM_RuneEventType.RuneLotteryCountChange, m_LotteryCount);
                }
			}
		}
      /// <summary>
      /// 抽符文卷轴的最大次数
      /// </summary>
      public int V_MaxLotteryNum
        {
            get
            {
                // Read from global config entry 365 on first access and cached for the life of the
                // model.
                if (m_MaxLotteryNum < 0)
                {
                    CGlobal rCGlobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(365);
                    m_MaxLotteryNum = rCGlobal.q_int_value;
                }
                return m_MaxLotteryNum;
            }
        }
     //卷轴碎片数量
      public int V_FragmentNum
        {
            get { return m_FragmentNum; }
            set {
                if (m_FragmentNum != value)
                {
                    m_FragmentNum = value;
                    Refresh(EM_RuneEventType.RuneFragmentNumChange, m_FragmentNum);
                }
            }
        }

        public bool V_isShowAlert
        {
            get { return m_isShowAlert; }
            set {
                // Plain flag with no event; anything displaying it has to poll.
                m_isShowAlert = value;
            }
        }
        public int V_OpenGrooveNum
        {
            get { return m_OpenGrooveNum; }
            set {
                if (m_OpenGrooveNum != value)
                {
                    m_OpenGrooveNum = value;
                    // Raises RuneEmbedGrooveNumChange only on a real change, without passing the
                    // new number.
                    Refresh(EM_RuneEventType.RuneEmbedGrooveNumChange);
                }
            }
        }
        public int V_CrystalNum
        {
            get { return m_CrystalNum; }
            set {
                if (m_CrystalNum != value)
                {
                    m_CrystalNum = value;
                    // Raises RuneCrystalNumChange only on a real change, without passing the new
                    // number.
                    Refresh(EM_RuneEventType.RuneCrystalNumChange);
                }
            }
        }
        public ResRuneLotteryMessage V_RuneLotteryMsg
        {
            get { return _msg; }
            // Stored as given, with no event.
            set { _msg = value; }
        }
        public int V_LotteryCDTime
        {
            get { return lotteryCd; }
            set {
                if (lotteryCd != value)
                {
                    lotteryCd = value;
                    // Converts the relative cooldown to an absolute time, e.g. a cooldown of 30
                    // set when Time.time is 100 gives an end time of 130.
                    V_LotteryCDEndTime = this.lotteryCd + Time.time;
                    Refresh(EM_RuneEventType.RuneLotteryCDChange);
                }
                // Runs on every assignment, even an unchanged one, and only while the RuneLottery
                // function is open: the operate tip is turned off while the cooldown is above zero
                // and turned on at zero or below.
                if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.RuneLottery))
                {
                    if (this.lotteryCd > 0)
                    {
                        FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.RuneLottery, false);
                    }
                    else
                    {
                        FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.RuneLottery, true);
                    }
                }
            }
        }
        public List<FindTreasureLog> V_PersonalLogList
        {
            get { return m_PersonalLogList; }
        }
        public bool V_IsRefreshPersonalLog
        {
            get { return m_IsRefreshPersonLog; }
            set { m_IsRefreshPersonLog = value; }
        }
        public int F_GetLastFreeNum()
        {
            // Free pack slots are capacity minus runes held, e.g. 450 minus 12 runes gives 438.
            return MAX_NUM - m_PackRuneDict.Count;
        }

        public CRuneDataObj F_GetPackRuneDateObj(long id)
        {
            // Returns null for an unknown id instead of throwing.
            if (m_PackRuneDict.ContainsKey(id))
            {
                return m_PackRuneDict[id];
            }
            return null;
        }

        public bool F_HasPackRune()
        {
            return m_PackRuneDict.Count > 0;
        }

        public CRuneDataObj F_GetEmbedRuneDateObj(int pos)
        {
            // Returns null for an empty slot instead of throwing.
            if (m_EmbedRunDict.ContainsKey(pos))
            {
                return m_EmbedRunDict[pos];
            }
            return null;
        }

        public void F_RemoveEmbedRune(int pos)
        {
            if (m_EmbedRunDict.ContainsKey(pos))
            {
                m_EmbedRunDict.Remove(pos);
            }
            // EmbedRuneChange is raised with the slot even when the slot was already empty.
            Refresh(EM_RuneEventType.EmbedRuneChange, pos);
        }
        //镶嵌符文
        public void F_EmbedRuneChange(int pos, CRuneDataObj obj)
        {
            // Overwrites any rune already in the slot.
            m_EmbedRunDict[pos] = obj;
            Refresh(EM_RuneEventType.EmbedRuneChange, pos);
        }

        public void F_PackRuneRemove(long id, bool isSwallow = false)
        {
            int modelId = 0;
            // If the id is not in the pack, modelId stays 0 and both events are still raised.
            if (m_PackRuneDict.ContainsKey(id))
            {
                modelId = m_PackRuneDict[id].V_ModelID;
                m_PackRuneDict.Remove(id);
            }

            // PackRuneChange carries the model id and is sent before PackRuneRemove, which carries
            // the pack id and whether the rune was swallowed.
            Refresh(EM_RuneEventType.PackRuneChange, modelId);
            Refresh(EM_RuneEventType.PackRuneRemove, id, isSwallow);
        }

        /// <summary>
        /// Removes without raising any event, so listeners see no change until some later refresh.
        /// </summary>
        public void F_RemoveRuneNotNotify(long id)
        {
            if (m_PackRuneDict.ContainsKey(id))
            {
                m_PackRuneDict.Remove(id);
            }
        }

        public void F_PackRuneAdd(long id, CRuneDataObj obj)
        {
            // Replaces any rune with the same id; obj must not be null because its V_ModelID is
            // read for the second event.
            m_PackRuneDict[id] = obj;
            Refresh(EM_RuneEventType.PackRuneAdd, id);
            Refresh(EM_RuneEventType.PackRuneChange, obj.V_ModelID);
        }

        /// <summary>
        /// Pack runes are matched by their dictionary key and embedded runes by V_ID, each divided
        /// by 100 with integer division, e.g. id 51047051 gives 510470.
        /// </summary>
        public bool F_HasSameTypeRune(int type)
        {
            foreach (long id in m_PackRuneDict.Keys)
            {
                if (id / 100 == type)
                {
                    return true;
                }
            }
            foreach (CRuneDataObj obj in m_EmbedRunDict.Values)
            {
                if (obj.V_ID/100 == type)
                {
                    return true;
                }
            }
            return false;
        }

        public List<CRuneDataObj> F_GetSameTypeRune(int modelId)
        {
            List<CRuneDataObj> runeList = new List<CRuneDataObj>();
            CRune runeCfg = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(modelId);
            if (runeCfg != null)
            {
                // Treats the higher levels of the same rune as the following consecutive model
                // ids, e.g. model 3005 at level 5 with max level 10 gives the range 3005 to 3010.
                int maxModeId = modelId + runeCfg.q_max_level - runeCfg.q_level;
                // Embedded runes are added before pack runes, so the result lists slots first; if
                // the rune config is missing, an empty list is returned.
                foreach (CRuneDataObj obj in m_EmbedRunDict.Values)
                {
                    if (obj.V_ModelID >= modelId && obj.V_ModelID <= maxModeId)
                    {
                        runeList.Add(obj);
                    }
                }

                foreach (CRuneDataObj obj in m_PackRuneDict.Values)
                {
                    if (obj.V_ModelID >= modelId && obj.V_ModelID <= maxModeId)
                    {
                        runeList.Add(obj);
                    }
                }
            }
            return runeList;
        }

        /// <summary>
        /// Passes only when the exchange config exists, the elite dungeon named by q_lv_limit is
        /// completed, and every required rune type in q_ehearta_limit is owned.
        /// </summary>
        public bool F_IsCanExchange(int cfgId)
        {
            CRuneExchange runeExchangeCfg = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneExchangeInfo(cfgId);
            if (runeExchangeCfg == null)
            {
                return false;
            }
            if (!DungeonMgr.GetInstance().V_Model.F_IsCompleteFromEliteDungeon(runeExchangeCfg.q_lv_limit))
            {
                return false;
            }
            if (!string.IsNullOrEmpty(runeExchangeCfg.q_ehearta_limit))
            {
                // [51047051_1;53047051_1]
                string[] infos = runeExchangeCfg.q_ehearta_limit.Split(';');
                for (int k = 0; k < infos.Length; k++)
                {
                    string[] pairInfo = infos[k].Split('_');
                    // Entries without an underscore are ignored; a non-numeric first part makes
                    // int.Parse throw.
                    if (pairInfo.Length > 1)
                    {
                        int type = int.Parse(pairInfo[0]);
                        // The config id is divided by 100 here and the owned ids again inside
                        // F_HasSameTypeRune, e.g. 51047051 becomes 510470, which matches any rune
                        // id from 51047000 to 51047099.
                        if (!F_HasSameTypeRune(type/100))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Checks every exchange config in turn, looking each one up again by its q_id inside
        /// F_IsCanExchange.
        /// </summary>
        public List<int> F_GetAllCanExchangeRune()
        {
            List<int> runeList = new List<int>();
            List<CRuneExchange> runeExchangeList = DBMgr.GetInstance().V_RuneConfigDB.F_GetAllRuneExchangeList();
            for (int i = 0; i < runeExchangeList.Count; i++)
            {
                if (F_IsCanExchange(runeExchangeList[i].q_id))
                {
                    runeList.Add(runeExchangeList[i].q_id);
                }
            }
            return runeList;
        }

        public bool F_HasExchangeRune()
        {
            // Builds the full exchange list on every call just to test whether it is empty.
            return F_GetAllCanExchangeRune().Count > 0;
        }

        /// <summary>
        /// Returns true when some pack rune that is not a skill rune shares no attribute type with
        /// any embedded rune, e.g. with embedded types 1 and 3, a pack rune with types 2;4 counts
        /// but one with type 3 does not.
        /// </summary>
        public bool F_HasEmbedRune()
        {
            List<int> typeList = new List<int>();
            // Collects the distinct attribute types already present among embedded runes, from
            // each config's semicolon-separated q_attr_type.
            foreach(CRuneDataObj obj in V_EmbedRuns.Values)
            {
                CRune cfg = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(obj.V_ModelID);
                string[] typeStr = cfg.q_attr_type.Split(';');
                for (int i = 0; i < typeStr.Length; i++)
                {
                    int curType = int.Parse(typeStr[i]);
                    if (!typeList.Contains(curType))
                    {
                        typeList.Add(curType);
                    }
                }
            }
            //技能符文
            int skillRuneType = 2;
            foreach (CRuneDataObj obj in V_PackRuns.Values)
            {
                CRune cfg = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(obj.V_ModelID);
                // Pack runes without a config are skipped rather than counted.
                if (cfg == null)
                {
                    continue;
                }
                if (cfg.q_rune_type == skillRuneType)
                {
                    //跳过技能符文
                    continue;
                }
                string[] typeStr = cfg.q_attr_type.Split(';');
                bool isCanEmbed = true;
                for (int i = 0; i < typeStr.Length; i++)
                {
                    int curType = int.Parse(typeStr[i]);
                    if (typeList.Contains(curType))
                    {
                        isCanEmbed = false;
                        break;
                    }
                }
                // Returns at the first pack rune that fits, so later runes are not examined.
                if (isCanEmbed)
                {
                    return true;
                }
            }

            return false;
        }

        public void F_UpdatePersonalLogs(List<FindTreasureLog> logList)
        {
            // Reverses the caller's list in place and keeps that same instance, so the caller's
            // list changes order too.
            logList.Reverse();
            m_PersonalLogList = logList;
            // The event fires before the refresh flag is cleared, so listeners still see
            // V_IsRefreshPersonalLog as true while handling it.
            Refresh(EM_RuneEventType.PersonalLogChange);
            m_IsRefreshPersonLog = false;
        }

        /// <summary>
        /// Clears both rune dictionaries and the draw count; experience, lottery, fragment,
        /// crystal, cooldown, logs and cached config limits keep their values.
        /// </summary>
        public void F_Release()
        {
            m_EmbedRunDict.Clear();
            m_PackRuneDict.Clear();
            m_Count = 0;
        }

        public string F_GetRunePropTxt(int key, int val)
        {
            // Percent keys divide by 100, e.g. key 1 with value 1250 gives "12.5%".
            if (V_PercentPropIdxs.Contains(key))
            {
                return string.Format("{0}%", val / 100f);
            }

            if (V_DecimalPropIdxs.Contains(key))
            {
                // Decimal keys use the N2 format, e.g. key 8 with value 1250 gives "12.50"; any
                // other key prints the raw value.
                return string.Format("{0:N2}", val / 100f);
            }
            return val.ToString();
        }

        public void F_UpdateCount(int count)
        {
            // Assigns and raises CountChange every time, even if the count is unchanged.
            m_Count = count;
            Refresh(EM_RuneEventType.CountChange);
        }
    }
}

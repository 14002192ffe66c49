/*
 * Keeps the client's dungeon state between server messages and answers dungeon questions for UI
 * and battle code. It holds the current and last dungeon type, per-group records, elite layer
 * progress, new-dungeon ids, and per-mode data for the lost tower, the oblivion buffs, Angmar and
 * the temple encouragement tiers. Most F_Refresh methods copy fields from a message into this
 * model and then pass an EM_DungeonEventType to the inherited Refresh, so listeners read the
 * values already updated. Query methods combine these fields with DBMgr config rows, other
 * managers' models and the current map id. F_Release resets only the per-dungeon part.
 */
using Core.Panel;
using System.Collections.Generic;
using MU.Data.Config;
using MU.Data.Net;
namespace MU.Scence.Battle.Model
{
    using MU.Data;
    using MU.Manager;
    using MU.Define;
    using MU.UI;
    using UnityEngine;
    using MU.Scence.Plot;

    public class DungeonModel : Core.MVC.Model
    { 
        /// <summary>
        /// Backing field that changes only through the V_CurDungeonType setter.
        /// </summary>
        private EM_DungeonType m_CurDungeonType;
        public int V_TeamEnterDungeonId { get; set; }
        public EM_DungeonType V_LastDungeonType { get; set; }

        /// <summary>
        /// Zero means no current dungeon. V_CurDungeonBaseInfo then returns null without a config
        /// lookup, and F_Release puts it back to 0.
        /// </summary>
        public int V_CurDungeonModuleId = 0;
        public bool V_CurDungeonFirstEnter = false;

        public EM_DungeonType V_CurDungeonType
        {
            get
            {
                return m_CurDungeonType;
            }

            set
            {
                // Skipping None means V_LastDungeonType still holds the type of the dungeon just
                // left after F_Release sets the current type to None.
                if (value != EM_DungeonType.None)
                {
                    V_LastDungeonType = value;
                }
                m_CurDungeonType = value;
            }
        }
        public CDungeonBase V_CurDungeonBaseInfo
        {
            get {
                // Each read looks the id up again instead of caching the row, so the result always
                // follows the current module id.
                if (V_CurDungeonModuleId == 0)
                {  
                    return null;
                }
                return DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(V_CurDungeonModuleId);
            }
        }
        
        public bool V_ImInAngmar = false;     //表明我处于深渊中

        public bool V_ImInElite = false;      //表明我处于精英关中

        public int V_EliteMaxLayer = 0;       //精英关最大层数

        public bool V_ImInPersonal = false;

        public int V_EliteDungeonFightId { get; set; }

        /// <summary>
        /// Keyed by dungeon group id, the value that F_IsOblivionFree passes in as q_group.
        /// F_Release clears it.
        /// </summary>
        public Dictionary<int, RecordBean> V_DungeonRecord = new Dictionary<int, RecordBean>();

        public int V_DungeonLeftTimeCount { get; set; }

        public int V_CurDungeonChapterId { get; set; }

        public bool V_ShowStartCountDown
        {
            get
            {
                // All three conditions are checked on every read: no plot playing, and neither the
                // loading view nor the target tip window open.
                return !PlotManager.GetInstance().F_PlotPlaing() && UIManager.GetInstance().F_GetWindowByType(EM_WinType.LoadingView) == null && UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinDungeonTargetTip) == null;
            }
        }
        
        public bool V_IsCountDownShow = false;

        public bool V_IsDungeonTargetShow = false;

        public int V_PreDungeonId = 0;          //保存要进入的下一个副本Id

        public object[] V_RuneObj;              //保存符文的数据对象

        /// <summary>
        /// Ids are stored as strings, so F_IsNewDungeonId compares the string form of an int id.
        /// </summary>
        private List<string> m_NewDungeonId = new List<string>();  //本地保存的新副本副本id表

        public int V_LostTowerDungeonId = 60002; //中庭地下室关卡
        public int V_LostTowerCollectNum, V_LostTowerEliteNum, V_LostTowerRandBossNum;//发现宝物次数:、剩余击杀精英次数、剩余击杀随机BOSS的次数

        public List<BossKillLog> V_LostTowerRandomBossKillLogs;//可击杀的随机BOSS日志记录
        /// <summary>
        /// 记录通关的难度的副本排名列表(伊瑞斯，~10位，前三位发大奖)
        /// </summary>
        public List<RaidAppraiseBean> V_DungeonAppraiseList = new List<RaidAppraiseBean>();
        /// <summary>
        /// 本星期完成首通的副本Id列表
        /// </summary>
        public List<int> V_FirstCompletes = new List<int>();
        public int MagicHollowMaxLayer;

        public bool V_HasShowRedTips = false;
        public int V_OblivionRageNum = 0;//失落世界怒气值
        public int V_CurOblivionDungeonId = 60003;

        public long V_OblivionBuffAriseTime = 0;
        public long V_OblivionBuffEndTime = 0;

        /// <summary>
        /// Keyed by buff id. Each update replaces the whole DTO for its id.
        /// </summary>
        private Dictionary<long,OblivionBuffDto> m_AllOblivionBuffs = new Dictionary<long, OblivionBuffDto>();

        public void F_RefreshLostWorldPanelInfo(long t1, long t2)
        {
            this.V_OblivionBuffAriseTime = t1;
            this.V_OblivionBuffEndTime = t2;

            this.Refresh(EM_DungeonEventType.RefreshLostWorldPanelInfo);
        }

        /// <summary>
        /// When a buff id is already known, this computes which player ids left the buff before
        /// replacing it, so the entity model can take the buff off those players. For a new id the
        /// diff list stays null. The end time follows whichever buff arrived last, not the latest
        /// end among all of them.
        /// </summary>
        public void F_RefreshLostWorldBuffInfos(OblivionBuffDto data)
        {
            List<long> diffList = null;
            if (m_AllOblivionBuffs.ContainsKey(data.id))
            {
                diffList = GetDifIds(m_AllOblivionBuffs[data.id].playerIds, data.playerIds);
                m_AllOblivionBuffs[data.id] = data;
            }
            else
            {
                m_AllOblivionBuffs.Add(data.id, data);
            }
            
            this.V_OblivionBuffEndTime = data.endTime;

            BattleMgr.GetInstance().V_EntityModel.F_RefreshOblivionBuffInfo(data.id, data.playerIds, diffList);
            EventMgr.GetInstance().RaiseEvent(EM_DungeonEventType.RefreshLostWorldBuff.ToString());
        }

        /// <summary>
        /// Returns the old ids that are absent from the new list. For example, old [1,2,3] and new
        /// [2] give [1,3]. A null or empty new list returns every old id.
        /// </summary>
        private List<long> GetDifIds(List<long> oldData, List<long> newData)
        {
            List<long> ret = new List<long>();
            if (newData == null || newData.Count == 0)
            {
                ret.AddRange(oldData);
            }
            else
            {
                for (int i = 0; i < oldData.Count; i++)
                {
                    if (!newData.Contains(oldData[i]))
                    {
                        ret.Add(oldData[i]);
                    }
                }
            }

            return ret;
        }

        public void F_RemoveAllOblivionBuff()
        {
            // The local state is cleared before the entity model and listeners are told, so
            // handlers that read back the model find it already empty.
            m_AllOblivionBuffs.Clear();
            V_OblivionBuffEndTime = 0;

            BattleMgr.GetInstance().V_EntityModel.F_RemoveAllOblivionBuff();
            EventMgr.GetInstance().RaiseEvent(EM_DungeonEventType.RemoveAllLostWorldBuff.ToString());
        }

        /// <summary>
        /// Returns null for an unknown buff id.
        /// </summary>
        public OblivionBuffDto F_GetOblivionBuffData(long id)
        {
            if (m_AllOblivionBuffs.ContainsKey(id))
            {
                return m_AllOblivionBuffs[id];
            }

            return null;
        }

        public Dictionary<long, OblivionBuffDto> F_GetAllOblivionBuffData()
        {
            // Returns the live dictionary rather than a copy, so changes a caller makes alter this
            // model's state.
            return m_AllOblivionBuffs;
        }

        /// <summary>
        /// Returns false when the config row or the group record is missing, or when q_manual_num
        /// is 0. Otherwise, for example, 5 entries, a record count of 3 and q_manual_num 3 give
        /// 5-3=2, and 2&lt;3 is true. The record is read through DungeonMgr's model rather than
        /// this instance.
        /// </summary>
        public bool F_IsOblivionFree()
        {
            CDungeonBase pDungeonData = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(V_CurOblivionDungeonId);
            if (pDungeonData == null)
            {
                return false;
            }

            RecordBean recordData = DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(pDungeonData.q_group);
            if (recordData == null)
            {
                return false;
            }

            if (pDungeonData.q_manual_num == 0)
            {
                return false;
            }

            int enterCount = BattleMgr.GetInstance().V_VipNetLogic.V_Model.F_GetOblivionEnterCount();
            return enterCount - recordData.count < pDungeonData.q_manual_num;
        }

        public bool F_IsInOblivionMap()
        {
            int mapId = SceneMgr.GetInstance().V_CurrentMapId;
            // The map id must equal one of three fixed map ids.
            return mapId == 200064 || mapId == 200065 || mapId == 200066;
        }

        /// <summary>
        /// The tip shows only when the group record count equals the enter count, the LostWorld
        /// function is open, activity 10168 is open and V_HasShowRedTips is false. The result is
        /// passed on either way, including false.
        /// </summary>
        public void F_RefreshOblivionRedTips()
        {
            bool bShow = false;
            CDungeonBase pDungeonData = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(V_CurOblivionDungeonId);
            if (pDungeonData != null)
            {
                RecordBean recordData = DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(pDungeonData.q_group);
                if (recordData != null)
                {
                    bShow = recordData.count == BattleMgr.GetInstance().V_VipNetLogic.V_Model.F_GetOblivionEnterCount();
                }
            }

            if (!FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.LostWorld))
            {
                bShow = false;
            }

            if (!ActivityMgr.GetInstance().V_Model.F_IsActivityOpen(10168))
            {
                bShow = false;
            }

            if (V_HasShowRedTips)
            {
                bShow = false;
            }

            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.LostWorld, bShow);

        }



        private AngmarData m_angmarData;
        public AngmarData V_AngmarData
        {
            get
            {
                return m_angmarData;
            }
            set
            {
                m_angmarData = value;
            }
        }

        private Dictionary<int, AngmarBuffData> m_angmarBuff = new Dictionary<int, AngmarBuffData>();
        /// <summary>
        /// Exposes the same dictionary object as m_angmarBuff, so clearing either one clears both.
        /// </summary>
        public Dictionary<int, AngmarBuffData> v_angmarBuff
        {
            get
            {
                return m_angmarBuff;
            }
        }
        private AngmarPanelData m_angmarPanelData = new AngmarPanelData();
        public AngmarPanelData v_angmarPanelData
        {
            get
            {
                return m_angmarPanelData;
            }
        }

        public int V_CurTwDungeonId = 0; //当前黄昏神庙DungeonID
        public int V_CurEncourageNum = 0; //当前鼓舞次数
        /// <summary>
        /// These three tables are keyed by encouragement count and filled only by InitDict from the
        /// current temple dungeon's config.
        /// </summary>
        Dictionary<int, int> num2PriceDict = new Dictionary<int, int>();
        Dictionary<int, float> num2BonusPer = new Dictionary<int, float>();
        Dictionary<int, int> num2CurrencyType = new Dictionary<int, int>();

        public TrainBean m_TrainInfo = null;

        public int V_GoldBossNumber = 0; //当前疾风咆哮图ID
        public int V_GungeonId = 0; //当前副本id
        public void F_RefreshMagicHollowInfo(ResWonderIslandPanelMessage info)
        {
            this.MagicHollowMaxLayer = info.maxLayer;
            this.Refresh(EM_DungeonEventType.UpdateMagicHollowPanel);
        }

        /// <summary>
        /// The kill log list is stored as the message's own reference, not copied.
        /// </summary>
        public void F_RefreshLostTowerInfo(ResLostTowerInfoMessage msg)
        {
            this.V_LostTowerCollectNum    = msg.npc;
            this.V_LostTowerEliteNum    = msg.monster;
            this.V_LostTowerRandBossNum = msg.randomBoss;

            this.V_LostTowerRandomBossKillLogs = msg.logs;
            this.Refresh(EM_DungeonEventType.UpdateLostTowerInfo);
        }
        /// <summary>
        /// Returns null when no record exists for the group.
        /// </summary>
        public RecordBean F_GetDungeonRecordByGroupId(int pId)
        {
            if (V_DungeonRecord.ContainsKey(pId))
            {
                return V_DungeonRecord[pId];
            }
            return null;
        }
        public ResChapterProgressMessage V_RingChapterMsgTemp = new ResChapterProgressMessage();

        public bool V_GuildPartyCanCollect = false;

        public void F_OnBuffInWorld(int type)
        {
            this.Refresh(EM_BattleEventType.AngmarBuff, type);
        }

        public void F_RefreshAngmarPanel()
        {
            this.Refresh(EM_DungeonEventType.UpdateAngmarPanel);
        }

        public void F_RefreshLineState(bool pCanChange)
        {
            this.Refresh(EM_DungeonEventType.UpdateChangeLine, pCanChange);
        }

        /// <summary>
        /// Gives true when the stored fight id is past the given id, or when it is 0, which
        /// F_RefreshEliteDungeonInfo sets for a challenge id of 0. For example, fight id 5 gives
        /// true for 3 and false for 5.
        /// </summary>
        public bool F_IsCompleteFromEliteDungeon(int pEliteDungeonId)
        {
            return V_EliteDungeonFightId > pEliteDungeonId || V_EliteDungeonFightId == 0;
        }

        /// <summary>
        /// The layer is the challenge id's position in the key order of the elite config
        /// dictionary, plus one. With keys [101,102,103], challenge 102 and maxDone 101 give layer
        /// 2. A challenge of 0, or one equal to maxDone, gives the full count 3. A non-zero id
        /// missing from config gives 0 and leaves V_EliteDungeonFightId unchanged.
        /// </summary>
        public void F_RefreshEliteDungeonInfo(int pMaxDoneId,int pChallengeId)
        {
            Dictionary<int, CDungeonBase> pDic = DBMgr.GetInstance().V_DungeonConfigDB.F_GetEliteDungeonInfo();
            int pIndex = 0;
            List<int> pDicList = new List<int>(pDic.Keys);
            if (pChallengeId != 0 && pMaxDoneId != pChallengeId)
            {
                if (pDic.ContainsKey(pChallengeId))
                {
                    pIndex = pDicList.IndexOf(pChallengeId);
                    V_EliteMaxLayer = pIndex + 1;
                }
                else
                {
                    V_EliteMaxLayer = 0;
                }
            }
            else
            {
                V_EliteMaxLayer = pDicList.Count;
            }

            if (pDic.ContainsKey(pChallengeId))
            {
                V_EliteDungeonFightId = pDic[pChallengeId].q_dungeonid;
            }

            if (pChallengeId == 0)
            {
                V_EliteDungeonFightId = 0;
            }
            this.Refresh(EM_DungeonEventType.EliteDungeonInfo, pMaxDoneId, pChallengeId);
        }

        public void F_EliteDungeonSuccess()
        {
            this.Refresh(EM_DungeonEventType.EliteDungeonComplete);
        }

        public void F_DungeonFail()
        {
            this.Refresh(EM_DungeonEventType.DungeonFail);
        }

        /// <summary>
        /// The old list is cleared and every '_' piece is added, empty pieces included. For
        /// example, "1001_1002" gives ["1001","1002"].
        /// </summary>
        public void F_InitNewDungeonList(string pStr)
        {
            m_NewDungeonId.Clear();
            string[] tempArr = pStr.Split('_');
            foreach (var item in tempArr)
            {
                m_NewDungeonId.Add(item);
            }
        }

        public bool F_IsNewDungeonId(int pDungeonId)
        {
            return m_NewDungeonId.Contains(pDungeonId.ToString());
        }

        /// <summary>
        /// Order matters here. The count and module id are set first, so InitDict reads the new
        /// dungeon's config. The tables are cleared before the rebuild so old tiers do not survive,
        /// and the event fires last so listeners see the rebuilt tiers.
        /// </summary>
        public void F_RefreshTwTempleInfo(ResTempleInfoMessage msg)
        {
            this.V_CurEncourageNum = msg.bean.encourageCount;
            this.V_CurTwDungeonId = msg.bean.moduleId;
            var winUI = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (winUI != null)
            {
                winUI.F_RefreshTwillightTempleTip(msg);
            }
            num2PriceDict.Clear();
            num2BonusPer.Clear();
            num2CurrencyType.Clear();
            InitDict();
            this.Refresh(EM_DungeonEventType.UpdateTwEncourageNum);
        }

        /// <summary>
        /// q_encourage_num holds ';'-separated entries of the form count_currency_price_bonus. For
        /// example, "1_2_100_0.05;2_2_200_0.1" gives prices {1:100,2:200}, bonuses {1:0.05,2:0.1}
        /// and currencies {1:2,2:2}. For a repeated count the first entry is kept. A missing row or
        /// an empty string leaves the tables empty. A non-numeric field makes Parse throw and
        /// leaves the tables partly filled.
        /// </summary>
        private void InitDict()
        {
            CDungeonBase twDungeon = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(this.V_CurTwDungeonId);
            if (twDungeon != null && !string.IsNullOrEmpty(twDungeon.q_encourage_num))
            {
                string[] numStr = twDungeon.q_encourage_num.Split(';');
                for (int i = 0; i < numStr.Length; i++)
                {
                    string[] pairStr = numStr[i].Split('_');
                    int encourageNum = int.Parse(pairStr[0]);

                    if (!num2PriceDict.ContainsKey(encourageNum))
                    {
                        int pirce = int.Parse(pairStr[2]);
                        num2PriceDict.Add(encourageNum, pirce);
                    }

                    if (!num2BonusPer.ContainsKey(encourageNum))
                    {
                        float bonusPer = float.Parse(pairStr[3]);
                        num2BonusPer.Add(encourageNum, bonusPer);
                    }

                    if (!num2CurrencyType.ContainsKey(encourageNum))
                    {
                        int type = int.Parse(pairStr[1]);
                        num2CurrencyType.Add(encourageNum, type);
                    }
                }
            }
        }

        /// <summary>
        /// At max this returns the current tier's currency; otherwise it returns the next tier's.
        /// It returns 2 when neither key exists.
        /// </summary>
        public int F_GetCurrencyType()
        {
            if (F_IsTwEncourageNumMax() && num2CurrencyType.ContainsKey(this.V_CurEncourageNum))
            {
                return num2CurrencyType[this.V_CurEncourageNum];
            }
            else
            {
                if (num2CurrencyType.ContainsKey(this.V_CurEncourageNum + 1))
                {
                    return num2CurrencyType[this.V_CurEncourageNum + 1];
                }
            }
            return 2;
        }

        /// <summary>
        /// Using the example tiers, a count of 1 gives 200. A count of 2 is max and also gives 200,
        /// the current tier's price. It returns 0 when no matching tier exists.
        /// </summary>
        public int F_GetNextTwEncouragePrice()
        {
            if (num2PriceDict.Count == 0)
            {
                InitDict();
            }

            if (F_IsTwEncourageNumMax() && num2PriceDict.ContainsKey(this.V_CurEncourageNum))
            {
                return num2PriceDict[this.V_CurEncourageNum];
            }
            else
            {
                if (num2PriceDict.ContainsKey(this.V_CurEncourageNum + 1))
                {
                    return num2PriceDict[this.V_CurEncourageNum + 1];
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns 0 for a count with no tier, including 0. The lazy init checks only the price
        /// table, so a dungeon with no tiers re-parses its config on every call.
        /// </summary>
        public float F_GetBonusPer()
        {
            if (num2PriceDict.Count == 0)
            {
                InitDict();
            }

            if (num2BonusPer.ContainsKey(V_CurEncourageNum))
            {
                return num2BonusPer[V_CurEncourageNum];
            }
            return 0;
        }

        /// <summary>
        /// Max means the tier count equals the current count, which assumes tiers numbered 1..N.
        /// With no tiers and a count of 0 this gives true, so the price falls back to 0 and the
        /// currency to 2.
        /// </summary>
        public bool F_IsTwEncourageNumMax()
        {
            if (num2PriceDict.Count == 0)
            {
                InitDict();
            }

            return num2PriceDict.Count == V_CurEncourageNum;
        }

        /// <summary>
        /// Fields are copied into the kept instance, so references to m_TrainInfo stay valid across
        /// updates. A new object is made only after F_Release has nulled it.
        /// </summary>
        public void F_InitTrainInfo(TrainBean pInfo)
        {
            if (m_TrainInfo == null)
            {
                m_TrainInfo = new TrainBean();
            }
            m_TrainInfo.dungeonId = pInfo.dungeonId;
            m_TrainInfo.endTime = pInfo.endTime;
            m_TrainInfo.killMonsterCount = pInfo.killMonsterCount;
            m_TrainInfo.maxRounds = pInfo.maxRounds;
            m_TrainInfo.moduleId = pInfo.moduleId;
            m_TrainInfo.rounds = pInfo.rounds;
            m_TrainInfo.roundTimeLimit = pInfo.roundTimeLimit;
            m_TrainInfo.totleMonsterCount = pInfo.totleMonsterCount;
            m_TrainInfo.type = pInfo.type;
            m_TrainInfo.appraise = pInfo.appraise;
        }

        public void F_Release()
        {
            V_CurDungeonModuleId = 0;
            // Goes through the property, so V_LastDungeonType is kept. Oblivion buffs, new-dungeon
            // ids, elite and encouragement state are left untouched.
            V_CurDungeonType = EM_DungeonType.None;
            V_DungeonRecord.Clear();
            m_angmarBuff.Clear();
            v_angmarBuff.Clear();
            m_TrainInfo = null;
        }

        public bool F_IsInCrossGameHall()
        {
            // Returns false when cross global row 73 is absent; otherwise the current map must
            // equal its q_int_value.
            CCrossworldGlobal pGlobal = DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(73);
            if (pGlobal == null)
            {
                return false;
            }
            return SceneMgr.GetInstance().V_CurrentMapId == pGlobal.q_int_value;
        }

        public bool F_IsCrossWorldDungeon(int dungeonId)
        {
            // The dungeon must exist in dungeon config, and its id must appear in the
            // ';'-separated q_string_value of cross global row 71. For example, "3001;3002"
            // matches 3002. A non-numeric entry makes int.Parse throw.
            CDungeonBase temp = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(dungeonId);
            if (temp != null)
            {
                CCrossworldGlobal pGlobal = DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(71);
                if (pGlobal != null)
                {
                    var splits = pGlobal.q_string_value.Split(';');
                    for (int i = 0; i < splits.Length; i++)
                    {
                        if (int.Parse(splits[i]) == dungeonId)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}

/*
 * Holds the client-side state of the puppet entrust feature: the player's role as entrustor,
 * adopter or both, the end times, task progress, score and score rewards, pending puppet gains,
 * incoming entrust applications and per-index senior selection flags. Each F_Receive* handler
 * takes one server message, overwrites the matching fields and raises EM_PuppetEvent notifications
 * through Refresh, so views can reread the V_ properties. The score and gain handlers also
 * recompute the function red dot. Config-driven lookups are parsed lazily and cached until
 * F_Release resets the model.
 */
using System;
using System.Collections.Generic;
using Core.MVC;
using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.UI;
using MU.UI.Puppet;

namespace MU.Scence.Battle.Model
{
  public class PuppetModel : Core.MVC.Model
  {
    /// <summary>
    /// Role of the local player: the adopter message sets Adopter, the entrustor message sets
    /// Entrustor or Both, and only F_Release sets None again.
    /// </summary>
    private EM_PuppetStatus m_Status = EM_PuppetStatus.None;
    private EM_PuppetSummonStatus m_SummonStatus = EM_PuppetSummonStatus.None;
    /// <summary>
    /// The handlers divide the server values by 1000 before storing them here; -1 means no value
    /// has been received yet.
    /// </summary>
    private long m_MyEndTime = -1;
    private long m_HisEndTime = -1;
    private int m_TaskFinishProgress;
    private string m_EntrustorName = string.Empty;
    private string m_AdopterName = string.Empty;
    /// <summary>
    /// Score per task type id; after F_ReceiveScoreRewardMsg its values add up to m_TotalGetScore.
    /// </summary>
    private Dictionary<int, int> m_TypeGetScore = new Dictionary<int, int>();
    /// <summary>
    /// Ids of score rewards already claimed, stored as bytes so that HasScoreReward can skip them.
    /// </summary>
    private List<byte> m_ReceiveRewardList = new List<byte>();
    private List<PuppetRewardUnit> m_PuppetReward = new List<PuppetRewardUnit>();
    /// <summary>
    /// F_ReceivePuppetGainMsg replaces this with the message's own list, so the field then refers
    /// to that list object.
    /// </summary>
    private List<PuppetSpecialProfitCount> m_PuppetSpecialProfitCnt = new List<PuppetSpecialProfitCount>();
    private List<RelationInfo> m_ReceiveEntrustList = new List<RelationInfo>();
    private bool m_AutoContinue;
    private int m_TotalGetScore;
    private bool m_ShowPuppetGainWin;
    private bool m_ShowCreateSfx;
    /// <summary>
    /// Null until F_InConfigMap first parses it; F_Release sets it back to null, which forces a new
    /// parse.
    /// </summary>
    private List<int> m_ConfigMapList;
    private bool m_RemindCostDiamond;
    /// <summary>
    /// Stores only explicit choices; an index that is missing here reads as selected in
    /// F_IsSelectSenior.
    /// </summary>
    private Dictionary<int, bool> m_SelectSeniorDic = new Dictionary<int, bool>();
    /// <summary>
    /// Item lists keyed by the type id string given to F_GetPropItemListByStr; once a key exists,
    /// its list is not rebuilt before F_Release.
    /// </summary>
    private Dictionary<string, List<PuppetGainPropInfo>> m_CachPuppetGainPropInfos = new Dictionary<string, List<PuppetGainPropInfo>>();
    
    public EM_PuppetStatus V_PuppetStatus
    {
      get
      {
        return this.m_Status;
      }
      set
      {
        this.m_Status = value;
      }
    }
    
    public EM_PuppetSummonStatus V_PuppetSummonStatus
    {
      get
      {
        return this.m_SummonStatus;
      }
      set
      {
        this.m_SummonStatus = value;
      }
    }
    
    public long V_MyEntrustEndTime
    {
      get
      {
        return this.m_MyEndTime;
      }
      set
      {
        this.m_MyEndTime = value;
      }
    }
    
    public long V_HisEntrustEndTime
    {
      get
      {
        return this.m_HisEndTime;
      }
      set
      {
        this.m_HisEndTime = value;
      }
    }
    
    public int V_TaskFinishProgress
    {
      get
      {
        return this.m_TaskFinishProgress;
      }
      set
      {
        this.m_TaskFinishProgress = value;
      }
    }
    
    public int V_TotalGetScore
    {
      get
      {
        return this.m_TotalGetScore;
      }
      set
      {
        this.m_TotalGetScore = value;
      }
    }
    
    public Dictionary<int, int> V_TaskTypeGetScore
    {
      get
      {
        return this.m_TypeGetScore;
      }
    }
    
    public List<byte> V_ReceivedRewardList
    {
      get
      {
        return this.m_ReceiveRewardList;
      }
    }
    
    public List<PuppetRewardUnit> V_PuppetReward
    {
      get
      {
        return this.m_PuppetReward;
      }
    }
    
    public List<RelationInfo> V_ReceiveEntrustList
    {
      get
      {
        return this.m_ReceiveEntrustList;
      }
    }
    
    public string V_EntrustorName
    {
      get
      {
        return this.m_EntrustorName;
      }
      set
      {
        this.m_EntrustorName = value;
      }
    }
    
    public string V_AdopterName
    {
      get
      {
        return this.m_AdopterName;
      }
      set
      {
        this.m_AdopterName = value;
      }
    }
    
    /// <summary>
    /// True only for an adopter whose summon status has been reported by F_ReceivePuppetStatusMsg,
    /// because codes 0 to 3 each replace None.
    /// </summary>
    public bool V_SummonPuppetBtnShow
    {
      get
      {
        return this.m_Status == EM_PuppetStatus.Adopter && (this.m_SummonStatus != EM_PuppetSummonStatus.None);
      }
    }
    
    public bool V_AutoContinue
    {
      get
      {
        return this.m_AutoContinue;
      }
      set
      {
        this.m_AutoContinue = value;
      }
    }
    
    public bool V_ShowPuppetGainWin
    {
      get
      {
        return this.m_ShowPuppetGainWin;
      }
      set
      {
        this.m_ShowPuppetGainWin = value;
      }
    }
    
    public bool V_RemindCostDiamond
    {
      get
      {
        return this.m_RemindCostDiamond;
      }
      set
      {
        this.m_RemindCostDiamond = value;
      }
    }
    
    /// <summary>
    /// Indices that were never set return true, so every entry defaults to selected.
    /// </summary>
    public bool F_IsSelectSenior(int iIndex)
    {
      if (this.m_SelectSeniorDic.ContainsKey(iIndex))
      {
        return this.m_SelectSeniorDic[iIndex];
      }
      return true;
    }
    
    public void F_SetSelectSenior(int iIndex, bool bSelected)
    {
      this.m_SelectSeniorDic[iIndex] = bSelected;
    }
    
    public void F_ClearSelectSeniorDic()
    {
      this.m_SelectSeniorDic.Clear();
    }
    
    /// <summary>
    /// Rebuilds the flags after the item at iIndex is removed. Only deselected entries are kept,
    /// the entry at iIndex is dropped, and higher keys shift down by one. Selected entries can be
    /// dropped because a missing key already reads as selected. Example: {0:false, 2:false, 3:true}
    /// with iIndex 1 becomes {0:false, 1:false}.
    /// </summary>
    public void F_UpdateSelectSeniorDic(int iIndex)
    {
      List<int> _IndexList = new List<int>();
      using (var _1 = m_SelectSeniorDic.GetEnumerator()) { while (_1.MoveNext()) {
          if (!_1.Current.Value)
          {
            if (_1.Current.Key < iIndex)
            {
              _IndexList.Add(_1.Current.Key);
            }
            else if (_1.Current.Key > iIndex)
            {
              _IndexList.Add(_1.Current.Key - 1);
            }
          }
      } }
      
      // Keys are collected first and the dictionary is refilled afterwards, because a dictionary
      // cannot be modified while it is being enumerated.
      this.m_SelectSeniorDic.Clear();
      for (int i = 0; i < _IndexList.Count; i++)
      {
        this.m_SelectSeniorDic.Add(_IndexList[i], false);
      }
    }
    
    /// <summary>
    /// One-shot check: true only once after a status 3 message, only while the player is the
    /// adopter, and only when sName equals the entrustor's name; the first match clears the flag.
    /// </summary>
    public bool F_ShowCreateSfx(string sName)
    {
      if (this.m_ShowCreateSfx && this.m_Status == EM_PuppetStatus.Adopter && this.m_EntrustorName == sName)
      {
        this.m_ShowCreateSfx = false;
        return true;
      }
      return false;
    }
    

    /// <summary>
    /// A reward is claimable when the total score reaches its q_score and its id is not in the
    /// received list. Example: with a total of 50 and unclaimed rewards at 40 and 80, the reward at
    /// 40 makes this true.
    /// </summary>
    public bool HasScoreReward()
    {
      List<CScoreReward> _RewardList = DBMgr.GetInstance().V_PuppetConfigDB.F_GetScoreRewardInfo();
      for (int i = 0; i < _RewardList.Count; i++)
      {
        CScoreReward _tempI = _RewardList[i];
        if (this.V_TotalGetScore >= _tempI.q_score && !V_ReceivedRewardList.Contains((byte)_tempI.q_id))
        {
          return true;
        }
      }
      return false;
    }

    public bool HasPuppetGain()
    {
        return m_PuppetReward.Count > 0;
    }
    
    /// <summary>
    /// Replaces the whole score state from the message. Counts are summed into the total, so counts
    /// of 30 and 20 give 50, and rewards with status 2 are recorded as received. Each count id must
    /// be unique, because Dictionary.Add throws on a repeated key.
    /// </summary>
    public void F_ReceiveScoreRewardMsg(ResPuppetScoreMessage msg)
    {
      m_TypeGetScore.Clear();
      m_ReceiveRewardList.Clear();
      m_TotalGetScore = 0;
      List<MU.Data.Net.PuppetRewardCount> _ScoreCountList = msg.counts;
      List<PuppetScoreInfo> _ScoreRewardIdList = msg.rewards;
      for (int i = 0; i < _ScoreCountList.Count; i++)
      {
        m_TypeGetScore.Add(_ScoreCountList[i].id, _ScoreCountList[i].count);
        this.V_TotalGetScore += _ScoreCountList[i].count;
      }
      for (int i = 0; i < _ScoreRewardIdList.Count; i++)
      {
        if (_ScoreRewardIdList[i].status == 2)
        {
          this.V_ReceivedRewardList.Add((byte)_ScoreRewardIdList[i].id);
        }
      }
      // The red dot stays lit if a score reward is claimable or any gain is pending.
      // F_ReceivePuppetGainMsg computes the same value, so neither handler clears the other's
      // reason for the dot.
      bool showDot = this.HasScoreReward() || this.HasPuppetGain();
      FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Puppet, showDot);
      Refresh(EM_PuppetEvent.ReceiveTaskFinishScore);
      Refresh(EM_PuppetEvent.ReceiveScoreRewardUpdate);
      Refresh(EM_PuppetEvent.ScoreRewardDotUpdate);
    }
    
    /// <summary>
    /// Merges three server lists into m_PuppetReward: plain reward ids, profits that keep their
    /// server record in V_RewardFromServer, and special profits that keep theirs in
    /// V_RewardForXvWuJinDi. An isOpenPanel value of 1 requests the gain window.
    /// </summary>
    public void F_ReceivePuppetGainMsg(ResPuppetEntrustRewardMessage msg)
    {
      m_PuppetReward.Clear();
      m_PuppetSpecialProfitCnt.Clear();
      m_ShowPuppetGainWin = msg.isOpenPanel == 1;
      List<int> _PuppetRewardId = msg.rewards;
      List<PuppetProfit> _PuppetProfits = msg.pofits;
      List<PuppetSpecialProfit> _PuppetSpecialProfits = msg.specialProfits;
      for (int i = 0; i < _PuppetRewardId.Count; i++)
      {
        PuppetRewardUnit _Reward = new  PuppetRewardUnit();
        _Reward.V_Qid = _PuppetRewardId[i];
        m_PuppetReward.Add(_Reward);
      }
      for (int i = 0; i < _PuppetProfits.Count; i++)
      {
        PuppetRewardUnit _Reward = new PuppetRewardUnit();
        _Reward.V_Qid = _PuppetProfits[i].id;
        _Reward.V_RewardFromServer = _PuppetProfits[i];
        m_PuppetReward.Add(_Reward);
      }
      for (int i = 0; i < _PuppetSpecialProfits.Count; i++)
      {
        PuppetRewardUnit _Reward = new PuppetRewardUnit();
        _Reward.V_Qid = _PuppetSpecialProfits[i].rewardId;
        _Reward.V_RewardForXvWuJinDi = _PuppetSpecialProfits[i];
        // This divides the time on the message object itself. The stored time is later given to
        // F_IsTimeBeforeToday, which reads it as seconds.
        _Reward.V_RewardForXvWuJinDi.time /= 1000;
        m_PuppetReward.Add(_Reward);
      }
      m_PuppetSpecialProfitCnt = msg.profitCounts;
      // Divided the same way as the special profit times, so F_GetSpecialDungeonUsedCount can
      // match the two.
      for (int i = 0; i < m_PuppetSpecialProfitCnt.Count; i++)
      {
        m_PuppetSpecialProfitCnt[i].time /= 1000;
      }
      bool showDot = this.HasScoreReward() || this.HasPuppetGain();
      FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Puppet, showDot);
      Refresh(EM_PuppetEvent.PuppetGainChange);
    }
    
    public void F_ReceiveAdoptorMsg(ResPuppetAdoptPanelMessage msg)
    {
      this.V_PuppetStatus = EM_PuppetStatus.Adopter;
      this.V_EntrustorName = msg.name;
      // Both end times are divided by 1000 before they are stored.
      this.V_MyEntrustEndTime = msg.endTime / 1000;
      this.V_HisEntrustEndTime = msg.entrustTime / 1000;
      Refresh(EM_PuppetEvent.EntrustEndTimeChange);
      Refresh(EM_PuppetEvent.PuppetStatusChange);
    }

    public void F_ReceiveEntrustorMsg(ResPuppetEntrustPanelMessage msg)
    {
      // An empty adopter name means nobody has adopted the puppet yet; any other name is its
      // adopter.
      this.V_PuppetStatus = msg.adoptName == string.Empty ? EM_PuppetStatus.Entrustor : EM_PuppetStatus.Both;
      this.V_AdopterName = msg.adoptName;
      m_MyEndTime = msg.endTime / 1000;
      this.V_AutoContinue = msg.autoRestart == 1 ? true : false;
      this.V_TaskFinishProgress = msg.progress;
      Refresh(EM_PuppetEvent.EntrustEndTimeChange);
      Refresh(EM_PuppetEvent.PuppetStatusChange);
      Refresh(EM_PuppetEvent.ReceiveAutoContinue);
      Refresh(EM_PuppetEvent.TaskFinishProgressUpdate);
    }
    
    /// <summary>
    /// Adds or updates an application keyed by playerId, so an applicant who applies again has
    /// name, level, job and title replaced instead of being listed twice. If the apply window is
    /// open in apply mode, it is refreshed directly. Otherwise a queued tip goes to the main UI,
    /// and if neither window exists nothing is shown.
    /// </summary>
    public void F_ReceiveEntrustorApplyMsg(ResPuppetEntrustMessage msg)
    {
      bool isExit = false;
      for (int i = 0; i < this.m_ReceiveEntrustList.Count; i++)
      {
        if (this.m_ReceiveEntrustList[i].playerId == msg.id)
        {
          this.m_ReceiveEntrustList[i].playerName = msg.name;
          this.m_ReceiveEntrustList[i].level = msg.level;
          this.m_ReceiveEntrustList[i].job = msg.job;
          this.m_ReceiveEntrustList[i].newTitleId = msg.newTitleId;
          isExit = true;
          break;
        }
      }
      if (!isExit)
      {
        RelationInfo _Info = new RelationInfo();
        _Info.playerId = msg.id;
        _Info.playerName = msg.name;
        _Info.level = msg.level;
        _Info.job = msg.job;
        _Info.newTitleId = msg.newTitleId;
        m_ReceiveEntrustList.Add(_Info);
      }
      BaseWindow _Win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinPuppetEntrustApply);
      if (_Win != null)
      {
        WinPuppetEntrustApply _winPuppet = _Win as WinPuppetEntrustApply;
        if (_winPuppet != null && _winPuppet.V_IsEntrustApplyWin)
        {
          Refresh(EM_PuppetEvent.ReceiveEntrustApply);
          return;
        }
      }
      MainUIView _Main = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
      if (_Main != null && _Main.V_QueueTip != null)
      {
        _Main.V_QueueTip.F_InsertTip(EM_QueueTip.EntrustApplyMsg);
      }
    }
    
    /// <summary>
    /// Status codes 0 to 3 map to summon states. Code 3 also means alive and sets the one-shot flag
    /// read by F_ShowCreateSfx. Any other code leaves the state as it is, but the change event is
    /// still raised.
    /// </summary>
    public void F_ReceivePuppetStatusMsg(ResPuppetStatusMessage msg)
    {
      if (msg.status == 0)
      {
        this.V_PuppetSummonStatus = EM_PuppetSummonStatus.NoSummon;
      }
      if (msg.status == 1)
      {
        this.V_PuppetSummonStatus = EM_PuppetSummonStatus.HadSummonPuppetAlive;
      }
      if (msg.status == 2)
      {
        this.V_PuppetSummonStatus = EM_PuppetSummonStatus.HadSummonPuppetInDead;
      }
      if (msg.status == 3)
      {
        this.V_PuppetSummonStatus = EM_PuppetSummonStatus.HadSummonPuppetAlive;
        m_ShowCreateSfx = true;
      }
      Refresh(EM_PuppetEvent.SummonPuppetStatusChange);
    }
    
    /// <summary>
    /// Resets the role, times, scores, rewards, applications, selections and caches to their empty
    /// starting values.
    /// </summary>
    public void F_Release()
    {
      this.m_Status = EM_PuppetStatus.None;
      this.m_SummonStatus = EM_PuppetSummonStatus.None;
      m_MyEndTime = -1;
      m_HisEndTime = -1;
      m_TaskFinishProgress = 0;
      m_EntrustorName = string.Empty;
      m_AdopterName = string.Empty;
      m_AutoContinue = false;
      m_ShowPuppetGainWin = false;
      m_TypeGetScore.Clear();
      m_TotalGetScore = 0;
      m_ReceiveRewardList.Clear();
      m_PuppetReward.Clear();
      m_PuppetSpecialProfitCnt.Clear();
      m_ReceiveEntrustList.Clear();
      m_ConfigMapList = null;
      m_RemindCostDiamond = false;
      m_SelectSeniorDic.Clear();
      // Each cached list is emptied before the dictionary is cleared, so callers that still hold a
      // returned list will see it empty.
      using (var _1 = m_CachPuppetGainPropInfos.GetEnumerator()) { while (_1.MoveNext()) {
            _1.Current.Value.Clear();
      } }
      m_CachPuppetGainPropInfos.Clear();
    }

    /// <summary>
    /// Parses sItemStr only on the first call for a given iTypeId; later calls return the cached
    /// list and ignore sItemStr. Entries are separated by commas, and each holds four
    /// underscore-separated numbers: item id, count, bind byte and iItemount. Example:
    /// "1001_2_1_5,1002_1_0_3" gives two infos if both item configs exist. Entries with another
    /// field count, or with no item config, are skipped, and a non-numeric field makes Parse throw.
    /// </summary>
    public List<PuppetGainPropInfo> F_GetPropItemListByStr(string iTypeId ,string sItemStr)
    {
      if (!m_CachPuppetGainPropInfos.ContainsKey(iTypeId))
      {
        m_CachPuppetGainPropInfos.Add(iTypeId, new List<PuppetGainPropInfo>());
        // A null or empty string caches an empty list for this type.
        if (string.IsNullOrEmpty(sItemStr))
          return m_CachPuppetGainPropInfos[iTypeId];
        string[] itemEntries = sItemStr.Split(',');
        for (int index = 0; index < itemEntries.Length; ++index)
        {
          string[] itemFields = itemEntries[index].Split('_');
          if (itemFields.Length == 4)
          {
            int iItemId = int.Parse(itemFields[0]);
            int iNum = int.Parse(itemFields[1]);
            byte bBind = byte.Parse(itemFields[2]);
            int iItemount = int.Parse(itemFields[3]);
            CItem cItem = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfigInfo(iItemId);
            if (cItem == null)
            {
              Debuger.LogError((string.Format("can not get item cfg:{0}", iItemId)));
            }
            else
            {
              PuppetGainPropInfo gainPropInfo = new PuppetGainPropInfo(iItemId, iNum, bBind, iItemount);
              m_CachPuppetGainPropInfos[iTypeId].Add(gainPropInfo);
            }
          }
        }
      }
      return m_CachPuppetGainPropInfos[iTypeId];
    }
    
    /// <summary>
    /// On first use, parses global config 976 as a semicolon-separated list of map ids; the list is
    /// then reused until F_Release clears it.
    /// </summary>
    public bool F_InConfigMap(int iMapId)
    {
      if (m_ConfigMapList == null)
      {
        m_ConfigMapList = new List<int>();
        MU.Data.Config.CGlobal _tempGlobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(976);
        string[] arrMap = _tempGlobal.q_string_value.Split(';');
        for (int i = 0; i < arrMap.Length; i++)
        {
          int mapId = int.Parse(arrMap[i]);
          m_ConfigMapList.Add(mapId);
        }
      }
      if (m_ConfigMapList.Contains(iMapId))
        return true;
      return false;
    }
    
    /// <summary>
    /// True only for an adopter whose current dungeon type is in the semicolon-separated list of
    /// global config 1020; this list is parsed again on every call.
    /// </summary>
    public bool F_ShowAdopterTipInThisDungeon(int iCurDungeonType)
    {
      if (this.m_Status != EM_PuppetStatus.Adopter)
        return false;
      CGlobal cGlobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1020);
      if (cGlobal != null)
      {
        string[] strArray = cGlobal.q_string_value.Split(';');
        for (int i = 0; i < strArray.Length; i++)
        {
          int type = int.Parse(strArray[i]);
          if (type == iCurDungeonType)
          {
            return true;
          }
        }
      }
      return false;
    }
    //检测特定type是否有奖励，完成存在则生效
    public bool F_HasSpecialTypePuppetGain(int type)
    {
      // A reward counts only if it is a special profit with V_RewardForXvWuJinDi set, its config
      // type matches, and its time falls on the current game day or later.
      for (int i = 0; i < m_PuppetReward.Count; i++)
      {
        CPuppetReward gainCfg = DBMgr.GetInstance().V_PuppetConfigDB.F_GetPuppetRewardInfo(m_PuppetReward[i].V_Qid);
        if (m_PuppetReward[i].V_RewardForXvWuJinDi != null
          && gainCfg != null 
          && gainCfg.q_type == type
          && !F_IsTimeBeforeToday(m_PuppetReward[i].V_RewardForXvWuJinDi.time)) 
          return true;
      }
      return false;
    }

    /// <summary>
    /// Treats timeStamp as seconds from the 1970 epoch in local time, and moves any time up to and
    /// including 05:00:00 back one day, so a game day runs from just after 05:00 to 05:00 the next
    /// morning. Example: 04:30 and exactly 05:00:00 on the 10th both count as the 9th, while
    /// 05:00:01 counts as the 10th.
    /// </summary>
    public DateTime F_GetDayOfTime(long timeStamp)
    {
      DateTime srcTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)); ;
      DateTime tarTime = srcTime.AddSeconds(timeStamp);
      if (tarTime.Hour < 5 || (tarTime.Hour == 5 && tarTime.Minute == 0 && tarTime.Second == 0))
      {
        tarTime = tarTime.AddDays(-1);
      }
      return tarTime;
    }

    /// <summary>
    /// Compares game days only: both times go through F_GetDayOfTime and are cut to midnight, so an
    /// earlier time on the same game day is not before today. It assumes timeStamp and
    /// BattleMgr.V_ServerTime use the same seconds unit.
    /// </summary>
    public bool F_IsTimeBeforeToday(long timeStamp)
    {
      DateTime todayTime = F_GetDayOfTime(BattleMgr.V_ServerTime);
      todayTime = new DateTime(todayTime.Year, todayTime.Month, todayTime.Day);
      DateTime tarTime = F_GetDayOfTime(timeStamp);
      tarTime = new DateTime(tarTime.Year, tarTime.Month, tarTime.Day);
      if (tarTime < todayTime)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// 获取特殊地图使用次数
    /// </summary>
    /// <param name="iRewardId">CPuppetReward Id</param>
    /// <param name="lTime">任务结束时间</param>
    public int F_GetSpecialDungeonUsedCount(int iRewardId, long lTime)
    {
      // Matches on both reward id and time, so lTime has to be the divided value stored by
      // F_ReceivePuppetGainMsg; with no match, 0 is returned.
      for (int i = 0; i < m_PuppetSpecialProfitCnt.Count; i++)
      {
        if (m_PuppetSpecialProfitCnt[i].rewardId == iRewardId && m_PuppetSpecialProfitCnt[i].time == lTime)
        {
          return m_PuppetSpecialProfitCnt[i].count;
        }
      }
      return 0;
    }
    
  }
  
}

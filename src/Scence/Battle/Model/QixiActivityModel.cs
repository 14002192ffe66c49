/*
 * Keeps client state for two Qixi activities. The shake-tree activity has its log of shake
 * notices, its remaining and maximum shakes and its close time; the donate activity is built
 * around the last donate panel message from the server. Handlers store message fields and raise
 * EM_QixiActivityEvent notifications, and the boolean and left-times setters raise theirs only
 * when the value changes. The donate item is read once from global config 1427 and then cached.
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
using UnityEngine;

namespace Scence.Battle.Model
{
  public class QixiActivityModel : Core.MVC.Model
  {
    /// <summary>
    /// Keyed by recordTime, so two notices with the same time cannot both be stored.
    /// </summary>
    public Dictionary<long, ShakingNotice> V_ShakeTreeRecord = new Dictionary<long, ShakingNotice>();
    /// <summary>
    /// recordTime of the newest accepted notice; a new notice must be newer than this to be
    /// accepted.
    /// </summary>
    private long V_ShakeTreeRecordTimestamp;
    public string V_ShakeWorldRange;
    public int V_ShakeMaxTimes;
    public long V_ShakeCloseTime;
    private int m_shakeLeftTimes;
    private bool m_enougthDonateGoods;
    public bool V_NotShowVipBuyPanel;
    public ResQixiDonatePanelMessage V_QixiDonateServerData;
    private bool m_canGetDonateReward;
    private CPackItem m_donateGoods;

    public QixiActivityModel()
    {
        
    }

    /// <summary>
    /// Returns a new list of the stored notices, sorted oldest first by recordTime; changing that
    /// list does not change the dictionary.
    /// </summary>
    public List<ShakingNotice> F_GetShakeTreeRecords()
    {
      List<ShakingNotice> list = new List<ShakingNotice>();
      foreach (var element in V_ShakeTreeRecord)
      {
        list.Add(element.Value);
      }
      list.Sort((a, b) =>
      {
        if (a.recordTime - b.recordTime > 0)
        {
          return 1;
        }
        if (a.recordTime - b.recordTime < 0)
        {
          return -1;
        }
        return 0;
      });
      return list;
    }

    /// <summary>
    /// A notice is accepted only if it is newer than the last accepted one, and the mark moves
    /// forward with each accepted notice, so the input is expected in oldest-first order. Example:
    /// with a mark of 100 and incoming times 120, 110 and 130, the code keeps 120 and 130 and drops
    /// 110.
    /// </summary>
    public void F_UpdateShakeTreeRecord(List<ShakingNotice> infos)
    {
      //横幅用
      List<ShakingNotice> newInfos = new List<ShakingNotice>();
      for (int i = 0; i < infos.Count; i++)
      {
        ShakingNotice tempNotice = infos[i];
        if (!V_ShakeTreeRecord.ContainsKey(tempNotice.recordTime) && tempNotice.recordTime > V_ShakeTreeRecordTimestamp)
        {
          V_ShakeTreeRecord.Add(infos[i].recordTime, tempNotice);
          newInfos.Add(tempNotice);
          V_ShakeTreeRecordTimestamp = tempNotice.recordTime;
        }
      }
      // Only the newly accepted notices are sent with the event.
      if (newInfos.Count > 0)
      {
        Refresh(EM_QixiActivityEvent.QixiShakeTreeRecordChanged, newInfos.ToArray());
      }
    }

    public void F_UpdateShakeTreePanelInfo(ResQixiShakingPanelMessage info)
    {
      V_ShakeCloseTime = info.shakeCloseTime;
      // The V_ShakeLeftTimes setter may raise its own event here, before the general activity info
      // event.
      V_ShakeLeftTimes = info.leftTimes;
      V_ShakeMaxTimes = info.maxTimes;
      V_ShakeWorldRange = info.worldRange;
      Refresh(EM_QixiActivityEvent.QixiShakingTreeActivityInfo);
    }

    public void F_UpdateShakeTreeLeftTimes(int leftTimes)
    {
      V_ShakeLeftTimes = leftTimes;
    }

    public bool F_CheckIsInTreeActivity()
    {
      // The close time and the server time are compared directly, so both must use the same unit.
      return V_ShakeCloseTime > BattleMgr.V_ServerTime;
    }

    public void F_BackShakeTree(ResQixiShakeTreeMessage info)
    {
      F_UpdateShakeTreeLeftTimes(info.leftTimes);
      Refresh(EM_QixiActivityEvent.ShakeTreeRewardBack, info.awardId);
    }

    public int V_ShakeLeftTimes
    {
      get
      {
        return m_shakeLeftTimes;
      }
      set
      {
        // Equal values return early, so listeners hear only real changes.
        if (value == m_shakeLeftTimes)
        {
          return;
        }
        m_shakeLeftTimes = value;
        Refresh(EM_QixiActivityEvent.QixiShakingTreeLeftTimesChanged);
      }
    }

    public bool V_EnougthDonateGoods
    {
      get
      {
        return m_enougthDonateGoods;
      }
      set
      {
        if (m_enougthDonateGoods != value)
        {
          m_enougthDonateGoods = value;
          Refresh(EM_QixiActivityEvent.EnougthDonateGoodsStateChanged);
        }
      }
    }

    public bool V_CanGetDonateReward
    {
      get
      {
        return m_canGetDonateReward;
      }
      set
      {
        if (value != m_canGetDonateReward)
        {
          m_canGetDonateReward = value;
          Refresh(EM_QixiActivityEvent.CanGetDonateRewardStateChanged);
        }
      }
    }

    public void F_UpdateQixiDonateLiveness(int liveness)
    {
      // Ignored until a donate panel message has been stored.
      if (V_QixiDonateServerData != null)
      {
        V_QixiDonateServerData.currLiveness = liveness;
        Refresh(EM_QixiActivityEvent.UpdateQixiDonateLiveness, liveness);
      }
    }

    public void F_SetQixiDonatePanelServerData(ResQixiDonatePanelMessage msg)
    {
      V_QixiDonateServerData = msg;
      Refresh(EM_QixiActivityEvent.ResetQixiDonateServerData, msg);
    }

    public bool F_CheckInQixiDonateActivity()
    {
      if (V_QixiDonateServerData == null)
      {
        return false;
      }
      return V_QixiDonateServerData.activityCloseTime > BattleMgr.V_ServerTime;
    }
    //返回领取弹出id
    public void F_BackQixiDonateReward(ResQixiReceiveLivenessMessage info)
    {
      // Marks every stored phase whose number appears in the message's received phases. With no
      // panel data, nothing happens and no event is raised.
      if (V_QixiDonateServerData != null)
      {
        foreach (var item in V_QixiDonateServerData.phases)
        {
          if (info.receivedPhases.Contains(item.phase))
          {
            item.received = true;
          }
        }
        Refresh(EM_QixiActivityEvent.BackQixiDonateReward, info.id);
      }
    }
    /// <summary>
    /// Config 1427 holds "itemId_count". A missing or empty config, or one with fewer than two
    /// parts, returns null and caches nothing, so the next call tries again. Once built, the same
    /// CPackItem is returned to every caller.
    /// </summary>
    public CPackItem F_GetDonateGoods()
    {
      if (m_donateGoods != null)
      {
        return m_donateGoods;
      }
      MU.Data.Config.CGlobal _Global = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1427);
      if (_Global != null && !String.IsNullOrEmpty(_Global.q_string_value))
      {
        string[] tempStr = _Global.q_string_value.Split('_');
        if (tempStr.Length < 2)
        {
          return null;
        }
        int item_id = int.Parse(tempStr[0]);
        int item_count = int.Parse(tempStr[1]);
        m_donateGoods = new CPackItem(item_id);
        m_donateGoods.V_Num = item_count;
        return m_donateGoods;
      }
      return null;
    }
    /// <summary>
    /// False when no donate item is configured; otherwise qId is compared with the donate item's
    /// config id.
    /// </summary>
    public bool F_CheckIsDonateGoods(int qId)
    {
      CPackItem item = F_GetDonateGoods();
      if (item != null && item.V_Cfg.q_id == qId)
      {
        return true;
      }
      return false;
    }
  }
}

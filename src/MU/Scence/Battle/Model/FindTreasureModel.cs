/*
 * Keeps the client state of the treasure search feature: score and count, the items and score of
 * the latest search, the general, personal and rune log lists, and the warehouse grid list. Each
 * F_ method stores what it is given and raises the matching EM_FindTreasureEventType through
 * Refresh so views redraw. Several lists are kept by reference, so later edits here also change
 * the caller's list. Two flags mark the personal and rune logs as stale: a new search result or
 * F_Release sets them, and storing the matching log list clears them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MU.Manager;
using MU.Define;
using MU.Data.Config;
namespace MU.Scence.Battle.Model
{
    public class FindTreasureModel : global::Core.MVC.Model
    {
        // 本次探宝获得物品列表
        private List<Data.Net.ItemInfo> m_FindTreasureItemList = new List<Data.Net.ItemInfo>();
        // 探宝积分
        private int m_iScore;
        /// <summary>
        /// Set only by F_UpdateCount and reset to 0 by F_Release.
        /// </summary>
        private int m_iCount;
        // 本次获得积分
        private int m_iGetScore;
        private bool m_bInit;
        private bool m_bOpenProps;
        private bool m_bFindTreasure;
        private List<Data.Net.FindTreasureLog> m_logList = new List<Data.Net.FindTreasureLog>();
        private List<Data.Net.FindTreasureLog> m_personalLogList = new List<Data.Net.FindTreasureLog>();
        private List<Data.Net.FindTreasureLog> m_personalRuneLogList = new List<Data.Net.FindTreasureLog>();
        private List<Data.Net.FindTreasureGrid> m_WarehouseItemList = new List<Data.Net.FindTreasureGrid>();
        private int m_iWarehouseItemNum;
        private bool m_isShowAlert = false;
        /// <summary>
        /// Both log flags start true, so the logs count as stale until a list has been stored.
        /// </summary>
        private bool m_isRefreshPersonalLog = true;
        private bool m_isRefreshPersonalRuneLog = true;
        public FindTreasureModel()
        {
        }

        /// <summary>
        /// 是否已初始化
        /// </summary>
        public bool V_bInit
        {
            get { return m_bInit; }
            set { m_bInit = value; }
        }

        /// <summary>
        /// 探宝积分
        /// </summary>
        public int V_iScore
        {
            get {  return m_iScore;}
        }

        public int V_iCount
        {
            get { return m_iCount; }
        }

        /// <summary>
        /// 本次获得积分
        /// </summary>
        public int V_iGetScore
        {
            get {  return m_iGetScore; }
        }

        /// <summary>
        /// 打开道具面板
        /// </summary>
        public bool V_bOpenProps
        {
            get { return m_bOpenProps; }
            set { m_bOpenProps = value; }
        }

        /// <summary>
        /// 打开探宝结果面板
        /// </summary>
        public bool V_bFindTreasure
        {
            get {  return m_bFindTreasure; }
            set { m_bFindTreasure = value; }
        }

        /// <summary>
        /// 探宝结果
        /// </summary>
        public List<Data.Net.ItemInfo> V_FindTreasureItemList
        {
            get { return m_FindTreasureItemList; }
        }

        /// <summary>
        /// 探宝日志
        /// </summary>
        public List<Data.Net.FindTreasureLog> V_logList
        {
            get { return m_logList; }
        }

        public List<Data.Net.FindTreasureLog> V_personalLogList
        {
            get { return m_personalLogList; }
        }

        public List<Data.Net.FindTreasureLog> V_personaRunelLogList
        {
            get { return m_personalRuneLogList; }
        }

        public List<Data.Net.FindTreasureGrid> V_WarehouseItemList
        {
            get {  return m_WarehouseItemList; }
        }

        public bool V_isShowAlert
        {
            get { return m_isShowAlert; }
            set { m_isShowAlert = value; }
        }

        public int V_WarehouseItemNum
        {
            get
            {
                // The value is read from global config once and cached; while the stored value is
                // 0 or less it is read again on every get.
                if (m_iWarehouseItemNum <= 0)
                {
                    // 仓库容量
                    CGlobal data_global = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(655);
                    m_iWarehouseItemNum = data_global.q_int_value;
                }
                return m_iWarehouseItemNum;
            }
        }

        // 是否需要刷新个人探宝日志
        public bool V_IsRefreshPersonalLog
        {
            get { return m_isRefreshPersonalLog; }
        }
        public bool V_IsRefreshPersonalRuneLog
        {
            get { return m_isRefreshPersonalRuneLog; }
        }

       /// <summary>
       /// 刷新积分
       /// </summary>
       /// <param name="score"></param>
        public void F_UpdateScore(int score)
        {
            m_iScore = score;
            Refresh(EM_FindTreasureEventType.ScoreChange);
        }

        /// <summary>
        /// 刷新次数
        /// </summary>
        /// <param name="count"></param>
        public void F_UpdateCount(int count)
        {
            m_iCount = count;
            Refresh(EM_FindTreasureEventType.CountChange);
        }

        /// <summary>
        /// 刷新探宝结果
        /// </summary>
        public void F_FindTreasureResult(List<Data.Net.ItemInfo> storageItems, List<Data.Net.ItemInfo> mailItems, int iGetScore)
        {
            // The result list is reused: storage items are added first and mail items after them.
            m_FindTreasureItemList.Clear();
            for (int i = 0; i < storageItems.Count; i++)
            {
                m_FindTreasureItemList.Add(storageItems[i]);
            }
            for (int i = 0; i < mailItems.Count; i++)
            {
                m_FindTreasureItemList.Add(mailItems[i]);
            }
            m_iGetScore = iGetScore;
            // Only the personal log is marked stale here; the rune log flag is left as it is.
            m_isRefreshPersonalLog = true;
            Refresh(EM_FindTreasureEventType.FindTreasureResult);
        }

        /// <summary>
        /// 刷新兑换结果
        /// </summary>
        public void F_ExchangeResult()
        {
            Refresh(EM_FindTreasureEventType.ExchangeResult);
        }

        /// <summary>
        /// 更新日志
        /// </summary>
        /// <param name="logList"></param>
        public void F_Updatelogs(List<Data.Net.FindTreasureLog> logList)
        {
            m_logList = logList;
            Refresh(EM_FindTreasureEventType.LogChange);
        }

        public void F_UpdatePersonalLogs(List<Data.Net.FindTreasureLog> logList)
        {
            // Reverse works in place on the caller's list before it is stored, so the caller sees
            // the reversed order as well.
            logList.Reverse();
            m_personalLogList = logList;
            Refresh(EM_FindTreasureEventType.PersonalLogChange);
            // The flag is cleared after Refresh, so handlers of PersonalLogChange still see it as
            // true.
            m_isRefreshPersonalLog = false;
        }
        public void F_UpdatePersonalRuneLogs(List<Data.Net.FindTreasureLog> logList)
        {
            logList.Reverse();
            m_personalRuneLogList = logList;
            // Rune logs raise the same PersonalLogChange event as personal logs, with no argument
            // to tell them apart.
            Refresh(EM_FindTreasureEventType.PersonalLogChange);
            m_isRefreshPersonalRuneLog = false;
        }
        /// <summary>
        /// 初始化仓库数据
        /// </summary>
        /// <param name="grids"></param>
        public void F_InitWarehouseItem(List<Data.Net.FindTreasureGrid> grids)
        {
            // Stores the caller's list itself, which F_RemoveWarehouseItem and F_AddWarehouseItem
            // then edit in place.
            m_WarehouseItemList = grids;
            Refresh(EM_FindTreasureEventType.WarehouseItemChange);
        }

        /// <summary>
        /// 删除仓库物品
        /// </summary>
        /// <param name="idxs"></param>
        public void F_RemoveWarehouseItem(List<int> idxs)
        {
            // For each requested idx, removes the first grid with that idx; an idx not found is
            // ignored, and break ends the scan at the first match, so a duplicated idx in the
            // warehouse loses only one grid per request.
            for (int i = 0; i < idxs.Count; i++)
            {
                for (int j = 0; j < m_WarehouseItemList.Count; j++)
                {
                    if (m_WarehouseItemList[j].idx == idxs[i])
                    {
                        m_WarehouseItemList.RemoveAt(j);
                        break;
                    }
                }
            }
            Refresh(EM_FindTreasureEventType.WarehouseItemChange);
        }

        /// <summary>
        /// 添加仓库物品
        /// </summary>
        /// <param name="grids"></param>
        public void F_AddWarehouseItem(List<Data.Net.FindTreasureGrid> grids)
        {
            // Exactly one grid passes false as the last argument; any other count, including zero,
            // passes true.
            if (grids.Count == 1)
            {
                VersionManager.AddImportantEvent(ImportantEvent.FindTreasure, true, false);
            }
            else
            {
                VersionManager.AddImportantEvent(ImportantEvent.FindTreasure, true, true);
            }
            
            for (int i = 0; i < grids.Count; i++)
            {
                // New grids are appended with no check for an idx already present.
                m_WarehouseItemList.Add(grids[i]);
            }

            Refresh(EM_FindTreasureEventType.WarehouseItemChange);
        }

        /// <summary>
        /// 释放数据
        /// </summary>
        public void F_Release()
        {
            // The alert flag and the cached warehouse capacity are left as they are. The refresh
            // flags are set again. Clear also empties any list that was passed in by reference.
            m_bInit = false;
            m_isRefreshPersonalLog = true;
            m_isRefreshPersonalRuneLog = true;
            m_bOpenProps = false;
            m_bFindTreasure = false;
            m_iScore = 0;
            m_iGetScore = 0;
            m_FindTreasureItemList.Clear();
            m_personalLogList.Clear();
            m_personalRuneLogList.Clear();
            m_logList.Clear();
            m_WarehouseItemList.Clear();
            m_iCount = 0;
        }
    }
}

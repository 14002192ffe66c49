/*
 * Lists boss drop log entries from MonsterBossMgr's V_DropListLogs as rows in an NGUI grid and
 * reuses the row views. Each time the panel is enabled, it registers itself with the
 * WinMonsterBoss window when that window is found. Start builds the list once. OnRefreshBossLogs
 * hides every pooled row, then refreshes and shows the rows in index order. It instantiates new
 * rows only past the pool size and repositions the grid at the end.
 */
using UnityEngine;
using MU.Scence.Battle;
using System.Collections.Generic;
using MU.Define;
using Core.Panel;
using MU;

namespace MU
{
    namespace UI
    {
        namespace Boss
        {
            public class PanelBossDropLogs : BaseTabPanel
            {
                [SerializeField]
                UIGrid                  m_Grid;
                [SerializeField]
                GameObject              m_LogItemPrefab1;
                [SerializeField]
                GameObject              m_LogItemPrefab2;

                /// <summary>
                /// Rows created so far, in log index order. The pool only grows, so rows beyond the
                /// current log count are hidden rather than destroyed.
                /// </summary>
                List<BossDropLogItemView>   m_DropItemList = new List<BossDropLogItemView>();

                void Start()
                {
                    OnRefreshBossLogs();
                }

                void OnEnable()
                {
                    WinMonsterBoss win = (WinMonsterBoss)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinMonsterBoss);
                    if (null != win)
                    {
                        win.F_SetDropLogsWin(this);
                    }
                }

                void CreateDropItemView(int idx, CBossDropInfo info)
                {
                    // Even indexes use the first prefab and odd ones the second, so rows
                    // alternate. For example, idx 3 picks m_LogItemPrefab2. A row is reused at the
                    // same index, so it keeps the right parity.
                    GameObject go = (idx % 2 == 0) ? m_LogItemPrefab1 : m_LogItemPrefab2;
                    GameObject insgo = GameObject.Instantiate(go);
                    if (null != insgo)
                    {
                        insgo.SetActive(true);
                        // The row is parented first and then given unit scale and zero position in
                        // the grid's space. Reposition places it later.
                        insgo.transform.parent = m_Grid.transform;
                        insgo.transform.localScale = Vector3.one;
                        insgo.transform.localPosition = Vector3.zero;
                        BossDropLogItemView logItem = insgo.GetComponent<BossDropLogItemView>();
                        if (null != logItem)
                        {
                            logItem.F_Refresh(info);
                            // Only instances that have the component join the pool. Only pooled
                            // rows are hidden or reused later.
                            m_DropItemList.Add(logItem);
                        }
                    }
                }

                void HideAllLogItems()
                {
                    BossDropLogItemView item = null;
                    for (int i = 0; i < m_DropItemList.Count; ++i)
                    {
                        item = m_DropItemList[i];
                        item.gameObject.SetActive(false);
                    }
                }

                public void OnRefreshBossLogs()
                { 
                    List<CBossDropInfo>    infolist = MonsterBossMgr.GetInstance().V_DropListLogs;
                    HideAllLogItems();
                    // The pool size is read before any new rows are created. For example, with 3
                    // pooled rows and 5 logs, rows 0–2 are refreshed and shown, and rows 3 and 4
                    // are instantiated. With 2 logs, row 2 stays hidden.
                    int count = m_DropItemList.Count;
                    for (int i = 0; i < infolist.Count; ++i)
                    {
                        CBossDropInfo info = infolist[i];
                        if (i < count)
                        {
                            m_DropItemList[i].F_Refresh(info);
                            m_DropItemList[i].gameObject.SetActive(true);
                        }
                        else {
                            CreateDropItemView(i, info);
                        }
                    }
                    // This runs once, after all rows have their final active state, so the grid
                    // lays out the finished list.
                    m_Grid.Reposition();
                }
            }
        }
    }
}

/*
 * Shows the second boss drop log, MonsterBossMgr's V_DropListLogs2, as pooled rows in an NGUI
 * grid. On enable, it hands itself to the WinServermap window through F_SetDropLogsWin2 when that
 * window exists. Start fills the rows once. OnRefreshBossLogs hides all pooled rows, reuses them
 * by index for the current entries, and instantiates rows only for indexes past the pool. It then
 * repositions the grid.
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
            public class PanelBossDropLogs2 : BaseTabPanel
            {
                [SerializeField]
                UIGrid                  m_Grid;
                [SerializeField]
                GameObject              m_LogItemPrefab1;
                [SerializeField]
                GameObject              m_LogItemPrefab2;

                /// <summary>
                /// The pool of created rows, kept in log order. Extra rows are hidden and never
                /// removed.
                /// </summary>
                List<BossDropLogItemView>   m_DropItemList = new List<BossDropLogItemView>();

                void Start()
                {
                    OnRefreshBossLogs();
                }

                void OnEnable()
                {
                    WinServermap win = (WinServermap)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinServermap);
                    if (null != win)
                    {
                        win.F_SetDropLogsWin2(this);
                    }
                }

                void CreateDropItemView(int idx, CBossDropInfo info)
                {
                    // The row style alternates by index parity. For example, idx 0 uses
                    // m_LogItemPrefab1 and idx 1 uses m_LogItemPrefab2.
                    GameObject go = (idx % 2 == 0) ? m_LogItemPrefab1 : m_LogItemPrefab2;
                    GameObject insgo = GameObject.Instantiate(go);
                    if (null != insgo)
                    {
                        insgo.SetActive(true);
                        // The new instance is attached under the grid with its local transform
                        // reset, so the grid's layout decides its final place.
                        insgo.transform.parent = m_Grid.transform;
                        insgo.transform.localScale = Vector3.one;
                        insgo.transform.localPosition = Vector3.zero;
                        BossDropLogItemView logItem = insgo.GetComponent<BossDropLogItemView>();
                        if (null != logItem)
                        {
                            logItem.F_Refresh(info);
                            // A row enters the pool only if it has a BossDropLogItemView, and only
                            // pooled rows are managed by later refreshes.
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
                    List<CBossDropInfo>    infolist = MonsterBossMgr.GetInstance().V_DropListLogs2;
                    HideAllLogItems();
                    // The count is taken before the loop adds rows. For example, with 2 pooled
                    // rows and 4 entries, indexes 2 and 3 are created. With 1 entry, row 1 stays
                    // hidden.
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
                    // The grid is laid out after the whole list is updated.
                    m_Grid.Reposition();
                }
            }
        }
    }
}

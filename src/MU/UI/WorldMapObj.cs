using System.Collections.Generic;
using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// One region slot of the world map (added by PanelWorldMap to each child of its map parent).
    /// It shows the region's map name, is locked until every unlock condition of its transfer is
    /// met (BattleMgr.V_PartDic, as MapCondition shows them), centres the map on itself when the
    /// player stands in its map, and on a click either moves the player there (unlocked) or shows
    /// the unlock conditions (locked).
    /// </summary>
    public class WorldMapObj : BaseMonoBehaviour
    {
        public PanelWorldMap V_WorldMap;

        private CTransfer m_Transfer;
        private UILabel m_NameLabel;
        private GameObject m_Lock;
        private GameObject m_Choose;
        private bool m_IsUnlock;

        public CTransfer V_Transfer
        {
            get { return m_Transfer; }
        }

        public bool V_IsUnlock
        {
            get { return m_IsUnlock; }
        }

        /// <summary>
        /// Finds the slot's parts: its name label, and the children named "lock" and "choose".
        /// </summary>
        public void F_Init()
        {
            m_NameLabel = GetComponentInChildren<UILabel>(true);
            Transform t = transform.Find("lock");
            m_Lock = t != null ? t.gameObject : null;
            t = transform.Find("choose");
            m_Choose = t != null ? t.gameObject : null;
            F_ClearChoose();
        }

        public void F_MsgIn(CTransfer pTransfer)
        {
            m_Transfer = pTransfer;
            if (m_NameLabel != null)
            {
                m_NameLabel.text = pTransfer.q_map_name;
            }
            m_IsUnlock = IsUnlock(pTransfer);
            if (m_Lock != null)
            {
                m_Lock.SetActive(!m_IsUnlock);
            }
            if (V_WorldMap != null && transform.childCount > 0 && SceneMgr.GetInstance().V_CurrentMapId == pTransfer.q_tran_to_map)
            {
                V_WorldMap.F_CenterMap(transform);
            }
        }

        /// <summary>
        /// A region is open when each of its unlock conditions is recorded as done for its
        /// transfer id; a region without conditions is always open.
        /// </summary>
        private static bool IsUnlock(CTransfer pTransfer)
        {
            if (string.IsNullOrEmpty(pTransfer.q_unlock_condition))
            {
                return true;
            }
            Dictionary<int, List<int>> done = BattleMgr.GetInstance().V_PartDic;
            List<int> doneList;
            if (done == null || !done.TryGetValue(pTransfer.q_tran_id, out doneList))
            {
                return false;
            }
            string[] conditions = pTransfer.q_unlock_condition.Split(';');
            for (int i = 0; i < conditions.Length; i++)
            {
                int id;
                if (int.TryParse(conditions[i], out id) && !doneList.Contains(id))
                {
                    return false;
                }
            }
            return true;
        }

        public void F_ClearChoose()
        {
            if (m_Choose != null)
            {
                m_Choose.SetActive(false);
            }
        }

        private void OnClick()
        {
            if (m_Transfer == null || V_WorldMap == null)
            {
                return;
            }
            V_WorldMap.F_Choose(m_Transfer);
            if (m_Choose != null)
            {
                m_Choose.SetActive(true);
            }
            if (m_IsUnlock)
            {
                V_WorldMap.F_ShowTip(m_Transfer, false);
                TransportMgr.GetInstance().F_ReqTransToMap(m_Transfer.q_tran_to_map, Vector3.zero);
                UIManager.GetInstance().F_CloseWin(EM_WinType.WinMapUI);
            }
            else
            {
                V_WorldMap.F_ShowTip(m_Transfer, true);
            }
        }
    }
}

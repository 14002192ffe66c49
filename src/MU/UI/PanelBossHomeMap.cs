using System.Collections.Generic;
using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// The boss-home map tab of WinBossHomeMapUI: the map shown (name), a marker per team member
    /// placed by grid position on the map picture, and one line per boss of the home with its
    /// name and alive/revive state. It registers itself with the window when shown.
    /// </summary>
    public class PanelBossHomeMap : BaseTabPanel
    {
        [SerializeField]
        private UILabel m_MapNameLabel;
        [SerializeField]
        private UIWidget m_MapArea;
        [SerializeField]
        private GameObject m_MemberTemplate;
        [SerializeField]
        private UIGrid m_BossGrid;
        [SerializeField]
        private GameObject m_BossTemplate;

        private int m_MapId;
        private int m_CurLightTransId = -1;
        private Dictionary<long, GameObject> m_Members = new Dictionary<long, GameObject>();

        /// <summary>
        /// The transfer point shown highlighted (-1: none).
        /// </summary>
        public int V_CurLightTransId
        {
            get { return m_CurLightTransId; }
            set { m_CurLightTransId = value; }
        }

        public int V_MapId
        {
            get { return m_MapId; }
        }

        private void OnEnable()
        {
            WinBossHomeMapUI win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinBossHomeMapUI) as WinBossHomeMapUI;
            if (win != null)
            {
                win.V_PanelMap = this;
            }
        }

        public void F_SetShowMapId(int pMapId)
        {
            m_MapId = pMapId;
            m_MapNameLabel.text = DBMgr.GetInstance().V_MapConfigDB.F_GetMapNameById(pMapId);
        }

        /// <summary>
        /// Grid position (pX, pY) of the shown map to a local position on the map picture.
        /// </summary>
        private Vector3 GridToLocal(int pX, int pY)
        {
            CMap map = DBMgr.GetInstance().V_MapConfigDB.F_GetMapInfo(m_MapId);
            if (map == null || map.q_map_width <= 0 || map.q_map_height <= 0 || m_MapArea == null)
            {
                return Vector3.zero;
            }
            float x = (pX / (float)map.q_map_width - 0.5f) * m_MapArea.width;
            float y = (pY / (float)map.q_map_height - 0.5f) * m_MapArea.height;
            return new Vector3(x, y, 0f);
        }

        /// <summary>
        /// Moves the marker of member pId to (pX, pY), adding it when new; pDelete removes it.
        /// </summary>
        public void RefreshrPos(long pId, int pX, int pY, bool pDelete)
        {
            GameObject marker;
            m_Members.TryGetValue(pId, out marker);
            if (pDelete)
            {
                if (marker != null)
                {
                    Destroy(marker);
                }
                m_Members.Remove(pId);
                return;
            }
            if (marker == null)
            {
                marker = NGUITools.AddChild(m_MapArea.gameObject, m_MemberTemplate);
                marker.name = "member" + pId;
                marker.SetActive(true);
                m_Members[pId] = marker;
            }
            marker.transform.localPosition = GridToLocal(pX, pY);
        }

        /// <summary>
        /// Shows exactly the members of the list that are on the shown map.
        /// </summary>
        public void ShowPos(List<TeamMemberInfo> pListMember)
        {
            List<long> keep = new List<long>();
            for (int i = 0; i < pListMember.Count; i++)
            {
                TeamMemberInfo info = pListMember[i];
                if (info.membermapid == m_MapId)
                {
                    RefreshrPos(info.memberid, info.mx, info.my, false);
                    keep.Add(info.memberid);
                }
            }
            List<long> ids = new List<long>(m_Members.Keys);
            for (int i = 0; i < ids.Count; i++)
            {
                if (!keep.Contains(ids[i]))
                {
                    RefreshrPos(ids[i], 0, 0, true);
                }
            }
        }

        /// <summary>
        /// One line per boss: its name, and "alive" or the time it revives.
        /// </summary>
        public void RefreshBossHomeInfor(List<BHPanelBean> pBeans)
        {
            Transform parent = m_BossGrid.transform;
            for (int i = parent.childCount - 1; i >= 0; i--)
            {
                GameObject child = parent.GetChild(i).gameObject;
                if (child != m_BossTemplate)
                {
                    Destroy(child);
                }
            }
            m_BossTemplate.SetActive(false);
            for (int i = 0; i < pBeans.Count; i++)
            {
                BHPanelBean bean = pBeans[i];
                GameObject line = NGUITools.AddChild(m_BossGrid.gameObject, m_BossTemplate);
                line.name = "boss" + bean.modelId;
                line.SetActive(true);
                UILabel label = line.GetComponentInChildren<UILabel>(true);
                if (label != null)
                {
                    CMonster monster = DBMgr.GetInstance().V_MapConfigDB.F_GetMonsterById(bean.modelId);
                    string name = monster != null ? monster.q_name : bean.modelId.ToString();
                    label.text = bean.dead == 1
                        ? name + " " + MU.Common.Util.RoudTiemTextForSecs(bean.reviveTime)
                        : name;
                }
            }
            m_BossGrid.Reposition();
        }
    }
}

/*
 * Builds one tab per key of the server dictionary and, for the chosen key, one entry per server,
 * reusing pooled copies of the two templates. F_RefreshGroups lays out the tabs and picks the
 * group to open; F_OnSelectGroup stores that group in the shared model, fills the server entries
 * and sets each visible tab on or off by matching its position to the dictionary's key order. Both
 * rely on the tabs being filled in that same key order.
 */
using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Scence.GameLogin;
using MU.Scence.GameLogin.Model;

namespace UI.Login
{
    /// <summary>
    /// 选择服务器界面 (Login/WinSelectServer): one tab a server group (logged-in, recommended, then
    /// each groupNo), the servers of the chosen group as ServerItemViews; a click on a server makes
    /// it current and closes the window (ServerItemView.OnClick).
    /// </summary>
    public class WinSelectSever : BaseWindow
    {
        [SerializeField]
        private UIGrid m_TogGrid;
        [SerializeField]
        private SelectServerTogView m_TogTemplate;
        [SerializeField]
        private UIGrid m_ServerGrid;
        [SerializeField]
        private ServerItemView m_ServerTemplate;
        [SerializeField]
        private UIButton m_BtnClose;

        /// <summary>
        /// Pools that only grow: copies past the current count are hidden, not destroyed, and shown
        /// again when needed.
        /// </summary>
        private List<SelectServerTogView> m_TogList = new List<SelectServerTogView>();
        private List<ServerItemView> m_ServerList = new List<ServerItemView>();

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinSelectSever;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        protected override void Start()
        {
            base.Start();
            // The templates stay hidden so only their copies appear in the grids.
            m_TogTemplate.gameObject.SetActive(false);
            m_ServerTemplate.gameObject.SetActive(false);
            EventDelegate.Add(m_BtnClose.onClick, delegate { UIManager.GetInstance().F_CloseWin(EM_WinType.WinSelectSever); });
            F_RefreshGroups();
        }

        /// <summary>
        /// 刷新分组；默认打开当前服务器所在组
        /// </summary>
        public void F_RefreshGroups()
        {
            SelectServerModel model = SelectServerMgr.GetInstance().V_SelectServerMode;
            if (model.V_ServerList == null)
            {
                return;
            }
            Dictionary<string, List<ServerItem>> dic = model.V_ServerList.F_GetServerDic();
            string selGroup = null;
            int idx = 0;
            foreach (KeyValuePair<string, List<ServerItem>> pair in dic)
            {
                SelectServerTogView tog = GetTog(idx++);
                tog.F_Fresh(pair.Key, F_OnSelectGroup);
                // The first key is taken by default and replaced by the key equal to V_CurSelGrop;
                // with keys A, B, C and B stored, B opens, and with no match A does.
                if (selGroup == null || pair.Key == model.V_CurSelGrop)
                {
                    selGroup = pair.Key;
                }
            }
            // Hides tabs left over from a refresh that had more groups.
            for (int i = idx; i < m_TogList.Count; i++)
            {
                m_TogList[i].gameObject.SetActive(false);
            }
            m_TogGrid.Reposition();
            if (selGroup != null)
            {
                F_OnSelectGroup(selGroup);
            }
        }

        /// <summary>
        /// 显示某组的服务器 (from F_RefreshGroups, or a tab's toggle turning on)
        /// </summary>
        public void F_OnSelectGroup(string pGroup)
        {
            // A tab's toggle (SelectServerTogView.F_OnSelect on its onChange) also reports turning off.
            if (UIToggle.current != null && !UIToggle.current.value)
            {
                return;
            }
            SelectServerModel model = SelectServerMgr.GetInstance().V_SelectServerMode;
            // Stored so the next refresh opens this group again.
            model.V_CurSelGrop = pGroup;
            List<ServerItem> items;
            if (!model.V_ServerList.F_GetServerDic().TryGetValue(pGroup, out items))
            {
                // An unknown group shows no servers: every pooled entry is hidden below.
                items = new List<ServerItem>();
            }
            for (int i = 0; i < items.Count; i++)
            {
                GetServerItem(i).F_Fresh(items[i]);
            }
            for (int i = items.Count; i < m_ServerList.Count; i++)
            {
                m_ServerList[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < m_TogList.Count; i++)
            {
                if (m_TogList[i].gameObject.activeSelf)
                {
                    // Tab i is on only when the i-th key of the dictionary is pGroup.
                    m_TogList[i].Set(i < m_TogList.Count && IsGroup(i, pGroup));
                }
            }
            m_ServerGrid.Reposition();
        }

        private bool IsGroup(int pIdx, string pGroup)
        {
            int i = 0;
            // Walks the keys from the start on each call; an index past the last key gives false.
            foreach (string key in SelectServerMgr.GetInstance().V_SelectServerMode.V_ServerList.F_GetServerDic().Keys)
            {
                if (i++ == pIdx)
                {
                    return key == pGroup;
                }
            }
            return false;
        }

        private SelectServerTogView GetTog(int pIdx)
        {
            // Creates copies until the index exists, named by position such as tog0 and tog1, then
            // shows the one asked for even if it was hidden.
            while (m_TogList.Count <= pIdx)
            {
                GameObject go = Instantiate(m_TogTemplate.gameObject, m_TogGrid.transform);
                go.name = "tog" + m_TogList.Count;
                m_TogList.Add(go.GetComponent<SelectServerTogView>());
            }
            m_TogList[pIdx].gameObject.SetActive(true);
            return m_TogList[pIdx];
        }

        private ServerItemView GetServerItem(int pIdx)
        {
            // Same growth as GetTog, with names like server0 and server1.
            while (m_ServerList.Count <= pIdx)
            {
                GameObject go = Instantiate(m_ServerTemplate.gameObject, m_ServerGrid.transform);
                go.name = "server" + m_ServerList.Count;
                m_ServerList.Add(go.GetComponent<ServerItemView>());
            }
            m_ServerList[pIdx].gameObject.SetActive(true);
            return m_ServerList[pIdx];
        }
    }
}

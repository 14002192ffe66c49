/*
 * Shows the list of players who can be recalled. The window asks the server for the list in Awake,
 * before Start runs. F_Refresh then builds one RecallPlayerItem row per entry in the list it is
 * given and lays them out in the grid, or shows the empty mark when the list has no entries.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Define;
using MU.Data.Net;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.Common;

namespace MU.UI.reward
{
    public class WinRecallPlayerList : Core.Panel.BaseWindow
    {
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private GameObject m_ItemPrefab;
        [SerializeField]
        private GameObject m_NoneMark;

        protected override void Awake()
        {
            base.Awake();
            // The request goes out as soon as the window object wakes, so the reply can arrive
            // while the window is still opening.
            ActivityMgr.GetInstance().V_NetLogic.F_ReqRecallPlayerList();
        }
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinRecallPlayerList;
        }
        protected override void Start()
        {
            base.Start();

        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        public void F_Refresh(List<PlayerInfoForLoginCall> lst)
        {
            // An empty list only shows the empty mark and leaves the grid untouched.
            if (lst.Count < 1)
            {
                m_NoneMark.SetActive(true);
                return;
            }
            for (int i = 0; i < lst.Count; ++i )
            {
                // A new row is created for every entry; rows from an earlier call are not reused.
                GameObject go = GameObject.Instantiate(m_ItemPrefab);
                if (null != go)
                {
                    go.SetActive(true);
                    go.transform.parent = m_Grid.transform;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    RecallPlayerItem item = go.GetComponent<RecallPlayerItem>();
                    if (null != item)
                    {
                        // The index is passed so each row can alternate its background by even and
                        // odd position.
                        item.F_Refresh(lst[i], i);
                    }
                }
            }
            // Runs once after all rows are parented, so they are laid out in list order.
            m_Grid.Reposition();
        }
    }
}

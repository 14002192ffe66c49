/*
 * Window that lists recall codes. On Awake it requests the list from the activity net logic, and
 * F_Refresh later builds one row per entry from a prefab under the grid. Each row gets this window
 * as its parent. A code picked from a row reaches the PanelThanksOldFriends registered with
 * F_SetCallbackPanel through F_SetRecallCode.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.activity
{
    public class WinRecallCodeList : Core.Panel.BaseWindow
    {
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private GameObject m_ItemPrefab;
        [SerializeField]
        private GameObject m_NoneMark;

        private PanelThanksOldFriends m_CallbackPanel;

        public WinRecallCodeList()
        {
        }

        protected override void Awake()
        {
            base.Awake();

            // The request is only sent here; the rows appear when F_Refresh is called with the
            // reply.
            Scence.Battle.ActivityMgr.GetInstance().V_NetLogic.F_ReqRecallCodeList();
        }

        public override Define.EM_WinType F_GetWinType()
        {
            return Define.EM_WinType.WinRecallCodeList;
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

        public void F_SetCallbackPanel(PanelThanksOldFriends panel)
        {
            m_CallbackPanel = panel;
        }

        public void F_Refresh(List<Data.Net.PlayerInfoForLoginCall> lst)
        {
            // An empty list only shows the none mark; rows are appended on each call and never
            // cleared here.
            if (lst.Count < 1)
            {
                m_NoneMark.SetActive(true);
                return;
            }
            for (int i = 0; i < lst.Count; ++i)
            {
                GameObject item = Instantiate(m_ItemPrefab);
                if (null != item)
                {
                    item.SetActive(true);
                    item.transform.parent = m_Grid.transform;
                    item.transform.localPosition = Vector3.zero;
                    item.transform.localScale = Vector3.one;
                    RecallCodeItem info = item.GetComponent<RecallCodeItem>();
                    if (null != info)
                    {
                        info.F_SetParent(this);
                        info.F_Refresh(lst[i]);
                    }
                }
            }
            // Lays out the newly parented rows, which were all placed at the local origin above.
            m_Grid.Reposition();
        }

        public void F_SetRecallCode(string code)
        {
            // With no panel registered, the selected code is dropped.
            if (null != m_CallbackPanel)
            {
                m_CallbackPanel.F_SetCode(code);
            }
        }
    }
}

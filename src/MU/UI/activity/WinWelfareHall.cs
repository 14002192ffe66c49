/*
 * Lists the welfare hall entries and keeps a senior/normal claim toggle that every row reads.
 * Start binds the welfare model's info and reward events to Refresh, and requests the info. It
 * also re-requests the info on each player level change, restores the saved toggle, and draws from
 * the current model data. Refresh sorts the entries and fills pooled rows. A row whose F_Init
 * fails is hidden. Toggle changes are saved to the model, and the rewards of the visible rows are
 * redrawn.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;
using Core.MVC;
using MU.UI.Base;
using MU.Scence.Battle;
using MU.Manager;
using MU.Data.Config;
using MU.Scence.Battle.Model;
using MU.Data.Net;
using System;
using System.Collections.Generic;
namespace MU.UI.activity
{
    public class WinWelfareHall : BaseWindow
    {
        const int MAX_ITEM_COUNT = 7;

        [SerializeField]
        private UIButton m_TipBtn;

        [SerializeField]
        private UIScrollView m_ScrollView;

        [SerializeField]
        private UITable m_UITable;

        [SerializeField]
        private UIToggle m_SeniorToggle;

        [SerializeField]
        private UIToggle m_NormalToggle;

        [SerializeField]
        private GameObject m_ItemTemplate;

        /// <summary>
        /// OnToggleValueChanged compares the toggle name against this; any other name counts as
        /// normal.
        /// </summary>
        string m_seniorToggleName = "senior";
        bool m_isSenior = true;

        List<WelfareHallItem> m_WelfareHallItemList = new List<WelfareHallItem>();
        List<GameObject> m_WelfareHallItemObjectList = new List<GameObject>();
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinWelfareHall;
        }
        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }
        protected override void Start()
        {
            base.Start();
            WelfareHallModel model = WelfareHallMgr.GetInstance().V_Model;
            Init(model);
            EventDelegate.Add(m_TipBtn.onClick, OnClickTipBtn);
            BindModel(EM_WelfareHall.WelfareHallInfo, Refresh);
            BindModel(EM_WelfareHall.WelfareHallRewardInfo, Refresh);
            WelfareHallMgr.GetInstance().V_NetLogic.F_ReqWelfareHallInfo();
            EventMgr.GetInstance().AddEventHandler(EM_PlayerEvent.LevelChange.ToString(), OnLevelChanged);
            m_ItemTemplate.SetActive(false);
            // The last choice is restored from the model, and setting the toggle value may fire
            // OnToggleValueChanged.
            m_isSenior = model.V_IsSeniorSelected;
            if (m_isSenior)
            {
                m_SeniorToggle.value = true;
            }
            else
            {
                m_NormalToggle.value = true;
            }
            // Draws right away from whatever the model already holds, before the requested info
            // arrives.
            Refresh(new object[0]);
        }
        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
            // Removes the level-change handler added in Start, so a closed window does not keep
            // requesting info.
            EventMgr.GetInstance().RemoveEventHandler(EM_PlayerEvent.LevelChange.ToString(), OnLevelChanged);
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        private void Refresh(params object[] arg1)
        {
            WelfareHallModel item = _bindModel as WelfareHallModel;
            List<WelfareHallBean> info = null;
            if (item != null)
            {
                info = item.V_WelfareHallInfo;
            }
            // With no model or no info list, every pooled row is destroyed, not just hidden.
            if (info == null)
            {
                ClearTable();
                return;
            }
            info.Sort(SortList);
            RefreshInfoItem(info);

        }
        /// <summary>
        /// Rows are taken from the pool by list position. m_WelfareHallItemList holds only the rows
        /// that initialized, so only those are redrawn on toggle change.
        /// </summary>
        private void RefreshInfoItem(List<WelfareHallBean> info)
        {
            m_WelfareHallItemList.Clear();
            int lenObj = m_WelfareHallItemObjectList.Count;
            int activeCount = 0;
            for (int j = 0; j < info.Count; j++)
            {
                GameObject go = null;
                if (j < lenObj)
                {
                    go = m_WelfareHallItemObjectList[j];
                }
                else
                {
                    go = Instantiate(m_ItemTemplate);
                    go.transform.parent = m_UITable.transform;
                    go.transform.position = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    m_WelfareHallItemObjectList.Add(go);
                }

                WelfareHallItem item = go.GetComponent<WelfareHallItem>();
                if (item == null)
                    item = go.gameObject.AddComponent<WelfareHallItem>();
                // Hidden rows are not counted in the index. For example, if the row at j=1 fails,
                // the row at j=2 gets index 1 and takes the striped background that row 1 would
                // have had.
                bool isActive = item.F_Init(this,info[j], j - activeCount);
                if (isActive)
                {
                    m_WelfareHallItemList.Add(item);
                    go.SetActive(true);
                }
                else
                {
                    activeCount++;
                    go.SetActive(false);
                }
            }
            for (int j = info.Count; j < m_WelfareHallItemObjectList.Count; j++)
            {
                m_WelfareHallItemObjectList[j].SetActive(false);
            }

            m_ScrollView.ResetPosition();
            m_UITable.repositionNow = true;
        }
        private void ClearTable()
        {
            for (int i = 0; i < m_WelfareHallItemObjectList.Count; i++)
                Destroy(m_WelfareHallItemObjectList[i]);
            m_WelfareHallItemObjectList.Clear();
            m_WelfareHallItemList.Clear();
            m_UITable.Reposition();
            m_ScrollView.ResetPosition();
        }
        /// <summary>
        /// Sorts activate from high to low, then state, isNew and type from low to high.
        /// </summary>
        int SortList(WelfareHallBean w1, WelfareHallBean w2)
        {
            if (w1.activate.CompareTo(w2.activate)!= 0)
            {
                return -w1.activate.CompareTo(w2.activate);
            }
            if(w1.state.CompareTo(w2.state)!=0){
                return w1.state.CompareTo(w2.state);
            }
            if (w1.isNew.CompareTo(w2.isNew) != 0)
            {
                return w1.isNew.CompareTo(w2.isNew);
            }
            if (w1.type.CompareTo(w2.type) != 0)
            {
                return w1.type.CompareTo(w2.type);
            }
            return 1;
        }

        public bool F_IsSeniorGainReward()
        {
            return m_isSenior;
        }
        public void OnToggleValueChanged(bool isPress, string name)
        {
            // Only the toggle being switched on is acted on; the release of the other toggle is
            // ignored.
            if (isPress)
            {
               
                m_isSenior = name == m_seniorToggleName;
                WelfareHallModel item = _bindModel as WelfareHallModel;
                // Saved to the model so the next opening restores it in Start.
                item.F_SetToggleType(m_isSenior);
                
                for (int i = 0; i < m_WelfareHallItemList.Count; i++)
                {
                    m_WelfareHallItemList[i].F_RefreshReward();
                }
            }
        }
        private void OnClickTipBtn()
        {
            Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinWelfareHallTip);
        }

        /// <summary>
        /// A new level can move rows into another reward range, so the whole list is requested
        /// again.
        /// </summary>
        private void OnLevelChanged(params object[] arg1)
        {
            WelfareHallMgr.GetInstance().V_NetLogic.F_ReqWelfareHallInfo();
        }

    }
}

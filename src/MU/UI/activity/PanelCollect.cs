/*
 * Shows a tab panel of collect-word entries, one row per config entry, with a countdown label.
 * Start binds the panel to the activity model's CollectWord event, builds the rows and then asks
 * the server for panel data. Each CollectWord notification makes every row refresh itself and
 * recomputes the function's operate tip. Update redraws the remaining time every frame.
 */
using UnityEngine;
using Core.Panel;
using MU.Scence.Battle;
using MU.Manager;
using MU.Common;
using MU.Define;
using MU.Data.Config;
using System.Collections.Generic;

namespace MU.UI.activity
{
    public class PanelCollect : BaseTabPanel
    {
        [SerializeField]
        private CollectListItem m_item;

        [SerializeField]
        private UIGrid m_grid;

        [SerializeField]
        private UILabel m_timeLabel;

        [SerializeField]
        private UIPanel m_scrollPanel;

        /// <summary>
        /// Rows cloned from the m_item template; the panel owns them and destroys them before
        /// rebuilding.
        /// </summary>
        private List<CollectListItem> m_itemList = new List<CollectListItem>();

        protected override void OnDestroy()
        {
            // A new delegate over the same method and target compares equal to the one bound in
            // Start, so this unbinds it.
            UnBindModel(EM_ActivityEvent.CollectWord, new Core.MVC.Notifier.StandardDelegate(onRefresh));
            base.OnDestroy();
        }
        void Start()
        {
            base.Init(ActivityMgr.GetInstance().V_Model);
            BindModel(EM_ActivityEvent.CollectWord, new Core.MVC.Notifier.StandardDelegate(onRefresh));
            createItems();
            ActivityMgr.GetInstance().V_NetLogic.F_ReqCollectWordPanel();
            ActivityMgr.GetInstance().V_Model.V_HasOpenedPanel = true;
        }

        private void createItems()
        {
            var items = DBMgr.GetInstance().V_CollectWordDB.v_dicCollectWordList;

            for (int i = 0; i < m_itemList.Count; i++)
            {
                Destroy(m_itemList[i].gameObject);
            }
            m_itemList.Clear();

            // Dictionary order is not defined, so entries are copied and sorted ascending by key;
            // keys 3, 1, 2 give rows 1, 2, 3.
            List<KeyValuePair<int, CCollectWord>> list = new List<KeyValuePair<int, CCollectWord>>(items);
            list.Sort(delegate(KeyValuePair<int, CCollectWord> d1, KeyValuePair<int, CCollectWord> d2) { return d1.Key.CompareTo(d2.Key); });
            foreach (var Item in list)
            {
                // Each clone is added under the template's parent so the grid lays it out, and it
                // is activated explicitly.
                CollectListItem item = NGUITools.AddChild(m_item.transform.parent.gameObject, m_item.gameObject).GetComponent<CollectListItem>();
                item.gameObject.SetActive(true);
                m_itemList.Add(item);
                item.msgIn(Item.Value);
            }
            m_grid.Reposition();
            m_grid.repositionNow = true;
        }

        void onRefresh(params object[] message)
        {
            bool isCanGetAward = false;

            for (int i = 0; i < m_itemList.Count; i++)
            {
                m_itemList[i].updateInfo();
            }

            for (int i = 0; i < m_itemList.Count; i++)
            {
                // The first two rows never count; with three rows only index 2 can turn the tip
                // on.
                if (i > 1 && m_itemList[i].V_CanExchange)
                {
                    isCanGetAward = true;
                    break;
                }
            }
            // V_CollectWordTime is in milliseconds and server time in seconds, so the tip shows
            // only before the end and when a later row can exchange.
            if (ActivityMgr.GetInstance().V_Model.V_CollectWordTime / 1000 > BattleMgr.V_ServerTime
                && isCanGetAward)
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.CollectWord, true);
            else
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.CollectWord, false);
        }

        void Update()
        {
            int secs = BattleMgr.V_ServerTime;
            int m_countDown = (int)(ActivityMgr.GetInstance().V_Model.V_CollectWordTime / 1000);//服务器过来的时间戳

            // An end of 1000500 ms gives 1000 s; with server time 940 this leaves 60 s.
            int restSec = m_countDown - secs;

            // Once time runs out this call repeats every frame, and the label still shows the
            // non-positive value.
            if (restSec <= 0)
            {
                FunctionOpenMgr.GetInstance().V_Model.F_FilerFunction(EM_FunctionType.CollectWord, true);
            }
            m_timeLabel.text = string.Format(Localization.Get("design_activity_collect_text5"), MU.Common.Util.RoudTiemTextForSecs(restSec));  
        }

        string toZero(int pValue)
        {
            // Pads single digits: 7 gives "07", 12 gives "12".
            if (pValue < 10)
                return "0" + pValue;
            else
                return string.Empty + pValue;
        }
    }
}

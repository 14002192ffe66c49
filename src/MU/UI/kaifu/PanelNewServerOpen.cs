/*
 * Shows the new-server shop page of the kaifu window: shop item views built from the new-open shop
 * config, and a label with the activity's date range and remaining time. Awake requests the shop
 * list and binds NewOpenShopInfo, whose handler runs InitItems. Start runs RefreshData, which
 * retries every second until the activity info is cached and then starts the per-second countdown.
 * The shop list and the info can arrive in either order, so both paths pass the end time to the
 * views. InitItems copies it from m_Data if that is already set, and RefreshData writes it to
 * every view created so far.
 */
using System.Collections.Generic;
using Core.Panel;
using MU.Data.Config;
using MU.Common;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;
using Log = global::Debuger;

namespace MU.UI.kaifu
{
    public class PanelNewServerOpen : BaseTabPanel
    {
        [SerializeField] private GameObject m_ItemPrefab;
        [SerializeField] private UIGrid m_Grid;
        [SerializeField] private UILabel m_TimeLabel;

        /// <summary>
        /// Keyed by the shop config key, so repeated shop-info events refresh existing views
        /// instead of adding duplicates.
        /// </summary>
        private Dictionary<int, NewOpenItemView> m_Items = new Dictionary<int, NewOpenItemView>();
        /// <summary>
        /// Stays null until RefreshData finds the cached info; InitItems checks it before copying
        /// the end time.
        /// </summary>
        private ResActivityAwardPanelMessage m_Data;

        private int ACTIVITY_ID
        {
            get {return ActivityMgr.GetInstance().V_Model.F_GetActivityIdByFunctionType(EM_FunctionType.KaiFu_Shop);}
        }

        private void OnEnable()
        {
            // The info request is sent on each enable. The current-page update lets the window's
            // tip button describe the shop page.
            ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(ACTIVITY_ID, 16);
            var win = (WinKaiFuActivity) UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinKaiFuActivity);
            if (null != win)
            {
                win.F_SetCurPage(EM_KaiFuPage.Shop);
            }
        }

        protected override void Awake()
        {
            base.Awake();
            // Items are not built here. InitItems runs only when NewOpenShopInfo fires on the
            // activity model.
            BattleMgr.GetInstance().V_ShopNetLogic.F_ReqShopList(307, 0, 0);
            this.Init(ActivityMgr.GetInstance().V_Model);
            this.BindModel(EM_ActivityEvent.NewOpenShopInfo, this.OnShopInfos);
        }

        private void Start()
        {
            this.RefreshData();
        }

        protected override void OnDestroy()
        {
            this.CancelInvoke("RefreshLastTime");
            base.OnDestroy();
        }

        private void OnShopInfos(params object[] arg)
        {
            InitItems();
        }

        private void InitItems()
        {
            Dictionary<int, CShop> dic = DBMgr.GetInstance().V_ShopConfigDB.F_GetNewOpenShopInfos();
            // Keys missing from m_Items get a new view, and keys already present are only
            // refreshed. Views whose key is no longer in the config are left as they are.
            foreach (var item in dic.Keys)
            {
                CShop info = dic[item];
                if (!m_Items.ContainsKey(item))
                {
                    GameObject go = GameObject.Instantiate(m_ItemPrefab);
                    if (null != go)
                    {
                        go.SetActive(true);
                        go.transform.parent = m_Grid.transform;
                        go.transform.localPosition = Vector3.zero;
                        go.transform.localScale = Vector3.one;
                        NewOpenItemView itemView = go.GetComponent<NewOpenItemView>();
                        if (null != itemView)
                        {
                            itemView.F_Refresh(info);
                            if (m_Data != null)
                            {
                                // If the info has not been found yet, the loop at the end of
                                // RefreshData fills in the end time later.
                                itemView.V_EndTime = m_Data.endTimestamp;
                            }
                            m_Items.Add(item, itemView);
                        }
                    }
                }
                else
                {
                    m_Items[item].F_Refresh(info);
                }
            }
            m_Grid.Reposition();
        }

        private void SetTimeTxt(int startTime, int endTime)
        {
            // Start and end are formatted as yyyy.MM.dd dates joined by '-'. The ended text or the
            // kaifu_LastTime text with the remaining time is appended, and at or after endTime the
            // repeating update is cancelled.
            System.DateTime timeS = Util.F_GetTimeDiff(startTime);
            System.DateTime timeE = Util.F_GetTimeDiff(endTime);
            string tip = string.Format("{0}-{1}",timeS.ToString("yyyy.MM.dd"), timeE.ToString("yyyy.MM.dd"));
            if (BattleMgr.V_ServerTime >= endTime)
            {
                this.CancelInvoke("RefreshLastTime");
                tip += Localization.Get("kaifu_HasEnd");
            }
            else
            {
                // With endTime 5000 and server time 4700, 300 is passed to
                // Util.RoudTimeTextForSecsTips.
                int time = endTime - BattleMgr.V_ServerTime;
                tip += string.Format(Localization.Get("kaifu_LastTime"), Util.RoudTimeTextForSecsTips(time));
            }
            m_TimeLabel.text = tip;
        }

        /// <summary>
        /// Does nothing until the activity info is cached; it runs from Start and checks again
        /// every second until the info arrives.
        /// </summary>
        private void RefreshData()
        {
            ResActivityAwardPanelMessage info = ActivityMgr.GetInstance().V_Model.F_GetKaiFuInfo(ACTIVITY_ID);
            if (info == null)
            {
                this.Invoke("RefreshData", 1f);
                return;
            }

            m_Data = info;
            this.SetTimeTxt(info.startTimestamp, info.endTimestamp);
            if (BattleMgr.V_ServerTime < info.endTimestamp)
            {
                // The per-second update runs only if the activity has not ended yet.
                this.InvokeRepeating("RefreshLastTime", 0, 1f);
            }

            // Views created before the info arrived get the end time here.
            foreach (var item in m_Items.Values)
            {
                item.V_EndTime = info.endTimestamp;
            }
        }

        private void RefreshLastTime()
        {
            if (m_Data != null)
            {
                this.SetTimeTxt(m_Data.startTimestamp, m_Data.endTimestamp);
            }
        }
    }
}

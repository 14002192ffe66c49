/*
 * A window that lists every eudemon dungeon from config, preselects the one whose entry level is
 * closest to the player's level, and shows the selected dungeon's description, level requirement,
 * remaining challenge count and reward icons. The selected config is kept in m_SelectCfg by
 * F_SetSelectInfo and reused by the refresh, enter, buy and mop-up handlers. The enter button
 * requests entry when challenges remain and otherwise opens a purchase flow. That flow shows the
 * VIP buy window or the VIP tip window depending on VIP state. Opening VIP fires a model event
 * that redraws the current selection, because the maximum count includes a VIP bonus.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MU.Define;
using MU.Data.Net;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.Data.Config;
using MU.Common;
using MU.UI.Base;
using MU.Manager;
using Core.Panel;
using static Core.MVC.Notifier;

namespace MU.UI
{
    public class WinEudemonDungeon : BaseWindow
    {
        [SerializeField]
        private UIGrid m_ListGrid;
        [SerializeField]
        private GameObject m_ListItemPrefab;
        [SerializeField]
        private UILabel m_DescLabel;
        [SerializeField]
        private UILabel m_LevelLabel;
        [SerializeField]
        private UILabel m_NumLabel;
        [SerializeField]
        private UIGrid m_ItemGrid;
        [SerializeField]
        private GameObject m_ItemPrefab;
        [SerializeField]
        private UIButton m_EnterBtn;
        [SerializeField]
        private UILabel m_EnterBtnLabel;
        [SerializeField]
        private UIScrollBar m_ScrollBar;
        [SerializeField]
        private UIButton m_BtnMopUpDungeon;

        /// <summary>
        /// Pool of reward icons reused across selections: icons are hidden and refilled rather than
        /// destroyed, and the pool only grows.
        /// </summary>
        List<ItemIconBase> m_DropItems = new List<ItemIconBase>();
        /// <summary>
        /// Dungeon entries in config order; the entry at index i was given the one-based index i +
        /// 1.
        /// </summary>
        List<EudemonDungeonItem> m_ItemList = new List<EudemonDungeonItem>();

        /// <summary>
        /// Selected dungeon config. It is null until F_SetSelectInfo runs and is read by every
        /// handler below.
        /// </summary>
        private CDungeonBase m_SelectCfg;

        /// <summary>
        /// When set before Start runs, the purchase flow opens automatically half a second after
        /// the window starts.
        /// </summary>
        public bool m_IsBuyTime;

        protected override void Start()
        {
            base.Init(BattleMgr.GetInstance().V_VipNetLogic.V_Model);
            // The maximum challenge count adds the VIP ruins bonus, so a successful VIP purchase
            // must redraw the current selection.
            base.BindModel(EM_VipEvent.OpenVIPSuccess, F_RefreshPanel);
            // The list is built and a default selection made before base.Start runs.
            InitListItem();
            base.Start();
            EventDelegate.Add(m_BtnMopUpDungeon.onClick, OnClickBtnMopUpDungeon);

            // The guide is shown at once if the window has already loaded; otherwise it waits
            // until the opening effect finishes.
            if (V_Isloaded)
            {
                ShowGuide();
            }
            else
            {
                EventDelegate.Add(V_OnEffectFinish, ShowGuide);
            }

            if (m_IsBuyTime)
            {
                // This string must match the method name, because OnBuyEudemonCount cancels the
                // pending call by the same name, so opening it by hand first prevents a second
                // popup.
                Invoke("OnBuyEudemonCount", 0.5f);
            }
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinEudemonDungeon;
        }

        public override bool F_CheckCanOpen()
        {
            // Plays the second-level window effect and never refuses to open.
            ShowSecondLevelWindowEffect();
            return true;
        }

        private void ShowGuide()
        {
            GuideMgr.GetInstance().F_ShowGuide(EM_GuideType.EudemonDungeon_Enter);
        }

        /// <summary>
        ///  初始化创建所有的列表菜单item
        /// </summary>
        void InitListItem()
        {
            List<CDungeonBase> list = DBMgr.GetInstance().V_DungeonConfigDB.F_GetAllEudemonDungeonInfo();
            for (int i = 0; i < list.Count; i++)
            {
                // Indices passed to the items are one-based.
                CreateListItem(list[i], i + 1);
            }
            // The grid is laid out once, after all entries exist, so that SetDefaultSelect can
            // place the scroll bar over the final layout.
            m_ListGrid.Reposition();
            SetDefaultSelect();
        }

        void CreateListItem(CDungeonBase cfg, int idx)
        {
            GameObject itemObj = GameObject.Instantiate(m_ListItemPrefab);
            if (null == itemObj)
            {
                return;
            }
            itemObj.SetActive(true);
            itemObj.transform.parent = m_ListGrid.transform;
            itemObj.transform.localScale = Vector3.one;
            itemObj.transform.localPosition = Vector3.zero;
            // If the prefab lacks the component, the object stays in the grid but is never added
            // to m_ItemList and cannot be selected by default.
            EudemonDungeonItem item = itemObj.GetComponent<EudemonDungeonItem>();
            if (null != item)
            {
                item.F_Refresh(cfg);
                item.F_SetParent(this);
                item.F_SetIdx(idx);
                m_ItemList.Add(item);
            }
        }

        /// <summary>
        /// 根据等级确定当前选中副本
        /// </summary>
        void SetDefaultSelect()
        {
            int userLv = BattleMgr.GetInstance().V_UserModel.V_Level;
            int cacheLv = -1;
            EudemonDungeonItem target = null;
            int count = m_ItemList.Count;
            int targetIdx = 0;
            // Picks the entry with the smallest gap between the player level and its entry level,
            // and a tie keeps the earlier entry. For example, at player level 35 with entry levels
            // 10, 30 and 40, the gaps are 25, 5 and 5, so index 1 wins.
            for (int i = 0; i < count; i++)
            {
                EudemonDungeonItem item = m_ItemList[i];
                if (cacheLv < 0)
                {
                    cacheLv = Mathf.Abs(userLv - item.V_EnterLv);
                    target = item;
                }
                else
                {
                    int distanceLv = Mathf.Abs(userLv - item.V_EnterLv);
                    if (distanceLv < cacheLv)
                    {
                        cacheLv = distanceLv;
                        target = item;
                        targetIdx = i;
                    }
                }
            }
            if (count > 0)
            {
                // Entries in the lower half of the list are shifted one step further so that the
                // bar can reach its end. With 6 entries, index 3 becomes 4 and gives 4/6 ≈ 0.67,
                // index 1 stays 1/6, and index 5 becomes 6/6 = 1.
                targetIdx = targetIdx >= count / 2 ? targetIdx + 1 : targetIdx;
                m_ScrollBar.value = (float)targetIdx / m_ItemList.Count;
            }
            if (null != target)
            {
                target.F_SetSelect(true);
            }
        }

        void HideAllDropItems()
        {
            for (int i = 0; i < m_DropItems.Count; i++)
            {
                m_DropItems[i].gameObject.SetActive(false);
            }
        }

        private void InitDropItems(string txt)
        {
            HideAllDropItems();
            if (string.IsNullOrEmpty(txt))
            {
                m_ItemGrid.Reposition();
                return;
            }
            // Expects segments of the form "id_num" separated by ';'. Empty segments and segments
            // without '_' are skipped, and non-numeric parts make int.Parse throw.
            string[] strArry = txt.Split(';');
            if (strArry.Length > 0)
            {
                for (int i = 0; i < strArry.Length; i++)
                {
                    if (string.IsNullOrEmpty(strArry[i]))
                        continue;
                    string[] infoArry = strArry[i].Split('_');
                    if (infoArry.Length > 1)
                    {
                        int id = int.Parse(infoArry[0]);
                        int itemNum = int.Parse(infoArry[1]);
                        // Pool slots are matched by segment position. A skipped segment leaves its
                        // slot hidden, and any segment beyond the pool size appends a new icon at
                        // the end.
                        if (i < m_DropItems.Count)
                        {
                            m_DropItems[i].gameObject.SetActive(true);
                            m_DropItems[i].F_Refresh(id);
                            m_DropItems[i].F_SetNum(itemNum);
                        }
                        else
                        {
                            GameObject iconObj = GameObject.Instantiate(m_ItemPrefab);
                            if (null != iconObj)
                            {
                                iconObj.SetActive(true);
                                iconObj.transform.parent = m_ItemGrid.transform;
                                iconObj.transform.localScale = Vector3.one;
                                iconObj.transform.localPosition = Vector3.zero;
                                ItemIconBase item = iconObj.GetComponent<ItemIconBase>();
                                if (null != item)
                                {
                                    item.F_Refresh(id);
                                    item.F_SetNum(itemNum);
                                    m_DropItems.Add(item);
                                }
                            }
                        }
                    }
                }
            }
            m_ItemGrid.Reposition();
        }

        /// <summary>
        /// 当前可挑战次数
        /// </summary>
        void SetNumText(int num, int maxNum)
        {
            // Zero or negative counts are shown as a red 0.
            if (num <= 0)
            {
                m_NumLabel.text = string.Format("[ff0000]{0}[-]/{1}", 0, maxNum);
            }
            else
            {
                m_NumLabel.text = string.Format("{0}/{1}", num, maxNum);
            }
        }

        void EnableBtn(bool enable)
        {
            // Besides the enabled state, the label colour and outline change so that the disabled
            // look matches the button.
            m_EnterBtn.isEnabled = enable;
            if (enable)
            {
                m_EnterBtnLabel.color = UtilUI.BUTON_NORMAL_COLOR;
                m_EnterBtnLabel.effectColor = UtilUI.BUTON_OUTLINECOLOR_GREEN;
            }
            else
            {
                m_EnterBtnLabel.color = UtilUI.BUTON_DISABLE_COLOR;
                m_EnterBtnLabel.effectColor = UtilUI.BUTON_DISABLE_OUTLINECOLOR;
            }
        }

        //刷新当前页面
        public void F_RefreshPanel(params object[] pParams)
        {
            F_SetSelectInfo(m_SelectCfg);
        }

        public void F_SetSelectInfo(CDungeonBase cfg)
        {
            m_SelectCfg = cfg;
            if (cfg == null)
            {
                return;
            }
            m_DescLabel.text = cfg.q_desc;
            int userLv = BattleMgr.GetInstance().V_UserModel.V_Level;
            bool underLv = userLv < cfg.q_level_min;
            // A red colour tag marks a level requirement the player has not reached.
            m_LevelLabel.text = underLv ? "[ff0000]" + cfg.q_level_min : cfg.q_level_min.ToString();
            RecordBean record = DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(cfg.q_group);
            // Without a record for the group, the count label keeps whatever text it showed
            // before.
            if (null != record)
            {
                SetNumText(record.count, cfg.q_manual_num + BattleMgr.GetInstance().V_VipNetLogic.V_Model.m_VipInfo.ruins);
            }
            InitDropItems(cfg.q_reward_show);
        }

        public void OnEnterBtnClick()
        {
            if (m_SelectCfg != null)
            {
                RecordBean record = DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(m_SelectCfg.q_group);
                if (null != record)
                {
                    // With no challenges left, the click opens the purchase flow instead of
                    // requesting entry.
                    if (record.count == 0)
                    {
                        OnBuyEudemonCount();
                        return;
                    }
                    DungeonMgr.GetInstance().V_NetLogic.F_ReqEnterDungeon(m_SelectCfg.q_dungeonid, 0);
                    // The entry guide is hidden once entry has been requested.
                    GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.EudemonDungeon_Enter, true);
                }
            }
        }

        #region 购买扫荡次数
        public void OnBuyEudemonCount()
        {
            CancelInvoke("OnBuyEudemonCount");
            VipModel vipModel = BattleMgr.GetInstance().V_VipNetLogic.V_Model;
            bool buyCountOver = vipModel.F_IsEnoughBuyCount(m_SelectCfg.q_manual_num);
            bool isVipOverdue = vipModel.F_IsVipOverdue();
            bool isOpenVip = vipModel.F_IsOpenVip();
            // The buy window opens when VIP is active and not expired, or when F_IsEnoughBuyCount
            // returns true; every other case shows the VIP tip window.
            if ((isOpenVip && !isVipOverdue) || buyCountOver)
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinVipBuy, true, (view) =>
                {
                    WinVipBuy win = view as WinVipBuy;
                    if (win != null)
                    {
                        // The window is opened asynchronously, so the callback reads m_SelectCfg
                        // as it is at that moment rather than when the click happened.
                        win.m_DungeonId = m_SelectCfg.q_dungeonid;
                        win.m_HavedCount = m_SelectCfg.q_manual_num;
                        win.F_ShowEudemonDungeon(EM_WinType.WinEudemonDungeon);
                    }
                });
            }
            else
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinVipTip, true, (view) =>
                {
                    WinVipTip win = view as WinVipTip;
                    if (win != null)
                    {
                        win.m_HavedCount = m_SelectCfg.q_manual_num;
                        win.m_WinType = EM_WinType.WinEudemonDungeon;
                    }
                });
            }
        }
        #endregion
        private void OnClickBtnMopUpDungeon()
        {
            // While the player is already inside a eudemon dungeon, the raid is blocked and
            // nothing else happens.
            if (DungeonMgr.GetInstance().V_Model.V_CurDungeonType == EM_DungeonType.EudemonDungeon)
            {
                RaidCallBack.PreventRaid();
                return;
            }
            // OnBuyEudemonCount is passed as a callback, so the raid flow can open the purchase
            // flow for the selected dungeon.
            RaidCallBack.OnRaidButtonClick(EM_WinType.WinMopUp,
                m_SelectCfg.q_dungeonid, true, OnBuyEudemonCount);
        }
    }
}

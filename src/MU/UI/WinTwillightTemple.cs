/*
 * Temple selection window. It builds a list entry for every configured temple dungeon, selects the
 * one whose entry level is nearest the player's, and for the selected dungeon shows the remaining
 * entries, reward icons and enter or buy actions. Selection flows from
 * TwillightTempleItem.F_SetSelect into F_SetSelectInfo, which stores m_SelectCfg for the button
 * handlers. Start binds F_RefreshPanel to the VIP model's open event, so the entry count is
 * redrawn, since its maximum includes a VIP bonus. When m_IsBuyTime is set before Start, the
 * buy-entries flow opens half a second after the list is built.
 */
using UnityEngine;
using System.Collections.Generic;
using Core.Panel;
using MU.Define;
using MU.Common;
using MU.Data.Config;
using MU.Scence.Battle;
using MU.Manager;
using MU.UI.Base;
using System;
using static Core.MVC.Notifier;
using MU.Scence.Battle.Model;
using MU.Data.Net;
using Core.Timer;

namespace MU.UI
{
    public class WinTwillightTemple : BaseWindow
    {

        [SerializeField]
        private UIGrid m_DungeonListGrid;

        [SerializeField]
        private GameObject m_ListItemPrefab;

        [SerializeField]
        private UILabel m_NumLabel;

        [SerializeField]
        private UIGrid m_ItemGrid;

        [SerializeField]
        private GameObject m_ItemPrefab;

        [SerializeField]
        private UIButton m_AutoMatchBtn;

        [SerializeField]
        private UIButton m_EnterBtn;

        [SerializeField]
        private UILabel m_EnterBtnLabel;

        [SerializeField]
        private UIScrollBar m_ScrollBar;

        /// <summary>
        /// Currently selected dungeon. It is set on every F_SetSelectInfo call, even with null, and
        /// OnBuyTwCount requires it to be non-null.
        /// </summary>
        CDungeonBase m_SelectCfg;
        /// <summary>
        /// Pool of reward icons reused across selections; more icons are created when a reward list
        /// is longer than the pool.
        /// </summary>
        List<ItemIconBase> m_DropItems = new List<ItemIconBase>();
        List<TwillightTempleItem> m_ItemList = new List<TwillightTempleItem>();

        [HideInInspector]
        public bool m_IsBuyTime = false;//tiaozhuan 时是否要 展示购买次数界面


        protected  override void Awake()
        {
            base.Awake();
        }

        protected override void Start()
        {
            base.Start();
            // The VIP model is the notifier here, so OpenVIPSuccess reruns F_SetSelectInfo for the
            // current selection.
            Init(BattleMgr.GetInstance().V_VipNetLogic.V_Model);
            BindModel(EM_VipEvent.OpenVIPSuccess, F_RefreshPanel);
            // The list must be built and a default selected before the delayed OnBuyTwCount below
            // reads m_SelectCfg.
            InitListItem();
            base.Start();
            if (m_IsBuyTime)
            {
                Invoke("OnBuyTwCount", 0.5f);
            }
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinTwillightTemple;
        }

        void InitListItem()
        {
            var cfgs = DBMgr.GetInstance().V_DungeonConfigDB.V_TwillightTempleList;
            for (int i = 0; i < cfgs.Count; i++)
            {
                CreateListItem(cfgs[i], i + 1);
            }
            m_DungeonListGrid.Reposition();
            SetDefaultSelect();
        }

        /// <summary>
        /// Each entry is placed under the list grid with its scale and position reset. It is
        /// tracked only if the prefab carries a TwillightTempleItem, and the grid is repositioned
        /// once after all entries are added.
        /// </summary>
        void CreateListItem(CDungeonBase cfg, int idx)
        {
            var go = GameObject.Instantiate(m_ListItemPrefab);
            if (null == go) { return; }
            go.SetActive(true);
            go.transform.parent = m_DungeonListGrid.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;

            var item = go.GetComponent<TwillightTempleItem>();
            if (null != item)
            {
                item.F_Refresh(cfg);
                item.F_SetParent(this);
                m_ItemList.Add(item);
            }
        }

        /// <summary>
        /// Picks the entry with the smallest absolute gap between the player's level and V_EnterLv,
        /// and the strict comparison keeps the earlier entry on ties. For player level 75 and entry
        /// levels 50, 70, 80 the gaps are 25, 5, 5, so index 1 is chosen.
        /// </summary>
        void SetDefaultSelect()
        {
            int playerLv = BattleMgr.GetInstance().V_UserModel.V_Level;
            int diffLv = -1;
            TwillightTempleItem selItem = null;
            int itemCount = m_ItemList.Count;
            int selIdx = 0;
            for (int i = 0; i < itemCount; i++)
            {
                var item = m_ItemList[i];
                if (diffLv < 0)
                {
                    diffLv = Mathf.Abs(playerLv - item.V_EnterLv);
                    selItem = item;
                }
                else
                {
                    int checkLv = Mathf.Abs(playerLv - item.V_EnterLv);
                    if (checkLv < diffLv)
                    {
                        diffLv = checkLv;
                        selItem = item;
                        selIdx = i;
                    }
                }
            }

            if (itemCount > 0)
            {
                // Entries in the second half are shifted by one before the index becomes a scroll
                // fraction. With 4 entries, index 1 gives 1/4 = 0.25 and index 3 gives 4/4 = 1.0.
                selIdx = (selIdx >= itemCount / 2) ? selIdx + 1 : selIdx;
                m_ScrollBar.value = (float)selIdx / m_ItemList.Count;
            }

            if (null != selItem)
            {
                // Selecting the item calls back into F_SetSelectInfo, which fills in the count and
                // rewards.
                selItem.F_SetSelect(true);
            }
        }

        void HideAllDropItems()
        {
            for (int i = 0; i < m_DropItems.Count; i++)
            {
                m_DropItems[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The reward text is a ';'-separated list of 'itemId_count' pairs. All pooled icons are
        /// hidden first. Then entry i reuses pooled icon i, or past the end of the pool a new icon
        /// is instantiated and appended. Entries without '_' are skipped, and int.Parse throws on
        /// non-numeric parts.
        /// </summary>
        void InitDropItems(string txt)
        {
            HideAllDropItems();
            if (string.IsNullOrEmpty(txt)) { return; }
            var arrTmp = txt.Split(';');
            if (arrTmp.Length > 0)
            {
                for (int i = 0; i < arrTmp.Length; i++)
                {
                    if (string.IsNullOrEmpty(arrTmp[i])) { continue; }
                    var arrItem = arrTmp[i].Split('_');
                    if (arrItem.Length > 1)
                    {
                        int itemId = int.Parse(arrItem[0]);
                        int itemNum = int.Parse(arrItem[1]);
                        if (i < m_DropItems.Count)
                        {
                            m_DropItems[i].gameObject.SetActive(true);
                            m_DropItems[i].F_Refresh(itemId);
                            m_DropItems[i].F_SetNum(itemNum);
                        }
                        else
                        {
                            var dropIconGo = GameObject.Instantiate(m_ItemPrefab);
                            if (null != dropIconGo)
                            {
                                dropIconGo.SetActive(true);
                                dropIconGo.transform.parent = m_ItemGrid.transform;
                                dropIconGo.transform.localScale = Vector3.one;
                                dropIconGo.transform.localPosition = Vector3.zero;
                                var dropIcon = dropIconGo.GetComponent<ItemIconBase>();
                                if (null != dropIcon)
                                {
                                    dropIcon.F_Refresh(itemId);
                                    dropIcon.F_SetNum(itemNum);
                                    m_DropItems.Add(dropIcon);
                                }
                            }
                        }
                    }
                }
            }
            // Runs after every refresh so reused and new icons are laid out together; empty text
            // returns earlier with every icon hidden.
            m_ItemGrid.Reposition();
        }

        void SetNumText(int num, int maxNum)
        {
            // A zero or negative count shows as a red 0 (NGUI colour tag) with the other button
            // caption. This matches OnEnterBtnClick, which opens the buy flow for such a count.
            if (num <= 0)
            {
                m_NumLabel.text = string.Format("[ff0000]{0}[-]/{1}", 0, maxNum);
                m_EnterBtnLabel.text = Localization.Get("design_Twilight_desc22");
            }
            else
            {
                m_NumLabel.text = string.Format("{0}/{1}", num, maxNum);
                m_EnterBtnLabel.text = Localization.Get("design_Twilight_desc5");
            }
        }

        void EnableBtn(bool enable)
        {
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

        public void F_Refresh(CActiveEvent activeCfg)
        {
        }

        public void F_RefreshPanel(params object[] pParams)
        {
            F_SetSelectInfo(m_SelectCfg);
        }

        public void F_SetSelectInfo(CDungeonBase cfg)
        {
            m_SelectCfg = cfg;
            if (cfg == null) { return; }

            RecordBean rec = DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(cfg.q_group);
            if (rec != null)
            {
                // The maximum is the configured entry number plus the VIP twilight bonus. With no
                // record for the group the count text is left as it was, but the rewards below are
                // still refreshed.
                SetNumText(rec.count, cfg.q_manual_num + BattleMgr.GetInstance().V_VipNetLogic.V_Model.m_VipInfo.twilight);
            }

            InitDropItems(cfg.q_reward_show);
        }

        void SetBossInfo()
        {
        }

        public void OnEnterBtnClick()
        {
            if (m_SelectCfg != null)
            {
                RecordBean rec = DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(m_SelectCfg.q_group);
                if (rec != null)
                {
                    // With no entries left, the click opens the buy flow instead of sending the
                    // enter request.
                    if (rec.count <= 0)
                    {
                        OnBuyTwCount();
                        return;
                    }
                    DungeonMgr.GetInstance().V_NetLogic.F_ReqEnterDungeon(m_SelectCfg.q_dungeonid, 1);
                }
            }
        }

        public void OnBuyTwCount()
        {
            // Cancels a pending delayed call from Start, so a click and the delayed call do not
            // both open a window.
            CancelInvoke("OnBuyTwCount");
            VipModel vipModel = BattleMgr.GetInstance().V_VipNetLogic.V_Model;
            bool bCanbuy = vipModel.F_GetTwCanBuyCount(m_SelectCfg.q_manual_num) > 0;
            bool isVipOverdue = vipModel.F_IsVipOverdue();//vip过日
            bool bCanOpen = vipModel.F_IsOpenVip();//是否开通vip
            // The buy window opens when VIP is active and not expired, or when purchasable entries
            // remain; otherwise the VIP tip window opens. Both windows receive the selected
            // dungeon's configured entry number.
            if (((bCanOpen == true) && (isVipOverdue == false)) || bCanbuy == true)
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinVipBuy, true, (BaseWindow view) =>
                {
                    WinVipBuy win = view as WinVipBuy;
                    if (win != null)
                    {
                        win.m_DungeonId = m_SelectCfg.q_dungeonid;
                        win.m_HavedCount = m_SelectCfg.q_manual_num;
                        win.F_ShowTwillightTemple(EM_WinType.WinTwillightTemple);
                    }
                });
            }
            else
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinVipTip, true, (BaseWindow view) =>
                {
                    WinVipTip win = view as WinVipTip;
                    if (win != null)
                    {
                        win.m_HavedCount = m_SelectCfg.q_manual_num;
                        win.m_WinType = EM_WinType.WinTwillightTemple;
                    }
                });

            }

        }

        public void OnBtnInfoClick()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinTwillightTempleTips, true, (view) =>
            {
            });
        }

        public void OnClickFastTeam()
        {
            if (m_SelectCfg != null)
            {
                // Sends the quick-team request only when a dungeon is selected.
                DungeonMgr.GetInstance().V_NetLogic.F_ReqQuickEnterDungeon(m_SelectCfg.q_dungeonid);
            }
        }
    }
}

/*
 * Shows the talismans in the pack that are offered for resolving and lets the player tap items to
 * leave them out. It shows current dust plus the q_swallow total of what remains, and sends the
 * remaining ids in one resolve request. The model fills soulList from the pack using per-slot
 * scores read once in Awake and the saved quality setting. leftList holds the tapped-out items and
 * is read by the cell loader, the gain total and the request. A quality list built from screen
 * setting 4001 changes that setting, clears leftList and rebuilds the view.
 */
using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.TalismanUI
{
    public class WinTalismanResolve : BaseWindow
    {
        [SerializeField]
        private UIButton m_ResoulveBtn;
        [SerializeField]
        private ScrollItemList m_ScrollItemList;//背包列表
        [SerializeField]
        private UILabel m_ResultL;//材料转换的提炼结果（进度）
        [SerializeField]
        private GameObject m_colorListObj;//分解等级选择列表
        [SerializeField]
        private UIToggle m_clorTog;//分解等级选择按钮
        [SerializeField]
        private UILabel m_colorLabel;//分解等级选择按钮
        [SerializeField]
        private GameObject m_colorItemObj;//列表中每一个item
        [SerializeField]
        private UIGrid m_ColorG;

        /// <summary>
        /// Candidate list; created on first use in UpdateSortedPackItemList and refilled by the
        /// model on every update.
        /// </summary>
        private BetterList<Talisman> soulList;
        private int bagNum;
        /// <summary>
        /// Items the player tapped out; matched against soulList entries with Contains and IndexOf.
        /// </summary>
        private List<Talisman> leftList = new List<Talisman>();//不处理的列表
        /// <summary>
        /// Size of soulList before the latest refill, so F_UpdatePackView resets enough cells:
        /// going from 12 candidates to 8 still resets all 12, blanking the last four.
        /// </summary>
        private int m_LastItemCnt = 0;//之前的灵匣个数

        /// <summary>
        /// Slot index to the config q_point of the talisman in that slot, 0 when the slot is
        /// unavailable or empty; passed to the model when building the candidate list.
        /// </summary>
        private Dictionary<int, int> mSlotScore = new Dictionary<int, int>();

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinTalismanResolve;
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        protected override void Awake()
        {
            base.Awake();
            // The model must be set and slot scores filled before F_UpdatePackView, which builds
            // the list from them; the load callback is set before the cells, one per pack
            // capacity, are created.
            Init(TalismanMgr.GetInstance().V_Model);
            InitSlotScore();
            m_ScrollItemList.F_Init();
            m_ScrollItemList.F_SetItemLoadCallBack(OnInitItem);

            for (int i = 0; i < TalismanMgr.GetInstance().V_Model.V_PackMaxCnt; i++)
            {
                m_ScrollItemList.F_AddItem(false);
            }
            m_ScrollItemList.F_UpdateItemList();

            F_UpdatePackView();

            EventDelegate.Add(m_ResoulveBtn.onClick, F_ResolveBtnHandler);
            InitColorBtn();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (soulList != null)
            {
                soulList.Clear();
                soulList = null;
            }
            leftList.Clear();
        }

        /// <summary>
        /// Only items not in leftList are sent. With no candidates, no request is sent, and the
        /// window closes in either case.
        /// </summary>
        private void F_ResolveBtnHandler()
        {
            if (soulList != null && soulList.size > 0)
            {
                List<long> keys = new List<long>();
                for (int i = 0; soulList.size > i; i++)
                {
                    if (!leftList.Contains(soulList[i]))
                        keys.Add(soulList[i].id);
                }
                TalismanMgr.GetInstance().V_NetLogic.F_ReqResolveTalisman(keys);
            }
            OnClickCloseBtn();
        }

        private void UpdateSortedPackItemList()
        {
            // On first use the previous count is 0, so only the new list's cells are reset.
            if (soulList == null)
            {
                soulList = new BetterList<Talisman>();
                m_LastItemCnt = 0;
            }
            else
                m_LastItemCnt = soulList.size;
            TalismanMgr.GetInstance().V_Model.F_GetResolveItemList(soulList, mSlotScore);
        }

        private void RefreshGetExp()
        {
            // Loops over the current entries of soulList only.
            int max = soulList.size;
            int get = 0;
            CTalisman cInfo = null;
            for (int j = 0; j < max; j++)
            {
                if (!leftList.Contains(soulList[j]))
                {
                    cInfo = DBMgr.GetInstance().V_TalismanDB.F_GetTalisman(soulList[j].itemId);
                    if (cInfo != null)
                        get += cInfo.q_swallow;
                }
            }
            // Example: 500 dust and two kept items with q_swallow 20 and 30 give "500
            // [1eff00]+50[-]", with the gain in NGUI colour markup.
            m_ResultL.text = TalismanMgr.GetInstance().V_Model.V_Dust + " [1eff00]+" + get + "[-]";
        }

        /// <summary>
        /// 更新显示界面
        /// </summary>
        public void F_UpdatePackView()
        {
            UpdateSortedPackItemList();
            int max = m_LastItemCnt > soulList.size ? m_LastItemCnt : soulList.size;
            for (int i = 0; i < max; i++)
            {
                m_ScrollItemList.F_ResetItem(i, true);
            }
            RefreshGetExp();

            m_ScrollItemList.F_UpdateItemList();
        }

        /// <summary>
        /// Cells past the list size, and cells of tapped-out items, are shown empty through
        /// F_Init(null, -1), so excluded items vanish from the grid.
        /// </summary>
        private void OnInitItem(GameObject go, int idx)
        {
            TalismanBagItem cur = go.GetComponent<TalismanBagItem>();
            if (cur != null)
            {
                if (soulList != null && soulList.size > idx)
                {
                    cur.SelectCallBack = SelectItemCallBack;
                    if (!leftList.Contains(soulList[idx]))
                    {
                        cur.F_Init(soulList[idx], -1);
                    }
                    else
                        cur.F_Init(null, -1);
                }
                else
                    cur.F_Init(null, -1);
            }
        }

        /// <summary>
        /// Redraws only the tapped cell, now empty. The button stays enabled while at least one
        /// candidate is kept: 5 candidates with 4 tapped out leaves it on, with all 5 tapped out it
        /// turns off.
        /// </summary>
        public void SelectItemCallBack(Talisman info, int customLv)
        {
            if (info != null)
            {
                leftList.Add(info);
                int i = soulList.IndexOf(info);
                m_ScrollItemList.F_ResetItem(i, true);
                if (soulList.size > leftList.Count)
                {
                    m_ResoulveBtn.isEnabled = true;
                }
                else
                    m_ResoulveBtn.isEnabled = false;
                RefreshGetExp();
            }
        }

        private void InitColorBtn()
        {
            // Each row of the setting's q_value is read as a value and a label; the list is
            // reversed before building.
            CSystemScreen sys = DBMgr.GetInstance().V_SystemSettingConfigDb.F_GetOneScreenSetting(4001);
            List<List<string>> list = Util.ParseStringListFromStr(sys.q_value);
            list.Reverse();
            GameObject go = null;
            int sel = SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_RoleSettingType.TalismanResolveSetting);
            // A saved value of 0 is treated as unset and falls back to orange quality.
            if (sel == 0)
                sel = (int)EM_ItemGifLv.OrangeCorlor;
            for (int i = 0; i < list.Count; i++)
            {
                if (sel == int.Parse(list[i][0]))
                {
                    m_colorLabel.text = list[i][1];
                }
                go = GameObject.Instantiate(m_colorItemObj);
                go.SetActive(true);
                // The button is named with its value so OnColorBtnClick can parse the choice back
                // from the name.
                go.name = list[i][0];
                go.transform.parent = m_colorItemObj.transform.parent;
                go.transform.localScale = Vector3.one;
                go.GetComponentInChildren<UILabel>().text = list[i][1];
                EventDelegate.Add(go.GetComponent<UIButton>().onClick, OnColorBtnClick);
            }
            m_ColorG.Reposition();
        }

        public void F_colorToggleHandler(bool val)
        {
            m_colorListObj.SetActive(val);
        }

        /// <summary>
        /// The dropdown closes first. Only a changed value is saved; leftList is cleared because
        /// its entries belong to the old candidate list, then the view is rebuilt and the button
        /// label copied.
        /// </summary>
        private void OnColorBtnClick()
        {
            m_clorTog.value = false;
            if (UIButton.current == null)
                return;
            int sel = int.Parse(UIButton.current.gameObject.name);
            if (sel != SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_RoleSettingType.TalismanResolveSetting))
            {
                SystemSettingMgr.GetInstance().F_SetIntSettingVal(EM_RoleSettingType.TalismanResolveSetting, sel);
                leftList.Clear();
                F_UpdatePackView();
                m_colorLabel.text = UIButton.current.gameObject.GetComponentInChildren<UILabel>().text;
            }
        }

        /// <summary>
        /// Uses Dictionary.Add, so it must run only once; a second call would throw on the existing
        /// keys.
        /// </summary>
        private void InitSlotScore()
        {
            List<TalismanHole> tSlot = TalismanMgr.GetInstance().V_Model.V_TalismanSlot;
            for (int i = 0; i < tSlot.Count; i++)
            {
                mSlotScore.Add(i, 0);

                TalismanHole slot = tSlot[i];

                if (slot.available && slot.talisman.id > 0)
                {
                    CTalisman configInfo = DBMgr.GetInstance().V_TalismanDB.F_GetTalisman(slot.talisman.itemId);
                    if (configInfo != null)
                        mSlotScore[i] = configInfo.q_point;
                }
            }
        }
    }
}

/*
 * Shows the fashion entries of the exchange table as cells laid out directly in a grid. Start
 * registers an ItemChanged handler and, after base.Start, calls init. init collects every
 * fashion-type entry into tempList, orders it by q_index, then creates and fills one
 * MedalExchangeCell per entry. tempList is the shared state: F_InitItemList, reached from
 * F_Refresh, tier clicks or the star toggle, uses whatever it holds to size m_scrollList without
 * refilling it. F_GetCurStepList rebuilds tempList by tier or by kind from m_CurStep and
 * m_ShowStar.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using MU.Data.Config;
using MU.Data;
using MU.Define;
using MU.UI.Base;
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Manager;
using MU.Bag;
using MU.Scence.Battle;
using MU.Common;


namespace MU.UI
{
    public class WinMedalExchange2 : BaseWindow
    {
        /// <summary>
        /// Sentinel tier meaning no tier filter; it is the starting m_CurStep and the first button
        /// F_InitStep creates.
        /// </summary>
        const int CLEAR_IDX = 100;

        [SerializeField]
        private UIGrid m_StepGrid;
        [SerializeField]
        private GameObject m_StepPrefab;
        [SerializeField]
        private GameObject m_NoObj;
        [SerializeField]
        private ScrollItemList m_scrollList;

        /// <summary>
        /// Tier picked by the last tier button click; starts unfiltered.
        /// </summary>
        private int m_CurStep = CLEAR_IDX;
        /// <summary>
        /// When true, F_GetCurStepList groups by q_kind; changed only in OnShowExchangeEquip.
        /// </summary>
        private bool m_ShowStar = false;

        /// <summary>
        /// Entries shown, in display order; filled by init and read by F_InitItemList and
        /// OnInitShowItem.
        /// </summary>
        private List<CEquipExchange> tempList = new List<CEquipExchange>();

        protected override void Start()
        {
            // Paired with the removal in OnDestroy using the same key and delegate.
            EventMgr.GetInstance().AddEventHandler(EM_EventType.ItemChanged.ToString(), F_Refresh);
            base.Start();
            // Runs after base.Start, so the base window setup is done before the cells are
            // created.
            init();
        }
        private void init()
        {
            // Only fashion-type rows are kept, and each one becomes exactly one cell.
            var data_dic = DBMgr.GetInstance().V_EquipExchangeDB.M_map;
            foreach (var cata in data_dic)
            {
                if (cata.Value.q_type != (int)EM_EchangeItemType.fashion)
                    continue;
                tempList.Add(cata.Value);
            }
            // The sort is not stable, so entries with equal q_index end up in unspecified
            // order.
            tempList.Sort((CEquipExchange a, CEquipExchange b) =>
            {
                return a.q_index.CompareTo(b.q_index);
            });

            foreach (CEquipExchange data in tempList)
            {
                // Each cell is parented to the grid and reset to unit scale and zero local
                // position, so placement is left to the grid alone.
                var tempobj = GameObject.Instantiate(m_StepPrefab);
                tempobj.transform.parent = m_StepGrid.transform;
                tempobj.transform.localScale = Vector3.one;
                tempobj.transform.localPosition = Vector3.zero;
                tempobj.gameObject.SetActive(true);

                // The cell's GameObject is named with the entry's q_id.
                tempobj.name = data.q_id.ToString();

                //赋值
                MedalExchangeCell cell = tempobj.GetComponent<MedalExchangeCell>();
                // Each cell is filled immediately, in q_index order.
                cell.F_InitItemInfo(data);
            }
            // Laid out once, after all cells are parented.
            m_StepGrid.Reposition();
        }
        protected override void OnDestroy()
        {
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ItemChanged.ToString(), F_Refresh);
            base.OnDestroy();
        }

        private void F_InitStep()
        {
            // Collects the distinct q_step_lv values of fashion entries in enumeration order, then
            // prepends the sentinel; tiers seen as 2, 1, 2 give buttons 100, 2, 1.
            var data_dic = DBMgr.GetInstance().V_EquipExchangeDB.M_map;

            List<int> step_list = new List<int>();
            foreach (var cata in data_dic)
            {
                if (cata.Value.q_type != (int)EM_EchangeItemType.fashion)
                    continue;
                if (!step_list.Contains(cata.Value.q_step_lv))
                    step_list.Add(cata.Value.q_step_lv);
            }

            step_list.Insert(0, CLEAR_IDX);

            for (int i = 0; i < step_list.Count; i++)
            {
                var tempobj = GameObject.Instantiate(m_StepPrefab);
                UIButton tempbtn = tempobj.GetComponent<UIButton>();
                tempbtn.transform.parent = m_StepGrid.transform;
                tempbtn.transform.localScale = Vector3.one;
                tempbtn.transform.localPosition = Vector3.zero;
                tempbtn.gameObject.SetActive(true);
                // All tier buttons share OnStepBtnClick, which tells them apart by the name set
                // below.
                EventDelegate.Add(tempbtn.onClick, OnStepBtnClick);

                // The tier number is the name so OnStepBtnClick can parse it with int.Parse.
                tempobj.name = step_list[i].ToString();

                UILabel templab = tempbtn.transform.FindChild("Label").GetComponent<UILabel>();

                // The sentinel gets its own localized label; other tiers go through
                // Util.F_Num2CNString into a localized template.
                if (step_list[i] == CLEAR_IDX)
                    templab.text = Localization.Get("eudemon_Step_100");
                else
                    templab.text = string.Format(Localization.Get("magic_ring_desc8"), Util.F_Num2CNString(step_list[i]));
            }


            m_StepGrid.Reposition();
        }

        /// <summary>
        /// 加载根据大小加载物品
        /// </summary>
        /// 
        private void F_InitItemList(bool isReset = true)
        {
            // Uses tempList as it stands; it resets one scroll slot per fashion entry in the
            // table, enabling those below tempList.Count; with 6 fashion rows and 4 listed, slots
            // 0–3 are enabled and 4–5 disabled.
            var data_dic = DBMgr.GetInstance().V_EquipExchangeDB.M_map;

            // Shows the empty-state object when tempList is empty.
            m_NoObj.SetActive(tempList.Count == 0);

            int index = 0;
            foreach (var keyValue in data_dic)
            {
                if (keyValue.Value.q_type != (int)EM_EchangeItemType.fashion)
                    continue;

                if (index < tempList.Count)
                    m_scrollList.F_ResetItem(index, true);
                else
                    m_scrollList.F_ResetItem(index, false);

                ++index;
            }
            m_scrollList.F_ResetScrollView();
            // This count bounds the indices the scroll list asks OnInitShowItem to fill.
            m_scrollList.F_UpdateItemList(tempList.Count);
        }

        private void OnInitShowItem(GameObject Obj, int iIndex)
        {
            // Indices outside tempList are ignored, leaving that slot as it was.
            if (tempList != null && iIndex >= 0 && iIndex < tempList.Count)
            {
                MedalExchangeCell cell = Obj.GetComponent<MedalExchangeCell>();
                cell.F_InitItemInfo(tempList[iIndex]);

                BoxCollider tempcol = cell.transform.GetComponent<BoxCollider>();
                // The collider is on only when more than three entries are listed: 3 entries leave
                // it off, 4 turn it on.
                tempcol.enabled = tempList.Count > 3;
            }
        }

        private void F_Refresh(params object[] arg)
        {
            // Events with fewer than three arguments are ignored; the third must be a boxed int,
            // or the unboxing cast throws.
            if (arg.Length >= 3)
            {
                int result = (int)arg[2];

                // Only results in this inclusive range trigger a rebuild.
                if (result >= 200091 && result <= 200101)
                    F_InitItemList(false);
            }
        }

        private void F_GetCurStepList()
        {
            // Cleared first because the rules below append to tempList and skip entries already in
            // it.
            tempList.Clear();

            var data_dic = DBMgr.GetInstance().V_EquipExchangeDB.M_map;

            var userModel = BattleMgr.GetInstance().V_UserModel;
            // The player level is used only in grouped mode, which leaves out entries above it.
            int curLvl = (int)userModel.F_GetProperty(EM_Property.LEVEL);

            //精简 在当前可兑换装备进行评分，按评分降序排列
            if (m_CurStep == CLEAR_IDX && !m_ShowStar)
            {
                foreach (var kv in data_dic)
                {
                    int dif = 0;
                    // This ranked pass has no q_type check; each exchangeable entry gets its score
                    // difference stored on the shared table entry.
                    bool can = BagMgr.GetInstance().V_BagModel.F_GetCanExchangeEquip(kv.Value, out dif);
                    if (can)
                    {
                        kv.Value.q_score_difference = dif;
                        tempList.Add(kv.Value);
                    }
                }
                tempList.Sort((o1, o2) => { return o1.q_score_difference - o2.q_score_difference; });
                // Ascending sort then Reverse yields descending difference; 5, 20, 12 become 20,
                // 12, 5.
                tempList.Reverse();
            }
            //按星级对人物进行分组显示，不同星级分组内按评分降序排列
            if (m_ShowStar)
            {

                // Grouped mode walks kinds 1 through 13; entries of other q_kind values never
                // appear.
                for (int i = 1; i <= 13; i++)
                {
                    List<CEquipExchange> boardlist = new List<CEquipExchange>();
                    List<CEquipExchange> cantUselist = new List<CEquipExchange>();
                    //按兑换栏位进行分组
                    foreach (var kv in data_dic)
                    {
                        CEquipExchange curItemData = kv.Value;

                        if (tempList.Contains(curItemData))
                            continue;
                        if (curItemData.q_kind != i)
                            continue;
                        if (curItemData.q_level > curLvl)
                            continue;

                        //计算评分
                        int sourceID = BagMgr.GetInstance().V_BagModel.F_GetExchangeItemId(curItemData);
                        bool usefull = false;
                        // An entry counts as an upgrade only when the difference is positive and
                        // the bag model also reports it useful.
                        int scorediff = BagMgr.GetInstance().V_BagModel.F_GetCompareScoreDiff(sourceID, curItemData.q_score, out usefull);
                        curItemData.q_score_difference = scorediff;
                        if (scorediff > 0 && usefull)
                            boardlist.Add(curItemData);
                        else
                            cantUselist.Add(curItemData);

                    }

                    boardlist.Sort((o1, o2) => { return o1.q_score_difference - o2.q_score_difference; });
                    boardlist.Reverse();
                    cantUselist.Sort((o1, o2) => { return o1.q_score_difference - o2.q_score_difference; });
                    cantUselist.Reverse();

                    // At most the two best upgrades per kind are added: five upgrades add the top
                    // two, one adds itself.
                    if (boardlist.Count > 0 && boardlist.Count <= 2)
                        tempList.AddRange(boardlist);
                    else
                    {
                        for (int j = 0; j < boardlist.Count; j++)
                        {
                            if (j < 2)
                                tempList.Add(boardlist[j]);
                        }
                    }


                    // A kind without upgrades still shows its single best non-upgrade; a kind with
                    // no eligible entries adds nothing.
                    if (boardlist.Count == 0 && cantUselist.Count != 0)
                        tempList.Add(cantUselist[0]);
                }
            }
            else
            {
                // Outside grouped mode this appends entries of the chosen tier, or every entry not
                // yet listed when unfiltered; there is no q_type check here, so entries of every
                // type can be added.
                foreach (var keyValue in data_dic)
                {
                    CEquipExchange curItemData = keyValue.Value;

                    // Keeps ranked entries from being added twice, so they stay ahead of the rest.
                    if (tempList.Contains(curItemData))
                        continue;

                    if (m_CurStep != CLEAR_IDX)
                    {
                        if (curItemData.q_step_lv == m_CurStep)
                            tempList.Add(curItemData);
                    }
                    else
                        tempList.Add(curItemData);
                }
            }

        }

        private void OnStepBtnClick()
        {
            // Ignores calls made when no button is current.
            if (UIButton.current == null)
                return;

            // Names set in F_InitStep are integers, so the parse succeeds for those buttons.
            int step = int.Parse(UIButton.current.gameObject.name);

            // Clicking the tier already shown does nothing.
            if (step == m_CurStep)
                return;

            m_CurStep = step;
            UILabel tempLab = UIButton.current.transform.FindChild("Label").GetComponent<UILabel>();

            F_InitItemList();
        }

        public void OnStepTog(bool val)
        {
        }
        public void OnShowExchangeEquip(bool val)
        {
            // Rebuilds only when the mode really changes.
            if (m_ShowStar != val)
            {
                m_ShowStar = val;
                F_InitItemList();
            }
        }


        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinMedalExchange2;
        }
        public override bool F_CheckCanOpen()
        {
            // Plays the opening effect; opening is never refused.
            ShowSecondLevelWindowEffect();
            return true;
        }
    }
}

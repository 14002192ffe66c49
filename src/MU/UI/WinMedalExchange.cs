/*
 * Shows the equipment entries of the exchange table (V_EquipExchangeDB.M_map) in a scrolling list
 * that can be filtered by tier or grouped by kind. Start builds one button per tier, makes
 * OnInitShowItem the scroll list's load callback and fills the list once. Tier clicks, the star
 * toggle and matching ItemChanged events all lead to F_InitItemList. That method refills the
 * shared tempList through F_GetCurStepList and enables as many scroll slots as tempList holds;
 * OnInitShowItem then fills each requested slot by index from tempList. m_CurStep and m_ShowStar
 * together decide which filling rule F_GetCurStepList applies.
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
    public class WinMedalExchange : BaseWindow
    {
        /// <summary>
        /// Sentinel tier value meaning no tier filter. It is the first tier button and the starting
        /// value of m_CurStep, so a button named 100 selects the unfiltered view.
        /// </summary>
        const int CLEAR_IDX = 100;

        [SerializeField]
        private GameObject m_StepObj;

        [SerializeField]
        private UIToggle m_StepTog;
        [SerializeField]
        private UILabel m_StepLabel;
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
        /// When true, F_GetCurStepList groups entries by q_kind instead of by tier; changed only
        /// through OnShowExchangeEquip.
        /// </summary>
        private bool m_ShowStar = false;

        /// <summary>
        /// Entries shown, in display order; rebuilt by F_GetCurStepList and read by index in
        /// OnInitShowItem, so a refill must be followed by the scroll update that resizes the list.
        /// </summary>
        private List<CEquipExchange> tempList = new List<CEquipExchange>();

        protected override void Start()
        {
            // Removed in OnDestroy with the same key and delegate, so a destroyed window stops
            // receiving item changes.
            EventMgr.GetInstance().AddEventHandler(EM_EventType.ItemChanged.ToString(), F_Refresh);
            F_InitStep();
            // The scroll list is set up and given its load callback before F_InitItemList fills
            // tempList and passes the real item count.
            m_scrollList.F_Init();
            m_scrollList.F_SetItemLoadCallBack(OnInitShowItem);
            m_scrollList.F_UpdateItemList();
            F_InitItemList();
            base.Start();
        }

        protected override void OnDestroy()
        {
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ItemChanged.ToString(), F_Refresh);
            base.OnDestroy();
        }

        private void F_InitStep()
        {
            // Collects the distinct q_step_lv values of equipment entries in enumeration order,
            // unsorted; tiers seen as 3, 1, 3, 2 give buttons 100, 3, 1, 2 once the sentinel is
            // prepended.
            var data_dic = DBMgr.GetInstance().V_EquipExchangeDB.M_map;

            List<int> step_list = new List<int>();
            foreach (var cata in data_dic)
            {
                if (cata.Value.q_type != (int)EM_EchangeItemType.equip)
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
                // All buttons share OnStepBtnClick, which tells them apart by the GameObject name
                // set below.
                EventDelegate.Add(tempbtn.onClick, OnStepBtnClick);

                // The tier number is stored as the name so OnStepBtnClick can parse it back with
                // int.Parse.
                tempobj.name = step_list[i].ToString();

                UILabel templab = tempbtn.transform.FindChild("Label").GetComponent<UILabel>();

                // The sentinel gets its own localized label; other tiers pass their number through
                // Util.F_Num2CNString into a localized template.
                if (step_list[i] == CLEAR_IDX)
                    templab.text = Localization.Get("eudemon_Step_100");
                else
                    templab.text = string.Format(Localization.Get("magic_ring_desc8"), Util.F_Num2CNString(step_list[i]));
            }


            // Called once, after every button is parented, so the grid lays them out together.
            m_StepGrid.Reposition();
        }

        /// <summary>
        /// 加载根据大小加载物品
        /// </summary>
        /// 
        private void F_InitItemList(bool isReset = true)
        {
            // Refills tempList for the current filter, then resets one scroll slot per equipment
            // entry in the table, enabling those below tempList.Count; with 10 equipment entries
            // and 4 listed, slots 0–3 are enabled and 4–9 disabled.
            var data_dic = DBMgr.GetInstance().V_EquipExchangeDB.M_map;
            F_GetCurStepList();

            // Shows the empty-state object when the filter matched nothing.
            m_NoObj.SetActive(tempList.Count == 0);

            int index = 0;
            foreach (var keyValue in data_dic)
            {
                if (keyValue.Value.q_type != (int)EM_EchangeItemType.equip)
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
                // The collider is on only when more than three entries are listed: with 3 entries
                // it is off, with 4 it is on.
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

                // Only results inside this inclusive range rebuild the list; other item changes
                // leave it untouched.
                if (result >= 200091 && result <= 200101)
                    F_InitItemList(false);
            }
        }

        private void F_GetCurStepList()
        {
            // Cleared first because the rules below append to tempList and skip entries it already
            // holds.
            tempList.Clear();

            var data_dic = DBMgr.GetInstance().V_EquipExchangeDB.M_map;

            var userModel = BattleMgr.GetInstance().V_UserModel;
            // The player level is used only by the grouped mode, which leaves out entries above
            // it.
            int curLvl = (int)userModel.F_GetProperty(EM_Property.LEVEL);

            //精简 在当前可兑换装备进行评分，按评分降序排列
            if (m_CurStep == CLEAR_IDX && !m_ShowStar)
            {
                foreach (var kv in data_dic)
                {
                    int dif = 0;
                    // This ranked pass does not check q_type; each entry the bag model reports as
                    // exchangeable gets its score difference written onto the shared table entry
                    // itself.
                    bool can = BagMgr.GetInstance().V_BagModel.F_GetCanExchangeEquip(kv.Value,out dif);
                    if (can)
                    {
                        kv.Value.q_score_difference = dif;
                        tempList.Add(kv.Value);
                    }
                }
                tempList.Sort((o1, o2) => { return o1.q_score_difference - o2.q_score_difference; });
                // Ascending sort followed by Reverse gives descending score difference;
                // differences 5, 20, 12 end up 20, 12, 5.
                tempList.Reverse();
            }
            //按星级对人物进行分组显示，不同星级分组内按评分降序排列
            if(m_ShowStar)
            {
                
                // Grouped mode walks kinds 1 through 13, so entries of any other q_kind never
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
                        // The difference is stored on the entry; an entry counts as an upgrade
                        // only when it is positive and the bag model also reports it useful.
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

                    // At most the two best upgrades of each kind are added: five upgrades add the
                    // top two, one upgrade adds only itself.
                    if(boardlist.Count > 0 && boardlist.Count <= 2)
                        tempList.AddRange(boardlist);
                    else
                    {
                        for (int j = 0; j < boardlist.Count; j++)
                        {
                            if (j < 2)
                                tempList.Add(boardlist[j]);
                        }
                    }
                        

                    // A kind with no upgrade still shows its single best non-upgrade; a kind with
                    // no eligible entries adds nothing.
                    if (boardlist.Count == 0 && cantUselist.Count != 0)
                        tempList.Add(cantUselist[0]);
                }
            }
            else
            {
                // Only equipment entries are listed: those of the chosen tier, or after the
                // ranked list, every one not listed yet.
                foreach (var keyValue in data_dic)
                {
                    CEquipExchange curItemData = keyValue.Value;

                    if (curItemData.q_type != (int)EM_EchangeItemType.equip)
                        continue;

                    // In the unfiltered view this keeps ranked entries from being added twice, so
                    // they stay first and the remaining equipment follows in table order.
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
            //当点击屏障UI必须掉
            m_StepTog.value = false;

            // The tier toggle was already closed above, so the panel closes even when the click is
            // ignored here.
            if (UIButton.current == null)
                return;

            // Names set in F_InitStep are integers, so the parse succeeds for those buttons;
            // clicking the tier already shown does nothing.
            int step = int.Parse(UIButton.current.gameObject.name);

            if (step == m_CurStep)
                return;

            m_CurStep = step;
            UILabel tempLab = UIButton.current.transform.FindChild("Label").GetComponent<UILabel>();
            // The header copies the clicked button's text so it names the tier now shown.
            m_StepLabel.text = tempLab.text;

            F_InitItemList();
        }

        public void OnStepTog(bool val)
        {
            // Shows or hides the panel of tier buttons.
            m_StepObj.SetActive(val);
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
            return EM_WinType.WinMedalExchange;
        }
        public override bool F_CheckCanOpen()
        {
            // Plays the opening effect; opening is never refused.
            ShowSecondLevelWindowEffect();
            return true;
        }
    }
}

/*
 * Runs an equipment refine panel: it keeps one row per refinable equipment part in a sorted list
 * and shows the selected row's score, refine properties, material count and gold cost. Start
 * builds the property rows and the equipment list, then binds handlers to bag-model events. Those
 * handlers (equipment change, refine state, material counts, crit rate, inherit item) refresh the
 * affected rows and the selected details. A refine click goes through F_RefineEquip, which either
 * asks to replace from a bag item or falls through to OnRefineEquip, which sends the request.
 * m_bRefine ties a sent request to the later equipment-change event that plays the success effect,
 * and m_bCanRefine blocks repeat requests for half a second.
 */
using UnityEngine;
using System.Collections.Generic;
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Common;
using MU.Property;
using MU.Define;
using MU.Bag;
using MU.Manager;
using System;
using MU.Task;
using MU.UI.Task;
using MU.Data;
using MU.Data.Config;
using MU.Scence.Battle;

namespace MU.UI.EquipMake
{
    /// <summary>
    /// Derives from BaseTabPanel, whose Init and BindModel calls in Start attach this panel to the
    /// bag model's events.
    /// </summary>
    public class PanelEquipRefine : BaseTabPanel
    {
        /// <summary>
        /// Cleared when a refine request is sent and set back by CanRefine half a second later;
        /// while it is false, OnRefineEquip sends nothing and shows nothing.
        /// </summary>
        bool m_bCanRefine = true;
        // 装备item
        [SerializeField]
        GameObject m_EquipItem;

        // 属性Item
        [SerializeField]
        GameObject m_PropertyItem;

        UIScrollView m_ScrollView;

        [SerializeField]
        GameObject m_Grid;

        /// <summary>
        /// Public and static, so all instances share it; Start resets it to 5 before creating that
        /// many property rows.
        /// </summary>
        public static int m_iPropertyMaxNum = 5;

        [SerializeField]
        EquipIconView m_RefineEquip;

        [SerializeField]
        TaskGoodItem m_RefineMat;

        [SerializeField]
        GameObject m_PropertyArea;

        [SerializeField]
        UIGrid m_PropertyGrid;

        [SerializeField]
        GameObject m_NoEquip;

        [SerializeField]
        GameObject m_RefineBtn;

        [SerializeField]
        GameObject m_RefineBtn_d;

        [SerializeField]
        GameObject m_EffectRoot;

        [SerializeField]
        GameObject m_SuccessEffect;

        [SerializeField]
        GameObject m_FailEffect;

        [SerializeField]
        UILabel m_Score;

        [SerializeField]
        UILabel m_ScoreAdd;

        [SerializeField]
        GameObject m_ScoreAddMark;

        [SerializeField]
        GameObject m_ScoreDelMark;

        [SerializeField]
        UILabel m_GoldNum;
        [SerializeField]
        UILabel m_FreeNum;
        [SerializeField]
        UIToggle m_GoldToggle;

        [SerializeField]
        GameObject m_LockMark;

        /// <summary>
        /// Set when a new-refine request is sent; the next OnEquipChange for the selected equipment
        /// plays the success effect and clears it.
        /// </summary>
        bool m_bRefine = false;

        /// <summary>
        /// Score last shown for the selected equipment, the baseline for the change label in
        /// UpdateProperty; -1, or any value not above 0, means no baseline, so no change is shown.
        /// </summary>
        int m_iOldScore = -1;

        /// <summary>
        /// Pools of at most five effect instances each; ShowEffect creates new ones until five
        /// exist, then reuses the oldest.
        /// </summary>
        List<RefineEffect> m_SuccessEffectList = new List<RefineEffect>();
        List<RefineEffect> m_FailEffectList = new List<RefineEffect>();

        /// <summary>
        /// Rows in display order as left by SortEquipList; the id and kind lookups return the first
        /// match.
        /// </summary>
        List<EquipRefineItem> m_EquipItemList = new List<EquipRefineItem>();
        /// <summary>
        /// Filled once in Start; UpdateProperty refreshes every entry with a 1-based index.
        /// </summary>
        List<RefinePropertyItem> m_EquipProperty = new List<RefinePropertyItem>();

        // 当前选中的装备id
        EquipRefineItem m_SelEquipItem = null;

        int m_iSortCount = 0;

        void Start()
        {
            // Gap between the maximum and remaining free refines, e.g. a maximum of 3 with 1 left
            // gives 2; it is passed to the bag model for part 0 before the list and free-count
            // label read from it.
            int iVal = BagMgr.GetInstance().V_BagModel.F_GetMaxRefineFreeNum() - BagMgr.GetInstance().V_BagModel.F_GetRefineFreeNum();
            BagMgr.GetInstance().V_BagModel.F_RefreshRefinePart(0, iVal, string.Empty);

            // 获取属性配置
            CGlobal tmp = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(653);
            string[] vInfos = tmp.q_string_value.Split(new char[] { ';' });
            string[] s1 = vInfos[0].Split(new char[] { '_' });

            // 生成属性
            m_iPropertyMaxNum = 5;

            // Each row is cloned from the template, hidden until UpdateProperty fills it, and kept
            // in m_EquipProperty in creation order.
            for (int i = 0; i < m_iPropertyMaxNum; i++)
            {
                GameObject obj = GameObject.Instantiate(m_PropertyItem);
                // Parenting under the grid and resetting the local transform places the row at the
                // grid origin until the grid repositions it.
                obj.transform.parent = m_PropertyGrid.transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localRotation = Quaternion.identity;
                obj.transform.localScale = Vector3.one;

                RefinePropertyItem property = obj.GetComponent<RefinePropertyItem>();
                property.V_Visible = false;

                // Only the last row hides its separator line: with 5 rows, indices 0 to 3 show it
                // and index 4 does not.
                if (i < m_iPropertyMaxNum - 1)
                {
                    property.V_LineVisible = true;
                }
                else
                {
                    property.V_LineVisible = false;
                }

                m_EquipProperty.Add(property);

            }
            // These objects are the templates ShowEffect clones; hiding them keeps the originals
            // off screen.
            m_FailEffect.SetActive(false);
            m_SuccessEffect.SetActive(false);
            // The list must exist before UpdateSelEquip can pick a default selection from it.
            InitEquipList();
            UpdateSelEquip(true);
            UpdateFreeNum();

            // Registers the bag model with the base panel ahead of the BindModel calls that
            // subscribe handlers to its events.
            Init(BagMgr.GetInstance().V_BagModel);

            BindModel(EM_BagEventType.EquInfoChange, OnEquipChange);
            BindModel(EM_BagEventType.InEquipHeritItem, OnInEquipHeritItem);

            // Any bag addition, change or removal may change the held material count, so all three
            // route to the same refresh.
            BindModel(EM_BagEventType.AddBagItem, OnMaterialNumChange);
            BindModel(EM_BagEventType.ChangeBagItem, OnMaterialNumChange);
            BindModel(EM_BagEventType.RemoveBagItem, OnMaterialNumChange);
            BindModel(EM_BagEventType.EquipRefineState, OnEquipRefineState);
            BindModel(EM_BagEventType.NewRefineCrit, OnNewRefineCrit);

            // Sent last, once every handler is bound.
            BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqNRefineLoadDefineMessage();


        }

        /// <summary>
        /// Handles a change of worn equipment for one part: it updates that part's row, re-sorts,
        /// and refreshes the detail area only when the changed item is the selected one.
        /// </summary>
        void OnEquipChange(params object[] args)
        {
            // args[0] is the part as a boxed int, unboxed before the enum cast.
            EM_EquWearType iPart = (EM_EquWearType)((int)args[0]);
            Dictionary<EM_EquWearType, CEquipItem> equips = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            // If nothing is worn on that part, the handler does nothing, so the row keeps its
            // previous item.
            if (equips.ContainsKey(iPart))
            {
                CEquipItem equip = equips[iPart];
                AddEquipItem(equip, (int)iPart, true);
                SortEquipList();

                if (m_SelEquipItem != null &&
                    m_SelEquipItem.V_EquipId == equip.V_ID)
                {
                    UpdateProperty();
                    UpdateGoldNum();
                    UpdateRefineMaterial();

                    // A pending refine request is resolved here: the success effect plays once and
                    // the flag is cleared so later changes do not replay it.
                    if (m_bRefine)
                    {
                        ShowEffect(true);
                        m_bRefine = false;
                    }
                }
            }
        }

        /// <summary>
        /// Only the count label changes; the material icon is left as it is.
        /// </summary>
        void OnMaterialNumChange(params object[] args)
        {
            UpdateRefineMaterialNum();
        }

        /// <summary>
        /// Re-reads each row's state from the bag model's part info by kind, then re-sorts because
        /// the sort keys depend on state.
        /// </summary>
        void OnEquipRefineState(params object[] args)
        {
            for (int i = 0; i < m_EquipItemList.Count; i++)
            {
                m_EquipItemList[i].F_RefreshState(BagMgr.GetInstance().V_BagModel.GetRefinePartInfo(m_EquipItemList[i].V_iKindId));
            }
            UpdateFreeNum();

            SortEquipList();
            m_iSortCount++;
            // Passing false keeps a visible score change on screen when the score is unchanged,
            // rather than hiding it.
            UpdateSelEquip(false);
        }

        /// <summary>
        /// args are the equipment id (long), a property kind (int) and a rate increase (int); they
        /// are applied only when the id matches the selected equipment.
        /// </summary>
        void OnNewRefineCrit(params object[] args)
        {
            long modelId = (long)args[0];
            int iKind = (int)args[1];
            int iRateAdd = (int)args[2];

            if (m_SelEquipItem!=null&& m_SelEquipItem.V_EquipId == modelId)
            {
                for (int i = 0; i < m_EquipProperty.Count; i++)
                {
                    // Every property row gets the same kind and increase.
                    m_EquipProperty[i].F_RefreshCritRate(iKind, iRateAdd);
                }
            }
        }

        /// <summary>
        /// Handles an incoming equipment item: it refreshes that item's row if one exists, then
        /// asks in a two-button alert (message 164007) whether to refine.
        /// </summary>
        void OnInEquipHeritItem(params object[] args)
        {
            // 单独刷新一个装备状态到已刷新属性
            CEquipItem tempEqiup = (CEquipItem)args[0];

            // 江装备装备上写到列表里
            EquipRefineItem item = F_GetEquipItemById(tempEqiup.V_ID);
            // Only equipment already listed is refreshed, using the kind from its config rather
            // than a wear slot; the alert below is shown whether or not a row was found.
            if (item != null)
            {
                AddEquipItem(tempEqiup, tempEqiup.V_Cfg.q_kind, true);
                if (m_SelEquipItem != null && m_SelEquipItem.V_EquipId == tempEqiup.V_ID)
                {
                    UpdateProperty();
                }
            }

            // The first callback fills the alert text; the second receives the button result.
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null,
                (view) =>
                {
                    SystemTwoAlert alert = view as SystemTwoAlert;
                    if (alert != null)
                    {
                        var model = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(164007);
                        if (model != null)
                            alert.F_Refresh(model.q_system_message, string.Empty, string.Empty, string.Empty, 0);
                    }
                },
                (type, objs) =>
                {
                    // objs[0] carries the confirm result as a bool; only true starts
                    // F_RefineEquip.
                    if (objs != null && objs.Length > 0)
                    {
                        bool bIsHalfBoxOpen = (bool)objs[0];
                        if (bIsHalfBoxOpen == true)
                        {
                            F_RefineEquip();
                        }
                    }
                });
        }

        /// <summary>
        /// Linear search; returns the first row with that equipment id, or null.
        /// </summary>
        EquipRefineItem F_GetEquipItemById(long Id)
        {
            for (int i = 0; i < m_EquipItemList.Count; i++)
            {
                if (m_EquipItemList[i].V_EquipId == Id)
                {
                    return m_EquipItemList[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Linear search; returns the first row with that kind id, or null.
        /// </summary>
        EquipRefineItem F_GetEquipItemByKind(int Kind)
        {
            for (int i = 0; i < m_EquipItemList.Count; i++)
            {
                if (m_EquipItemList[i].V_iKindId == Kind)
                {
                    return m_EquipItemList[i];
                }
            }

            return null;
        }


        /// <summary>
        /// Unity calls OnEnable before Start on first activation, so the list can be built twice;
        /// AddEquipItem reuses rows by id or kind, so no duplicates result.
        /// </summary>
        void OnEnable()
        {
            InitEquipList();
            UpdateSelEquip();
        }

        /// <summary>
        /// Orders rows by state, then by kind within each state, and lays them out top to bottom.
        /// </summary>
        void SortEquipList()
        {
            int iNormalCount = 0;
            int iBrokenCount = 100;
            int iLockCount = 1000;
            int iUnOpenCount = 10000;

            // Sorting by kind first makes the per-state counters below number rows in kind order.
            m_EquipItemList.Sort(OnCustomSortKind);

            // Keys by state: 0 counts up from 0, 2 from 100, 3 from 1000, and 1 uses 10000 plus
            // its open level. Kinds 1 to 4 with states 0, 2, 0, 1 (open level 30) get 0, 100, 1
            // and 10030.
            for (int i = 0; i < m_EquipItemList.Count; i++)
            {
                if (m_EquipItemList[i].V_iState == 0)
                    m_EquipItemList[i].V_Name = string.Empty + iNormalCount++;
                else if (m_EquipItemList[i].V_iState == 2)
                    m_EquipItemList[i].V_Name = string.Empty + (iBrokenCount++);
                else if (m_EquipItemList[i].V_iState == 3)
                    m_EquipItemList[i].V_Name = string.Empty + (iLockCount++);
                else if (m_EquipItemList[i].V_iState == 1)
                    m_EquipItemList[i].V_Name = string.Empty + (iUnOpenCount + m_EquipItemList[i].V_OpenLevelNum);
            }

            // This sort parses each row's GameObject name as an int, so ascending keys put state 0
            // first, then 2, then 3, then 1.
            m_EquipItemList.Sort(OnCustomSortName);

            for (int i = 0; i < m_EquipItemList.Count; i++)
            {
                // Rows are 104 units apart going down, e.g. the third row sits at y = -208.
                m_EquipItemList[i].transform.localPosition = new Vector3(0, -104 * i, 0);
            }
        }

        /// <summary>
        /// Ascending by kind id; equal kinds compare as 0.
        /// </summary>
        int OnCustomSortKind(EquipRefineItem one, EquipRefineItem two)
        {
            if (one.V_iKindId < two.V_iKindId)
                return -1;
            else if (one.V_iKindId == two.V_iKindId)
                return 0;
            return 1;
        }

        /// <summary>
        /// Ascending by the integer value of each row's GameObject name.
        /// </summary>
        int OnCustomSortName(EquipRefineItem one, EquipRefineItem two)
        {
            int iOne = int.Parse(one.gameObject.name);
            int iTwo = int.Parse(two.gameObject.name);

            if (iOne < iTwo)
                return -1;
            else if (iOne == iTwo)
                return 0;
            return 1;
        }

        /// <summary>
        /// Goes through parts 1 to 10 and adds or refreshes a row for each part the bag model has
        /// refine info for, whether or not equipment is worn there.
        /// </summary>
        void InitEquipList()
        {
            Dictionary<EM_EquWearType, CEquipItem> datas = BattleMgr.GetInstance().V_UserModel.GetAllEquips();

            for (int i = 1; i < 11; i++)
            {
                var item = BagMgr.GetInstance().V_BagModel.GetRefinePartInfo(i);
                // Parts with no refine info get no row.
                if (item != null)
                {
                    if (datas.ContainsKey((EM_EquWearType)i))
                    {
                        AddEquipItem(datas[(EM_EquWearType)i], i, true);
                    }
                    else
                    {
                        // A row with no equipment keeps its part's place in the list so it can be
                        // filled in later.
                        AddEquipItem(null, i, false);  //没有装备
                    }
                }
            }

            SortEquipList();
        }

        /// <summary>
        /// Finds or creates the row for an item or part and refreshes it; new rows go under m_Grid
        /// at the origin until SortEquipList positions them.
        /// </summary>
        void AddEquipItem(CEquipItem item, int iKind, bool bHave)
        {
            // With no item, only the row's state is refreshed, and a new row is created only when
            // no row of that kind exists.
            if (item == null)
            {
                EquipRefineItem temp = F_GetEquipItemByKind(iKind);
                if (temp != null)
                {
                    temp.F_RefreshState(BagMgr.GetInstance().V_BagModel.GetRefinePartInfo(iKind));
                }
                else
                {
                    GameObject obj = GameObject.Instantiate(m_EquipItem);
                    if (null != obj)
                    {
                        obj.SetActive(true);
                        obj.transform.parent = m_Grid.transform;
                        obj.transform.localPosition = Vector3.zero;
                        obj.transform.localScale = Vector3.one;

                        EquipRefineItem equipItem = obj.GetComponent<EquipRefineItem>();
                        if (null != equipItem)
                        {
                            equipItem.F_RefreshState(BagMgr.GetInstance().V_BagModel.GetRefinePartInfo(iKind));
                            // Gives the row a reference back to this panel.
                            equipItem.F_SetEquipRefineView(this);

                            m_EquipItemList.Add(equipItem);
                        }
                    }
                }
            }
            else
            {
                // 检查装备是否已经存在
                EquipRefineItem temp = F_GetEquipItemById(item.V_ID);
                // Falling back to kind lets newly worn equipment take over the row of whatever was
                // on that part before.
                if (temp == null)
                {
                    temp = F_GetEquipItemByKind(iKind);
                }
                if (temp != null)
                {
                    temp.F_RefreshState(BagMgr.GetInstance().V_BagModel.GetRefinePartInfo(iKind));
                    temp.F_RefreshItem(item, bHave, iKind);
                }
                else
                {
                    GameObject obj = GameObject.Instantiate(m_EquipItem);
                    if (null != obj)
                    {
                        obj.SetActive(true);
                        obj.transform.parent = m_Grid.transform;
                        obj.transform.localPosition = Vector3.zero;
                        obj.transform.localScale = Vector3.one;

                        EquipRefineItem equipItem = obj.GetComponent<EquipRefineItem>();
                        if (null != equipItem)
                        {
                            equipItem.F_RefreshState(BagMgr.GetInstance().V_BagModel.GetRefinePartInfo(iKind));
                            equipItem.F_RefreshItem(item, bHave, iKind);
                            equipItem.F_SetEquipRefineView(this);

                            m_EquipItemList.Add(equipItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the row from the list before destroying it, so the lookups stop returning it.
        /// </summary>
        void DelEquipItem(long Id)
        {
            // 检查装备是否已经存在
            EquipRefineItem temp = F_GetEquipItemById(Id);
            if (temp != null)
            {
                m_EquipItemList.Remove(temp);
                Destroy(temp.gameObject);
            }
        }

        /// <summary>
        /// Selects the row with this equipment id and deselects the others, then refreshes the
        /// details with no score baseline.
        /// </summary>
        public void F_SetSelectItem(long Id)
        {
            for (int i = 0; i < m_EquipItemList.Count; i++)
            {
                if (m_EquipItemList[i].V_EquipId == Id)
                {
                    // Choosing the already selected row returns at once, so its score baseline and
                    // change label stay as they are.
                    if (m_SelEquipItem != null && m_SelEquipItem.V_EquipId == Id)
                    {
                        return;
                    }

                    m_EquipItemList[i].F_SetSelect(true);
                    m_SelEquipItem = m_EquipItemList[i];
                }
                else
                {
                    m_EquipItemList[i].F_SetSelect(false);
                }
            }
            // Reset so the first score shown for the new selection shows no change.
            m_iOldScore = -1;
            UpdateSelEquip();
        }

        /// <summary>
        /// Same as F_SetSelectItem but matched by kind and without the early return; if two rows
        /// shared a kind, the later one would stay selected.
        /// </summary>
        public void F_SetSelectItemByPart(int PartId)
        {
            for (int i = 0; i < m_EquipItemList.Count; i++)
            {
                if (m_EquipItemList[i].V_iKindId == PartId)
                {
                    m_EquipItemList[i].F_SetSelect(true);
                    m_SelEquipItem = m_EquipItemList[i];
                }
                else
                {
                    m_EquipItemList[i].F_SetSelect(false);
                }
            }

            m_iOldScore = -1;
            UpdateSelEquip();
        }

        /// <summary>
        /// Makes sure a row is selected and shows its details, or shows the locked, no-equipment
        /// view when the selection has no item.
        /// </summary>
        public void UpdateSelEquip(bool bUpdateScoreMark = true)
        {
            // With no selection, the first state-0 row in display order is chosen, otherwise the
            // first state-3 row; if neither exists the selection stays null.
            if (m_SelEquipItem == null)
            {
                // 按顺序选择一个有装备的
                for (int i = 0; i < m_EquipItemList.Count; i++)
                {
                    if (m_EquipItemList[i].V_iState == 0)
                    {
                        m_SelEquipItem = m_EquipItemList[i];
                        break;
                    }
                }

                if (m_SelEquipItem == null)
                {
                    for (int i = 0; i < m_EquipItemList.Count; i++)
                    {
                        if (m_EquipItemList[i].V_iState == 3)
                        {
                            m_SelEquipItem = m_EquipItemList[i];
                            break;
                        }
                    }
                }
            }

            // A selected row with no item counts as no equipment and falls to the else branch.
            if (m_SelEquipItem != null && m_SelEquipItem.V_Item != null)
            {
                m_LockMark.SetActive(false);
                m_SelEquipItem.F_SetSelect(true);

                // 获取背包中的数量
                int iNeed = 0;
                if (m_SelEquipItem.V_RefineMat != null)
                {
                    iNeed = BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_SelEquipItem.V_RefineMat.V_ModelID);
                }

                // 还需要的
                int iCurNeed = m_SelEquipItem.V_NeedMatNum;

                m_RefineEquip.gameObject.SetActive(true);
                m_RefineMat.gameObject.SetActive(true);

                m_PropertyArea.gameObject.SetActive(true);
                m_PropertyGrid.gameObject.SetActive(true);

                UpdateGoldNum();
                UpdateRefineMaterial();
                UpdateProperty(bUpdateScoreMark);
            }
            else
            {
                // Hides the detail area and swaps the refine button for its disabled version.
                m_LockMark.SetActive(true);
                m_RefineEquip.gameObject.SetActive(false);
                m_RefineMat.gameObject.SetActive(false);

                m_PropertyArea.gameObject.SetActive(false);
                m_PropertyGrid.gameObject.SetActive(false);

                m_NoEquip.SetActive(true);

                m_RefineBtn.SetActive(false);
                m_RefineBtn_d.SetActive(true);
            }
        }

        void UpdateFreeNum()
        {
            // Shows remaining/maximum free refines, e.g. "2/3"; at zero or below the remaining
            // count is wrapped in an NGUI red color tag, e.g. red "0" then "/3".
            if (BagMgr.GetInstance().V_BagModel.F_GetRefineFreeNum() > 0)
            {
                m_FreeNum.text = BagMgr.GetInstance().V_BagModel.F_GetRefineFreeNum() + "/" + BagMgr.GetInstance().V_BagModel.F_GetMaxRefineFreeNum();
            }
            else
            {
                m_FreeNum.text = "[ff0000]" + BagMgr.GetInstance().V_BagModel.F_GetRefineFreeNum() + "[-]/" + BagMgr.GetInstance().V_BagModel.F_GetMaxRefineFreeNum();
            }
        }

        /// <summary>
        /// 更新钻石信息
        /// </summary>
        void UpdateGoldNum()
        {
            if (m_SelEquipItem != null)
            {
                // Fills the three placeholders of the localized template: [#s1] with the lock gold
                // cost, [#s2] with the quality count and [#s3] with the quality name in its item
                // text color.
                string tmp = RoleInfoText.m_BenCiXiLianZhiShao.Replace("[#s1]", string.Empty + m_SelEquipItem.V_LockGold);
                tmp = tmp.Replace("[#s2]", string.Empty + m_SelEquipItem.V_GoldQualityNum);
                m_GoldNum.text = tmp.Replace("[#s3]", UtilItem.F_GetItemTextColor(m_SelEquipItem.V_GoldQuality) + GetQuality(m_SelEquipItem.V_GoldQuality) + "[-]");
            }
        }

        string GetQuality(int iQuality)
        {
            // Qualities 1 to 6 map to localized color names; any other value gives an empty
            // string.
            switch (iQuality)
            {
                case 1:
                    return RoleInfoText.m_BaiSe;
                case 2:
                    return RoleInfoText.m_LvSe;
                case 3:
                    return RoleInfoText.m_LanSe;
                case 4:
                    return RoleInfoText.m_ZiSe;
                case 5:
                    return RoleInfoText.m_CengSe;
                case 6:
                    return RoleInfoText.m_HongSe;
            }

            return string.Empty;
        }

        /// <summary>
        /// 更新精炼材料
        /// </summary>
        void UpdateRefineMaterial()
        {
            // Refreshes the material icon, then its count label; does nothing without a selection
            // or a material.
            if (m_SelEquipItem != null && m_SelEquipItem.V_RefineMat != null)
            {
                m_RefineMat.F_Refresh(m_SelEquipItem.V_RefineMat);

                UpdateRefineMaterialNum();
            }
        }

        /// <summary>
        /// 更新精炼材料的数目
        /// </summary>
        void UpdateRefineMaterialNum()
        {
            if (m_SelEquipItem != null && m_SelEquipItem.V_RefineMat != null)
            {
                // 获取背包中的数量
                int iNeed = BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_SelEquipItem.V_RefineMat.V_ModelID);
                // 还需要的
                int iCurNeed = m_SelEquipItem.V_NeedMatNum;

                // Shows held/needed, e.g. 3 held and 5 needed gives a red "3" then "/5"; 5 or more
                // held shows plain text.
                if (iNeed < iCurNeed)
                {
                    m_RefineMat.F_SetNumTxt(string.Format("[ff0000]{0}[-]/{1}", iNeed, iCurNeed));
                }
                else
                {
                    m_RefineMat.F_SetNumTxt(string.Format("{0}/{1}", iNeed, iCurNeed));
                }
            }
        }

        /// <summary>
        /// Shows the selected equipment's score and its change since the last display, its icon and
        /// its property rows, and turns the refine button back on.
        /// </summary>
        void UpdateProperty(bool bUpdateScoreMark = true)
        {
            if (m_SelEquipItem != null)
            {
                m_NoEquip.SetActive(false);
                m_Score.text = string.Empty + m_SelEquipItem.V_iScorce;
                // Processing the text first makes the label width current, so the change label is
                // placed 33 units past the end of the score.
                m_Score.ProcessText();

                m_ScoreAdd.transform.localPosition = new Vector3(m_Score.width + 33, 0, 0);

                // A change is shown only with a baseline: with 1200 stored and 1250 now, it shows
                // a green 50 with the up mark; with 1180 now, a red 20 with the down mark.
                if (m_iOldScore > 0)
                {
                    int iVal = m_SelEquipItem.V_iScorce - m_iOldScore;
                    if (iVal > 0)
                    {
                        m_ScoreAdd.text = "[00ff00]" + Mathf.Abs(iVal) + "[-]";
                        m_ScoreAdd.gameObject.SetActive(true);
                        m_ScoreAddMark.SetActive(true);
                        m_ScoreDelMark.SetActive(false);
                    }
                    else if (iVal < 0)
                    {
                        m_ScoreAdd.text = "[ff0000]" + Mathf.Abs(iVal) + "[-]";
                        m_ScoreAdd.gameObject.SetActive(true);
                        m_ScoreAddMark.SetActive(false);
                        m_ScoreDelMark.SetActive(true);
                    }
                    else
                    {
                        // An equal score hides the change only when asked; otherwise the previous
                        // change label stays as it was.
                        if (bUpdateScoreMark)
                        {
                            m_ScoreAdd.gameObject.SetActive(false);
                            m_ScoreAddMark.SetActive(false);
                            m_ScoreDelMark.SetActive(false);
                        }
                    }
                }
                else
                {
                    m_ScoreAdd.gameObject.SetActive(false);
                    m_ScoreAddMark.SetActive(false);
                    m_ScoreDelMark.SetActive(false);
                }
                // Stored as the baseline for the next refresh of this selection.
                m_iOldScore = m_SelEquipItem.V_iScorce;

                m_RefineEquip.F_RefreshAll(m_SelEquipItem.V_Item);

                m_RefineBtn.SetActive(true);
                m_RefineBtn_d.SetActive(false);

                // 格式化显示
                for (int i = 0; i < m_EquipProperty.Count; i++)
                {
                    // Each row is given the equipment id, its kind and its 1-based position, e.g.
                    // the first row gets 1.
                    m_EquipProperty[i].F_RefreshItem(m_SelEquipItem.V_EquipId, m_SelEquipItem.V_iKindId, i + 1);
                    m_EquipProperty[i].V_Visible = true;
                }

                // Reposition lays out the rows now, and repositionNow has the grid lay them out
                // again.
                m_PropertyGrid.Reposition();
                m_PropertyGrid.repositionNow = true;
            }
        }

        /// <summary>
        /// For selected equipment that is not washed, returns the first washed equipment item in
        /// the bag of the same kind, or null.
        /// </summary>
        public CEquipItem FindBagIngerit(EquipRefineItem er)
        {
            if (null != er  && null != er && er.V_EquipId > 0 && !er.V_Item.V_IsWashed)
            {
                CEquipItem item = null;
                List<object> bagitems = BagMgr.GetInstance().V_BagModel.F_GetAllPackItemAssginType();
                for (int i = 0; i < bagitems.Count; i++)
                {
                    if (bagitems[i] is CEquipItem)
                    {
                        item = (CEquipItem)bagitems[i];
                        // Only CEquipItem entries are checked; other bag entries are skipped.
                        if (item.V_IsWashed && item.V_Cfg.q_kind == er.V_Item.V_Cfg.q_kind)
                        {
                            return item;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Opens the ways-to-get tip for the row's refine material, only for a row with an
        /// equipment id above 0.
        /// </summary>
        public void OpenGetWayWindow(EquipRefineItem er)
        {
            if (null != er && er.V_EquipId > 0)
            {
                UtilTip.F_ShowTip(er.V_RefineMat, EM_ItemTipType.WaysForAchieving);
            }
        }

        /// <summary>
        /// Plays the success or failure effect; each pool grows to five instances, after which the
        /// oldest is moved to the back and replayed, e.g. the sixth success reuses the first
        /// instance.
        /// </summary>
        public void ShowEffect(bool bSuccess)
        {
            if (bSuccess)
            {
                if (m_SuccessEffectList.Count < 5)
                {
                    //播放特效
                    GameObject obj = GameObject.Instantiate(m_SuccessEffect);
                    obj.transform.parent = m_EffectRoot.transform;
                    obj.transform.localPosition = Vector3.zero;
                    obj.transform.localRotation = Quaternion.identity;
                    obj.transform.localScale = Vector3.one;
                    RefineEffect effect = obj.GetComponent<RefineEffect>();
                    effect.F_Show();
                    m_SuccessEffectList.Add(effect);
                }
                else
                {
                    RefineEffect effect = m_SuccessEffectList[0];
                    m_SuccessEffectList.RemoveAt(0);
                    m_SuccessEffectList.Add(effect);
                    effect.F_Show();
                }
            }
            else
            {
                if (m_FailEffectList.Count < 5)
                {
                    //播放特效
                    GameObject obj = GameObject.Instantiate(m_FailEffect);
                    obj.transform.parent = m_EffectRoot.transform;
                    obj.transform.localPosition = Vector3.zero;
                    obj.transform.localRotation = Quaternion.identity;
                    obj.transform.localScale = Vector3.one;
                    RefineEffect effect = obj.GetComponent<RefineEffect>();
                    effect.F_Show();
                    m_FailEffectList.Add(effect);
                }
                else
                {
                    RefineEffect effect = m_FailEffectList[0];
                    m_FailEffectList.RemoveAt(0);
                    m_FailEffectList.Add(effect);
                    effect.F_Show();
                }
            }
        }

        //精炼
        public void F_RefineEquip()
        {
            // 判断一下，全部属性已刷新的情况下不发送请求
            if (m_SelEquipItem != null && m_SelEquipItem.V_Item != null)
            {
                // Checks the selected equipment's new refine properties before anything is sent.
                var refinePropertys = m_SelEquipItem.V_Item.V_NewRefineProperty;
                // Only a set of exactly 5 entries is checked; if all values are 10000 or more, a
                // tip is shown and no request is sent.
                if (refinePropertys.Count == 5)
                {
                    bool bRefined = true;
                    foreach (var id in refinePropertys)
                    {
                        if (id.Value < 10000)
                        {
                            bRefined = false;
                        }
                    }

                    if (bRefined)
                    {
                        UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { Localization.Get("design_refine_xiou_17") }, false, true);
                        return;
                    }
                }
            }

            // If the bag holds a washed item of the same kind, the player is asked first (message
            // 164005) instead of refining directly.
            CEquipItem eq = FindBagIngerit(m_SelEquipItem);
            if (eq != null)
            {
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null,
                    (view) =>
                    {
                        SystemTwoAlert alert = view as SystemTwoAlert;
                        if (alert != null)
                        {
                            var model = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(164005);
                            if (model != null)
                                alert.F_Refresh(model.q_system_message, string.Empty, string.Empty, string.Empty, 0);
                        }
                    },
                    (type, objs) =>
                    {
                        if (objs != null && objs.Length > 0)
                        {
                            bool bIsHalfBoxOpen = (bool)objs[0];
                            if (bIsHalfBoxOpen == true)
                            {
                                m_RefineBtn.SetActive(false);
                                m_RefineBtn_d.SetActive(true);
                                // The button is disabled while the replace request is pending; the
                                // next UpdateProperty turns it back on.
                                BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqReplaceRefine(m_SelEquipItem.V_EquipId, eq.V_ID, bIsHalfBoxOpen);
                            }
                        }
                    });
            }
            else
            {
                // Without a matching bag item, this goes straight to the normal refine path.
                OnRefineEquip();
            }
        }

        /// <summary>
        /// Sends a new-refine request when a free refine is left or enough material is held;
        /// otherwise it opens the ways-to-get tip.
        /// </summary>
        void OnRefineEquip()
        {
            if (m_SelEquipItem != null)
            {
                // 获取背包中的数量
                int iNeed = BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_SelEquipItem.V_RefineMat.V_ModelID);
                // 还需要的
                int iCurNeed = m_SelEquipItem.V_NeedMatNum;

                // A free refine allows refining even with too little material, e.g. 1 free refine
                // with 0 of 5 materials still passes.
                if (BagMgr.GetInstance().V_BagModel.F_GetRefineFreeNum() > 0 || iNeed >= iCurNeed)
                {
                    // A click within half a second of the last request is ignored.
                    if (m_bCanRefine)
                    {
                        // Equipment with a rare property asks for confirmation (message 164011)
                        // until task reminder 4 is over; the alert is given 4 as its last
                        // argument.
                        if (m_SelEquipItem.F_HasRare() && !TaskMgr.GetInstance().v_model.V_TaskRemind.F_RemindOver(4))
                        {
                            UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null,
                                (view) =>
                                {
                                    SystemTwoAlert alert = view as SystemTwoAlert;
                                    if (alert != null)
                                    {
                                        var model = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(164011);
                                        if (model != null)
                                            alert.F_Refresh(model.q_system_message, string.Empty, string.Empty, string.Empty, 4);
                                    }
                                },
                                (type, objs) =>
                                {
                                    if (objs != null && objs.Length > 0)
                                    {
                                        bool bIsHalfBoxOpen = (bool)objs[0];
                                        if (bIsHalfBoxOpen == true)
                                        {
                                            byte isLockIdx = m_GoldToggle.value ? (byte)1 : ((byte)0);
                                            m_bRefine = true;
                                            // m_bRefine is set before the request goes out, so the
                                            // resulting equipment change plays the success effect.
                                            BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqNewRefineEquip(m_SelEquipItem.V_EquipId);
                                            m_bCanRefine = false;
                                            // Invoke finds CanRefine by its name string, so
                                            // renaming that method would stop the flag from being
                                            // set back.
                                            Invoke("CanRefine", 0.5f);
                                        }
                                    }
                                });
                        }
                        else
                        {
                            byte isLockIdx = m_GoldToggle.value ? (byte)1 : ((byte)0);
                            m_bRefine = true;
                            BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqNewRefineEquip(m_SelEquipItem.V_EquipId);
                            m_bCanRefine = false;
                            Invoke("CanRefine", 0.5f);
                        }
                    }
                }
                else
                {
                    // Not enough material and no free refines: the ways-to-get tip is shown
                    // instead.
                    OpenGetWayWindow(m_SelEquipItem);
                }
            }
        }

        /// <summary>
        /// Called through Invoke by name half a second after a request is sent.
        /// </summary>
        void CanRefine()
        {
            m_bCanRefine = true;
        }

        // 属性说明tips
        public void F_OpenTips()
        {
            // Opens the refine tips window.
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinEquipRefineTips, true, null);
        }
    }
}

/*
 * Drives a tab panel for forging equipment suits in two modes, base suit and strength suit, which
 * m_CurType selects and OnTog switches. RefreshEquipList builds one pooled list view per eligible
 * worn item and flags unqualified items in m_CanNotSuitList. SortItemList ranks the views and
 * SetDefauleSelect selects the first, which runs F_Refresh to fill the icon, name, material slots
 * and per-level attribute labels. OnClickSuitBtn checks eligibility and materials and then sends
 * the forge request. F_OnSuitResult plays the pipe effects and schedules EndAnim, which refreshes
 * the same item again after a configured delay.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Manager;
using MU.Scence.Battle;
using MU.Bag;
using Core.Panel;
using MU.Define;
using MU.Data.Config;
using MU.Property;
using MU.Common;

namespace MU.UI.EquipMake
{
    public class PanelEquipSuit : Core.Panel.BaseTabPanel
    {
        #region 变量声明
        [SerializeField]
        private GameObject m_ItemPrefab;
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private UIScrollView m_ScrollView;
        [SerializeField]
        private EquipIconView m_EquipIcon;
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        private UILabel m_EquipLvLabel;
        [SerializeField]
        private UILabel m_InfoName;
        [SerializeField]
        private GameObject m_AttrItemPrefab;
        [SerializeField]
        private UIGrid m_AttrGrid;
        [SerializeField]
        private UIButton m_SuitBtn;
	    [SerializeField]
	    private UILabel m_SuitBtnLabel;
        [SerializeField]
        private GameObject m_Infoobjs;
        [SerializeField]
        private GameObject m_NoneMark1;
        [SerializeField]
        private GameObject m_NoneMark2;
        [SerializeField]
        private UILabel m_AttrLabel;
        [SerializeField]
        private UIToggle m_Tog;
        [SerializeField]
        private GameObject m_HasSuitMark;
        [SerializeField]
        private List<EquipMakeCastItem> m_CastItems = new List<EquipMakeCastItem>();
        [SerializeField]
        private UIPlayAnimation m_LeftPipeEff;
        [SerializeField]
        private UIPlayAnimation m_RightPipeEff;
        [SerializeField]
        private List<UIPlayAnimation> m_AnimEffList = new List<UIPlayAnimation>();
        [SerializeField]
        private UIScrollView m_AttScrollView;

        /// <summary>
        /// Pooled list views keyed by equipment ID; they are kept across refreshes and type
        /// switches and are only hidden or shown, never destroyed here.
        /// </summary>
        private Dictionary<long, EquipSuitItemView> m_EquipItemDict = new Dictionary<long, EquipSuitItemView>();
        /// <summary>
        /// ID of the selected equipment, -1 when nothing is selected; F_SetSelectItem uses it to
        /// skip reselecting the same item and to deselect the previous view.
        /// </summary>
        private long m_SelectID = -1;
        /// <summary>
        /// Set once RefreshEquipList has run; OnTog ignores toggles until then, and GetItem uses it
        /// to build the list lazily.
        /// </summary>
        private bool m_HasInit = false;
        /// <summary>
        /// Suit ID the selected item already holds for the current type (0 when none) and the one
        /// it can forge next; F_Refresh resets both before recomputing them.
        /// </summary>
        private int m_CurSuitId = -1;
        private int m_NextSuitId = -1;
        private CSuitNew m_CurSuitCfg;
        private CSuitNew m_NextSuitCfg;
        private EM_EquipSuitType m_CurType = EM_EquipSuitType.BaseSuit;
        /// <summary>
        /// Cached delay in seconds; negative means it has not been read from config yet.
        /// </summary>
        private float delayTime = -1f;
        /// <summary>
        /// Number of material slots RefreshCastItems filled; IsCastItemEnough checks only these
        /// slots and F_OnSuitResult passes the count to PlayEffByElemNum.
        /// </summary>
        private int m_ConsumElemNum;
        private CEquipItem m_Item;
        private List<SuitAttrItemView> m_AttrItems = new List<SuitAttrItemView>();
        /// <summary>
        /// Largest piece count in the shown suit's attribute string, found in SetSelectAttrs and
        /// passed to the preview window; ClearInfo resets it to 0.
        /// </summary>
        private int m_MaxCnt;
        /// <summary>
        /// True between a forge result and EndAnim, so OnDisable can finish a pending animation at
        /// once.
        /// </summary>
        private bool m_IsPlayAnim;
        /// <summary>
        /// Reads global config 736 as milliseconds and converts it to seconds, e.g. 1500 gives 1.5.
        /// If the config is missing the value stays negative and the lookup runs again on the next
        /// read.
        /// </summary>
        private float m_DelayTime
        {
            get
            {
                if (delayTime < 0)
                {
                    CGlobal mDelayTimeCfg = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(736);
                    if (mDelayTimeCfg != null)
                    {
                        delayTime = mDelayTimeCfg.q_int_value / 1000f;
                    }
                }
                return delayTime;
            }
        }
        #endregion
        #region UI事件
        /// <summary>
        /// Hides leftover effects and rebuilds the list before registering with the parent window,
        /// so the list is current whenever the tab is shown.
        /// </summary>
        void OnEnable()
        {
            HideAllEff();
            RefreshEquipList();
            DisableDot();
            WinEquipMake win = (WinEquipMake)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinEquipMake);
            if (null != win)
            {
                win.F_SetEquSuitPanel(this);
            }
            // Invoke looks the method up by its string name, so renaming SetDefauleSelect without
            // changing this string silently stops the default selection.
            Invoke("SetDefauleSelect", 0.05f);
        }

        /// <summary>
        /// A pending EndAnim would be lost while the panel is inactive, so it is cancelled and run
        /// at once to clear m_IsPlayAnim and refresh the item.
        /// </summary>
        void OnDisable()
        {
            if (m_IsPlayAnim)
            {
                CancelInvoke("EndAnim");
                EndAnim();
            }
        }
        #endregion
        #region function
        /// <summary>
        /// Clears the stored upgrade flag and the "new" marker for this function whenever the panel
        /// opens.
        /// </summary>
        private void DisableDot()
        {
            DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeSuit, false.ToString());
            //屏蔽 new 图标
            MU.Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.NewEquipSuit, false);
        }
        /// <summary>
        /// Decides whether the materials for the item's next suit level are in the bag. q_consume
        /// holds entries split by ';', each "kind:id_num|id_num". Only entries whose kind equals
        /// the item's kind are checked. For example, with "3:1001_5|1002_2", kind 3 and a bag of 6
        /// of item 1001 and 1 of item 1002, the 1002 check fails and the method returns false. A
        /// missing config returns false.
        /// </summary>
        private bool CheckCanSuit(CEquipItem item, EM_EquipSuitType type)
        {
            int suitId = item.F_GetNextSuitNewId((int)type);
            CSuitNew info = DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo(suitId);
            if (info != null)
            {
                string[] conss = info.q_consume.Split(';');
                if (conss != null && conss.Length > 0)
                {
                    for (int i = 0; i < conss.Length; i++)
                    {
                        string[] cons = conss[i].Split(':');
                        if (cons != null && cons.Length > 1)
                        {
                            // Entries for other equipment kinds are skipped, so a single consume
                            // string can serve several kinds.
                            int sKind = int.Parse(cons[0]);
                            if (sKind == item.V_Cfg.q_kind)
                            {
                                string[] strs = cons[1].Split('|');
                                if (strs != null && strs.Length > 0)
                                {
                                    bool enough = true;
                                    for (int j = 0; j < strs.Length; j++)
                                    {
                                        string[] ss = strs[j].Split('_');
                                        if (ss != null && ss.Length > 0)
                                        {
                                            int itemId = int.Parse(ss[0]);
                                            // Item IDs of 0 or below are parsed but not counted,
                                            // so such a pair never blocks the check.
                                            int needNum = int.Parse(ss[1]);
                                            if (itemId > 0)
                                            {
                                                int cnt = BagMgr.GetInstance().V_BagModel.F_GetItemCount(itemId);
                                                if (cnt < needNum)
                                                {
                                                    enough = false;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    // Returns at the first matching kind entry whose items are all
                                    // in stock; if every matching entry falls short, control
                                    // reaches the false below.
                                    if (enough)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }
        #region 套装预览用
        /// <summary>
        /// Quality level mapped to the allowed star counts for base suits, parsed from global
        /// config 691 on first use.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, List<int>> m_NormalSuits = new System.Collections.Generic.Dictionary<int, List<int>>();
        /// <summary>
        /// 普通套装装备
        /// </summary>
        /// <returns></returns>
        private List<CEquipItem> GetNormalSuitList()
        {
            // Parsed only while the map is empty; if the config is missing or blank, parsing is
            // attempted again on every call.
            if (m_NormalSuits.Count < 1)
            {
                CGlobal cg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(691);
                if (cg != null && !string.IsNullOrEmpty(cg.q_string_value))
                {
                    // The format is "quality_star" pairs split by ';'. For example, "5_3;5_4;6_3"
                    // becomes {5:[3,4], 6:[3]}; duplicate pairs are stored once and entries
                    // without '_' are ignored.
                    string[] strs = cg.q_string_value.Split(';');
                    for (int i = 0; i < strs.Length; i++)
                    {
                        string[] ss = strs[i].Split('_');
                        if (ss.Length > 1)
                        {
                            int qualityLv = int.Parse(ss[0]);
                            int starNum = int.Parse(ss[1]);
                            if (!m_NormalSuits.ContainsKey(qualityLv))
                            {
                                m_NormalSuits[qualityLv] = new List<int>();
                            }
                            if (!m_NormalSuits[qualityLv].Contains(starNum))
                            {
                                m_NormalSuits[qualityLv].Add(starNum);
                            }
                        }                        

                    }
                }               
            }
            // Returns every worn item except the excluded kinds. Items that fail the quality, star
            // or suit checks are still returned, but their IDs go into m_CanNotSuitList so the
            // views show them as not forgeable.
            List<CEquipItem> vList = new List<CEquipItem>();
            Dictionary<EM_EquWearType, CEquipItem> vAllEquips = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            List<int> kind11122 = new List<int>(){11,12,13,1,2};
            foreach (CEquipItem item in vAllEquips.Values)
            {
                //11,12,13,1,2这几类装备不能锻造
                if (kind11122.Contains(item.V_Cfg.q_kind))
                {
                    continue;
                }
                // The item is added before the checks, so a flagged item still gets a list view
                // and only its state differs.
                vList.Add(item);
                //筛选出不能金色套装中，并且弹出数据提示的装备
                int qualityLv = UtilItem.F_GetEquipQualityLv(item);
                if (!m_NormalSuits.ContainsKey(qualityLv))
                {
                    m_CanNotSuitList.Add(item.V_ID);
                    continue;
                }
                if (!m_NormalSuits[qualityLv].Contains(item.V_RareStar))
                {
                    m_CanNotSuitList.Add(item.V_ID);
                    continue;
                }
                // The third check requires the item to have a suit defined for the base type at
                // all.
                if (!item.IsSuitExistKind(EM_EquipSuitType.BaseSuit))
                {
                    m_CanNotSuitList.Add(item.V_ID);
                    continue;
                }

            }
            return vList;
        }

        /// <summary>
        /// Strength-suit counterpart of m_NormalSuits, read from global config 692;
        /// F_CanStrengthSuit also reads it.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, List<int>> m_StrengthSuits = new System.Collections.Generic.Dictionary<int, List<int>>();
        /// <summary>
        /// Same flow as GetNormalSuitList but with the strength map and a suit-existence check for
        /// StrengthSuit; results also land in m_CanNotSuitList.
        /// </summary>
        private List<CEquipItem> GetStrengthSuitList()
        {
            if (m_StrengthSuits.Count < 1)
            {
                CGlobal cg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(692);
                if (cg != null && !string.IsNullOrEmpty(cg.q_string_value))
                {
                    string[] strs = cg.q_string_value.Split(';');
                    for (int i = 0; i < strs.Length; i++)
                    {
                        string[] ss = strs[i].Split('_');
                        if (ss.Length > 1)
                        {
                            int qualityLv = int.Parse(ss[0]);
                            int starNum = int.Parse(ss[1]);
                            if (!m_StrengthSuits.ContainsKey(qualityLv))
                            {
                                m_StrengthSuits[qualityLv] = new List<int>();
                            }
                            if (!m_StrengthSuits[qualityLv].Contains(starNum))
                            {
                                m_StrengthSuits[qualityLv].Add(starNum);
                            }
                        }
                        
                    }
                }
            
            }
            List<CEquipItem> vList = new List<CEquipItem>();
            Dictionary<EM_EquWearType, CEquipItem> vAllEquips = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            List<int> kind11122 = new List<int>() { 11, 12, 13, 1, 2 };
            foreach (CEquipItem item in vAllEquips.Values)
            {
                //11,12,13,1,2这几类装备不能锻造
                if (kind11122.Contains(item.V_Cfg.q_kind))
                {
                    continue;
                }
                vList.Add(item);
                //筛选出不能金色套装中，并且弹出数据提示的装备
                int qualityLv = UtilItem.F_GetEquipQualityLv(item);
                if (!m_StrengthSuits.ContainsKey(qualityLv))
                {
                    m_CanNotSuitList.Add(item.V_ID);
                    continue;
                }
                if (!m_StrengthSuits[qualityLv].Contains(item.V_RareStar))
                {
                    m_CanNotSuitList.Add(item.V_ID);
                    continue;
                }
                if (!item.IsSuitExistKind(EM_EquipSuitType.StrengthSuit))
                {
                    m_CanNotSuitList.Add(item.V_ID);
                    continue;
                }
            }
            return vList;
        }

        /// <summary>
        /// IDs of listed items that fail the current type's criteria. RefreshEquipList clears it
        /// and the two list builders refill it.
        /// </summary>
        private List<long> m_CanNotSuitList = new List<long>();

        /// <summary>
        /// Rebuilds the visible list for m_CurType. Every pooled view is hidden first, and only
        /// items returned by the current builder are shown again.
        /// </summary>
        private void RefreshEquipList()
        {
            // Cleared before the builders run so flags from the other suit type do not carry over.
            m_CanNotSuitList.Clear();
            if (m_EquipItemDict.Count > 0)
            {      
                foreach (EquipSuitItemView item in m_EquipItemDict.Values)
                {
                    item.V_IsShow = false;
                }
            }
            List<CEquipItem> list = null;
            // Each branch shows its own empty marker when the list is empty and hides the other
            // type's marker.
            switch (m_CurType)
            {
                case EM_EquipSuitType.BaseSuit:
                    list = GetNormalSuitList();
                    m_NoneMark1.SetActive(list.Count < 1);
                    m_NoneMark2.SetActive(false);
                    break;
                case EM_EquipSuitType.StrengthSuit:
                    list = GetStrengthSuitList();
                    m_NoneMark2.SetActive(list.Count < 1);
                    m_NoneMark1.SetActive(false);
                    break;
            }
            for (int i = 0; i < list.Count; i++)
            {
                AddEquipItem(list[i]);
            }
            // The grid is repositioned once after all views are updated rather than once per view.
            m_Grid.Reposition();
            m_HasInit = true;
        }

        /// <summary>
        /// Reuses the view for this equipment ID if one exists, otherwise instantiates one from the
        /// prefab under the grid. The suit type and can-suit flag are set before F_RefreshAll in
        /// both paths, and F_SetParent links new views back to this panel.
        /// </summary>
        private void AddEquipItem(CEquipItem item)
        {
            long equId = item.V_ID;
            //如果已经存在列表里面
            if (m_EquipItemDict.ContainsKey(equId))
            {
                m_EquipItemDict[equId].V_IsShow = true;
                m_EquipItemDict[equId].F_SetSuitType(m_CurType);
                m_EquipItemDict[equId].F_SetCanSuit(!m_CanNotSuitList.Contains(equId));
                m_EquipItemDict[equId].F_RefreshAll(item);
                m_EquipItemDict[equId].F_RefreshEquip(true);

            }//否则创建个
            else
            {
                GameObject go = GameObject.Instantiate(m_ItemPrefab);
                if (null != go)
                {
                    go.SetActive(true);
                    go.transform.parent = m_Grid.transform;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    EquipSuitItemView view = go.GetComponent<EquipSuitItemView>();
                    // The view is registered only when the prefab carries EquipSuitItemView;
                    // otherwise the instantiated object stays in the grid untracked.
                    if (null != view)
                    {
                        view.F_SetSuitType(m_CurType);
                        view.F_SetCanSuit(!m_CanNotSuitList.Contains(equId));
                        view.F_RefreshAll(item);
                        view.F_RefreshEquip(true);
                        view.F_SetParent(this);
                        m_EquipItemDict[equId] = view;
                    }
                }
            }
        }
        /// <summary>
        /// 设置默认选中
        /// </summary>
        private void SetDefauleSelect()
        {
            // SortItemList renames each view to its rank, so the grid's first child after
            // repositioning is the item that should be selected by default.
            SortItemList();
            Transform first = m_Grid.GetChild(0);
            if (first != null)
            {
                EquipSuitItemView view = first.gameObject.GetComponent<EquipSuitItemView>();
                F_SetSelectItem(view.V_Item.V_ID);
            }
            else
            {
                // With no children there is nothing to forge, so the button is disabled.
                EnableSuitBtn(false);
            }
            m_ScrollView.ResetPosition();
        }
        /// <summary>
        /// 排序
        /// </summary>
        private void SortItemList()
        {
            // Ranks items in five groups in this order: forgeable now (no suit yet, materials
            // enough), holding a suit below the top level, no suit and not enough materials,
            // top-level suit, and failing the type's criteria.
            List<long> list = new List<long>();
            List<long> canSuitList = new List<long>();
            List<long> haveSuitList = new List<long>();
            List<long> notSuitList = new List<long>();
            List<long> maxSuitList = new List<long>();
            List<long> notBagList = new List<long>();
            foreach (long key in m_EquipItemDict.Keys)
            {
                // Flagged items go straight to the last group without looking them up in the user
                // model.
                if (m_CanNotSuitList.Contains(key))
                {
                    notBagList.Add(key);
                    continue;
                }
                // An ID that no longer resolves to a worn item is skipped and keeps its previous
                // name, so it takes no part in this ranking.
                CEquipItem equip = BattleMgr.GetInstance().V_UserModel.F_GetEquipItemByID(key);
                if (equip == null)
                {
                    continue;
                }
                // The suit ID is read from the epic or legend field depending on m_CurType; 0
                // means the item has no suit of that type.
                int suitId=0;
                if(m_CurType== EM_EquipSuitType.BaseSuit)
                {
                    if(equip.V_NewSuitEpicId>0)
                    {
                        suitId=equip.V_NewSuitEpicId;
                    }
                }
                else if(m_CurType== EM_EquipSuitType.StrengthSuit)
                {
                    if(equip.V_NewSuitLegenId>0)
                    {
                        suitId=equip.V_NewSuitLegenId;
                    }
                }

                if (suitId > 0)
                {
                    CSuitNew cfg = DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo(suitId);
                    if (cfg != null)
                    {
                        // A held suit whose config can't be found falls into no group.
                        bool maxLv = equip.F_IsSuitMaxStepLv(m_CurType);
                        if (!maxLv)
                        {
                            haveSuitList.Add(key);
                        }
                        else
                        {
                            maxSuitList.Add(key);
                        }
                    }
                }
                else
                {
                    // Only items without a suit of this type get the material check.
                    bool canSuit = CheckCanSuit(equip, m_CurType);
                    if (canSuit)
                    {
                        canSuitList.Add(key);
                    }
                    else
                    {
                        notSuitList.Add(key);
                    }
                }

            }
            if (canSuitList.Count > 0)
            {
                list.AddRange(canSuitList);
            }
            if (haveSuitList.Count > 0)
            {
                list.AddRange(haveSuitList);
            }
            if (notSuitList.Count > 0)
            {
                list.AddRange(notSuitList);
            }

            if (maxSuitList.Count > 0)
            {
                list.AddRange(maxSuitList);
            }
            if (notBagList.Count > 0)
            {
                list.AddRange(notBagList);
            }
            // The rank is stored as the GameObject name ("0", "1", ...), which the grid reposition
            // below uses as its order.
            for (int i = 0; i < list.Count; i++)
            {
                long eId = list[i];
                if (m_EquipItemDict.ContainsKey(eId))
                {
                    EquipSuitItemView item = m_EquipItemDict[eId];
                    item.gameObject.name = i.ToString();
                }
            }
            m_Grid.Reposition();
        }

        /// <summary>
        /// Looking up a view forces the first list build if it has not run yet, so the dictionary
        /// is filled before use.
        /// </summary>
        private EquipSuitItemView GetItem(long id)
        {
            if (!m_HasInit)
            {
                RefreshEquipList();
                SetDefauleSelect();
            }
            if (m_EquipItemDict.ContainsKey(id))
            {
                return m_EquipItemDict[id];
            }
            return null;
        }

        /// <summary>
        /// Returns the first shown material slot whose owned count is short, or null when every
        /// used slot is satisfied; OnClickSuitBtn treats a non-null result as a reason to stop.
        /// </summary>
        private EquipMakeCastItem IsCastItemEnough()
        {
            EquipMakeCastItem item = null;
            // Only the first m_ConsumElemNum slots are examined, matching the slots
            // RefreshCastItems filled.
            for (int i = 0; i < m_ConsumElemNum; i++)
            {
                item = m_CastItems[i];
                if(item.V_IsShow && !item.F_IsNumEnough())
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Plays pipe effects by the number of material slots used. With 1 no pipe plays, 2 plays
        /// the left pipe, 3 plays both, and any other count logs an error. The shared animations in
        /// m_AnimEffList play in every case.
        /// </summary>
        private void PlayEffByElemNum(int vElemNum)
        {
            Debuger.Log("PlayEffByElemNum：" + vElemNum);
            switch (vElemNum)
            {
                case 1:
                    break;
                case 2:
                    m_LeftPipeEff.Play(true, false);
                    break;
                case 3:
                    m_LeftPipeEff.Play(true, false);
                    m_RightPipeEff.Play(true, false);
                    break;
                default:
                    Debuger.LogError("unhandle elem num:" + vElemNum);
                    break;
            }
            foreach (UIPlayAnimation item in m_AnimEffList)
            {
                item.Play(true, false);
            }
        }

        /// <summary>
        /// Deactivates the animator object of each shared animation so no effect from an earlier
        /// forge stays visible.
        /// </summary>
        private void HideAllEff()
        {
            for (int i = 0; i < m_AnimEffList.Count; i++)
            {
                HideEff(m_AnimEffList[i]);
            }
        }

        private void HideEff(UIPlayAnimation anim)
        {
            if (anim.animator != null)
            {
                anim.animator.gameObject.SetActive(false);
            }
        }
        #endregion

        /// <summary>
        /// 选择处理
        /// </summary>
        public void F_SetSelectItem(long id, bool isCenter = false)
        {
            //没有改变
            if (m_SelectID == id)
            {
                // Reselecting the current item does nothing, so repeated clicks don't reset the
                // info panel.
                return;
            }
            // Panel info is cleared before the old view is deselected and the new one selected.
            ClearInfo();
            EquipSuitItemView view = GetItem(m_SelectID);
            if (view != null)
            {
                view.F_SetSelect(false);
            }
            // If no view exists for the ID, m_SelectID still changes but no refresh happens.
            EquipSuitItemView view2 = GetItem(id);
            if (view2 != null)
            {
                view2.F_SetSelect(true);
                CEquipItem equip = BattleMgr.GetInstance().V_UserModel.F_GetEquipItemByID(id);
                F_Refresh(equip);
            }
            // Set last so GetItem(m_SelectID) above still finds the previously selected view.
            m_SelectID = id;
        }

        /// <summary>
        /// Unlike ClearInfo, this also clears the icon, name and effects. m_SelectID resets only
        /// when a view for it exists.
        /// </summary>
        private void ClearSelect()
        {
            if (m_EquipItemDict.ContainsKey(m_SelectID))
            {
                m_EquipItemDict[m_SelectID].F_SetSelect(false);//消除原来的
                m_SelectID = -1;
            }
            m_EquipIcon.F_ClearInfo();
            m_NameLabel.text = string.Empty;
            HideAllEff();
        }

        /// <summary>
        /// Switches the button caption between the "over" text, used when the suit is at its top
        /// level, and the normal forge text.
        /// </summary>
        private void SetIsOver(bool isOver)
        {
            string btnTitle = isOver? Localization.Get("suit_suitOver"):Localization.Get("suit_suitMake");
            m_SuitBtnLabel.text = btnTitle;
        }

        /// <summary>
        /// Toggles the button and recolours its label and outline to match.
        /// </summary>
        private void EnableSuitBtn(bool enabel)
        {
            m_SuitBtn.isEnabled = enabel;
            if (!enabel)
            {
                m_SuitBtnLabel.color = UtilUI.BUTON_DISABLE_COLOR;
                m_SuitBtnLabel.effectColor = UtilUI.BUTON_DISABLE_OUTLINECOLOR;
            }
            else
            {
                m_SuitBtnLabel.color = UtilUI.BUTON_NORMAL_COLOR;
                m_SuitBtnLabel.effectColor = UtilUI.BUTON_OUTLINECOLOR_GREEN;
            }
        }
        /// <summary>
        /// Resets the per-item state: current suit config, item, piece count, material slots, the
        /// info block and the maxed mark. m_NextSuitCfg is left as it is here; F_Refresh resets it.
        /// </summary>
        private void ClearInfo()
        {
            m_CurSuitCfg = null; m_Item = null;
            m_MaxCnt = 0;
            for (int i = 0; i < m_CastItems.Count; i++)
            {
                m_CastItems[i].F_ClearInfos();
            }
            m_Infoobjs.SetActive(false);
            m_HasSuitMark.SetActive(false);
            // Any pending EndAnim is cancelled so an earlier forge does not refresh the panel
            // after the selection has changed.
            if (m_IsPlayAnim)
            {
                CancelInvoke("EndAnim");
            }
            SetIsOver(false);
        }

        /// <summary>
        /// Hides every material slot; F_Refresh does this before RefreshCastItems shows only the
        /// slots it needs.
        /// </summary>
        private void HideAllCastItem()
        {
            for (int i = 0; i < m_CastItems.Count; i++)
            {
                m_CastItems[i].V_IsShow = false;
            }
        }
        /// <summary>
        /// Fills material slots from the next suit config. Amounts the current config already
        /// listed for the same item ID are subtracted. For example, if the next level needs 10 of
        /// item 1001 and the current level listed 4, the slot shows 6. An ID absent from the
        /// current config shows the full amount.
        /// </summary>
        private void RefreshCastItems(CEquipItem item)
        {
            #region 初始化
            string consStr = "";
            // Item ID mapped to the amount in the current config, limited to the entry for this
            // item's kind; when an ID repeats, the first amount is kept.
            Dictionary<int, int> IdList = new Dictionary<int, int>();
            if (m_CurSuitCfg != null)
            {
                consStr = m_CurSuitCfg.q_consume;
                if (!string.IsNullOrEmpty((consStr)))
                {
                    string[] conss = consStr.Split(';');
                    m_ConsumElemNum = 0;
                    if (conss != null && conss.Length > 0)
                    {
                        for (int i = 0; i < conss.Length; i++)
                        {
                            string[] cons = conss[i].Split(':');
                            if (cons != null && cons.Length > 1)
                            {
                                int sKind = int.Parse(cons[0]);
                                if (sKind == item.V_Cfg.q_kind)
                                {
                                    string[] str = cons[1].Split('|');
                                    if (str != null && str.Length > 0)
                                    {
                                        for (int j = 0; j < str.Length; j++)
                                        {
                                            string[] info = str[j].Split('_');
                                            if (info != null && info.Length > 0)
                                            {
                                                int itemId = int.Parse(info[0]);
                                                int needNum = int.Parse(info[1]);
                                                if (!IdList.ContainsKey(itemId))
                                                {
                                                    IdList.Add(itemId, needNum);
                                                }

                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Only this block fills slots; the block above only builds the lookup of current
            // amounts.
            if (m_NextSuitCfg != null)
            {
                consStr = m_NextSuitCfg.q_consume;
                if (!string.IsNullOrEmpty((consStr)))
                {
                    string[] conss = consStr.Split(';');
                    // Reset here as well so the count reflects only slots filled from the next
                    // config.
                    m_ConsumElemNum = 0;
                    if (conss != null && conss.Length > 0)
                    {
                        for (int i = 0; i < conss.Length; i++)
                        {
                            string[] cons = conss[i].Split(':');
                            if (cons != null && cons.Length > 1)
                            {
                                int sKind = int.Parse(cons[0]);
                                if (sKind == item.V_Cfg.q_kind)
                                {
                                    string[] str = cons[1].Split('|');
                                    if (str != null && str.Length > 0)
                                    {
                                        for (int j = 0; j < str.Length; j++)
                                        {
                                            string[] info = str[j].Split('_');
                                            if (info != null && info.Length > 0)
                                            {
                                                int itemId = int.Parse(info[0]);
                                                int needNum = int.Parse(info[1]);
                                                int curNum = 0;
                                                if (IdList.ContainsKey(itemId))
                                                {
                                                    curNum = needNum - IdList[itemId];
                                                }
                                                else
                                                {
                                                    curNum = needNum;
                                                }
                                                // The slot index is the item's position in the
                                                // entry, so IDs of 0 or below leave their slot
                                                // unused, and positions beyond the slot list are
                                                // dropped.
                                                if (itemId > 0 && j < m_CastItems.Count)
                                                {
                                                    EquipMakeCastItem temp = m_CastItems[j];
                                                    temp.V_IsShow = true;
                                                    temp.F_RefreshEx(itemId);
                                                    temp.F_SetNeedNum(curNum);
                                                    m_ConsumElemNum++;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// 隐藏属性列表
        /// </summary>
        private void HideAllAttrItems()
        {
            // Hides every pooled attribute item view.
            for (int i = 0; i < m_AttrItems.Count; i++)
            {
                m_AttrItems[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Counts worn items whose suit ID for the current type equals the given one, which gives
        /// the number of pieces of that set being worn.
        /// </summary>
        private int GetSuitCount(int suitId)
        {
            int cnt = 0;
            Dictionary<EM_EquWearType, CEquipItem> list = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            foreach (CEquipItem item in list.Values)
            {
                if (item.F_GetSuitId(m_CurType) == suitId)
                {
                    cnt++;
                }
            }
            return cnt;
        }
        /// <summary>
        /// True when the item's epic suit config has q_type 1 in base mode, or its legend suit
        /// config has q_type 2 in strength mode; it reads m_Item, so an item must be set first.
        /// </summary>
        private bool HasSuit()
        {
            if (m_CurType == EM_EquipSuitType.BaseSuit)
            {
                if (m_Item.V_NewSuitEpicId > 0)
                {
                    CSuitNew temp = DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo(m_Item.V_NewSuitEpicId);
                    if (temp != null && temp.q_type == 1)
                    {
                        return true;
                    }
                }
            }
            else
            {
                if (m_Item.V_NewSuitLegenId > 0)
                {
                    CSuitNew temp = DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo(m_Item.V_NewSuitLegenId);
                    if (temp != null && temp.q_type == 2)
                    {
                        return true;
                    }
                }
            }          
            return false;
        }
        /// <summary>
        /// 检查套装是否有效
        /// </summary>
        /// <param name="cSuitNew"></param>
        /// <returns></returns>
        private bool IsActiveSuit(CSuitNew cSuitNew)
        {
            // A suit counts as active if any worn item holds it under the type given by the
            // config's q_type.
            Dictionary<EM_EquWearType, CEquipItem> list = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            foreach (CEquipItem item in list.Values)
            {
                if(item!=null && item.F_GetSuitId((EM_EquipSuitType)cSuitNew.q_type) == cSuitNew.q_id)
                {
                    return true;
                }
            }
            return false;

        }
        /// <summary>
        /// 属性列表
        /// </summary>
        private List<UILabel> m_labels;
        /// <summary>
        /// Shows one label per suit level of the item for the current type, coloured by whether a
        /// worn item holds that suit, then sets the header to "name worn/max".
        /// </summary>
        private void SetSelectAttrs()
        {
            HideAllAttrItems();
            if (m_labels == null)
            {
                m_labels = new List<UILabel>();
            }
            // Labels are pooled in m_labels and cloned from the m_AttrLabel template as more are
            // needed; the template itself is hidden afterwards.
            List<int> suitIdList = m_Item.F_GetAllLevelSuitId(m_CurType);
            int newShowCount = 0;
            // The template's height is used as the row spacing and as the scroll step.
            int tmpHeight = m_AttrLabel.height;
            if (suitIdList != null)
            {
                for (int i = 0; i < suitIdList.Count; i++)
                {
                    int suitId = suitIdList[i];
                    CSuitNew info = DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo(suitId);
                    
                    if (info != null)
                    {
                        // Stops at the first level above the item's own step level, so no level
                        // after it is listed.
                        if (info.q_equip_steplv > m_Item.V_Cfg.q_equip_steplv)
                        {
                            break;
                        }
                        bool found = IsActiveSuit(info);

                        string labelStr;
                        // Inactive levels use colour format ItemTip_Color3 and active ones
                        // ItemTip_Color1, each wrapped around the step-level heading.
                        if (!found)
                        {
                            labelStr = string.Format(Localization.Get("ItemTip_Color3"), string.Format(Localization.Get("design_newsuit_desc9"), info.q_equip_steplv));
                        }
                        else
                        {
                            labelStr = string.Format(Localization.Get("ItemTip_Color1"), string.Format(Localization.Get("design_newsuit_desc9"), info.q_equip_steplv));
                        }
                        labelStr += UtilItem.F_GetSuitInfo(suitId, null, false, true);

                        newShowCount++;
                        UILabel label;
                        // A new label is cloned only when more levels are shown than the pool
                        // holds; otherwise the pooled label is reused.
                        if (newShowCount > m_labels.Count)
                        {
                            GameObject go = GameObject.Instantiate(m_AttrLabel.gameObject);
                            go.transform.parent = m_AttrLabel.transform.parent;
                            go.transform.localScale = Vector3.one;
                            label = go.GetComponent<UILabel>();
                            m_labels.Add(label);

                        }
                        else
                        {
                            label = m_labels[newShowCount - 1];                            
                        }
                        // Each row is placed one height below the previous row; the first is one
                        // height below y = 0 at the template's x. With a height of 30, rows sit at
                        // -30, -60, -90.
                        Vector3 pos=(m_labels.Count>1 && newShowCount>1) ? m_labels[newShowCount - 2].transform.localPosition : new Vector3(m_AttrLabel.transform.localPosition.x, 0, 0);
                        label.transform.localPosition = pos - Vector3.up * tmpHeight;
                        label.gameObject.SetActive(true);
                        label.text = labelStr;
                    }
                }
            }
            // Labels beyond this item's level count are hidden rather than destroyed so they can
            // be reused.
            m_AttrLabel.gameObject.SetActive(false);
            for (int i = newShowCount; i < m_labels.Count; i++)
            {
                m_labels[i].gameObject.SetActive(false);
            }
            m_AttScrollView.ResetPosition();
            // Scrolls down by one row per level below the current suit's level. For example, at
            // step level 3 with a height of 30 it moves 60, bringing the current level into view;
            // with no current suit it does not move.
            int tmpHeight2 = m_CurSuitCfg != null ? (m_CurSuitCfg.q_equip_steplv - 1) * tmpHeight : 0;
            m_AttScrollView.MoveRelative(new Vector3(0, tmpHeight2, 0));
            
            // Prefers the current suit and falls back to the next one, so an item without a suit
            // still shows the set it would join.
            int suit = m_CurSuitId > 0 ? m_CurSuitId : m_NextSuitId;
            CSuitNew temp = m_CurSuitCfg != null ? m_CurSuitCfg : m_NextSuitCfg;
            string name = temp != null ? temp.q_name : string.Empty;
            if (suit > 0 && temp != null)
            {
                // q_attribute holds entries split by ';', each starting with "pieces:"; the
                // largest piece count is the set size. For example, "2:...;4:...;6:..." gives 6.
                string[] strs = temp.q_attribute.Split(';');
                for (int i = 0; i < strs.Length; i++)
                {
                    string[] ss = strs[i].Split(':');
                    if (ss.Length > 1)
                    {
                        // m_MaxCnt is only raised here, so it depends on ClearInfo having reset it
                        // for the new item.
                        int pieceCount = int.Parse(ss[0]);
                        if (m_MaxCnt < pieceCount)
                        {
                            m_MaxCnt = pieceCount;
                        }
                    }
                }
                // The worn count comes from GetSuitCount, so the header shows, say, 3/6 when three
                // worn items hold this suit ID.
                int cnt = GetSuitCount(suit);
                m_InfoName.text = string.Format(Localization.Get("script_PanelEquipSuit_desc0"), name, cnt, m_MaxCnt);
            }
            else
            {
                m_InfoName.text = string.Empty;
            }
        }

        /// <summary>
        /// Shows the info block, rebuilds the attribute labels and enables the forge button only if
        /// the item can reach its next step level.
        /// </summary>
        private void RefreshSelectInfo()
        {
            m_Infoobjs.SetActive(true);
            SetSelectAttrs();
            // This is also where the button, disabled while a forge request is pending, is enabled
            // again after EndAnim calls F_Refresh.
            EnableSuitBtn(m_Item.F_CanSuitNextStepLv(m_CurType));          
        }

        /// <summary>
        /// Rebuilds the detail side for one item. It finds the current and next suit IDs, decides
        /// whether the item is maxed, fills the material slots and labels, and for items flagged as
        /// unqualified shows only the plain name with the button disabled.
        /// </summary>
        public void F_Refresh(CEquipItem item)
        {
            if (item == null)
            {
                return;
            }
            // Effects are hidden only when switching to a different item, so a refresh of the same
            // item after forging keeps them.
            if (m_Item == null || item.V_ID != m_Item.V_ID)
            {
                HideAllEff();
            }
            m_Item = item;
            m_EquipIcon.F_RefreshAll(item);
            m_EquipIcon.gameObject.SetActive(true);

            // Both suit IDs and configs are reset first so no value from the previous item remains
            // when a lookup fails.
            m_CurSuitId = 0; m_CurSuitCfg = null;
            m_NextSuitId = 0; m_NextSuitCfg = null;
            if (!m_CanNotSuitList.Contains(item.V_ID))
            {
                bool maxlv = false;

                string name = string.Empty;
                if (m_CurType == EM_EquipSuitType.BaseSuit)
                {
                    name = Localization.Get("design_suit_type1");// "史诗套装-";
                }
                else if (m_CurType == EM_EquipSuitType.StrengthSuit)
                {
                    name = Localization.Get("design_suit_type2");//"传说套装-";
                }
                string itemName = name + m_Item.V_Cfg.q_name;
                // The name gets the type prefix and, if a current suit config exists, its step
                // level.
                m_CurSuitId = item.F_GetSuitId(m_CurType);
                if (m_CurSuitId > 0)
                {
                    m_CurSuitCfg = DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo(m_CurSuitId);
                    if (m_CurSuitCfg != null)
                    {
                        // The maxed check uses the type stored in the suit config, not m_CurType.
                        maxlv = item.F_IsSuitMaxStepLv((EM_EquipSuitType)m_CurSuitCfg.q_type);
                        itemName += string.Format(Localization.Get("design_newsuit_desc2"), m_CurSuitCfg.q_equip_steplv);
                    }
                }
                // In strength mode with an epic suit present, the next legend level is looked up
                // from the epic step level, plus one if a legend suit already exists. For example,
                // epic step 3 with a legend suit gives condition level 4.
                if (m_CurType == EM_EquipSuitType.StrengthSuit && m_Item.V_NewSuitEpicId > 0)//强化的从史诗基础上加是否存在
                {
                    CSuitNew data = DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo(m_Item.V_NewSuitEpicId);
                    if (data != null) 
                    {
                        int conditionLv= data.q_equip_steplv;
                        if (m_Item.V_NewSuitLegenId > 0)
	                    {
                            conditionLv++;
	                    }
                        m_NextSuitId = m_Item.F_GetNextSuitNewId((int)m_CurType, -1, conditionLv);
                    }
                }
                else
                {
                    // Every other case uses the item's default next-suit lookup for the current
                    // type.
                    m_NextSuitId = m_Item.F_GetNextSuitNewId((int)m_CurType);
                }

                if (m_NextSuitId != 0)
                {
                    m_NextSuitCfg = DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo(m_NextSuitId);
                }

                // The icon shows the next suit when there is one, otherwise the current suit.
                m_EquipIcon.F_SetSuitId(m_NextSuitId > 0 ? m_NextSuitId : m_CurSuitId, (int)m_CurType);
                HideAllCastItem();
                m_ConsumElemNum = 0;
                
                // A maxed item shows the "over" caption and the suit mark and hides the level
                // label; its material slots stay hidden.
                if (maxlv)
                {
                    SetIsOver(true);
                    m_EquipLvLabel.gameObject.SetActive(false);
                    m_HasSuitMark.SetActive(true);
                }
                else
                {
                    // Material slots are filled only when a next suit config exists.
                    if (m_NextSuitCfg != null)
                    {
                        RefreshCastItems(m_Item);
                    }
                    m_EquipLvLabel.text = string.Format(Localization.Get("design_newsuit_desc1"), m_Item.F_GetSuitMaxSteplv());
                    m_EquipLvLabel.gameObject.SetActive(true);
                    m_HasSuitMark.SetActive(false);
                }
                // The colour format comes from the item's quality and wraps the assembled name.
                m_NameLabel.text = string.Format(UtilItem.F_GetEquipNameColor(item), itemName);
                RefreshSelectInfo();
            }
            else
            {
                // Unqualified items skip the suit lookups entirely, so their icon suit and slots
                // remain cleared.
                EnableSuitBtn(false);
                m_EquipLvLabel.gameObject.SetActive(false);
                m_NameLabel.text = string.Format(UtilItem.F_GetEquipNameColor(item),item.V_Cfg.q_name);
            }

        }

        /// <summary>
        /// Runs after the forge animation delay; clearing the flag first keeps OnDisable from
        /// running it a second time, then the item is redrawn with its new suit state.
        /// </summary>
        private void EndAnim()
        {
            m_IsPlayAnim = false;
            F_Refresh(m_Item);
        }

        /// <summary>
        /// Handles a forge result. It reacts only if the result is for the item on display; results
        /// for other items are ignored.
        /// </summary>
        public void F_OnSuitResult(long equId)
        {
            // Results for other items leave the panel unchanged.
            if (m_Item != null && m_Item.V_ID == equId)
            {
                CEquipItem item = BattleMgr.GetInstance().V_UserModel.F_GetEquipItemByID(equId);
                if (item != null)
                {
                    m_Item = item;
                    // m_ConsumElemNum still holds the slot count from the request, since F_Refresh
                    // only runs later in EndAnim.
                    PlayEffByElemNum(m_ConsumElemNum);
                    m_IsPlayAnim = true;
                    // The detail refresh waits m_DelayTime seconds so the effects can play before
                    // the panel changes.
                    Invoke("EndAnim", m_DelayTime);
                    if (m_EquipItemDict.ContainsKey(equId))
                    {
                        m_EquipItemDict[equId].F_RefreshAll(item);
                        m_EquipItemDict[equId].F_RefreshEquip(true);
                    }
                    // Other list views that hold the item's new suit ID are refreshed too, because
                    // the worn piece count of that set has changed.
                    int curId = item.F_GetSuitId(m_CurType);
                    foreach (EquipSuitItemView view in m_EquipItemDict.Values)
                    {
                        if (view.F_GetSuitId() == curId)
                        {
                            view.F_RefreshSuitInfo();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false if the item's highest suit is already a q_type 2 suit. Otherwise it
        /// applies the quality and star check against m_StrengthSuits, which is empty, and so
        /// returns false, until GetStrengthSuitList has run.
        /// </summary>
        public bool F_CanStrengthSuit(CEquipItem item)
        {
            if (item.V_CurMaxSuitId > 0)
            {
                CSuitNew cfg = DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo(item.V_CurMaxSuitId);
                if (cfg != null && cfg.q_type == 2)
                {
                    return false;
                }
            }
            int qualityLv = UtilItem.F_GetEquipQualityLv(item);
            if (!m_StrengthSuits.ContainsKey(qualityLv))
            {
                return false;
            }
            if (!m_StrengthSuits[qualityLv].Contains(item.V_RareStar))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The toggle's on state means strength suits and off means base suits; calls before the
        /// first list build are ignored.
        /// </summary>
        public void OnTog(bool val)
        {
            if (!m_HasInit)
            {
                return;
            }
            EM_EquipSuitType type = val ? EM_EquipSuitType.StrengthSuit : EM_EquipSuitType.BaseSuit;
            if (m_CurType != type)
            {
                // Info and selection are cleared before the type changes, so no state from the old
                // mode is used while the list rebuilds; the default selection then runs at once
                // rather than after a delay.
                ClearInfo();
                ClearSelect();
                m_CurType = type;
                RefreshEquipList();
                SetDefauleSelect();              
            }
        }

        /// <summary>
        /// Opens the suit tip window; the panel's state is not involved.
        /// </summary>
        public void OnClickTipBtn()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinEquipSuitTip);
        }

        /// <summary>
        /// Runs the forge click. An unqualified item shows a system message and stops; if that
        /// message config is missing, the flow carries on. Otherwise a short material slot shows
        /// its own tip, and if none is short the request is sent, after a confirm dialog in one
        /// case.
        /// </summary>
        public void OnClickSuitBtn()
        {
            if (m_Item == null)
            {
                return;
            }
            //装备标准不满足
            if (m_CanNotSuitList.Contains(m_Item.V_ID))
            {
                // The message ID depends on the suit type.
                int tip = (m_CurType == EM_EquipSuitType.BaseSuit) ? 177011 : 177012;
                CSystemmessage tipMessage = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(tip);
                if (tipMessage != null)
                {
                    object[] para = { tipMessage.q_system_message };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, para);
                    return;
                }
            }
            // Materials are checked on the client before any request, and only the first short
            // slot shows a tip.
            EquipMakeCastItem item = IsCastItemEnough();
            if (null != item)
            {
                item.F_ShowTips();
                return;
            }

            // Forging a base suit on an item that already holds a legend suit first asks for
            // confirmation, using message config 1177904 as the dialog text.
            if (m_CurType == EM_EquipSuitType.BaseSuit)//史诗套装
            {
                if (m_Item.V_NewSuitLegenId > 0)//传说套装
                {
                    //显示删除套装提示框
                    UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert
                    , null, (view) => 
                    {
                        SystemTwoAlert tempView = view as SystemTwoAlert;
                        if(tempView!=null)
                        {
                           CSystemmessage mcg = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(1177904);
                            if (mcg != null)
                            {
                                tempView.F_Refresh(mcg.q_system_message, string.Empty, string.Empty, string.Empty);
                            }
                        }
                    }, (type,obj) => 
                    {
                        // The first callback argument is the confirm result; the request goes out
                        // only on confirmation and reads m_Item when the user answers.
                        if (obj != null && obj.Length > 0)
                        {
                            bool _isOk = (bool)obj[0];
                            if (_isOk)
                            {
                                // The button is disabled before each request so the player can't
                                // send it twice; RefreshSelectInfo enables it again after the
                                // result.
                                EnableSuitBtn(false);
                                MU.Bag.BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqforgeNewSuit(m_Item.V_ID, (int)m_CurType);
                            }
                            
                        }

                    });

                }
                else
                {
                    // Without a legend suit, the base suit request is sent straight away.
                    EnableSuitBtn(false);
                    MU.Bag.BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqforgeNewSuit(m_Item.V_ID,(int)m_CurType);
                }

            }
            else//传说套装
            {
                EnableSuitBtn(false);
                MU.Bag.BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqforgeNewSuit(m_Item.V_ID,(int)m_CurType);
            }
            
        }

        /// <summary>
        /// Opens the preview for the next suit, or the current one if there is no next suit, along
        /// with the set size from SetSelectAttrs.
        /// </summary>
        public void OnClickPreviewBtn()
        {
            // With neither config there is nothing to preview, so the window does not open.
            if (m_NextSuitCfg==null && m_CurSuitCfg==null)
            {
                return;
            }
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinSuitPreview, true, (v) => 
            {
                WinSuitPreview win = v as WinSuitPreview;
                if (null != win)
                {
                    // The callback reads the fields when the window opens, so it uses the
                    // selection at that moment.
                    win.F_Refresh(m_NextSuitCfg ?? m_CurSuitCfg, m_MaxCnt);
                }
            });
        }

        private static System.Action<BaseAlert> dkt;
        #endregion
    }
}

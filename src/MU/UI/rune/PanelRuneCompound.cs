/*
 * Rune compose sub-window. On Start it builds a recipe tree from the compound table, keeping only
 * rune-tab recipes the hero's level allows, grouped by rune id and ordered by an index in
 * item_type. Selecting a recipe loads its config and places material icons and a crystal cost icon
 * into position slots. It also predicts the resulting rune level from the materials' swallow exp,
 * then shows that rune's stats and the success rate. The compose button checks every shown cost
 * and then sends the request. A result call reloads the view and plays success or failure effects.
 * OnEnable registers the panel with the WinRune window and redraws any current recipe.
 */
using System;
using System.Collections.Generic;
using MU.UI.Compound;
using MU.Data.Config;
using MU.Scence.Battle;
using MU.Manager;
using UnityEngine;
using Core.Panel;
using MU.Define;

namespace MU.UI.rune
{
    public class PanelRuneCompound : CompoundSubWinBase
    {
        /// <summary>
        /// Model id the crystal icon is refreshed with whenever a recipe lists a crystal cost.
        /// </summary>
        const int CRYSTAL_MODLEID = 733924; 

        /// <summary>
        /// Slot transforms indexed by entry position in the recipe's use_item list. Each slot's
        /// UISprite acts as its lock mark.
        /// </summary>
        [SerializeField]
        List<Transform> m_PosList = new List<Transform>();

        [SerializeField]
        RuneCompoundShowIcon m_Icon;
        [SerializeField]
        UILabel m_AttrLabel;
        [SerializeField]
        List<RuneCompoundNeedIcon> m_NeedIconList = new List<RuneCompoundNeedIcon>();
        [SerializeField]
        UILabel m_SuccessLabel;
        [SerializeField]
        CrystalItemView m_CrystalIcon;   

        [SerializeField]
        List<UIPlayAnimation> m_EffList = new List<UIPlayAnimation>();
        [SerializeField]
        UIPlayAnimation m_SucessEff;
        [SerializeField]
        UIPlayAnimation m_FailEff;
        [SerializeField]
        GameObject m_GoCompoundBtn;

        /// <summary>
        /// Recipe config for the selected compound id, or null after ClearSelect or a failed
        /// lookup.
        /// </summary>
        CEquipCompose m_Cfg;
        CRune m_RuneCfg;


        void Start()
        {
            InitTree();
        }

        void OnEnable()
        {
            // Effects left active from the previous visit are hidden before anything is shown.
            HideAllEff();

            WinRune win = (WinRune)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRune);
            if (null != win)
            {
                win.F_SetCopoundWin(this);
            }

            // Ids above 0 count as a real selection, and ClearSelect sets -1, so a cleared panel
            // is not redrawn.
            if (m_CompoundID > 0)
            {
                RefreshCompoundInfo();
            }
        }

        private void ClearSelect()
        {
            // The previously selected tree node is deselected before the id is reset, so no node
            // stays highlighted.
            if (m_NodeDict.ContainsKey(m_CompoundID))
            {
                m_NodeDict[m_CompoundID].F_Select(false, false);
            }
            m_CompoundID = -1;
            m_Cfg = null;

            m_Icon.gameObject.SetActive(false);
            HideAllNeedIcon();
            m_GoCompoundBtn.SetActive(false);
        }

        /*************特效****************/
        private void HideEff(UIPlayAnimation anim)
        {
            // Effects without an animator are skipped.
            if (anim.animator != null)
            {
                anim.animator.gameObject.SetActive(false);
            }
        }

        private void HideAllEff()
        {
            for (int i = 0; i < m_EffList.Count; i++)
            {
                HideEff(m_EffList[i]);
            }
            HideEff(m_SucessEff);
            HideEff(m_FailEff);
        }

        private void InitTree()
        {
            
            Dictionary<int , List<int> > dicTabIdList = new Dictionary<int , List<int> >();
            Dictionary<int , string > dict_SubMenus = new Dictionary<int , string >();

            int iHeroLvl = BattleMgr.GetInstance().V_UserModel.V_Level;
            Dictionary<int,CEquipCompose> dictTables = DBMgr.GetInstance().V_CompoundDB.F_GetCacheDict();
            foreach(var pair in dictTables)
            {
                // A q_level of 0 means no level requirement. Otherwise recipes above the hero's
                // current level are left out of the tree.
                if (pair.Value.q_level > 0 && pair.Value.q_level > iHeroLvl)
                {
                    continue;
                }
                int tab_idx = pair.Value.tabs_type;
                if (EM_EquipCompoundShowTypes.shz_Rune != (EM_EquipCompoundShowTypes)tab_idx)
                {
                    continue;
                }
                string item_type = pair.Value.item_type;
                // item_type reads "runeId_order" with an optional "_submenu". For example "5_2_X"
                // puts the recipe in group 5 at order 2 with submenu label X. Entries without an
                // order part are skipped.
                string[] arr = item_type.Split('_');
                if (arr.Length <= 1)
                {
                    continue;
                }
                int iRuneID = Convert.ToInt32(arr[0]);
                if (!dicTabIdList.ContainsKey(iRuneID))
                {
                    dicTabIdList[iRuneID] = new List<int>();
                }
                List<int> lst = dicTabIdList[iRuneID];
                int order_id = int.Parse(arr[1]);
                // An order beyond the current list length appends, otherwise the recipe is
                // inserted at order-1. For example, with one entry already in the group, order 3
                // appends at index 1 and a later order 1 goes to the front. The final order
                // therefore depends on the dictionary's iteration order.
                if (order_id > lst.Count)
                {
                    lst.Add(pair.Key);
                }
                else
                {
                    lst.Insert(order_id - 1, pair.Key);
                }

                // The first submenu label seen for a group is kept, and later ones are ignored.
                if (arr.Length > 2 && !dict_SubMenus.ContainsKey(iRuneID))
                {
                    dict_SubMenus[iRuneID] = arr[2];
                }
            }
   
            // The tree is only built when at least one recipe passed the filters.
            if (dicTabIdList.Count > 0)
            {
                F_InitTree(dict_SubMenus, dicTabIdList);
            }

            // Every rune node refreshes its lock state after the tree exists.
            foreach (var pair in m_NodeDict.Values)
            {
                RuneCompoundNode rcNode = pair as RuneCompoundNode;
                if (null != rcNode)
                {
                    rcNode.F_RefreshLockInfo();
                }
            }
        }

        /// <summary>
        /// Works like the pack view's stat text, but each value is wrapped in a green colour tag.
        /// </summary>
        private void SetAttrsTxt(CRune cfg)
        {
            if (cfg.q_rune_type == 2)
            {
                m_AttrLabel.text = string.Format(Localization.Get("rune_Essence_Tip"), cfg.q_swallow);
                return;
            }

            if (string.IsNullOrEmpty(cfg.q_attr_type))
            {
                return;
            }

            string[] attrs = cfg.q_attr_type.Split(';');
            string[] attrValues = cfg.q_attr_value.Split(';');

            int len = attrs.Length;

            List<string> txts = new List<string>();
            if (len > 0 && attrValues.Length >= len)
            {
                string txt = string.Empty;
                for (int i = 0; i < len; i++)
                {
                    int attr = int.Parse(attrs[i]);
                    txt = Localization.Get(string.Format("rune_add_property_{0}", attr));

                    int val = int.Parse(attrValues[i]);

                    string valTxt = RuneMgr.GetInstance().V_Model.F_GetRunePropTxt(attr, val);
                    txt += string.Format("[1eff00]{0}[-]", valTxt);
                    txts.Add(txt);
                }

                if (txts.Count > 0)
                {
                    m_AttrLabel.text = string.Join("\n", txts.ToArray());
                    if (m_AttrLabel.text.Contains("rune_add_property"))
                    {
                        m_AttrLabel.text = string.Empty;
                    }
                }
            }
            else
            {
                Debuger.LogError("配置错误！");
            }
        }

        private void ShowLockMark(int idx , bool show)
        {
            // Indexes past the slot list are ignored, and show=true makes the slot's lock sprite
            // visible.
            if (idx < m_PosList.Count)
            {
                Transform markTran = m_PosList[idx];
                if (null != markTran)
                {
                    UISprite sprite = markTran.gameObject.GetComponent<UISprite>();
                    if (null != sprite)
                    {
                        sprite.enabled = show;
                    }
                }
            }
        }

        private void SetNeedItems(string sInfo)
        {
            // use_item is "typeId,amount" entries separated by ';'. Entries without a comma are
            // skipped but still use up a slot index.
            string[] arrItems = sInfo.Split(';');
            int needIdx = 0;//不能使用i,因为可能有空位置，会导致不能匹配
            for (int i = 0; i < arrItems.Length; i++)
            {
                string[] arrEle = arrItems[i].Split(',');
                if (arrEle.Length > 1)
                {
                    int type_id = int.Parse(arrEle[0]);
                    int need_amount = int.Parse(arrEle[1]);
                    Transform pos = null;
                    // Slot position follows the entry index i while material icons follow needIdx.
                    // For "A,1;crystal,5;B,2", A uses icon 0 in slot 0, the crystal sits in slot
                    // 1, and B uses icon 1 in slot 2.
                    if (i < m_PosList.Count)
                    {
                        pos = m_PosList[i];
                        ShowLockMark(i, false);
                    }
                    if (type_id == (int)EM_OtherSource.soulkeyNum)
                    {
                        m_CrystalIcon.V_IsShow = true;
                        m_CrystalIcon.F_Refresh(CRYSTAL_MODLEID);
                        m_CrystalIcon.F_SetNeedNum(need_amount);
                        if (null != pos)
                        {
                            // Reparenting with unit scale and zero local position centres the icon
                            // in its slot.
                            m_CrystalIcon.transform.parent = pos;
                            m_CrystalIcon.transform.localScale = Vector3.one;
                            m_CrystalIcon.transform.localPosition = Vector3.zero;
                        }
                    }
                    else if (needIdx < m_NeedIconList.Count)
                    {
                        RuneCompoundNeedIcon icon = m_NeedIconList[needIdx];
                        icon.gameObject.SetActive(true);
                        icon.F_Refresh(type_id);
                        icon.F_SetNeedNum(need_amount);
                        if (null != pos)
                        {
                            icon.transform.parent = pos;
                            icon.transform.localScale = Vector3.one;
                            icon.transform.localPosition = Vector3.zero;
                        }
                        needIdx++;
                    }

                }
            }
        }

        /// <summary>
        /// Predicts which level the result reaches by feeding the materials' swallow exp through
        /// the rune's levels. Rune ids for successive levels are consecutive, so the top id is
        /// modelId plus the remaining levels. The base rune's own swallow is subtracted first, then
        /// each level's q_exp_max, stopping once exp goes negative or max level is reached.
        /// Example: materials give 300 and the base swallows 100, leaving 200. The first level
        /// costs 150, leaving 50. The next id costs 150, leaving -100, so that id is returned.
        /// </summary>
        private int GetRealModelId(int modelId)
        {
            int realModelId = modelId;
            int totalExp = 0;
            for (int j = 0; j < m_NeedIconList.Count; j++)
            {
                RuneCompoundNeedIcon icon = m_NeedIconList[j];
                // Only icons that SetNeedItems activated count, so this must run after it.
                if (icon.gameObject.activeSelf)
                {
                    CRune cfg = icon.F_GetRuneCfg();
                    if (cfg != null)
                    {
                        totalExp += cfg.q_swallow;
                    }
                }
            }

            // With no material exp the recipe's listed model id is used unchanged.
            if (totalExp > 0)
            {
                CRune cfg = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(modelId);
                if (cfg != null)
                {
                    int maxId = modelId + cfg.q_max_level - cfg.q_level;
                    totalExp -= cfg.q_swallow;
                    for (int i = modelId; i <= maxId; i++)
                    {
                        cfg = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(i);
                        if (cfg != null)
                        {
                            totalExp -= cfg.q_exp_max;
                            realModelId = i;
                            if (totalExp < 0)
                            {
                                break;
                            }
                            if (cfg.q_level == cfg.q_max_level)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return realModelId;
        }

        private void HideAllNeedIcon()
        {
            // Every cost icon is hidden and every slot shows its lock. SetNeedItems then reveals
            // only the slots and icons the recipe uses.
            m_CrystalIcon.gameObject.SetActive(false);
            for (int i = 0; i < m_PosList.Count; i++)
            {
                ShowLockMark(i, true);
            }
            for (int i = 0; i < m_NeedIconList.Count; i++)
            {
                m_NeedIconList[i].gameObject.SetActive(false);
            }
        }

        private void SetSuccessPercent(int val)
        {
            // The config stores hundredths of a percent, e.g. 7500 shows "75%" and 7550 shows
            // "75.5%".
            string txt = string.Format("{0}%", val / 100f);
            m_SuccessLabel.text = txt;
        }

        private void RefreshCompoundInfo()
        {
            m_Cfg = DBMgr.GetInstance().V_CompoundDB.F_GetComposeInfo(m_CompoundID);
            // On a missing config the error is logged and the previous icons stay on screen.
            if (m_Cfg == null)
            {
                Debuger.LogError("q_equip_compose table not find the composeid: " + m_CompoundID);
                return;
            }

            m_GoCompoundBtn.SetActive(true);
            SetSuccessPercent(m_Cfg.success_percent);
            if (!string.IsNullOrEmpty(m_Cfg.other_result_items_client))
            {
                string[] items = m_Cfg.other_result_items_client.Split(';');
                if (items.Length < 1)
                {
                    return;
                }
                // Order matters: slots are reset, the costs are placed, and only then can
                // GetRealModelId read the active material icons.
                HideAllNeedIcon();
                SetNeedItems(m_Cfg.use_item);
                // The first entry of other_result_items_client is taken as the base rune model id.
                int modelId = int.Parse(items[0]);
                modelId = GetRealModelId(modelId);
                
                m_Icon.gameObject.SetActive(true);
                m_Icon.F_Refresh(modelId);
                m_RuneCfg = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(modelId);
                if (m_RuneCfg != null)
                {
                    SetAttrsTxt(m_RuneCfg);
                }
            }
        }

        public override void F_SetSelectCompoundID(int cid, bool isUpdateParent = true)
        {
            // Re-selecting the current recipe does nothing, which avoids a redundant refresh.
            if (cid == m_CompoundID)
            {
                return;
            }
            base.F_SetSelectCompoundID(cid, isUpdateParent);
            
            if (m_NodeDict.ContainsKey(cid))
            {
                // The selected node's parent is remembered so the tree can track which group is
                // open.
                m_SelectParentNode = m_NodeDict[cid].F_GetParentNode();
            }
            // Reads m_CompoundID after the base call has processed the new id.
            RefreshCompoundInfo();
        }

        public override void F_OnClickParentNode(CompoundNodeParent node , bool val)
        {
            // The current recipe is cleared before the base handles the group click, so no stale
            // costs remain.
            ClearSelect();
            base.F_OnClickParentNode(node, val);
            F_ShowSelList(200, val);
        }

        public void F_Refresh()
        {     
            // Effects play first, then the info reload updates counts and the predicted result.
            for (int i = 0; i < m_EffList.Count; i ++)
            {
                m_EffList[i].Play(true, false);
            }

            RefreshCompoundInfo();
        }

        /// <summary>
        /// 合成成功还是失败
        /// </summary>
        public void F_OnCompoundResult(bool res)
        {
            // The panel is refreshed before the result effect so the new costs are shown alongside
            // it.
            F_Refresh();
            if (res)
            {
                m_SucessEff.Play(true, false);
                EventMgr.GetInstance().RaiseEvent(EM_EventType.PlaySound.ToString(), 
                    EM_EventSoundType.CommomComplete);
            }
            else
            {
                m_FailEff.Play(true, false);
            }
        }

        public void OnCompoundBtnClick()
        {
            // The crystal cost is checked only when its icon is shown, and a shortfall opens its
            // tip and aborts.
            if (m_CrystalIcon.gameObject.activeSelf && !m_CrystalIcon.F_IsEnough())
            {
                m_CrystalIcon.F_ShowTips();
                return;
            }

            List<long> idList = new List<long>();
            for (int i = 0; m_NeedIconList.Count > i; i++)
            {
                RuneCompoundNeedIcon icon = m_NeedIconList[i];
                if (icon.gameObject.activeSelf)
                {
                    // The first material that falls short shows its tip and aborts, and nothing is
                    // sent.
                    if (!icon.F_IsEnough())
                    {
                        icon.F_ShowTips();
                        return;
                    }
                    // Ids are collected in icon order from the active material icons only.
                    idList.Add(icon.F_GetId());
                }
            }
            // The request is sent only after every shown cost passed its check.
            CompoundMgr.GetInstance().V_NetLogic.F_ReqEquipCompound(m_CompoundID, idList, null, 0);
        }  
    }
}

/*
 * Drives one compound sub-window: for the recipe the player selects, it shows the result icon and
 * fills the configured open slots with needed-item icons and equipment pickers, then sends a
 * compound request. Selecting a recipe loads its config into m_Cfg and runs RefreshCompoundInfo,
 * which resets the slots, opens the positions listed in the config, and fills them in order.
 * Needed-item icons take the first open positions, and pickers take the rest, starting at
 * m_NowPosIdx. The icon and picker objects are pooled in m_NeedItemIconList and m_NotSignItems,
 * and are hidden rather than destroyed between recipes. The button handlers check counts, picker
 * selections and bound items, in that order, before the request goes out.
 */
using System.Collections.Generic;
using MU.Scence.Battle;
using UnityEngine;
using Core;
using MU.Data;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using Core.Panel;


namespace MU.UI.Compound
{
    public class PanelYonghengCompound : CompoundSubWinBase
    {

        [SerializeField] List<UIPlayAnimation> m_EffList = new List<UIPlayAnimation>();
        [SerializeField] CompoundShowIcon m_Icon;
        [SerializeField] UILabel m_SuccessLabel;

        [SerializeField] GameObject m_NeedItemPrefab;
        [SerializeField] GameObject m_NotSignPrefab;
        [SerializeField] Transform[] m_PosArray;
        [SerializeField] WingCompoundCastTips m_CastTips;
        [SerializeField] GameObject m_LookBtnObj;

        /// <summary>
        /// Config row of the selected recipe. It is set to null whenever a different recipe is
        /// selected, so that RefreshCompoundInfo loads it again.
        /// </summary>
        private CEquipCompose m_Cfg;

        private WinCompound parent;

        private List<CompoundNeedItemIcon> m_NeedItemIconList = new List<CompoundNeedItemIcon>();
        private List<CompoundNotSingItemIcon> m_NotSignItems = new List<CompoundNotSingItemIcon>();

        /// <summary>
        /// Slot transforms opened by the current recipe, in config order; their positions are
        /// 0-based. m_OpenIdxs keeps the raw 1-based slot numbers, and it can be longer than this
        /// list when a number has no matching slot.
        /// </summary>
        private List<Transform> m_OpenPosList = new List<Transform>();
        private List<int> m_OpenIdxs = new List<int>();
        /// <summary>
        /// First open position left for pickers, which is the count of needed-item entries in
        /// use_item.
        /// </summary>
        private int m_NowPosIdx;

        public PanelYonghengCompound()
        {
        }

        /// <summary>
        /// Finds the compound window on first use and caches it. While no such window exists this
        /// returns null, and the lookup is tried again on every later access.
        /// </summary>
        WinCompound m_Parent {
            get {
                if (null == parent) {
                    var iwin = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinCompound);
                    if (null != iwin) {
                        parent = (WinCompound)iwin;
                    }
                }
                return parent;
            }
        }

        /// <summary>
        /// Runs on every activation: it clears leftover effects and registers this panel as the
        /// window's current page and sub-window.
        /// </summary>
        void OnEnable()
        {
            HideAllEff();
            var iwin = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinCompound);
            if (null != iwin)
            {
                var win = (WinCompound)iwin;
                win.F_SetCurPage(EM_CompoundPage.Yongheng);
                win.F_SetSubWin(this);
            }
        }

        /// <summary>
        /// Deselects the highlighted node and sets m_CompoundID to -1. Every check for "recipe
        /// selected" uses m_CompoundID &gt; 0, so -1 counts as nothing selected.
        /// </summary>
        void ClearSelect()
        {
            if (m_NodeDict.ContainsKey(m_CompoundID))
            {
                m_NodeDict[m_CompoundID].F_Select(false);
            }

            m_CompoundID = -1;
            HideAllEff();
            HideAllNeedItemIcon();
            HideAllNotSignItems();
            m_Icon.gameObject.SetActive(false);
        }

        void HideEff(UIPlayAnimation anim)
        {
            if (anim.animator != null)
            {
                anim.animator.gameObject.SetActive(false);
            }
        }

        void HideAllEff()
        {
            for (int i = 0; i < m_EffList.Count; i++)
            {
                HideEff(m_EffList[i]);
            }
        }

        /// <summary>
        /// Takes a 0-based index into the open positions and returns null when it is past the end.
        /// </summary>
        Transform FindOpenPosTrans(int idx)
        {
            if (idx < m_OpenPosList.Count)
            {
                return m_OpenPosList[idx];
            }
            return null;
        }

        /// <summary>
        /// Parses "id,count;id,count" entries. Entry i goes to open position i, and entries past
        /// the open positions are parsed but get no icon. An entry without a comma is only logged.
        /// int.Parse throws on non-numeric text.
        /// </summary>
        void SetNeedItems(string sInfo)
        {
            if (string.IsNullOrEmpty(sInfo))
                return;
            string[] itemlsts = sInfo.Split(new char[] { ';' });
            int len = itemlsts.Length;
            for (int i = 0; i < len; i++)
            {
                string[] itemdatas = itemlsts[i].Split(new char[] { ',' });
                if (itemdatas.Length > 1) {
                int id = int.Parse(itemdatas[0]);
                int needCount = int.Parse(itemdatas[1]);
                if (i < m_OpenPosList.Count) {
                    CreateNeedItemIcon(i, id, needCount);
                }
                } else {
                    Debuger.LogError("合成所需物品配置错误!");
                }
            }
            // This is the full entry count, so that pickers start after every configured needed
            // item, even ones that had no slot.
            m_NowPosIdx = len;
        }

        /// <summary>
        /// Resets the slots for a new recipe. It hides every pooled icon, re-activates the "lock"
        /// object beside it, and re-enables every slot's background sprite. It also empties the
        /// open-position lists, so RefreshIconPos must run after this.
        /// </summary>
        void HideAllNeedItemIcon()
        {
            for (int i = 0; i < m_NeedItemIconList.Count; i++)
            {
                m_NeedItemIconList[i].V_IsShow = false;
                var objLock = m_NeedItemIconList[i].transform.parent.Find("lock");
                if (null != objLock) {
                    objLock.gameObject.SetActive(true);
                }
            }

            for (int i = 0; i < m_PosArray.Length; i++) {
                var pos = m_PosArray[i];

                if (null != pos) {
                    var sp = pos.gameObject.GetComponent<UISprite>();
                    if (null != sp) {
                        sp.enabled = true;
                    }
                }
            }

            m_OpenIdxs.Clear();
            m_OpenPosList.Clear();
            m_NowPosIdx = 0;
        }

        void CreateNeedItemIcon(int idx, int modelId, int num)
        {
            // Icons are pooled by slot index and only hidden between recipes, so an existing icon
            // is reused and moved under the current open position, keeping its local layout.
            if (idx < m_NeedItemIconList.Count)
            {
                CompoundNeedItemIcon icon = m_NeedItemIconList[idx];
                if (icon != null)
                {
                    Transform pos = FindOpenPosTrans(idx);
                    if (pos != null)
                    {
                        icon.transform.SetParent(pos, false);
                    }
                    icon.F_Refresh(modelId);
                    icon.F_SetNeedNum(num);
                    icon.V_IsShow = true;
                }
            }
            else
            {
                // No pooled icon exists for this slot yet. A new one is added to the pool, which
                // keeps pool index equal to slot index as long as slots are filled in order.
                GameObject cell = GameObject.Instantiate(m_NeedItemPrefab);
                Transform parent = FindOpenPosTrans(idx);
                if (parent != null)
                {
                    // The prefab's local position and scale are saved and restored because
                    // assigning transform.parent keeps world-space values.
                    Vector3 localpos = cell.transform.localPosition;
                    Vector3 localscale = cell.transform.localScale;
                    cell.transform.parent = parent;
                    cell.transform.localScale = localscale;
                    cell.transform.localPosition = localpos;
                }
                CompoundNeedItemIcon item = cell.GetComponent<CompoundNeedItemIcon>();
                if (item != null)
                {
                    item.F_Refresh(modelId);
                    item.F_SetNeedNum(num);
                    m_NeedItemIconList.Add(item);
                }

            }


        }

        /// <summary>
        /// Converts a 1-based slot number from config into m_PosArray. For example, 1 gives
        /// m_PosArray[0], and 0 or anything above the array length gives null.
        /// </summary>
        Transform FindPosTrans(int idx)
        {
            if (idx > 0 && idx <= m_PosArray.Length)
            {
                return m_PosArray[idx - 1];
            }
            return null;
        }

        void HideAllNotSignItems()
        {
            for (int i = 0; i < m_NotSignItems.Count; i++)
            {
                m_NotSignItems[i].F_ClearInfo();
                m_NotSignItems[i].F_SetShow(false);
            }
        }

        /// <summary>
        /// Places equipment pickers into the open positions from m_NowPosIdx onward, reusing pooled
        /// pickers by order before creating new ones. sInfo holds eight comma-separated fields, in
        /// this order: equipment type, eternal flag, remarkable flag, strengthen level, step, star,
        /// quality and job. With fewer than eight fields, all pickers stay hidden.
        /// </summary>
        void SetNotSignItems(string sInfo, string sitemlst)
        {
            HideAllNotSignItems();
            string[] strs = sInfo.Split(new char[] { ',' });
            int len = strs.Length;
            if (len < 8)
            {
                return;
            }

            EM_CompoundNotSignType type = (EM_CompoundNotSignType)this.m_Cfg.use_not_sign_item_client;
            int eqType = int.Parse(strs[0]);
            // The eternal flag is true only for exactly 1. The remarkable flag on the next line is
            // true for any non-zero value.
            bool isEternal = int.Parse(strs[1]) == 1;
            bool isRem = int.Parse(strs[2]) == 0 ? false : true;
            int strLv = int.Parse(strs[3]);
            int step = int.Parse(strs[4]);
            int star = int.Parse(strs[5]);
            int quality = int.Parse(strs[6]);
            int job = int.Parse(strs[7]);

            int idx = 0;
            // Example: compose_icon "1_3_4" gives three open positions, and use_item "101,2;102,1"
            // sets m_NowPosIdx to 2. The loop then runs once, and it puts pooled picker 0 under
            // slot 4.
            for (int i = m_NowPosIdx; i < m_OpenPosList.Count; i++) {
                if (idx < m_NotSignItems.Count) {
                    var item = m_NotSignItems[idx];
                    Transform parent = FindOpenPosTrans(i);
                    if (parent != null)
                    {
                        // Scale and position are forced to identity, so that a reused picker drops
                        // any layout from its previous slot.
                        item.transform.parent = parent;
                        item.transform.localScale = Vector3.one;
                        item.transform.localPosition = Vector3.zero;
                    }
                    item.F_SetType(type);
        
                    item.V_EquType = eqType;
                    item.V_IsEternal = isEternal;
                    item.V_IsRemarkable = isRem;
                    item.V_StrenghtLv = strLv;
                    item.V_Step = step;
                    item.V_Star = star;
                    item.V_Quality = quality;
                    item.V_Job = job;
                    item.V_IsEquCompound = true;

                    item.F_SetShow( true );
                    item.F_SetItemList(sitemlst);

                } else {
                    GameObject notSignObj = GameObject.Instantiate(m_NotSignPrefab);
                    if (null != notSignObj)
                    {
                        Transform parent = FindOpenPosTrans(i);
                        if (parent != null)
                        {
                            notSignObj.transform.parent = parent;
                            notSignObj.transform.localScale = Vector3.one;
                            notSignObj.transform.localPosition = Vector3.zero;

                            CompoundNotSingItemIcon item = notSignObj.GetComponent<CompoundNotSingItemIcon>();
                            if (null != item)
                            {
                                // Only newly created pickers get the window reference here; pooled
                                // ones got it when they were created.
                                item.F_SetParent(m_Parent);
                                item.F_SetType(type);
                                item.V_EquType = eqType;
                                item.V_IsEternal = isEternal;
                                item.V_IsRemarkable = isRem;
                                item.V_StrenghtLv = strLv;
                                item.V_Step = step;
                                item.V_Star = star;
                                item.V_Quality = quality;
                                item.V_Job = job;
                                item.V_IsEquCompound = true;
                                item.F_SetShow(true);
                                item.F_SetItemList(sitemlst);
                            }
                            m_NotSignItems.Add(item);
                        }
                    }                  
                }
                idx ++;
            }
        }

        /// <summary>
        /// Splits compose_icon on '_' into 1-based slot numbers and skips empty pieces, so "1__3"
        /// opens slots 1 and 3. Each opened slot has its background sprite disabled, and
        /// HideAllNeedItemIcon turns it back on.
        /// </summary>
        void RefreshIconPos()
        {
            if (m_Cfg != null && !string.IsNullOrEmpty(m_Cfg.compose_icon))
            {
                string[] idxs = m_Cfg.compose_icon.Split(new char[] { '_' });
                int len = idxs.Length;
                for (int i = 0; i < len; i++)
                {
                    if (!string.IsNullOrEmpty(idxs[i]))
                    {
                        int idx = int.Parse(idxs[i]);
                        m_OpenIdxs.Add(idx);
                        Transform trans = FindPosTrans(idx);
                        if (null != trans) {
                            m_OpenPosList.Add(trans);
                            var sp = trans.gameObject.GetComponent<UISprite>();
                            if (null != sp) {
                                sp.enabled = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first shown needed-item icon that lacks enough items, or null when every
        /// shown icon is satisfied. Callers treat null as "can compound".
        /// </summary>
        CompoundNeedItemIcon IsItemEnough()
        {
            CompoundNeedItemIcon cell = null;
            int len = m_NeedItemIconList.Count;
            for (int i = 0; i < len; i++)
            {
                cell = m_NeedItemIconList[i];
                if (cell.V_IsShow && !cell.F_IsNumEnough())
                {
                    return cell;
                }
            }
            return null;
        }

        void SetCastItemTxt(string txt)
        {
            m_CastTips.F_SetDesc(txt);
        }

        /// <summary>
        /// The config value is in hundredths of a percent. For example, 7550 becomes 75.5, which
        /// displays as "75.5%".
        /// </summary>
        void SetSuccessPercent(int val)
        {
            string psDesc = string.Format("{0}%", val / 100f);
            m_SuccessLabel.text = psDesc;
        }

        void SetShowIcon(string txt)
        {
            if (string.IsNullOrEmpty(txt))
                return;
            int modelId = int.Parse(txt);
            m_Icon.gameObject.SetActive(true);
            m_Icon.F_Refresh(modelId);
        }

        /// <summary>
        /// Returns false if any shown picker has no equipment chosen (id ≤ 0). It returns true when
        /// there are no pickers.
        /// </summary>
        bool IsNotsignItemEnough()
        {
            CompoundNotSingItemIcon cell = null;
            int len = m_NotSignItems.Count;
            for (int i = 0; i < len; i++)
            {
                cell = m_NotSignItems[i];
                if (cell.F_GetShow() && cell.F_GetID() <= 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Shows the configured rate only once every shown picker is filled, and 0% otherwise. It
        /// reads m_Cfg, so it must only run after a config is loaded.
        /// </summary>
        void RefreshSuccessVal()
        {
            if (IsNotsignItemEnough())
            {
                SetSuccessPercent(m_Cfg.success_percent);
            }
            else
            {
                SetSuccessPercent(0);
            }
        }

        /// <summary>
        /// The order of steps matters. Slots are reset before RefreshIconPos reopens them, and
        /// needed items are placed before pickers because SetNotSignItems starts at m_NowPosIdx,
        /// which SetNeedItems sets. A missing config row stops the refresh, so the slots from the
        /// previous recipe stay as they were.
        /// </summary>
        void RefreshCompoundInfo()
        {

            if (m_Cfg == null){
                 m_Cfg = DBMgr.GetInstance().V_CompoundDB.F_GetComposeInfo(m_CompoundID);
                if (m_Cfg == null)
                {
                    Debuger.LogError("q_equip_compose table not find the composeid: " + m_CompoundID);
                    return;
                }
            }
           
            m_LookBtnObj.SetActive(true);
            HideAllNeedItemIcon();
            SetShowIcon(m_Cfg.other_result_items_client);
            RefreshIconPos();
            SetNeedItems(m_Cfg.use_item);
            SetNotSignItems(m_Cfg.use_not_sign_item, m_Cfg.use_not_sign_item_id);
            SetCastItemTxt(m_Cfg.q_txt);
            RefreshSuccessVal();
        }

        /// <summary>
        /// A new effect object is created under the compound button on every call, once a recipe is
        /// selected and all needed items are enough.
        /// </summary>
        protected override void ShowEffectCanCompound()
        {
            if (m_CompoundID > 0 && IsItemEnough() == null && m_goEffectCanCompound != null)
            {
                GameObject effectObj = GameObject.Instantiate(m_goEffectCanCompound);
                if (effectObj != null)
                {
                    effectObj.transform.parent = m_BtnCompound.transform;
                    effectObj.transform.localPosition = Vector3.zero;
                    effectObj.transform.localScale = Vector3.one;
                }
            }
        }

        /// <summary>
        /// True when a shown needed-item icon reports bind state 2, or when a shown picker holds a
        /// bound item. Hidden pooled entries are ignored.
        /// </summary>
        protected override bool IsHasBind()
        {
            CompoundNeedItemIcon cell = null;
            int len = m_NeedItemIconList.Count;
            for (int i = 0; i < len; i++)
            {
                cell = m_NeedItemIconList[i];
                if (cell.V_IsShow && cell.F_CheckBind() == 2)
                {
                    return true;
                }
            }

            len = m_NotSignItems.Count;
            for (int i = 0; i < len; i++)
            {
                if (m_NotSignItems[i].F_GetShow() && m_NotSignItems[i].F_IsBind())
                {
                    return true;
                }
            }

            return false;

        }

        /// <summary>
        /// Checks every pooled picker, shown or hidden, against the equipment id.
        /// </summary>
        public bool F_HasEquip(long id)
        {
            int len = m_NotSignItems.Count;
            for (int i = 0; i < len; i++)
            {
                if (m_NotSignItems[i].F_GetID() == id)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Re-selecting the current recipe does nothing. Otherwise the cached config is dropped
        /// before the base call, so the refresh loads the new recipe's row.
        /// </summary>
        public override void F_SetSelectCompoundID(int cid, bool isUpdateParent = true)
        {
            if (cid == m_CompoundID)
            {
                return;
            }

            m_Cfg = null;
            base.F_SetSelectCompoundID(cid, isUpdateParent);

            RefreshCompoundInfo();
        }

        public override void F_OnClickParentNode(CompoundNodeParent node, bool val)
        {
            // The selection is cleared first, so that switching groups leaves no slots or effects
            // from the previous recipe.
            ClearSelect();
            base.F_OnClickParentNode(node, val);
            F_ShowSelList(200, val);

        }

        public void OnPutCastItem(long id)
        {
            RefreshSuccessVal();
        }

        /// <summary>
        /// Called after a compound. It plays one effect per open slot, mapping the 1-based slot
        /// numbers onto m_EffList, re-reads the needed-item counts and empties the pickers. The
        /// compound button stays disabled for m_EnabelTime. Invoke finds the method by its string
        /// name, so renaming DelayShowCompoundBtn silently breaks the re-enable.
        /// </summary>
        public void F_Refresh()
        {

            for (int i = 0; i < m_OpenIdxs.Count; i++) {
                int idx = m_OpenIdxs[i] - 1;
                if (idx >= 0 && idx < m_EffList.Count) {
                    m_EffList[idx].Play(true);
                }
            }

            CompoundNeedItemIcon cell = null;
            int len = m_NeedItemIconList.Count;
            for (int i = 0; i < len; i++)
            {
                cell =  m_NeedItemIconList[i];
                if (cell.V_IsShow)
                {                 
                   cell.F_RefreshCurItem();          
                }
            }

            for (int i = 0; i < m_NotSignItems.Count; i++)
            {
                m_NotSignItems[i].F_ClearIcon();
            }

            EnableCompoundBtn(false);
            Invoke("DelayShowCompoundBtn", CompoundSubWinBase.m_EnabelTime);
        }

        public void OnCompoundBtnClick()
        {
            object[] strCont = null;
            if (m_CompoundID <= 0)
            {
                CSystemmessage cfg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(109001);
                if (cfg != null) {
                    strCont = new object[] { cfg.q_system_message };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, strCont, false, true);
                }
                return;
            }

            // Checks run in order: first the recipe, then needed-item counts, then that every
            // shown picker is filled, and finally bound items. The first failing check shows its
            // tip and stops.
            CompoundNeedItemIcon cell = IsItemEnough();
            if (null != cell)
            {
                cell.F_ShowTips();
                return;
            }
    
            List<long> idlst = new List<long>();

            if (m_NotSignItems.Count > 0)
            {
                CompoundNotSingItemIcon notCell = null;
                int len = m_NotSignItems.Count;
                for (int i = 0; i < len; i++)
                {
                    notCell = m_NotSignItems[i];
                    if (notCell.F_GetShow())
                    {
                        long id = notCell.F_GetID();
                        if (id > 0)
                        {
                            // A repeated id is logged and not added again, so each piece of
                            // equipment is sent once.
                            if (!idlst.Contains(id))
                            {
                                idlst.Add(notCell.F_GetID());
                            }
                            else
                            {
                                Debuger.LogError("Same Id！！ Error！！    " + id);
                            }
                              
                        }
                        else
                        {
                            CSystemmessage cfg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(109002);
                            if (cfg != null) {
                                strCont = new object[] { cfg.q_system_message };
                                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, strCont, false, true);
                            }
                            return;
                        }
                    }
                }
            }

            // When bound items would be used, the request is sent only from the confirm callback,
            // and only if the alert's first result is true. idlst is captured by that callback.
            if (IsHasBind())
            {
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, (view) =>
                {
                    var alert2 = view as SystemTwoAlert;
                    if (null != alert2)
                    {
                        string strdesc = Localization.Get("design_compound_warning");
                        alert2.F_Refresh(strdesc, string.Empty, string.Empty, string.Empty, 0);
                    }
                }, (type, okStr) =>
                {
                    if (okStr != null && okStr.Length > 0)
                    {
                        bool isOk = (bool)okStr[0];
                        if (isOk)
                        {
                            CompoundMgr.GetInstance().V_NetLogic.F_ReqEquipCompound(m_CompoundID, idlst);
                        }
                    }
                }, true, false);
            }
            else
            {
                CompoundMgr.GetInstance().V_NetLogic.F_ReqEquipCompound(m_CompoundID, idlst);
            }

        }

        /// <summary>
        /// Fills each empty shown picker with its default item. If afterwards no pooled picker,
        /// shown or hidden, has a non-zero model id, a system message is shown instead.
        /// </summary>
        public void OnOneKeyBtnClick()
        {
            if (m_CompoundID > 0)
            {
                bool isHasSelect = false;
                CompoundNotSingItemIcon notCell = null;
                int len = m_NotSignItems.Count;
                for (int i = 0; i < len; i++)
                {
                    notCell = m_NotSignItems[i];
                    if (notCell.F_GetShow() && notCell.F_GetID() <= 0)
                    {
                        notCell.F_PutDefaultItem();
                    }

                    if (!isHasSelect && notCell.F_GetModelID() != 0)
                    {
                        isHasSelect = true;
                    }
                }

                if (!isHasSelect)
                {
                    CSystemmessage cfg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(109003);
                    if (cfg != null) {
                        object[] strCont = new object[] { cfg.q_system_message };
                        UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, strCont, false, true);
                    }
                }
            }
            else
            {
                CSystemmessage cfg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(109001);
                if (cfg != null) {
                    object[] strCont = new object[] { cfg.q_system_message };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, strCont, false, true);
                }
            }
        }



    }
}

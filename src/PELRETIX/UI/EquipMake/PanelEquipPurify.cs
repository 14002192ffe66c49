/*
 * Drives the equipment purify tab: it lists the player's worn equipment (minus a few excluded
 * kinds), lets the player pick one piece, and shows the next purify step for two tracks, ShenBing
 * (type 1) and Gem (type 2), each with materials, success rate, failure penalty and attribute
 * bonus. Start builds the rows, sorts them and selects the first one after a short delay; each
 * selection or tab change runs F_Refresh, which reloads the item and calls RefreshCurSelectInfo.
 * That method rebuilds both tracks and resets the per-refresh flags that OnPurifyBtnDown later
 * reads. OnPurifyBtnDown checks in order: level cap, materials, diamond option, then degrade
 * warning, and only then sends the purify request. Server results come back through
 * F_OnEquipPurifyResult.
 */
namespace MU.UI.EquipMake
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class PanelEquipPurify : Core.Panel.BaseTabPanel
    {
        /// <summary>
        /// Fields with suffix 1 belong to the ShenBing track (type 1) and suffix 2 to the Gem track
        /// (type 2); m_Tog1 and m_Tog2 choose the track, and m_Tog3 is the opt-in for paying
        /// diamonds.
        /// </summary>
        [SerializeField]
        private UIScrollView m_Scrollview;
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private GameObject m_EquipItemPrefab;
        [SerializeField]
        private UIScrollBar m_ScrollBar;
        [SerializeField]
        private EquipIconView m_CurIcon;
        [SerializeField]
        private UIToggle m_Tog1;
        [SerializeField]
        private UIToggle m_Tog2;
        [SerializeField]
        private UIToggle m_Tog3;
        [SerializeField]
        private EquipMakeCastItem m_CastItem1;
        [SerializeField]
        private EquipMakeCastItem m_CastItem2;
        [SerializeField]
        private UILabel m_SuccessLabel1;
        [SerializeField]
        private UILabel m_SuccessLabel2;
        [SerializeField]
        private UILabel m_AttrNameLabel1;
        [SerializeField]
        private UILabel m_AttrNameLabel2;
        [SerializeField]
        private UILabel m_AttrVal1;
        [SerializeField]
        private UILabel m_AttrVal2;
        [SerializeField]
        private UILabel m_LastAttrVal1;
        [SerializeField]
        private UILabel m_LastAttrVal2;
        [SerializeField]
        private UILabel m_TipLabel1;
        [SerializeField]
        private UILabel m_TipLabel2;
        [SerializeField]
        private UILabel m_LvLabel1;
        [SerializeField]
        private UILabel m_LvLabel2;
        [SerializeField]
        private GameObject m_InfoGo;
        /// <summary>
        /// Shown by RefreshCurSelectInfo when the selected item's config has no q_max_promote, in
        /// place of m_InfoGo.
        /// </summary>
        [SerializeField]
        private GameObject m_NoneGo;
        /// <summary>
        /// Hidden by F_Refresh as soon as there is a selection; nothing here shows it again.
        /// </summary>
        [SerializeField]
        private GameObject m_NoneGo1;
        [SerializeField]
        private UIPlayAnimation m_Eff1;
        [SerializeField]
        private UIPlayAnimation m_Eff2;
        [SerializeField]
        private UIPlayAnimation m_SuccessEff;
        [SerializeField]
        private UIPlayAnimation m_FailEff;
        /// <summary>
        /// Equipment id of the selected row; 0 means nothing is selected yet, and F_Refresh and
        /// OnEquipChange do nothing until it becomes positive.
        /// </summary>
        private long m_SelectID;
        private Define.EM_EquipPurifyType m_CurType;
        private Property.CEquipItem m_Item;
        /// <summary>
        /// Warning id (the config's q_tips) that OnPurifyBtnDown shows before a purify that can
        /// drop the level; 0 means no warning. ClearInfo resets it to 0 on every refresh.
        /// </summary>
        private int m_DegradFlag1;
        private int m_DegradFlag2;
        /// <summary>
        /// True when the track's level has reached the cap from q_max_promote; OnPurifyBtnDown then
        /// shows a message and does not send a request.
        /// </summary>
        private bool m_IsFull1;
        private bool m_IsFull2;
        /// <summary>
        /// Result of F_DiamondComsume: -1 when the global switch is off, -2 when there is no next
        /// level, otherwise the diamond price. Only a positive value shows m_Tog3.
        /// </summary>
        private int m_DiamondComsume;
        /// <summary>
        /// Row views keyed by equipment id, so AddEquipItem refreshes an existing row instead of
        /// adding a duplicate.
        /// </summary>
        private Dictionary<long, EquipPurifyItemView> m_EquipItemDict = new Dictionary<long, EquipPurifyItemView>();
        /// <summary>
        /// Static, so one "don't remind me" choice for the diamond alert is shared by every
        /// instance of this panel and lasts while the process runs.
        /// </summary>
        private static bool m_NotAlertDiamondTips = false;

        /// <summary>
        /// Clears the per-refresh warning flags and diamond price before RefreshCurSelectInfo
        /// rebuilds them. m_IsFull1 and m_IsFull2 are not cleared here; they are overwritten later
        /// in the same refresh.
        /// </summary>
        private void ClearInfo()
        {
            this.m_DegradFlag1 = 0;
            this.m_DegradFlag2 = 0;
            this.m_DiamondComsume = 0;
        }

        /// <summary>
        /// Plays effects only when the result is for the currently selected item. Type 1 plays the
        /// first track's effect and any other type plays the second. The success or fail effect is
        /// then played on top.
        /// </summary>
        public void F_OnEquipPurifyResult(long id, int type, bool isSucceed)
        {
            if (this.m_SelectID == id)
            {
                if (type == 1)
                {
                    this.m_Eff1.Play(true, false);
                }
                else
                {
                    this.m_Eff2.Play(true, false);
                }
                if (isSucceed)
                {
                    this.m_SuccessEff.Play(true, false);
                }
                else
                {
                    this.m_FailEff.Play(true, false);
                }
            }
        }

        public void F_OpenTips()
        {
            Core.Panel.UIManager.GetInstance().F_ShowWin(Define.EM_WinType.WinEquipPurifyTip, true, null, true, false, false);
        }

        /// <summary>
        /// Reloads the selected item from the bag. The icon is updated only when the item exists,
        /// but RefreshCurSelectInfo runs in both cases and itself does nothing for a null item.
        /// </summary>
        public void F_Refresh()
        {
            if (this.m_SelectID > 0L)
            {
                this.m_NoneGo1.SetActive(false);
                this.m_Item = MU.Bag.BagMgr.GetInstance().F_GetEquipItem(this.m_SelectID);
                if (this.m_Item != null)
                {
                    this.PutIcon(this.m_Item);
                }
                this.RefreshCurSelectInfo();
            }
        }

        /// <summary>
        /// Price of a guaranteed purify at the next level of the current track. Negative values are
        /// sentinels: -1 means the feature is switched off by a global config entry, -2 means there
        /// is no next-level config. Callers treat only values above 0 as a real price.
        /// </summary>
        private int F_DiamondComsume()
        {
            Data.Config.CGlobal global = Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(0x742);
            if (global.q_int_value != 1)
            {
                return -1;
            }
            Data.Config.CEquipPromote promote = this.F_GetNexPromote();
            if (promote == null)
            {
                return -2;
            }
            return promote.q_success_diamonds;
        }

        /// <summary>
        /// Returns the current track's material slot when its owned count is not enough, so
        /// OnPurifyBtnDown can show that material's tips. Returns null when the materials are
        /// sufficient.
        /// </summary>
        private EquipMakeCastItem F_GetCastItem()
        {
            if (this.m_CurType == Define.EM_EquipPurifyType.ShenBing)
            {
                if (!this.m_CastItem1.F_IsNumEnough())
                {
                    return this.m_CastItem1;
                }
            }
            else if (!this.m_CastItem2.F_IsNumEnough())
            {
                return this.m_CastItem2;
            }
            return null;
        }

        private int F_GetDegradWarning()
        {
            if (this.m_CurType == Define.EM_EquipPurifyType.ShenBing)
            {
                return this.m_DegradFlag1;
            }
            return this.m_DegradFlag2;
        }

        /// <summary>
        /// Picks the system message id for the "already at cap" notice of the current track; 0
        /// means the track is not full and the purify can go ahead.
        /// </summary>
        private int F_GetFullTipId()
        {
            int tipId = 0;
            if (this.m_CurType == Define.EM_EquipPurifyType.ShenBing)
            {
                if (this.m_IsFull1)
                {
                    tipId = 199003;
                }
            }
            else if (this.m_IsFull2)
            {
                tipId = 199006;
            }
            return tipId;
        }

        /// <summary>
        /// Config for one level above the current level on the active track. Returns null for any
        /// purify type other than ShenBing or Gem. It reads m_Item, so an item must already be
        /// loaded.
        /// </summary>
        private Data.Config.CEquipPromote F_GetNexPromote()
        {
            if (this.m_CurType == Define.EM_EquipPurifyType.ShenBing)
            {
                return this.GetPurifyInfo(this.m_Item.V_Cfg, 1, this.m_Item.V_EquPurifyLv1 + 1);
            }
            if (this.m_CurType == Define.EM_EquipPurifyType.Gem)
            {
                return this.GetPurifyInfo(this.m_Item.V_Cfg, 2, this.m_Item.V_EquPurifyLv2 + 1);
            }
            return null;
        }

        /// <summary>
        /// Sets the background sprite of a material slot to match the config's stage. The second
        /// slot uses one sprite set and every other slot the first. A null config uses stage 0, and
        /// q_stage values of 4 or more use the last entry, e.g. q_stage 6 gives index 3.
        /// </summary>
        private void F_UpdateStage(EquipMakeCastItem item, Data.Config.CEquipPromote cfg)
        {
            List<string> list;
            if (item == this.m_CastItem2)
            {
                list = new List<string> { "jinglian_0006", "jinglian_0008", "jinglian_0010", "jinglian_0012" };
            }
            else
            {
                list = new List<string> { "jinglian_0005", "jinglian_0007", "jinglian_0009", "jinglian_0011" };
            }
            int stageIndex = 0;
            if (cfg != null)
            {
                stageIndex = (cfg.q_stage >= list.Count) ? (list.Count - 1) : cfg.q_stage;
            }
            UISprite[] componentsInChildren = item.GetComponentsInChildren<UISprite>();
            // Only the first child sprite named "bg" is changed; the loop then returns.
            foreach (UISprite sprite in componentsInChildren)
            {
                if (sprite.gameObject.name == "bg")
                {
                    sprite.spriteName = list[stageIndex];
                    sprite.MakePixelPerfect();
                    return;
                }
            }
        }

        /// <summary>
        /// True only when the diamond option exists for this level (price above 0) and the player
        /// has ticked m_Tog3.
        /// </summary>
        private bool F_IsSelectedComsumeDiamond()
        {
            return ((this.F_DiamondComsume() > 0) && this.m_Tog3.value);
        }

        /// <summary>
        /// Returns true when it has taken over the request by showing a confirmation alert. The
        /// caller then must not send its own request, or the purify would be sent twice. Returns
        /// false when this level's config does not ask for the alert or the player chose not to be
        /// reminded.
        /// </summary>
        private bool F_AlertDiamondComsume()
        {
            Data.Config.CEquipPromote promote = this.F_GetNexPromote();
            if (promote.q_diamonds_tips != 1)
            {
                return false;
            }
            if (m_NotAlertDiamondTips)
            {
                return false;
            }
            Core.Panel.UIManager.GetInstance().F_ShowAlert(Define.EM_AlertType.SystemThirdAlert, null, delegate (Core.Panel.BaseAlert view)
            {
                SystemThirdAlert alert = (SystemThirdAlert) view;
                string content = string.Format(Localization.Get("equipPurify_diamondComsume_alert"), this.m_DiamondComsume);
                alert.F_Refresh(content, Localization.Get("design_raid_remind_never"), string.Empty);
                alert.F_SetToggleValue(false);
            }, delegate (Define.EM_AlertType type, object[] args)
            {
                // The request is sent with third argument 1, the diamond variant, only on confirm.
                // args[1], the alert's checkbox, is saved to the static flag only on that path, so
                // cancelling never turns the reminder off.
                if ((args != null) && (args.Length > 0))
                {
                    bool confirmed = (bool) args[0];
                    if (confirmed)
                    {
                        MU.Bag.BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqEquipPurify(this.m_SelectID, (byte) this.m_CurType, 1);
                        m_NotAlertDiamondTips = (bool) args[1];
                    }
                }
            }, true, false);
            return true;
        }

        /// <summary>
        /// Looks the purify config up by the item's kind, track type and level; a null item config
        /// yields null without a lookup.
        /// </summary>
        private Data.Config.CEquipPromote GetPurifyInfo(Data.Config.CItem cfg, int type, int lv)
        {
            if (cfg == null)
            {
                return null;
            }
            return Manager.DBMgr.GetInstance().V_ItemConfigDB.F_GetEquipPurifyInfo(cfg.q_kind, type, lv);
        }

        /// <summary>
        /// Moves the highlight from the old row to the new one. m_SelectID is updated even when the
        /// id has no row, but the refresh and centering only happen when a row exists. Selecting
        /// the already selected id does nothing.
        /// </summary>
        public void F_SetSelect(long id, bool isCenter = false)
        {
            if (this.m_SelectID != id)
            {
                if (this.m_EquipItemDict.ContainsKey(this.m_SelectID))
                {
                    this.m_EquipItemDict[this.m_SelectID].F_SetSelect(false);
                }
                this.m_SelectID = id;
                if (this.m_EquipItemDict.ContainsKey(id))
                {
                    this.m_EquipItemDict[id].F_SetSelect(true);
                    this.F_Refresh();
                    if (isCenter)
                    {
                        // Reads the row's position from its object name, which SortList sets to
                        // its index; this parse needs SortList to have run first.
                        this.CenterTo(int.Parse(this.m_EquipItemDict[id].gameObject.name));
                    }
                }
            }
        }

        private void HideAllEff()
        {
            this.HideEff(this.m_Eff1);
            this.HideEff(this.m_Eff2);
            this.HideEff(this.m_SuccessEff);
            this.HideEff(this.m_FailEff);
        }

        /// <summary>
        /// Deactivates both the animator's object and the target's object, each only if set, so a
        /// half-played effect is not left on screen when the panel is disabled.
        /// </summary>
        private void HideEff(UIPlayAnimation anim)
        {
            if (anim.animator != null)
            {
                anim.animator.gameObject.SetActive(false);
            }
            if (null != anim.target)
            {
                anim.target.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Builds rows from the equipped items, skipping items whose config kind is 11, 12, 9 or
        /// 10. With no equipped items it adds nothing.
        /// </summary>
        private void InitEquipList()
        {
            Dictionary<Define.EM_EquWearType, Property.CEquipItem> allEquips = Scence.Battle.BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            if (allEquips.Count >= 1)
            {
                List<int> list = new List<int>();
                list.Add(11);
                list.Add(12);
                list.Add(9);
                list.Add(10);
                List<int> excludedKinds = list;
                foreach (Property.CEquipItem item in allEquips.Values)
                {
                    if (!excludedKinds.Contains(item.V_Cfg.q_kind))
                    {
                        this.AddEquipItem(item);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a row for a new item, or refreshes the existing row with the same id. The
        /// instance is parented under the grid with zero local position and unit scale. It is
        /// registered in m_EquipItemDict only when the prefab carries an EquipPurifyItemView.
        /// </summary>
        private void AddEquipItem(Property.CEquipItem item)
        {
            long id = item.V_ID;
            if (this.m_EquipItemDict.ContainsKey(id))
            {
                this.m_EquipItemDict[id].F_Refresh(item);
                return;
            }
            GameObject go = UnityEngine.Object.Instantiate<GameObject>(this.m_EquipItemPrefab);
            if (null != go)
            {
                go.SetActive(true);
                go.transform.parent = this.m_Grid.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                EquipPurifyItemView view = go.GetComponent<EquipPurifyItemView>();
                if (null != view)
                {
                    view.F_RefreshAll(item);
                    view.F_RefreshEquip(true);
                    view.F_SetParent(this);
                    this.m_EquipItemDict[id] = view;
                }
            }
        }

        /// <summary>
        /// Orders the rows in three groups: purifiable items not yet over, then items where
        /// F_HasPurifyOver is true, then items that cannot be purified. Each group is sorted by
        /// SortEquipList. Each row's object is then renamed to its final index ("0", "1", …), which
        /// CenterTo relies on, and the grid is laid out again.
        /// </summary>
        private void SortList()
        {
            List<long> overList = new List<long>();
            List<long> normalList = new List<long>();
            List<long> disableList = new List<long>();
            if (this.m_EquipItemDict.Count > 0)
            {
                foreach (long id in this.m_EquipItemDict.Keys)
                {
                    Property.CEquipItem item = MU.Bag.BagMgr.GetInstance().F_GetEquipItem(id);
                    if (!item.F_CanPurify())
                    {
                        disableList.Add(id);
                    }
                    else if (item.F_HasPurifyOver())
                    {
                        overList.Add(id);
                    }
                    else
                    {
                        normalList.Add(id);
                    }
                }
            }
            this.SortEquipList(normalList);
            if (overList.Count > 0)
            {
                this.SortEquipList(overList);
                normalList.AddRange(overList);
            }
            if (disableList.Count > 0)
            {
                this.SortEquipList(disableList);
                normalList.AddRange(disableList);
            }
            for (int i = 0; i < normalList.Count; i++)
            {
                long id = normalList[i];
                if (this.m_EquipItemDict.ContainsKey(id))
                {
                    this.m_EquipItemDict[id].gameObject.name = i.ToString();
                }
            }
            this.m_Grid.Reposition();
        }

        private void SortEquipList(List<long> ids)
        {
            // Compares by config kind first, then by equipment id. Ties are thus resolved the same
            // way on every sort, e.g. two kind-3 items with ids 50 and 20 come out 20 then 50.
            ids.Sort(delegate (long obj1, long obj2)
            {
                Property.CEquipItem item1 = MU.Bag.BagMgr.GetInstance().F_GetEquipItem(obj1);
                Property.CEquipItem item2 = MU.Bag.BagMgr.GetInstance().F_GetEquipItem(obj2);
                int result = item1.V_Cfg.q_kind.CompareTo(item2.V_Cfg.q_kind);
                if (result != 0)
                {
                    return result;
                }
                return obj1.CompareTo(obj2);
            });
        }

        /// <summary>
        /// Sets the scroll bar to idx/count. Indexes in the second half are pushed one step further
        /// so the row stays in view. With 10 rows, idx 3 gives 0.3, while idx 6 becomes 7 and gives
        /// 0.7, and idx 9 becomes 10 and gives 1.0. With no rows nothing changes.
        /// </summary>
        private void CenterTo(int idx)
        {
            int count = this.m_EquipItemDict.Count;
            if (count > 0)
            {
                idx = (idx >= (count / 2)) ? (idx + 1) : idx;
                this.m_ScrollBar.value = (1f * idx) / count;
            }
        }

        /// <summary>
        /// Selects whatever the grid reports as its first child. It is called by name through
        /// Invoke in Start, so its name must stay in step with that string.
        /// </summary>
        private void SetDefauleSelect()
        {
            Transform child = this.m_Grid.GetChild(0);
            if (child != null)
            {
                EquipPurifyItemView view = child.gameObject.GetComponent<EquipPurifyItemView>();
                if (null != view)
                {
                    this.F_SetSelect(view.V_ID, false);
                }
            }
        }

        private void OnDisable()
        {
            this.HideAllEff();
        }

        /// <summary>
        /// Registers this panel with the equip-make window when it is open, and clears the operate
        /// tip for the purify function each time the tab is shown.
        /// </summary>
        private void OnEnable()
        {
            WinEquipMake make = (WinEquipMake) Core.Panel.UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.WinEquipMake);
            if (null != make)
            {
                make.F_SetEquPurifyPanel(this);
            }
            Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(Define.EM_FunctionType.EquipPurify, false);
        }

        /// <summary>
        /// Reacts to the bag's equipment-change event. It reloads the selected item, rebuilds both
        /// tracks and refreshes that row's own data; unlike F_Refresh, it leaves the large icon as
        /// is.
        /// </summary>
        private void OnEquipChange(params object[] args)
        {
            if (this.m_SelectID > 0L)
            {
                this.m_Item = MU.Bag.BagMgr.GetInstance().F_GetEquipItem(this.m_SelectID);
                this.RefreshCurSelectInfo();
                if (this.m_EquipItemDict.ContainsKey(this.m_SelectID))
                {
                    this.m_EquipItemDict[this.m_SelectID].F_RefreshData();
                }
            }
        }

        /// <summary>
        /// Checks run in a fixed order and the first that applies wins: the track is at its cap,
        /// then materials are short, then the diamond option is ticked, then a degrade warning is
        /// pending. Only when none applies is the plain request (third argument 0) sent.
        /// </summary>
        public void OnPurifyBtnDown()
        {
            int fullTipId = this.F_GetFullTipId();
            if (fullTipId > 0)
            {
                Data.Config.CSystemmessage systemMessageConfig = Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(fullTipId);
                if (systemMessageConfig != null)
                {
                    object[] args = new object[] { systemMessageConfig.q_system_message };
                    Core.Panel.UIManager.GetInstance().F_ShowTips(Define.EM_TipsType.SystemTips, args, false, true);
                }
            }
            else
            {
                EquipMakeCastItem castItem = this.F_GetCastItem();
                if (null != castItem)
                {
                    castItem.F_ShowTips();
                }
                else
                {
                    int num2 = this.F_GetDegradWarning();
                    if (this.F_IsSelectedComsumeDiamond())
                    {
                        // The diamond price is checked against the GOLD property. When it falls
                        // short, the buy panel opens and no request is sent.
                        bool flag = Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetProperty(Define.EM_Property.GOLD) >= this.m_DiamondComsume;
                        if (!flag)
                        {
                            Core.Panel.UIManager.GetInstance().F_ShowBuyGoldPanel(delegate (Define.EM_AlertType type, object[] args) { }, false);
                        }
                        else if (!this.F_AlertDiamondComsume())
                        {
                            MU.Bag.BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqEquipPurify(this.m_SelectID, (byte) this.m_CurType, 1);
                        }
                    }
                    else if (num2 != 0)
                    {
                        Core.Panel.UIManager.GetInstance().F_ShowAlert(Define.EM_AlertType.SystemThirdAlert, null, delegate (Core.Panel.BaseAlert view)
                        {
                            SystemThirdAlert alert = (SystemThirdAlert) view;
                            // The warning text is looked up by the key "equipPurify_Warning_"
                            // followed by the warning id, e.g. id 3 reads "equipPurify_Warning_3".
                            alert.F_Refresh(Localization.Get(string.Format("equipPurify_Warning_{0}", num2)), Localization.Get("Horse_NoRemind"), Localization.Get("equipPurify_Warningtip"));
                        }, delegate (Define.EM_AlertType type, object[] args)
                        {
                            if ((args != null) && (args.Length > 0))
                            {
                                bool confirmed = (bool) args[0];
                                if (confirmed)
                                {
                                    MU.Bag.BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqEquipPurify(this.m_SelectID, (byte) this.m_CurType, 0);
                                }
                                // On "no remind", the id is added once to the bag model's warning
                                // list, which RefreshAttrInfos1/2 check so the flag is not set
                                // again. The matching local flag is cleared; when it is not the
                                // first flag, the second is cleared.
                                if (args.Length > 1)
                                {
                                    bool noRemind = (bool) args[1];
                                    if (noRemind)
                                    {
                                        if (!MU.Bag.BagMgr.GetInstance().V_BagModel.V_EquPurifyWarningList.Contains(num2))
                                        {
                                            MU.Bag.BagMgr.GetInstance().V_BagModel.V_EquPurifyWarningList.Add(num2);
                                        }
                                        if (this.m_DegradFlag1 == num2)
                                        {
                                            this.m_DegradFlag1 = 0;
                                        }
                                        else
                                        {
                                            this.m_DegradFlag2 = 0;
                                        }
                                    }
                                }
                            }
                        }, false, false);
                    }
                    else
                    {
                        MU.Bag.BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqEquipPurify(this.m_SelectID, (byte) this.m_CurType, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Reacts only to the toggle being switched on; the switch-off event from the other toggle
        /// is ignored, so each tab change refreshes once.
        /// </summary>
        private void OnTog1()
        {
            if (UIToggle.current.value)
            {
                this.m_CurType = Define.EM_EquipPurifyType.ShenBing;
                this.F_Refresh();
            }
        }

        private void OnTog2()
        {
            if (UIToggle.current.value)
            {
                this.m_CurType = Define.EM_EquipPurifyType.Gem;
                this.F_Refresh();
            }
        }

        /// <summary>
        /// Refreshes on both check and uncheck, so the success label switches between 100% and the
        /// configured rate.
        /// </summary>
        private void OnTog3()
        {
            this.F_Refresh();
        }

        private void PutIcon(Property.CEquipItem item)
        {
            this.m_CurIcon.F_RefreshAll(item);
            this.m_CurIcon.gameObject.SetActive(true);
        }

        /// <summary>
        /// Fills the ShenBing track from the next-level config (cfg) and the current-level config
        /// (lastCfg). q_consume is parsed as "itemId_count". When not full, the success rate is
        /// q_success_client/100, e.g. 7500 shows "75%", or 100% when diamonds are ticked. When
        /// full, a gradient "max" tip replaces the rate. A null cfg leaves the track's widgets
        /// unchanged.
        /// </summary>
        private void RefreshAttrInfos1(Data.Config.CEquipPromote cfg, Data.Config.CEquipPromote lastCfg, bool isFull = false)
        {
            if (cfg != null)
            {
                string[] consumeParts = cfg.q_consume.Split(new char[] { '_' });
                if (consumeParts.Length > 1)
                {
                    int itemId = int.Parse(consumeParts[0]);
                    int needNum = int.Parse(consumeParts[1]);
                    this.m_CastItem1.F_Refresh(itemId);
                    this.m_CastItem1.F_SetNeedNum(needNum);
                }
                string str = string.Empty;
                if (!isFull)
                {
                    this.m_SuccessLabel1.gameObject.SetActive(true);
                    if (this.F_IsSelectedComsumeDiamond())
                    {
                        this.m_SuccessLabel1.text = string.Format("{0}%", 100);
                    }
                    else
                    {
                        this.m_SuccessLabel1.text = string.Format("{0}%", cfg.q_success_client / 100f);
                    }
                    if (cfg.q_fail_reduce <= 0)
                    {
                        str = Localization.Get("equipPurify_tip_4");
                    }
                    else
                    {
                        // Level after a failed attempt, never below 0: at level 3 with
                        // q_fail_reduce 5 the text shows 0. Only this losing case can set the
                        // degrade warning, and only if that warning id is not already on the bag
                        // model's list.
                        int lv = Mathf.Max(this.m_Item.V_EquPurifyLv1 - cfg.q_fail_reduce, 0);
                        str = string.Format(Localization.Get("equipPurify_tip_5"), lv);
                        if ((cfg.q_tips != 0) && !MU.Bag.BagMgr.GetInstance().V_BagModel.V_EquPurifyWarningList.Contains(cfg.q_tips))
                        {
                            this.m_DegradFlag1 = cfg.q_tips;
                        }
                    }
                    this.m_TipLabel1.fontSize = 20;
                    this.m_TipLabel1.applyGradient = false;
                }
                else
                {
                    str = Localization.Get("equipPurify_tip_6");
                    this.m_TipLabel1.fontSize = 0x18;
                    this.m_TipLabel1.applyGradient = true;
                    this.m_TipLabel1.gradientTop = new Color32(0xff, 0xde, 0, 0xff);
                    this.m_TipLabel1.gradientBottom = new Color32(0xff, 0x72, 0, 0xff);
                    this.m_SuccessLabel1.gameObject.SetActive(false);
                }
                this.m_TipLabel1.text = str;
                if (!string.IsNullOrEmpty(cfg.q_up_client))
                {
                    string[] upParts = cfg.q_up_client.Split(new char[] { '_' });
                    if (upParts.Length > 1)
                    {
                        // q_up_client holds "attrType_bonus" with the bonus in hundredths of a
                        // percent, e.g. "2_250" uses the name key equipPurify_AttrType_2 and shows
                        // "+2.5%".
                        int attrType = int.Parse(upParts[0]);
                        int attrBonus = int.Parse(upParts[1]);
                        this.m_AttrNameLabel1.text = Localization.Get(string.Format("equipPurify_AttrType_{0}", attrType));
                        this.m_AttrVal1.text = string.Format("+{0}%", attrBonus / 100f);
                        // The current-level value is shown only below the cap. Level 0, with no
                        // lastCfg, shows "0%".
                        if (!isFull)
                        {
                            this.m_LastAttrVal1.gameObject.SetActive(true);
                            int lastBonus = 0;
                            if ((lastCfg != null) && !string.IsNullOrEmpty(lastCfg.q_up_client))
                            {
                                string[] lastUpParts = lastCfg.q_up.Split(new char[] { '_' });
                                if (lastUpParts.Length > 1)
                                {
                                    lastBonus = int.Parse(lastUpParts[1]);
                                }
                            }
                            this.m_LastAttrVal1.text = string.Format("{0}%", lastBonus / 100f);
                        }
                        else
                        {
                            this.m_LastAttrVal1.gameObject.SetActive(false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same layout as RefreshAttrInfos1 for the Gem track (type 2), using the level-2 fields,
        /// the second slot and the second set of labels. Its full-state tip key is
        /// equipPurify_tip_7.
        /// </summary>
        private void RefreshAttrInfos2(Data.Config.CEquipPromote cfg, Data.Config.CEquipPromote lastCfg, bool isFull)
        {
            if (cfg != null)
            {
                string[] consumeParts = cfg.q_consume.Split(new char[] { '_' });
                if (consumeParts.Length > 1)
                {
                    int itemId = int.Parse(consumeParts[0]);
                    int needNum = int.Parse(consumeParts[1]);
                    this.m_CastItem2.F_Refresh(itemId);
                    this.m_CastItem2.F_SetNeedNum(needNum);
                }
                string str = string.Empty;
                if (!isFull)
                {
                    this.m_SuccessLabel2.gameObject.SetActive(true);
                    if (this.F_IsSelectedComsumeDiamond())
                    {
                        this.m_SuccessLabel2.text = string.Format("{0}%", 100);
                    }
                    else
                    {
                        this.m_SuccessLabel2.text = string.Format("{0}%", cfg.q_success_client / 100f);
                    }
                    if (cfg.q_fail_reduce <= 0)
                    {
                        str = Localization.Get("equipPurify_tip_4");
                    }
                    else
                    {
                        int val = Mathf.Max(this.m_Item.V_EquPurifyLv2 - cfg.q_fail_reduce, 0);
                        str = string.Format(Localization.Get("equipPurify_tip_5"), val);
                        if ((cfg.q_tips != 0) && !MU.Bag.BagMgr.GetInstance().V_BagModel.V_EquPurifyWarningList.Contains(cfg.q_tips))
                        {
                            this.m_DegradFlag2 = cfg.q_tips;
                        }
                    }
                    this.m_TipLabel2.applyGradient = false;
                    this.m_TipLabel2.fontSize = 20;
                }
                else
                {
                    str = Localization.Get("equipPurify_tip_7");
                    this.m_TipLabel2.fontSize = 0x18;
                    this.m_TipLabel2.applyGradient = true;
                    this.m_TipLabel2.gradientTop = new Color32(0xff, 0xde, 0, 0xff);
                    this.m_TipLabel2.gradientBottom = new Color32(0xff, 0x72, 0, 0xff);
                    this.m_SuccessLabel2.gameObject.SetActive(false);
                }
                this.m_TipLabel2.text = str;
                if (!string.IsNullOrEmpty(cfg.q_up))
                {
                    string[] upParts = cfg.q_up_client.Split(new char[] { '_' });
                    if (upParts.Length > 1)
                    {
                        int attrType = int.Parse(upParts[0]);
                        int attrBonus = int.Parse(upParts[1]);
                        this.m_AttrNameLabel2.text = Localization.Get(string.Format("equipPurify_AttrType_{0}", attrType));
                        this.m_AttrVal2.text = string.Format("+{0}%", attrBonus / 100f);
                        if (!isFull)
                        {
                            this.m_LastAttrVal2.gameObject.SetActive(true);
                            int lastBonus = 0;
                            if ((lastCfg != null) && !string.IsNullOrEmpty(lastCfg.q_up_client))
                            {
                                string[] lastUpParts = lastCfg.q_up.Split(new char[] { '_' });
                                if (lastUpParts.Length > 1)
                                {
                                    lastBonus = int.Parse(lastUpParts[1]);
                                }
                            }
                            this.m_LastAttrVal2.text = string.Format("{0}%", lastBonus / 100f);
                        }
                        else
                        {
                            this.m_LastAttrVal2.gameObject.SetActive(false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds both tracks for m_Item. q_max_promote holds "cap1_cap2"; with fewer than two
        /// parts both caps are 0, so both tracks count as full. For a track at level 3 with cap 10,
        /// cfg is level 4 and lastCfg level 3. At level 10, cfg is the level-10 config itself and
        /// the track is marked full.
        /// </summary>
        private void RefreshCurSelectInfo()
        {
            this.ClearInfo();
            if ((this.m_Item != null) && (this.m_Item.V_Cfg != null))
            {
                if (string.IsNullOrEmpty(this.m_Item.V_Cfg.q_max_promote))
                {
                    this.m_InfoGo.SetActive(false);
                    this.m_NoneGo.SetActive(true);
                }
                else
                {
                    this.m_InfoGo.SetActive(true);
                    this.m_NoneGo.SetActive(false);
                    // Computed before the tracks are filled, because RefreshAttrInfos1/2 read it
                    // through F_IsSelectedComsumeDiamond. It follows the active tab through
                    // F_GetNexPromote.
                    this.m_DiamondComsume = this.F_DiamondComsume();
                    string[] maxParts = this.m_Item.V_Cfg.q_max_promote.Split(new char[] { '_' });
                    int maxLv1 = 0;
                    int maxLv2 = 0;
                    if (maxParts.Length > 1)
                    {
                        maxLv1 = int.Parse(maxParts[0]);
                        maxLv2 = int.Parse(maxParts[1]);
                    }
                    bool trackFull = this.m_Item.V_EquPurifyLv1 >= maxLv1;
                    int lvValue = trackFull ? maxLv1 : (this.m_Item.V_EquPurifyLv1 + 1);
                    Data.Config.CEquipPromote nextCfg = this.GetPurifyInfo(this.m_Item.V_Cfg, 1, lvValue);
                    Data.Config.CEquipPromote curCfg = this.GetPurifyInfo(this.m_Item.V_Cfg, 1, this.m_Item.V_EquPurifyLv1);
                    this.RefreshAttrInfos1(nextCfg, curCfg, trackFull);
                    this.m_LvLabel1.text = string.Format(Localization.Get("equipPurify_Lv_1"), this.m_Item.V_EquPurifyLv1);
                    this.m_IsFull1 = trackFull;
                    // The stage sprite follows the current-level config, so level 0 with no config
                    // uses the first sprite.
                    this.F_UpdateStage(this.m_CastItem1, curCfg);
                    trackFull = this.m_Item.V_EquPurifyLv2 >= maxLv2;
                    lvValue = trackFull ? maxLv2 : (this.m_Item.V_EquPurifyLv2 + 1);
                    nextCfg = this.GetPurifyInfo(this.m_Item.V_Cfg, 2, lvValue);
                    curCfg = this.GetPurifyInfo(this.m_Item.V_Cfg, 2, this.m_Item.V_EquPurifyLv2);
                    this.RefreshAttrInfos2(nextCfg, curCfg, trackFull);
                    this.m_LvLabel2.text = string.Format(Localization.Get("equipPurify_Lv_2"), this.m_Item.V_EquPurifyLv2);
                    this.m_IsFull2 = trackFull;
                    this.F_UpdateStage(this.m_CastItem2, curCfg);
                    if (this.m_DiamondComsume > 0)
                    {
                        this.m_Tog3.gameObject.SetActive(true);
                        UILabel componentInChildren = this.m_Tog3.GetComponentInChildren<UILabel>();
                        componentInChildren.text = string.Format(Localization.Get("equipPurify_diamondComsumeCheckTip"), this.m_DiamondComsume);
                        UISprite[] componentsInChildren = this.m_Tog3.GetComponentsInChildren<UISprite>();
                        foreach (UISprite sprite in componentsInChildren)
                        {
                            if (sprite.name == "CheckBox")
                            {
                                // Places the check box just left of its label by the label's width
                                // plus the box's own width, so the two do not overlap when the
                                // localized price text changes length. The collider is then
                                // resized to the new layout.
                                sprite.transform.localPosition = componentInChildren.transform.localPosition - new Vector3(componentInChildren.width + sprite.width, 0f);
                                break;
                            }
                        }
                        NGUITools.UpdateWidgetCollider(this.m_Tog3.gameObject);
                    }
                    else
                    {
                        this.m_Tog3.gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Hooks the three toggles, selects the first tab, binds to the bag model's
        /// equipment-change event, and builds and sorts the list. The default selection comes after
        /// 0.05 s through Invoke rather than immediately.
        /// </summary>
        private void Start()
        {
            EventDelegate.Add(this.m_Tog1.onChange, new EventDelegate.Callback(this.OnTog1));
            EventDelegate.Add(this.m_Tog2.onChange, new EventDelegate.Callback(this.OnTog2));
            EventDelegate.Add(this.m_Tog3.onChange, new EventDelegate.Callback(this.OnTog3));
            this.m_Tog1.value = true;
            this.Init(MU.Bag.BagMgr.GetInstance().V_BagModel);
            this.BindModel(Define.EM_BagEventType.EquInfoChange, new Core.MVC.Notifier.StandardDelegate(this.OnEquipChange));
            this.InitEquipList();
            this.SortList();
            base.Invoke("SetDefauleSelect", 0.05f);
        }
    }
}

/*
 * Builds a window that lists the fashion items of the model's current storage type, shows the
 * player's avatar rendered to a texture, and lets the list be narrowed by type, by quality level
 * or by a name search. Start loads the usable attribute rows into m_fashionAttributes and their
 * item configs into m_items, and m_showIdSet holds indices into m_fashionAttributes for the rows
 * to show. Each filter or search rebuilds m_showIdSet, sorts it through OnSortShowIdSet and
 * redraws the scroll list, whose rows are filled lazily by OnInitItem. Update polls until the
 * avatar and any wing have loaded, then starts their idle animation; OnDestroy unbinds the model
 * event and frees the render texture.
 */
using System;
using System.Collections.Generic;
using Core.MVC;
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.RoleInfo
{
    public class FashionStorage : BaseWindow
    {
        [SerializeField] private UITexture m_showTexture;
        [SerializeField] private UIScrollView m_scrollView;
        [SerializeField] private ScrollItemList m_scrollList;

        [SerializeField] private UIScrollView m_typeScrollView;
        [SerializeField] private ScrollItemList m_typeScrollList;
        [SerializeField] private UIScrollView m_levelScrollView;
        [SerializeField] private ScrollItemList m_levelScrollList;

        [SerializeField] private GameObject m_prefab;
        [SerializeField] private GameObject m_typeFilterButtonShow;
        [SerializeField] private GameObject m_typeFilterButtonHide;
        [SerializeField] private GameObject m_typeFilterBg;
        [SerializeField] private UILabel m_typeFilterTitle;
        [SerializeField] private GameObject m_levelFilterButtonShow;
        [SerializeField] private GameObject m_levelFilterButtonHide;
        [SerializeField] private GameObject m_levelFilterBg;
        [SerializeField] private UILabel m_levelFilterTitle;
        [SerializeField] private UILabel m_title;
        [SerializeField] private GameObject m_PlayerLockTexture;
        [SerializeField] private GameObject m_LockLabel;

        [SerializeField] private UIInput m_searchMessage;
        [SerializeField] private GameObject m_cannotSearch;

        private GameObject m_cloneObj;
        /// <summary>
        /// Avatar view on m_cloneObj. Update polls it until it has loaded, and FashionChangeHandle
        /// refreshes it.
        /// </summary>
        private UserView m_UserView;

        /// <summary>
        /// Item configs keyed by each attribute's q_need_item. A row whose config is missing is
        /// never added here, and the filters use this map to skip such rows.
        /// </summary>
        private Dictionary<int, CItem> m_items = new Dictionary<int, CItem>();

        private Dictionary<int, string> m_typeFilterContents = new Dictionary<int, string>();
        private Dictionary<int, string> m_levelFilterContents = new Dictionary<int, string>();

        /// <summary>
        /// Indices into m_fashionAttributes (not ids) of the rows currently shown, in display
        /// order. Scroll row idx maps to m_fashionAttributes[m_showIdSet[idx]].
        /// </summary>
        private List<int> m_showIdSet = new List<int>();

        /// <summary>
        /// Per-item CanActive results, filled just before sorting so the comparer reads cached
        /// values instead of asking the model on every comparison.
        /// </summary>
        private Dictionary<int, bool> m_canActive = new Dictionary<int, bool>();

        /// <summary>
        /// Set once the avatar's idle animation has been started, so Update starts it only once.
        /// </summary>
        private bool m_bObjLoad;
        private int m_iTexIndex;

        List<CFashionAttribute> m_fashionAttributes;
        /// <summary>
        /// Starts true so Update does not poll for a wing before the avatar is ready. It is set
        /// false only when the loaded avatar has a wing equipped.
        /// </summary>
        private bool m_bWingLoad = true;

        private CSystemScreen m_typeFilter;
        private CSystemScreen m_levelFilter;
        private bool m_typeFilterShow;
        private bool m_levelFilterShow;
        private string m_defaultTypeName = Localization.Get("design_fashion_type_defalut");
        private string m_defaultLevelName = Localization.Get("design_fashion_level_defalut");
        private string m_defaultSearchName = Localization.Get("design_fashion_search_defalut");
        /// <summary>
        /// Filter keys currently applied, where 0 means no filtering. They are written as a side
        /// effect of F_typeFilterCheck and F_levelFilterCheck, not by the selection handlers.
        /// </summary>
        private int m_currentTypeID;
        private int m_currentLevelID;

        /// <summary>
        /// Kind codes passed to F_FilterScrollListMix to say which control triggered the refresh.
        /// </summary>
        private const int m_typeId = 0;
        private const int m_levelId = 1;
        private const int m_searchId = 2;

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.FashionStorage;
        }

        protected override void Start()
        {
            base.Start();
            SetTitle(FashionMgr.GetInstance().Model.StorageType);
            Init(FashionMgr.GetInstance().Model);
            BindModel(EM_FashionEventType.FashionChange, FashionChangeHandle);
            ShowRoleView();
            // The scroll list must be initialised and given its load callback before
            // OnInitScrollList adds rows.
            m_scrollList.F_Init();
            m_scrollList.F_SetItemLoadCallBack(OnInitItem);
            // Passing true here is the only path that fills m_showIdSet straight from the DB load.
            // Later changes to the list go through F_FilterScrollListMix.
            OnInitScrollList(true);
            OnInitFashionFilter();
        }

        private void Update()
        {
            // Waits for a frame where the avatar exists and its animations have loaded. It then
            // plays idle once and decides whether a wing still has to be animated.
            if (!m_bObjLoad && (m_UserView != null) && (m_UserView.F_GetEntityAvatar() != null) && (m_UserView.F_GetLoadAniFinish()))
            {
                Animator userAni = m_UserView.F_GetEntityAvatar().GetComponent<Animator>();
                userAni.Play("establish_idle1");
                CEquipItem item = BattleMgr.GetInstance().V_UserModel.F_GetEquipItem(EM_EquWearType.Wing);
                if (item != null)
                {
                    m_bWingLoad = false;
                }
                else
                {
                    m_bWingLoad = true;
                }
                m_bObjLoad = true;
            }

            // The wing object can appear later than the avatar, so this keeps polling every frame
            // until it exists.
            if (!m_bWingLoad && (m_UserView != null))
            {
                Transform obj = m_UserView.F_GetWeaponObj(EM_EquWearType.Wing);
                if (obj != null)
                {
                    Animator weaponAni = obj.GetComponent<Animator>();
                    weaponAni.Play("establish_idle1");
                    m_bWingLoad = true;
                }
            }
        }

        protected override void OnDestroy()
        {
            UnBindModel(EM_FashionEventType.FashionChange, FashionChangeHandle);
            // Releases the render texture created in ShowRoleView, using the index that call
            // returned.
            RenderTexMgr.GetInstance().F_DelRenderTex(m_iTexIndex);
            base.OnDestroy();
        }

        private void FashionChangeHandle(params System.Object[] objects)
        {
            // A worn fashion changed, so the avatar's look is rebuilt and any open item tip is
            // closed.
            m_UserView.OnFashionRefresh();
            UtilTip.F_CloseAllTip();
        }

        private void FashionElseHandle(params System.Object[] objects)
        {
        }

        /// <summary>
        /// Only Armor, MainHand and SecondHand set a title. Any other storage type leaves the
        /// label's existing text.
        /// </summary>
        private void SetTitle(EM_EquWearType type)
        {
            if (type == EM_EquWearType.Armor)
            {
                m_title.text = Localization.Get("script_FashionStorage_desc0");
            }
            else if (type == EM_EquWearType.MainHand)
            {
                m_title.text = Localization.Get("script_FashionStorage_desc1");
            }
            else if (type == EM_EquWearType.SecondHand)
            {
                m_title.text = Localization.Get("script_FashionStorage_desc2");
            }
        }

        /// <summary>
        /// Reloads the usable attributes for the current storage type and their item configs. With
        /// clearData, the shown set and the item map are emptied first. With firstInit, every
        /// attribute whose item config exists is shown; otherwise m_showIdSet is left for a filter
        /// to fill. Example: with three attributes where the second has no config, m_showIdSet
        /// becomes [0, 2].
        /// </summary>
        private void OnRefreshFashionAttributeAndItems(bool firstInit, bool clearData = true)
        {
            if (clearData)
            {
                m_showIdSet.Clear();
                m_items.Clear();
            }
            m_fashionAttributes = DBMgr.GetInstance().V_FashionAttributeDB.GetCanUseFashionAttributesByKind(FashionMgr.GetInstance().Model.StorageType);
            for (int i = 0; i < m_fashionAttributes.Count; ++i)
            {
                CItem itemCfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(m_fashionAttributes[i].q_need_item);
                if (itemCfg == null)
                {
                    Debuger.Log(String.Format("can't find modelId [{0}]", m_fashionAttributes[i].q_need_item));
                    continue;
                }
                m_items[m_fashionAttributes[i].q_need_item] = itemCfg;
                if (firstInit)
                {
                    m_showIdSet.Add(i);
                }
            }
        }

        /// <summary>
        /// Shows the no-results message when nothing matches, then rebuilds the list with one row
        /// per shown index. Row contents arrive later through OnInitItem.
        /// </summary>
        private void OnRefreshScrollView()
        {
            if (m_showIdSet.Count <= 0)
            {
                OnShowCannotSearchMessage();
            }
            else
            {
                OnHideCannotSearchMessage();
            }
            m_scrollList.F_ResetScrollView();
            m_scrollList.F_Clear();
            for (int i = 0; i < m_showIdSet.Count; i++)
            {
                m_scrollList.F_AddItem();
            }
            m_scrollList.F_UpdateItemList(m_showIdSet.Count);
        }

        private void OnInitScrollList(bool firstInit = false)
        {
            OnRefreshFashionAttributeAndItems(firstInit);
            OnSortShowIdSet();
            OnRefreshScrollView();
        }

        /// <summary>
        /// Row callback. idx is the row's position in m_showIdSet, and it is translated to its
        /// attribute before the unit is refreshed.
        /// </summary>
        private void OnInitItem(GameObject go, int idx)
        {
            FashionStorageUnit unit = go.GetComponent<FashionStorageUnit>();
            if (unit != null)
            {
                unit.F_SetParent(this);
                unit.F_Refresh(m_fashionAttributes[m_showIdSet[idx]]);
            }
        }

        private void OnSortShowIdSet()
        {
            // Caches the CanActive result for every shown item before the comparer runs.
            m_canActive.Clear();
            for (int i = 0; i < m_showIdSet.Count; i++)
            {
                CFashionAttribute aID = m_fashionAttributes[m_showIdSet[i]];
                CItem aItem = m_items[aID.q_need_item];

                bool canActive = FashionMgr.GetInstance().Model.CanActive(aItem.q_id);
                m_canActive.Add(aItem.q_id, canActive);
            }

            // Sorts rows that can be activated first, then the fashion currently worn, then higher
            // active level, then higher quality. Example: two activatable rows at levels 2 and 1
            // put the level 2 row first. List.Sort is not stable, so rows tied on every key may
            // change order between refreshes.
            m_showIdSet.Sort((int a, int b) =>
            {
                CFashionAttribute aID = m_fashionAttributes[a];
                CFashionAttribute bID = m_fashionAttributes[b];

                CItem aItem = m_items[aID.q_need_item];
                CItem bItem = m_items[bID.q_need_item];

                bool aCanActive = m_canActive[aItem.q_id];
                bool bCanActive = m_canActive[bItem.q_id];

                if (aCanActive != bCanActive)
                {
                    return OnListCompare(aCanActive, bCanActive);
                }

                bool aEqual = FashionMgr.GetInstance().Model.IsEqualFashion(aItem);
                bool bEqual = FashionMgr.GetInstance().Model.IsEqualFashion(bItem);

                if (aEqual != bEqual)
                {
                    return OnListCompare(aEqual, bEqual);
                }

                int aActLevel = FashionMgr.GetInstance().Model.GetActiveFashionLevel(aID.q_id);
                int bActLevel = FashionMgr.GetInstance().Model.GetActiveFashionLevel(bID.q_id);

                if (aActLevel != bActLevel)
                {
                    return OnListCompare(aActLevel, bActLevel);
                }

                int aQuality = m_items[aItem.q_id].q_quality_lv;
                int bQuality = m_items[bItem.q_id].q_quality_lv;

                if (aQuality != bQuality)
                {
                    return OnListCompare(aQuality, bQuality);
                }

                return 0;
            });
        }

        /// <summary>
        /// Puts larger values first. For example, OnListCompare(3, 1) returns -1, so 3 sorts ahead
        /// of 1.
        /// </summary>
        private int OnListCompare(int a, int b)
        {
            if (a > b)
            {
                return -1;
            }
            else if (a < b)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Puts true before false. For example, (true, false) returns -1.
        /// </summary>
        private int OnListCompare(bool a, bool b)
        {
            if (a && !b)
            {
                return -1;
            }
            else if (!a && b)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Called by a unit when it is clicked. A locked fashion hides the avatar texture and shows
        /// the lock image and label instead.
        /// </summary>
        public void ShowFashionLock(bool plock)
        {
            m_showTexture.gameObject.SetActive(!plock);
            m_PlayerLockTexture.SetActive(plock);
            m_LockLabel.SetActive(plock);
        }

        /// <summary>
        /// Creates a standalone avatar from the player's model and renders it into m_showTexture.
        /// The returned texture index is kept for cleanup in OnDestroy.
        /// </summary>
        private void ShowRoleView()
        {
            m_cloneObj = new GameObject("cloneAvatar");
            m_showTexture.gameObject.SetActive(true);
            m_UserView = m_cloneObj.AddComponent<UserView>();
            m_UserView.IsFashionStorageShow = true;
            m_UserView.F_OnlyInitView(BattleMgr.GetInstance().V_UserModel);
            m_iTexIndex = RenderTexMgr.GetInstance().F_CreateRenderTex(m_showTexture, string.Empty, new Vector3(0f, 0f, -1.0f), Vector3.zero);
            RenderTexMgr.GetInstance().F_SetLookObj(m_iTexIndex, m_cloneObj, new Vector3(0, 0, 0), new Vector3(0, 180, 0), new Vector3(1f, 1f, 1f));
            CEquipItem wing = BattleMgr.GetInstance().V_UserModel.F_GetEquipInfoByType(EM_EquWearType.Wing);
            // With a wing equipped, the avatar is scaled to 0.5, drawn on a 650 texture and
            // lowered by 0.5. Without a wing it uses 0.65, a 600 texture and a 0.6 drop.
            if (wing != null)
            {
                m_cloneObj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                m_showTexture.width = 650;
                m_showTexture.height = 650;
                m_cloneObj.transform.position += new Vector3(0, -0.5f, 0);
            }
            else
            {
                m_cloneObj.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);
                m_showTexture.width = 600;
                m_showTexture.height = 600;
                m_cloneObj.transform.position += new Vector3(0, -0.6f, 0);
            }
        }

        private void OnInitFashionFilter()
        {
            OnInitFashionType();
            OnInitFashionLevel();
        }

        /// <summary>
        /// Parses screen setting 5001 into type filter entries written as number_name and separated
        /// by ';'. Each key is the number minus one, so row indices line up with keys. For example,
        /// entry 1_X becomes key 0, which F_typeFilterCheck treats as no filter.
        /// </summary>
        private void OnInitFashionType()
        {
            m_typeScrollList.F_Init();
            m_typeScrollList.F_SetItemLoadCallBack(OnInitTypeItem);

            m_typeFilter = DBMgr.GetInstance().V_SystemSettingConfigDb.F_GetOneScreenSetting(5001);
            string rawTypeFilterStr = m_typeFilter.q_value;
            string[] typeFilterSettings = rawTypeFilterStr.Split(new[] { ';' });
            string[] detail = null;
            m_typeFilterContents.Clear();
            for (int i = 0; i < typeFilterSettings.Length; ++i)
            {
                detail = typeFilterSettings[i].Split(new[] { '_' });
                // OnInitTypeItem looks names up by row index, so the parsed keys must cover 0 to
                // count-1. Dictionary.Add throws on a repeated key.
                m_typeFilterContents.Add(int.Parse(detail[0]) - 1, detail[1]);
                m_typeScrollList.F_AddItem();
                if (i == 0)
                {
                    OnTypeFilterTitleChange(m_defaultTypeName);
                }
            }

            m_typeScrollList.F_UpdateItemList();
        }

        /// <summary>
        /// Row callback for the type list. id is the row index, used as the dictionary key, and an
        /// empty name is shown as Error.
        /// </summary>
        private void OnInitTypeItem(GameObject go, int id)
        {
            FashionFilterItem unit = go.GetComponent<FashionFilterItem>();
            if (unit != null)
            {
                string name = m_typeFilterContents[id];
                if (string.IsNullOrEmpty(name))
                {
                    name = "Error";
                }
                unit.F_ChangeText(id, name);
            }
        }

        /// <summary>
        /// Uses the same format as the type filter, read from setting 5002, but the keys run in
        /// reverse: key = 6 - number. Entry 6_X becomes key 0 (no filter), and entry 4_X becomes
        /// key 2, which F_levelFilterCheck turns back into a maximum quality of 4.
        /// </summary>
        private void OnInitFashionLevel()
        {
            m_levelScrollList.F_Init();
            m_levelScrollList.F_SetItemLoadCallBack(OnInitLevelItem);

            m_levelFilter = DBMgr.GetInstance().V_SystemSettingConfigDb.F_GetOneScreenSetting(5002);
            string rawLevelFilterStr = m_levelFilter.q_value;
            string[] levelFilterSettings = rawLevelFilterStr.Split(new[] { ';' });
            string[] detail = null;
            m_levelFilterContents.Clear();
            for (int i = 0; i < levelFilterSettings.Length; ++i)
            {
                detail = levelFilterSettings[i].Split(new[] { '_' });
                m_levelFilterContents.Add(6 - int.Parse(detail[0]), detail[1]);
                m_levelScrollList.F_AddItem();
                if (i == 0)
                {
                    OnLevelFilterTitleChange(m_defaultLevelName);
                }
            }

            m_levelScrollList.F_UpdateItemList();
        }

        private void OnInitLevelItem(GameObject go, int id)
        {
            FashionFilterItem unit = go.GetComponent<FashionFilterItem>();
            if (unit != null)
            {
                string name = m_levelFilterContents[id];
                if (string.IsNullOrEmpty(name))
                {
                    name = "Error";
                }
                unit.F_ChangeText(id, name);
            }
        }

        /// <summary>
        /// Toggles the type dropdown. If the level dropdown is open, it is closed first through its
        /// own toggle. Because only one dropdown can be open, the type flag is still false inside
        /// that nested call, so it does not call back into this method.
        /// </summary>
        public void OnTypeFilterShow()
        {
            if (m_levelFilterShow)
            {
                OnLevelFilterShow();
            }
            if (!m_typeFilterShow)
            {
                m_typeFilterButtonHide.SetActive(false);
                m_typeFilterButtonShow.SetActive(true);
                m_typeFilterBg.SetActive(true);
                m_typeScrollList.transform.gameObject.SetActive(true);
            }
            else
            {
                m_typeFilterButtonHide.SetActive(true);
                m_typeFilterButtonShow.SetActive(false);
                m_typeFilterBg.SetActive(false);
                m_typeScrollList.transform.gameObject.SetActive(false);
            }
            m_typeFilterShow = !m_typeFilterShow;
        }

        public void OnLevelFilterShow()
        {
            if (m_typeFilterShow)
            {
                OnTypeFilterShow();
            }
            if (!m_levelFilterShow)
            {
                m_levelFilterButtonHide.SetActive(false);
                m_levelFilterButtonShow.SetActive(true);
                m_levelFilterBg.SetActive(true);
                m_levelScrollList.transform.gameObject.SetActive(true);
            }
            else
            {
                m_levelFilterButtonHide.SetActive(true);
                m_levelFilterButtonShow.SetActive(false);
                m_levelFilterBg.SetActive(false);
                m_levelScrollList.transform.gameObject.SetActive(false);
            }
            m_levelFilterShow = !m_levelFilterShow;
        }

        /// <summary>
        /// Updates the title, closes the dropdown and reapplies the filters, combining this type
        /// with the current level key.
        /// </summary>
        public void OnTypeFilterSelected(FashionFilterItem i)
        {
            OnTypeFilterTitleChange(i.Text);
            OnTypeFilterShow();
            F_FilterScrollListMix(m_typeId, i.Id);
        }

        /// <summary>
        /// A null argument restores the default label; a search passes null to clear the filter
        /// titles.
        /// </summary>
        public void OnTypeFilterTitleChange(string v)
        {
            if (v == null)
            {
                m_typeFilterTitle.text = m_defaultTypeName;
            }
            else
            {
                m_typeFilterTitle.text = v;
            }
        }

        public void OnLevelFilterSelected(FashionFilterItem i)
        {
            OnLevelFilterTitleChange(i.Text);
            OnLevelFilterShow();
            F_FilterScrollListMix(m_levelId, i.Id);
        }

        public void OnLevelFilterTitleChange(string v)
        {
            if (v == null)
            {
                m_levelFilterTitle.text = m_defaultLevelName;
            }
            else
            {
                m_levelFilterTitle.text = v;
            }
        }

        /// <summary>
        /// A search ignores the type and level filters, and id is unused for this kind.
        /// </summary>
        public void OnSearchFilterSelected()
        {
            F_FilterScrollListMix(m_searchId, -1);
        }

        public void OnShowCannotSearchMessage()
        {
            m_cannotSearch.SetActive(true);
        }

        public void OnHideCannotSearchMessage()
        {
            m_cannotSearch.SetActive(false);
        }

        /// <summary>
        /// Rebuilds m_showIdSet for a type, level or search change, then sorts and redraws the
        /// list. A type change keeps the current level key and a level change keeps the current
        /// type key, so the two filters combine; rows without an item config are skipped. Worked
        /// example: with type key 2 and level key 2, a row passes if its kind list contains 3 and
        /// its quality is at most 4.
        /// </summary>
        private void F_FilterScrollListMix(int kind, int id, bool freshSets = true)
        {
            m_showIdSet.Clear();
            if (kind == m_typeId)
            {
                OnTypeFilterTitleChange(m_typeFilterContents[id]);
                for (int i = 0; i < m_fashionAttributes.Count; ++i)
                {
                    if (F_typeFilterCheck(id, i) && m_items.ContainsKey(m_fashionAttributes[i].q_need_item) && F_levelFilterCheck(m_currentLevelID, i))
                    {
                        m_showIdSet.Add(i);
                    }
                }
            }
            else if (kind == m_levelId)
            {
                OnLevelFilterTitleChange(m_levelFilterContents[id]);
                for (int i = 0; i < m_fashionAttributes.Count; ++i)
                {
                    if (F_typeFilterCheck(m_currentTypeID, i) && m_items.ContainsKey(m_fashionAttributes[i].q_need_item) && F_levelFilterCheck(id, i))
                    {
                        m_showIdSet.Add(i);
                    }
                }
            }
            else if (kind == m_searchId)
            {
                // An empty search shows system tip 190006 and returns before sorting or redrawing.
                if (string.IsNullOrEmpty(m_searchMessage.value))
                {
                    UIManager.GetInstance().F_ShowSystemMsgTips(190006);
                    return;
                }
                OnTypeFilterTitleChange(null);
                OnLevelFilterTitleChange(null);
                // Both keys are reset, so the next type or level selection starts with the other
                // filter unrestricted.
                m_currentTypeID = m_currentLevelID = 0;
                string msg = m_searchMessage.value;

                for (int i = 0; i < m_fashionAttributes.Count; ++i)
                {
                    CItem item;
                    if (!m_items.TryGetValue(m_fashionAttributes[i].q_need_item, out item))
                    {
                        continue;
                    }
                    string name = item.q_name;
                    // The match is an ordinal, case-sensitive substring test against the item's
                    // name.
                    if (name.Contains(msg))
                    {
                        m_showIdSet.Add(i);
                    }
                }
            }
            OnSortShowIdSet();
            OnRefreshScrollView();
        }

        /// <summary>
        /// Key 0 accepts every row. Otherwise q_fashion_kind is an underscore-separated list of
        /// numbers, and the row passes if any number equals id + 1, undoing the minus one applied
        /// during parsing; for example, key 2 matches a kind of 1_3. Every call also records id as
        /// the current type key.
        /// </summary>
        private bool F_typeFilterCheck(int id, int fashionAttributeNum)
        {
            m_currentTypeID = id;
            if (id == 0)
            {
                return true;
            }
            string klevel = m_fashionAttributes[fashionAttributeNum].q_fashion_kind;
            string[] klevels = klevel.Split(new[] { '_' });
            bool tag = false;
            for (int i = 0; i < klevels.Length; ++i)
            {
                int k = int.Parse(klevels[i]);
                if (k == id + 1)
                {
                    tag = true;
                    break;
                }
            }
            return tag;
        }

        /// <summary>
        /// Key 0 accepts every row. Otherwise the row passes when its item's quality is at most 6 -
        /// id; for example, key 2 allows quality 4 and below. Every call also records id as the
        /// current level key.
        /// </summary>
        private bool F_levelFilterCheck(int id, int fashionAttributeNum)
        {
            m_currentLevelID = id;
            if (id == 0)
            {
                return true;
            }
            int itemId = m_fashionAttributes[fashionAttributeNum].q_need_item;
            bool tag = false;
            if (m_items[itemId].q_quality_lv <= 6 - id)
            {
                tag = true;
            }
            return tag;
        }
    }
}

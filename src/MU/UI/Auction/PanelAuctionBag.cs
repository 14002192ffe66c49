/*
 * Mirrors the player's pack items, artifact equipment and own put-away market listings into
 * on-screen lists, and keeps them in step with model events. Start binds the bag events, registers
 * the auction and artifact events, sets the scroll row callbacks, fills the pack list and asks for
 * the player's listings; OnDestroy removes the same handlers. Each list keeps a snapshot of what
 * it last showed, and a sync routine compares the new count with that snapshot to refresh, append
 * or delete rows. Scroll rows read their data by index from target lists in load callbacks, and a
 * toggle button switches between the pack and artifact lists.
 */
namespace MU.UI.Auction
{
    using MU.Base.DB;
    using MU.Bag;
    using MU.Common;
    using MU.Define;
    using MU.Property;
    using MU.Scence.Battle;
    using MU.Scence.Battle.Model;
    using MU.UI.Base;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    public class PanelAuctionBag : Core.Panel.BaseTabPanel
    {
        [SerializeField]
        private UILabel m_BagNameL;
        [SerializeField]
        private Transform m_bagGrid;
        [SerializeField]
        private GameObject m_bagItem;
        [SerializeField]
        private UIButton m_changeBagBtn;
        [SerializeField]
        private MU.UI.Base.ScrollItemList m_itemList;
        [SerializeField]
        private MU.UI.Base.ScrollItemList m_artifactList;
        private bool m_InitView;
        /// <summary>
        /// Snapshot of the pack items last pushed into m_itemList; its count is what BagItemEvent
        /// compares the next list against.
        /// </summary>
        private List<CItemBase> m_PackList = new List<CItemBase>();
        /// <summary>
        /// Row index to the row component that onInititem filled, so OnChangeItemMessage can
        /// refresh a single visible row in place.
        /// </summary>
        private Dictionary<int, AuctionMyBagItem> m_PackDict = new Dictionary<int, AuctionMyBagItem>();
        /// <summary>
        /// List the pack scroll rows read from by index; BagItemEvent points it at the list it
        /// receives, and OnAddItem appends to that same list.
        /// </summary>
        private List<CItemBase> m_TargetPackList;
        [SerializeField]
        private Transform m_putAwayGrid;
        [SerializeField]
        private GameObject m_putAwayItem;
        /// <summary>
        /// Put-away cell components keyed by position; F_ReSetPutawayList keeps keys 0 to n-1
        /// matching the entries of putAwayInfoList.
        /// </summary>
        private Dictionary<int, AuctionMyBagPutaway> putAwayDict = new Dictionary<int, AuctionMyBagPutaway>();
        private List<CSmallMarketInfo> putAwayInfoList = new List<CSmallMarketInfo>();
        /// <summary>
        /// Row step and column step for the two-column layout built by AddPutAwayInfoItem.
        /// </summary>
        private int putAwayItemHeight = 0x69;
        private int putAwayItemWidth = 280;
        [SerializeField]
        private UILabel m_txt_haveNotInfo;
        /// <summary>
        /// Snapshot and row map for the artifact list, kept the same way as m_PackList and
        /// m_PackDict.
        /// </summary>
        private List<CEquipItem> m_ArtifactPackList = new List<CEquipItem>();
        private Dictionary<int, AuctionMyBagItem> m_ArtifactDict = new Dictionary<int, AuctionMyBagItem>();
        private List<CEquipItem> m_TargetArtifactList;
        /// <summary>
        /// 1 shows the pack list and 2 the artifact list; ChangeBtnHandler flips it and
        /// UpdateBagType applies it.
        /// </summary>
        private int bagType = 1;
        public MU.Scence.Battle.Model.BagModel V_Model
        {
            get
            {
                // The as cast yields null if the bound model is not a BagModel.
                return (base._bindModel as MU.Scence.Battle.Model.BagModel);
            }
        }

        /// <summary>
        /// Syncs the put-away cells with pList by comparing its count to the previous snapshot: a
        /// first fill creates cells, an equal count refreshes each, growth refreshes the old cells
        /// and appends new ones, and shrinking destroys the surplus tail before refreshing the
        /// rest. For example, going from 5 listings to 3 destroys cells 3 and 4 and refreshes 0 to
        /// 2. The snapshot is then replaced, and the empty-state label shows only when pList is
        /// empty.
        /// </summary>
        private void F_ReSetPutawayList(List<CSmallMarketInfo> pList)
        {
            if (this.putAwayInfoList.Count == 0)
            {
                if (pList.Count > 0)
                {
                    for (int i = 0; i < pList.Count; i++)
                    {
                        // Skips indices that already hold a cell, so the Add in AddPutAwayInfoItem
                        // does not meet a duplicate key here.
                        if (!this.putAwayDict.ContainsKey(i))
                        {
                            this.AddPutAwayInfoItem(i, pList[i]);
                        }
                    }
                }
            }
            else if (pList.Count == this.putAwayInfoList.Count)
            {
                for (int k = 0; k < pList.Count; k++)
                {
                    this.putAwayDict[k].F_Refresh(pList[k]);
                }
            }
            else if (pList.Count > this.putAwayInfoList.Count)
            {
                for (int m = 0; m < this.putAwayInfoList.Count; m++)
                {
                    this.putAwayDict[m].F_Refresh(pList[m]);
                }
                for (int i = this.putAwayInfoList.Count; i < pList.Count; i++)
                {
                    this.AddPutAwayInfoItem(i, pList[i]);
                }
            }
            else if (pList.Count < this.putAwayInfoList.Count)
            {
                for (int i = pList.Count; i < this.putAwayInfoList.Count; i++)
                {
                    AuctionMyBagPutaway putaway = this.putAwayDict[i];
                    // The key is removed before the object is destroyed, so no entry is left
                    // pointing at a destroyed component.
                    this.putAwayDict.Remove(i);
                    UnityEngine.Object.Destroy(putaway.gameObject);
                }
                for (int i = 0; i < pList.Count; i++)
                {
                    this.putAwayDict[i].F_Refresh(pList[i]);
                }
            }
            // The snapshot copies the elements into its own list instead of keeping pList, so
            // later edits to the caller's list do not change the count used for the next
            // comparison.
            this.putAwayInfoList.Clear();
            for (int j = 0; j < pList.Count; j++)
            {
                this.putAwayInfoList.Add(pList[j]);
            }
            if (pList.Count > 0)
            {
                this.m_txt_haveNotInfo.gameObject.SetActive(false);
            }
            else
            {
                this.m_txt_haveNotInfo.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Clones the template cell under the grid and places it relative to the template's own
        /// position, with column pIndex % 2 and row pIndex / 2. For pIndex 3, the cell lands at x +
        /// 280 and y − 0x69, which is the second column of the second row. The component is
        /// registered under pIndex, and Dictionary.Add throws if that index is already present.
        /// </summary>
        private void AddPutAwayInfoItem(int pIndex, CSmallMarketInfo pInfo)
        {
            Vector3 localPosition = this.m_putAwayItem.transform.localPosition;
            GameObject cellObj = UnityEngine.Object.Instantiate<GameObject>(this.m_putAwayItem);
            cellObj.SetActive(true);
            cellObj.transform.parent = this.m_putAwayGrid.transform;
            cellObj.transform.localPosition = new Vector3(localPosition.x + (this.putAwayItemWidth * (pIndex % 2)), localPosition.y - (this.putAwayItemHeight * (pIndex / 2)));
            // Assigning transform.parent keeps the world scale, so the local scale is reset to one
            // under the grid.
            cellObj.transform.localScale = Vector3.one;
            AuctionMyBagPutaway component = cellObj.GetComponent<AuctionMyBagPutaway>();
            component.F_Refresh(pInfo);
            this.putAwayDict.Add(pIndex, component);
        }

        /// <summary>
        /// Only asks the scroll list to reset row pIndex; onArtifactInititem supplies the row's
        /// item later from m_TargetArtifactList, so pInfo is not read.
        /// </summary>
        private void AddArtifactBagInfoItem(int pIndex, CItemBase pInfo)
        {
            this.m_artifactList.F_ResetItem(pIndex, true);
        }

        /// <summary>
        /// As with the artifact variant, the row's data comes from m_TargetPackList in onInititem,
        /// not from pInfo.
        /// </summary>
        private void AddBagInfoItem(int pIndex, CItemBase pInfo)
        {
            this.m_itemList.F_ResetItem(pIndex, true);
        }

        /// <summary>
        /// Applies the same count-based diff as the put-away list to the pack scroll list, using
        /// reset and delete calls by row index. It finishes with F_UpdateItemList so the scroll
        /// list redraws once after all the changes.
        /// </summary>
        private void BagItemEvent(List<CItemBase> pList)
        {
            // The target list is swapped before any row is reset, so rows loaded during this call
            // read the new items.
            this.m_TargetPackList = pList;
            if (this.m_PackList.Count == 0)
            {
                if (pList.Count > 0)
                {
                    for (int j = 0; j < pList.Count; j++)
                    {
                        // Adds rows only while the scroll list holds fewer rows than pList, so
                        // rows the list already holds do not push it past the new count.
                        if (this.m_itemList.F_GetCount() < pList.Count)
                        {
                            this.AddBagInfoItem(j, pList[j]);
                        }
                    }
                }
            }
            else if (pList.Count == this.m_PackList.Count)
            {
                for (int m = 0; m < pList.Count; m++)
                {
                    this.m_itemList.F_ResetItem(m, true);
                }
            }
            else if (pList.Count > this.m_PackList.Count)
            {
                for (int i = 0; i < this.m_PackList.Count; i++)
                {
                    this.m_itemList.F_ResetItem(i, true);
                }
                for (int i = this.m_PackList.Count; i < pList.Count; i++)
                {
                    this.AddBagInfoItem(i, pList[i]);
                }
            }
            else if (pList.Count < this.m_PackList.Count)
            {
                for (int i = pList.Count; i < this.m_PackList.Count; i++)
                {
                    // Drops the row map entries for removed indices, so OnChangeItemMessage will
                    // not refresh a row that has been deleted.
                    this.m_PackDict.Remove(i);
                    this.m_itemList.F_DelItem(i);
                }
                for (int i = 0; i < pList.Count; i++)
                {
                    this.m_itemList.F_ResetItem(i, true);
                }
            }
            this.m_PackList.Clear();
            for (int i = 0; i < pList.Count; i++)
            {
                this.m_PackList.Add(pList[i]);
            }
            this.m_itemList.F_UpdateItemList();
        }

        /// <summary>
        /// Any value other than 1 switches back to 1, so the toggle always ends on one of the two
        /// known views.
        /// </summary>
        private void ChangeBtnHandler()
        {
            if (this.bagType == 1)
            {
                this.bagType = 2;
            }
            else
            {
                this.bagType = 1;
            }
            this.UpdateBagType();
        }

        /// <summary>
        /// Fetches the artifact list with fixed filter arguments and syncs the artifact scroll list
        /// with the same diff that BagItemEvent uses for the pack list.
        /// </summary>
        private void FilterArtifactBagItemInfo()
        {
            // Replaced before any row is reset, so onArtifactInititem reads the fresh list.
            this.m_TargetArtifactList = NewArtifactMgr.GetInstance().V_Model.GetShowListByCondition(0, -1, 0, 0, 0);
            if (this.m_ArtifactPackList.Count == 0)
            {
                if (this.m_TargetArtifactList.Count > 0)
                {
                    for (int j = 0; j < this.m_TargetArtifactList.Count; j++)
                    {
                        if (this.m_artifactList.F_GetCount() < this.m_TargetArtifactList.Count)
                        {
                            this.AddArtifactBagInfoItem(j, this.m_TargetArtifactList[j]);
                        }
                    }
                }
            }
            else if (this.m_TargetArtifactList.Count == this.m_ArtifactPackList.Count)
            {
                for (int m = 0; m < this.m_TargetArtifactList.Count; m++)
                {
                    this.m_artifactList.F_ResetItem(m, true);
                }
            }
            else if (this.m_TargetArtifactList.Count > this.m_ArtifactPackList.Count)
            {
                for (int i = 0; i < this.m_ArtifactPackList.Count; i++)
                {
                    this.m_artifactList.F_ResetItem(i, true);
                }
                for (int i = this.m_ArtifactPackList.Count; i < this.m_TargetArtifactList.Count; i++)
                {
                    this.AddArtifactBagInfoItem(i, this.m_TargetArtifactList[i]);
                }
            }
            else if (this.m_TargetArtifactList.Count < this.m_ArtifactPackList.Count)
            {
                for (int i = this.m_TargetArtifactList.Count; i < this.m_ArtifactPackList.Count; i++)
                {
                    this.m_ArtifactDict.Remove(i);
                    this.m_artifactList.F_DelItem(i);
                }
                for (int i = 0; i < this.m_TargetArtifactList.Count; i++)
                {
                    this.m_artifactList.F_ResetItem(i, true);
                }
            }
            this.m_ArtifactPackList.Clear();
            for (int i = 0; i < this.m_TargetArtifactList.Count; i++)
            {
                this.m_ArtifactPackList.Add(this.m_TargetArtifactList[i]);
            }
            this.m_artifactList.F_UpdateItemList();
        }

        private void FilterBagItemInfo()
        {
            // Rebuilds the list from the model's whole pack dictionary, so the rows follow the
            // order in which its values enumerate.
            this.BagItemEvent(this.V_Model.F_GetAllPackInfo().Values.ToList<CItemBase>());
        }

        private bool isEquipItemType(CItemBase pItem)
        {
            // Exact type comparison: an instance of a class derived from CEquipItem returns false.
            return (pItem.GetType() == typeof(CEquipItem));
        }

        /// <summary>
        /// pArgs[0] is the pack key of the new item. The item is shown only if
        /// UtilItem.F_IsSuitItem accepts it. It is pushed onto both the snapshot and the target
        /// list so their counts stay equal, and its row index is the last index of the target list.
        /// </summary>
        private void OnAddItem(params object[] pArgs)
        {
            CItemBase item = BagMgr.GetInstance().V_BagModel.F_GetPackItem((int) pArgs[0]);
            if (UtilItem.F_IsSuitItem(item))
            {
                this.m_PackList.Add(item);
                this.m_TargetPackList.Add(item);
                this.AddBagInfoItem(this.m_TargetPackList.Count - 1, item);
                this.m_itemList.F_UpdateItemList();
            }
        }

        /// <summary>
        /// Acts only while the artifact view is shown, and expects pArgs[0] to be a
        /// List&lt;CEquipItem&gt;. Each item gets the next row index in turn, and the list redraws
        /// once after the loop.
        /// </summary>
        private void OnArtifactAddItem(params object[] pArgs)
        {
            if (this.bagType == 2)
            {
                List<CEquipItem> list = pArgs[0] as List<CEquipItem>;
                for (int i = 0; i < list.Count; i++)
                {
                    this.m_ArtifactPackList.Add(list[i]);
                    this.m_TargetArtifactList.Add(list[i]);
                    this.AddArtifactBagInfoItem(this.m_TargetArtifactList.Count - 1, list[i]);
                }
                this.m_artifactList.F_UpdateItemList();
            }
        }

        /// <summary>
        /// Load callback for artifact rows. It fills the row at index from m_TargetArtifactList and
        /// records the component only the first time that index appears, so later loads refresh the
        /// row but keep the first recorded component.
        /// </summary>
        private void onArtifactInititem(GameObject obj, int index)
        {
            AuctionMyBagItem component = obj.GetComponent<AuctionMyBagItem>();
            component.F_Refresh(this.m_TargetArtifactList[index]);
            if (!this.m_ArtifactDict.ContainsKey(index))
            {
                this.m_ArtifactDict.Add(index, component);
            }
        }

        /// <summary>
        /// Load callback for pack rows; it works like onArtifactInititem but reads from
        /// m_TargetPackList and records into m_PackDict.
        /// </summary>
        private void onInititem(GameObject obj, int index)
        {
            AuctionMyBagItem component = obj.GetComponent<AuctionMyBagItem>();
            component.F_Refresh(this.m_TargetPackList[index]);
            if (!this.m_PackDict.ContainsKey(index))
            {
                this.m_PackDict.Add(index, component);
            }
        }

        /// <summary>
        /// Finds the changed item's row by V_ID. If no row matches, no row is replaced.
        /// </summary>
        private void OnChangeItemMessage(params object[] pArgs)
        {
            // pArgs[0] is the pack key; the fetched item is matched against the snapshot by V_ID
            // rather than by key.
            int key = (int) pArgs[0];
            CItemBase packItem = BagMgr.GetInstance().V_BagModel.F_GetPackItem(key);
            int rowIndex = -1;
            for (int j = 0; j < this.m_PackList.Count; j++)
            {
                if (this.m_PackList[j].V_ID == packItem.V_ID)
                {
                    rowIndex = j;
                    break;
                }
            }
            if (rowIndex < 0)
            {
                return;
            }
            // This writes both the snapshot list and the target list that the scroll rows read
            // from.
            this.m_PackList[rowIndex] = packItem;
            this.m_TargetPackList[rowIndex] = packItem;
            // A row that onInititem has not yet loaded has no entry, so only the list data is
            // swapped, and the row reads the new item whenever it is loaded.
            if (this.m_PackDict.ContainsKey(rowIndex))
            {
                this.m_PackDict[rowIndex].F_Refresh(packItem);
            }
            this.m_itemList.F_UpdateItemList();
        }

        /// <summary>
        /// The first fill covers only the pack list, which matches the starting bagType of 1.
        /// </summary>
        private void OnInitView()
        {
            this.FilterBagItemInfo();
        }

        /// <summary>
        /// Removes the same six handlers that Start added. The new delegate instances match the
        /// stored ones because delegates with the same target and method compare equal.
        /// </summary>
        protected override void OnDestroy()
        {
            base.UnBindModel(EM_BagEventType.AddBagItem, new Core.MVC.Notifier.StandardDelegate(this.OnAddItem));
            base.UnBindModel(EM_BagEventType.ChangeBagItem, new Core.MVC.Notifier.StandardDelegate(this.OnChangeItemMessage));
            base.UnBindModel(EM_BagEventType.RemoveBagItem, new Core.MVC.Notifier.StandardDelegate(this.OnRemoveItem));
            this.UnRegisterEvent(AuctionMgr.GetInstance().V_Model, EM_AuctionEventType.MyPutawayListInfo, new Core.MVC.Notifier.StandardDelegate(this.RecvPutAwayList));
            this.UnRegisterEvent(NewArtifactMgr.GetInstance().V_Model, EM_ArtifactEvent.AddArtifactItemInfo, new Core.MVC.Notifier.StandardDelegate(this.OnArtifactAddItem));
            this.UnRegisterEvent(NewArtifactMgr.GetInstance().V_Model, EM_ArtifactEvent.RemoveArtifactItemInfo, new Core.MVC.Notifier.StandardDelegate(this.OnRemoveArtifactItem));
            base.OnDestroy();
        }

        /// <summary>
        /// A removal triggers a full re-query and diff instead of deleting one row; this happens
        /// whichever view is showing.
        /// </summary>
        private void OnRemoveArtifactItem(params object[] pArgs)
        {
            this.FilterArtifactBagItemInfo();
        }

        /// <summary>
        /// Resyncs the whole pack list; the shrink branch of BagItemEvent removes the surplus rows.
        /// </summary>
        private void OnRemoveItem(params object[] pArgs)
        {
            this.FilterBagItemInfo();
        }

        private void RecvPutAwayList(params object[] pArgs)
        {
            // The event arguments are ignored, and the current list is read from the auction model
            // each time.
            List<CSmallMarketInfo> pList = AuctionMgr.GetInstance().V_Model.F_GetPutawayList();
            this.F_ReSetPutawayList(pList);
        }

        private void RegisterEvent(Core.MVC.Model model, Enum evt, Core.MVC.Notifier.StandardDelegate fun)
        {
            // The handler key is the model name joined with the enum value's name, so
            // UnRegisterEvent must build the identical key for the removal to match.
            model.AddEventHandler(model.GetModelName() + evt, fun);
        }

        private void UnRegisterEvent(Core.MVC.Model model, Enum evt, Core.MVC.Notifier.StandardDelegate fun)
        {
            model.RemoveEventHandler(model.GetModelName() + evt, fun);
        }

        private void Start()
        {
            // The bag model is bound before BindModel, so the bag events attach to it.
            base.Init(BagMgr.GetInstance().V_BagModel);
            base.BindModel(EM_BagEventType.AddBagItem, new Core.MVC.Notifier.StandardDelegate(this.OnAddItem));
            base.BindModel(EM_BagEventType.ChangeBagItem, new Core.MVC.Notifier.StandardDelegate(this.OnChangeItemMessage));
            base.BindModel(EM_BagEventType.RemoveBagItem, new Core.MVC.Notifier.StandardDelegate(this.OnRemoveItem));
            this.RegisterEvent(AuctionMgr.GetInstance().V_Model, EM_AuctionEventType.MyPutawayListInfo, new Core.MVC.Notifier.StandardDelegate(this.RecvPutAwayList));
            this.RegisterEvent(NewArtifactMgr.GetInstance().V_Model, EM_ArtifactEvent.AddArtifactItemInfo, new Core.MVC.Notifier.StandardDelegate(this.OnArtifactAddItem));
            this.RegisterEvent(NewArtifactMgr.GetInstance().V_Model, EM_ArtifactEvent.RemoveArtifactItemInfo, new Core.MVC.Notifier.StandardDelegate(this.OnRemoveArtifactItem));
            // The load callbacks are set before OnInitView fills the pack list, so they are in
            // place when the first rows are created.
            this.m_itemList.F_SetItemLoadCallBack(new ScrollItemList.ItemLoad(this.onInititem));
            this.m_artifactList.F_SetItemLoadCallBack(new ScrollItemList.ItemLoad(this.onArtifactInititem));
            this.OnInitView();
            // The put-away cells are not built here; they are built only in RecvPutAwayList when
            // the MyPutawayListInfo event arrives.
            AuctionMgr.GetInstance().V_NetLogic.F_ReqMarketingQuerySelfMessage();
            EventDelegate.Add(this.m_changeBagBtn.onClick, new EventDelegate.Callback(this.ChangeBtnHandler));
            bool isArtifactOpen = FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.NewArtifact);
            // The toggle button is shown only when the artifact function is open, so without it
            // the artifact view cannot be reached through the button.
            NGUITools.SetActive(this.m_changeBagBtn.gameObject, isArtifactOpen, false);
        }

        /// <summary>
        /// Switches the label, the visible list and the button sprite for the current bagType, then
        /// resyncs the list being shown. The hidden list keeps its last rows until it is shown
        /// again.
        /// </summary>
        private void UpdateBagType()
        {
            if (this.bagType == 1)
            {
                this.m_BagNameL.text = Localization.Get("Artifact_Change_Bag_Name1");
                this.m_itemList.gameObject.SetActive(true);
                this.m_artifactList.gameObject.SetActive(false);
                this.m_changeBagBtn.normalSprite = "tongyong_0330";
                this.FilterBagItemInfo();
            }
            else
            {
                this.m_BagNameL.text = Localization.Get("Artifact_Change_Bag_Name2");
                this.m_itemList.gameObject.SetActive(false);
                this.m_artifactList.gameObject.SetActive(true);
                this.m_changeBagBtn.normalSprite = "tongyong_0331";
                this.FilterArtifactBagItemInfo();
            }
        }
    }
}

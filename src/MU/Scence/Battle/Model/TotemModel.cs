/*
 * Holds the client-side totem state: which totems are active, which equipment each totem wears in
 * each of its five positions (0 to 4), and a pack of loose totem equipment and materials. Network
 * handlers (the F_Update/F_Add/F_Remove/F_On... methods and F_RefreshTotemInfo) change that state.
 * Each one then marks three cached results dirty, recomputes the red-dot tips through
 * FunctionOpenMgr, writes the TotemActive, TotemBetterEquip and TotemStrength global values
 * through DBMgr, and raises an EM_TotemEvent with Refresh. Query methods filter and sort pack
 * items, look up config rows and derive activation limits from the player level. The request
 * methods only forward to TotemMgr's net logic. F_Release returns everything to its initial
 * values.
 */
namespace MU.Scence.Battle.Model
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using MU;
    using MU.Common;
    using MU.Bag;
    using MU.Entity;
    using MU.Define;
    using MU.Data.Config;
    using MU.Data.Net;
    using MU.Manager;
    using MU.Property;
    using MU.UI.Totem;

    /// <summary>
    /// The status dictionary and the pack list are handed out by reference from GetTotemStatusDic
    /// and F_GetTotemPack. Callers therefore see later updates, and any change they make skips the
    /// dirty-flag handling done here.
    /// </summary>
    public class TotemModel : Core.MVC.Model
    {
        /// <summary>
        /// Sentinel quality value for GetTotemItemsByCond. Passed as iJieShu, it drops every totem
        /// equipment item from the result, and when iType is 1 it lets every material through.
        /// </summary>
        public const int V_ShuiJiePinZhi = 99;
        /// <summary>
        /// Only read and written through V_DoubleStrengthKnack and reset in F_Release; nothing in
        /// this class reads it otherwise.
        /// </summary>
        private bool m_DoubleStrengthKnack = false;
        /// <summary>
        /// Bought extra activation slots. F_GetCurrCanActiveTotemCnt adds it to the level-based
        /// count, and F_GetExtraAddTotemCntItemInfo compares tier keys against it to find the next
        /// purchase.
        /// </summary>
        private int m_ExtraAddTotemCnt = 0;
        /// <summary>
        /// Flag kept only for outside readers through V_OpenAddExtraCntWin; F_Release sets it back
        /// to false.
        /// </summary>
        private bool m_OpenAddExtraCntWin = false;

        #region 数据

        //已激活
        private Dictionary<int, bool> m_TotemStatus = new Dictionary<int, bool>();
        //已装备
        private Dictionary<int, Dictionary<int, CEquipItem>> m_TotemEquipedItemList = new Dictionary<int, Dictionary<int, CEquipItem>>();
        //背包
        private List<CItemBase> m_TotemPack = new List<CItemBase>();
        //背包容量
        private int m_MaxPackNum = 80;
        /// <summary>
        /// Currently selected totem; -1 means none. F_GetTotemStatus(-1), GetEquipItem(int),
        /// GetTotemAttrs, GetSkillIds and every request method fall back to it.
        /// </summary>
        private int m_TotemId = -1;
        //优秀属性
        private List<int> m_GoodAttrList = null;
        //强化前点中的物品ID，用于广播后找回当前预览的物品
        private long m_WantOpenStrengthItemId = -1;
        /// <summary>
        /// Only stored and exposed here; F_Release resets it to -1.
        /// </summary>
        private int m_WantOpenTotemId = -1;
        //首次被点亮的拥有更优装备的图腾id
        private int m_FirstHasBetterEActiveTotem = -1;
        /// <summary>
        /// Dirty flag for m_FirstHasBetterEActiveTotem. Every handler that changes status, pack or
        /// equipment sets it, and F_GetFirstHasBetterEActiveTotem clears it after recomputing.
        /// </summary>
        private bool m_FirstHasBetterEActiveTotemNeedU = true;
        
        /// <summary>
        /// Cached result of IsTotemStrengthDotActive. It is only valid while
        /// m_StrengthDotNeedUpdate is false.
        /// </summary>
        private bool m_StrengthDotStatus = false;
        /// <summary>
        /// Starts true so the first IsTotemStrengthDotActive call computes instead of returning the
        /// default false.
        /// </summary>
        private bool m_StrengthDotNeedUpdate = true;

        /// <summary>
        /// Dirty flag for m_CachBetterTotemIds. It starts true so GetHaveBetterEquipTotem builds
        /// the list on first use.
        /// </summary>
        private bool m_CachBetterTotemIdsNeedUpdate = true;
        #endregion
        #region 获取数据属性
        /// <summary>
        /// Fixed at 80 here; F_GetTotemSpace subtracts the current pack size from it.
        /// </summary>
        public int V_MaxPackNum
        {
            get
            {
                return this.m_MaxPackNum;
            }
        }
        /// <summary>
        /// Setting the selected totem neither dirties any cache nor raises an event.
        /// </summary>
        public int V_TotemID
        {
            get
            {
                return this.m_TotemId;
            }
            set
            {
                m_TotemId = value;
            }
        }
        public long V_WantOpenStrengthItemId
        {
            get
            {
                return this.m_WantOpenStrengthItemId;
            }
            set
            {
                m_WantOpenStrengthItemId = value;
            }
        }
        public bool V_DoubleStrengthKnack
        {
            get
            {
                return this.m_DoubleStrengthKnack;
            }
            set
            {
                m_DoubleStrengthKnack = value;
            }
        }
        public int V_WantOpenTotemId
        {
            get
            {
                return this.m_WantOpenTotemId;
            }
            set
            {
                this.m_WantOpenTotemId = value;
            }
        }
        public bool V_OpenAddExtraCntWin
        {
            get
            {
                return this.m_OpenAddExtraCntWin;
            }
            set
            {
                this.m_OpenAddExtraCntWin = value;
            }
        }
        /// <summary>
        /// Resolved again on each access through BattleMgr; used here only to read the player's
        /// LEVEL property.
        /// </summary>
        private User m_User
        {
            get
            {
                return BattleMgr.GetInstance().V_UserModel;
            }
        }
        #endregion
        #region 网络包处理
        //转换网络包到内部装备类型
        private CEquipItem CreateEquipItem(TotemEquipInfo tEquipInfo)
        {
            // ReplaceItemId writes back into the caller's packet object, so any later read of
            // tEquipInfo.modelId, such as the event argument in F_AddTotemItemToPack, sees the
            // replaced id.
            tEquipInfo.modelId = UtilItem.ReplaceItemId(tEquipInfo.modelId, 3);
            // Without a totem equipment config row the item is not built; every caller checks for
            // null and skips it.
            if (GetTotemEquipInfo(tEquipInfo.modelId) == null)
            {
                Debuger.LogError(string.Format("图腾装备不存在,modelId:{0}", tEquipInfo.modelId));
                return null;
            }
            EquipInfo equipInfo = new EquipInfo();
            equipInfo.itemId = tEquipInfo.id;
            equipInfo.itemModelId = tEquipInfo.modelId;
            equipInfo.itemLevel = tEquipInfo.strengthenLev;
            // The bind flag is left at its default when the generic item config has no row for
            // this model id.
            if (DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(tEquipInfo.modelId, 0) != null)
            {
                equipInfo.itemBind = (byte)DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(tEquipInfo.modelId, 0).q_bind;
            }
            equipInfo.knackStrengthen = tEquipInfo.strengthenKnack;
            equipInfo.itemAttributes = tEquipInfo.attributes;
            CEquipItem cItem = new CEquipItem(equipInfo);
            cItem.V_BaseScore = cItem.V_BaseScore;//并更新得分
            return cItem;
        }
        //转换网络包到内部材料类型
        private CPackItem CreatePackItem(TotemEquipInfo tEquipInfo)
        {
            // Same in-place id replacement as CreateEquipItem, so the packet's modelId changes
            // here too.
            tEquipInfo.modelId = UtilItem.ReplaceItemId(tEquipInfo.modelId, 3);
            // When no item config exists this returns null, and F_AddTotemItemToPack then drops
            // the entry without adding it to the pack.
            CItem cItem = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(tEquipInfo.modelId, 0);
            CPackItem cPItem = null;
            if (cItem != null)
            {
                cPItem = new CPackItem(cItem);
                cPItem.V_ModelID = tEquipInfo.modelId;
                cPItem.V_ID = tEquipInfo.id;
            }
            return cPItem;
        }
        #endregion
        #region 数据更新时刷新项目升级界面
        /// <summary>
        /// Writes each global value as the string "true" or "false".
        /// F_GetFirstHasBetterEActiveTotem and IsTotemStrengthDotActive return cached answers
        /// unless their dirty flags are set, so callers set those flags before calling this.
        /// </summary>
        private void RefreshUpgradePanelOnStatusChange()
        {
            // -1 asks whether any totem could be activated, not just the selected one.
            if (CanActiveTotem(-1))
            {
                DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.TotemActive, "true");
            }
            else
            {
                DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.TotemActive, "false");
            }
            if (F_GetFirstHasBetterEActiveTotem() != -1)
            {
                DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.TotemBetterEquip, "true");
            }
            else
            {
                DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.TotemBetterEquip, "false");
            }
            if (IsTotemStrengthDotActive())
            {
                DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.TotemStrength, "true");
            }
            else
            {
                DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.TotemStrength, "false");
            }
        }

        /// <summary>
        /// An equipment change can affect all three flags, so it reuses the full status refresh.
        /// </summary>
        private void RefreshUpgradePanelOnEquipChange()
        {
            RefreshUpgradePanelOnStatusChange();
        }

        /// <summary>
        /// Pack changes do not touch equipped counts or activation status, so the TotemActive flag,
        /// which CanActiveTotem derives from those, is not rewritten here.
        /// </summary>
        private void RefreshUpgradePanelOnPackUpdate()
        {
            if (F_GetFirstHasBetterEActiveTotem() != -1)
            {
                DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.TotemBetterEquip, "true");
            }
            else
            {
                DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.TotemBetterEquip, "false");
            }
            if (IsTotemStrengthDotActive())
            {
                DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.TotemStrength, "true");
            }
            else
            {
                DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.TotemStrength, "false");
            }
        }

        /// <summary>
        /// Strengthening only alters levels of equipped items, so only the strength flag is
        /// rewritten.
        /// </summary>
        private void RefreshUpgradePanelOnStrength()
        {
            if (IsTotemStrengthDotActive())
            {
                DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.TotemStrength, "true");
            }
            else
            {
                DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.TotemStrength, "false");
            }
        }
        #endregion
        //通用解析策划配置表的格式, k_v;k_v
        private Dictionary<int, int> CommonParseFun(string sStr)
        {
            // Parses "key_value" pairs joined by ';'. For example "5_100;7_30" gives {5:100,
            // 7:30}. Null or empty input gives an empty dictionary.
            Dictionary<int, int> dic = new Dictionary<int, int>();
            if (string.IsNullOrEmpty(sStr))
            {
                return dic;
            }
            string[] temp = sStr.Split(';');
            for (int i = 0; i < temp.Length; ++i)
            {
                string[] temp1 = temp[i].Split('_');
                // Segments without exactly one '_' are skipped, so a trailing ';' is harmless. A
                // non-numeric part makes int.Parse throw, and a repeated key makes Dictionary.Add
                // throw.
                if (temp1.Length == 2)
                {
                    int a = int.Parse(temp1[0]);//属性id
                    int b = int.Parse(temp1[1]);//属性值
                    dic.Add(a, b);
                }
            }
            return dic;
        }

        #region 添加或者删除背包数据

        //网络图腾激活状态同步时调用
        public void F_UpdateTotemStatus(int iTotemId, bool bStatus)
        {
            //保存数据
            if (!m_TotemStatus.ContainsKey(iTotemId))
            {
                // Adds a new totem id or overwrites the existing flag; inactive totems may be
                // stored with false.
                m_TotemStatus.Add(iTotemId, bStatus);
            }
            else
            {
                m_TotemStatus[iTotemId] = bStatus;
            }
            // All three caches depend on activation status, so they are marked dirty before the
            // tip checks below read them.
            m_CachBetterTotemIdsNeedUpdate = true;
            m_StrengthDotNeedUpdate = true;
            m_FirstHasBetterEActiveTotemNeedU = true;
            // IsTotemDotActive goes through GetHaveBetterEquipTotem, which only recomputes because
            // of the flags set just above.
            bool isActive = IsTotemDotActive(-1);
            bool bIsStrengthActive = IsTotemStrengthDotActive();

            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Totem, isActive);
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.TotemStrength, bIsStrengthActive);

            RefreshUpgradePanelOnStatusChange();
            this.Refresh(EM_TotemEvent.TotemStatusChange);
        }
        //接收放入图腾背包的网络消息
        public void F_AddTotemItemToPack(TotemEquipInfo tEquipInfo, bool bAddOne = true)
        {
            // A null packet is ignored without logging.
            if (tEquipInfo == null)
            {
                return;
            }
            int nModelId = tEquipInfo.modelId;
            // The type lookup uses the raw model id with argument 3, before CreateEquipItem or
            // CreatePackItem replace the id.
            CItem cItem = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(nModelId, 3);
            if (cItem == null)
            {
                return;
            }
            int itemType = cItem.q_type;
            CItemBase cBase = null;
            // Items of type 74 (totem equipment, per the trailing comment) become CEquipItem;
            // every other type becomes a CPackItem material.
            if (itemType == 74)//图腾装备
            {
                cBase = CreateEquipItem(tEquipInfo);
            }
            else
            {
                cBase = CreatePackItem(tEquipInfo);
            }
            // Items without a matching config come back null and are never added to the pack.
            if (cBase != null)
            {
                m_TotemPack.Add(cBase);
                // F_RefreshTotemInfo passes false while loading many items, so cache invalidation,
                // the position index rebuild and events happen once at the end instead of per
                // item.
                if (bAddOne)
                {
                    m_CachBetterTotemIdsNeedUpdate = true;
                    m_StrengthDotNeedUpdate = true;
                    m_FirstHasBetterEActiveTotemNeedU = true;

                    // Inserts the new equipment into its position list and keeps that list sorted;
                    // materials are ignored inside UpdatePackPosEquipDic.
                    UpdatePackPosEquipDic(cBase, true);

                    bool isActive = IsTotemDotActive(-1);
                    bool bIsStrengthActive = IsTotemStrengthDotActive();

                    FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Totem, isActive);
                    FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.TotemStrength, bIsStrengthActive);

                    RefreshUpgradePanelOnPackUpdate();
                    // tEquipInfo.modelId here is already the replaced id, because the create
                    // helpers wrote it back into the packet.
                    this.Refresh(EM_TotemEvent.TotemPackUpdate, tEquipInfo.modelId);
                }
            }
        }
        //接收移除图腾背包的网络消息
        public void F_RemoveTotemItemFromPack(long lId)
        {
            // Linear search by instance id; only the first matching entry is removed.
            int nIndex = -1;
            for (int i = 0; i < m_TotemPack.Count; ++i)
            {
                if (m_TotemPack[i].V_ID == lId)
                {
                    nIndex = i;
                    break;
                }
            }
            if (nIndex != -1)
            {
                CItemBase item = m_TotemPack[nIndex];
                m_TotemPack.RemoveAt(nIndex);
                m_CachBetterTotemIdsNeedUpdate = true;
                m_StrengthDotNeedUpdate = true;
                m_FirstHasBetterEActiveTotemNeedU = true;

                // Removal from the position index matches by object reference, so it finds the
                // same instance that was added.
                UpdatePackPosEquipDic(item, false);

                // Only the Totem tip is recomputed here; the strength global value is still
                // rewritten by RefreshUpgradePanelOnPackUpdate.
                bool isActive = IsTotemDotActive(-1);
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Totem, isActive);

                RefreshUpgradePanelOnPackUpdate();
                this.Refresh(EM_TotemEvent.TotemPackUpdate, item.V_ModelID);
            }
            else
            {
                // An unknown id logs an error and leaves all state and caches unchanged.
                Debuger.LogError(string.Format("equip not exist, ID:{0}", lId));
            }
        }
        //重新刷新图腾数据
        public void F_RefreshTotemInfo(List<TotemLabelInfo> lLabels, List<TotemEquipInfo> lInfos, int iExtendCnt)
        {
            // Full snapshot load: every collection is cleared first, so nothing from earlier data
            // remains.
            m_ExtraAddTotemCnt = iExtendCnt;
            m_TotemEquipedItemList.Clear();
            m_TotemPack.Clear();
            m_TotemStatus.Clear();

            //图腾状态初始化及背包加入装备
            for (int i = 0; i < lLabels.Count; ++i)
            {
                TotemLabelInfo tLabel = lLabels[i];
                // Only a status of exactly 1 counts as active; any other value is stored as false.
                m_TotemStatus.Add(tLabel.totemId, (tLabel.status == 1) ? true : false);
                Dictionary<int, CEquipItem> itemDic = new Dictionary<int, CEquipItem>();
                List<TotemEquipInfo> items = tLabel.infos;
                for (int j = 0; j < items.Count; ++j)
                {
                    TotemEquipInfo tEquipInfo = items[j];
                    // Equipped items are keyed by the config q_kind position, not by anything sent
                    // in the packet. An item without config is skipped, and two items with the
                    // same q_kind in one label would make Add throw.
                    CTotemEquip ctE = GetTotemEquipInfo(tEquipInfo.modelId);
                    if (ctE != null)
                    {
                        int nPos = ctE.q_kind;
                        CEquipItem cItem = CreateEquipItem(tEquipInfo);
                        if (cItem != null)
                        {
                            itemDic.Add(nPos, cItem);
                        }
                    }
                }
                // Every reported totem gets an entry, even with no items, which the indexer in
                // F_GetCanStrengthEquipList relies on for active totems.
                m_TotemEquipedItemList.Add(tLabel.totemId, itemDic);
            }
            for (int i = 0; i < lInfos.Count; ++i)
            {
                // Passing false defers per-item invalidation and events until the block below.
                F_AddTotemItemToPack(lInfos[i], false);
            }
            m_CachBetterTotemIdsNeedUpdate = true;
            m_StrengthDotNeedUpdate = true;
            m_FirstHasBetterEActiveTotemNeedU = true;

            // A null item triggers a full rebuild of the per-position pack index from m_TotemPack.
            UpdatePackPosEquipDic(null, true);

            bool bIsActive = IsTotemDotActive(-1);
            bool bIsStrengthActive = IsTotemStrengthDotActive();

            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Totem, bIsActive);
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.TotemStrength, bIsStrengthActive);

            // Together these three calls write all three global values; the later calls rewrite
            // some of the same keys with the same results.
            RefreshUpgradePanelOnStatusChange();
            RefreshUpgradePanelOnEquipChange();
            RefreshUpgradePanelOnPackUpdate();
            this.Refresh(EM_TotemEvent.TotemPackUpdate, 0);
        }

        //图腾装备强化时候被调用
        public void F_TotemEquipStrength(int iTotemId, TotemEquipInfo tEquipInfo)
        {
            // The equipped item is found by its config position (q_kind) on the given totem, not
            // by its instance id.
            Dictionary<int, CEquipItem> itemDic = null;
            if (m_TotemEquipedItemList.TryGetValue(iTotemId, out itemDic))
            {
                CTotemEquip ctE = GetTotemEquipInfo(tEquipInfo.modelId);
                if (ctE != null)
                {
                    int nPos = ctE.q_kind;
                    CEquipItem cItem = null;
                    //按位置找到对应的装备
                    if (itemDic.TryGetValue(nPos, out cItem))
                    {
                        cItem.V_StrengLv = tEquipInfo.strengthenLev;//强化等级
                        cItem.V_StrengthProficientVal = tEquipInfo.strengthenKnack;//部位掌握度

                        // The strength dot is only marked dirty once the new level reaches the
                        // position's max proficiency; below that, IsTotemStrengthDotActive keeps
                        // returning its cached value.
                        if (cItem.V_StrengLv >= ctE.q_max_proficiency)
                        {
                            m_StrengthDotNeedUpdate = true;
                        }

                        bool bIsStrengthActive = IsTotemStrengthDotActive();
                        FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.TotemStrength, bIsStrengthActive);

                        RefreshUpgradePanelOnStrength();
                        this.Refresh(EM_TotemEvent.TotemStrength, iTotemId, nPos);
                    }
                }
            }
            else
            {
                //从背包中找到装备
                CItemBase cItem = GetEquipFromPack(tEquipInfo.id);
                if (cItem != null && cItem is CEquipItem)
                {
                    CEquipItem citem = cItem as CEquipItem;
                    CTotemEquip ctE = GetTotemEquipInfo(tEquipInfo.modelId);
                    if (ctE != null)
                    {
                        int nPos = ctE.q_kind;
                        citem.V_StrengLv = tEquipInfo.strengthenLev;//强化等级
                        citem.V_StrengthProficientVal = tEquipInfo.strengthenKnack;//部位掌握度
                    }
                }
            }
        }

        //图腾装备穿上
        public void F_OnTotemWearEquip(int iTotemId, TotemEquipInfo tEquipInfo)
        {
            Dictionary<int, CEquipItem> itemDic = null;
            bool bImpactPanel = false;//会影响界面信息显示变化
            // If the totem already has an item in that position, only an error is logged and
            // nothing changes.
            if (m_TotemEquipedItemList.TryGetValue(iTotemId, out itemDic))
            {
                CTotemEquip ctE = GetTotemEquipInfo(tEquipInfo.modelId);
                if (ctE != null)
                {
                    int nPos = ctE.q_kind;
                    if (itemDic.ContainsKey(nPos))
                    {
                        Debuger.LogError("装备已经装配了,图腾id:部位id=" + iTotemId + ":" + nPos);
                    }
                    else
                    {
                        CEquipItem cItem = CreateEquipItem(tEquipInfo);
                        if (cItem != null)
                        {
                            itemDic.Add(nPos, cItem);
                            bImpactPanel = true;
                        }
                    }
                }
            }
            else
            {
                // The first item worn on a totem creates its dictionary. The dictionary is added
                // even when CreateEquipItem returns null.
                CTotemEquip ctE = GetTotemEquipInfo(tEquipInfo.modelId);
                if (ctE != null)
                {
                    int nPos = ctE.q_kind;
                    itemDic = new Dictionary<int, CEquipItem>();
                    m_TotemEquipedItemList.Add(iTotemId, itemDic);
                    CEquipItem cItem = CreateEquipItem(tEquipInfo);
                    if (cItem != null)
                    {
                        itemDic.Add(nPos, cItem);
                        bImpactPanel = true;
                    }
                }
            }
            // Caches are invalidated and events raised only when an item was actually added.
            if (bImpactPanel)
            {
                m_CachBetterTotemIdsNeedUpdate = true;
                m_StrengthDotNeedUpdate = true;
                m_FirstHasBetterEActiveTotemNeedU = true;

                bool isActive = IsTotemDotActive(-1);
                bool bIsStrengthActive = IsTotemStrengthDotActive();

                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Totem, isActive);
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.TotemStrength, bIsStrengthActive);

                RefreshUpgradePanelOnEquipChange();
                this.Refresh(EM_TotemEvent.TotemAddEquip, 1);
            }
        }

        //图腾装备卸下
        public void F_OnTotemUnloadEquip(int iTotemId, int iPos)
        {
            Dictionary<int, CEquipItem> itemDic = null;
            // An unknown totem id is ignored silently; an empty position on a known totem logs an
            // error.
            if (m_TotemEquipedItemList.TryGetValue(iTotemId, out itemDic))
            {
                if (itemDic.ContainsKey(iPos))
                {
                    itemDic.Remove(iPos);
                    m_CachBetterTotemIdsNeedUpdate = true;
                    m_StrengthDotNeedUpdate = true;
                    m_FirstHasBetterEActiveTotemNeedU = true;

                    bool isActive = IsTotemDotActive(-1);
                    bool bIsStrengthActive = IsTotemStrengthDotActive();

                    FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Totem, isActive);
                    FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.TotemStrength, bIsStrengthActive);

                    RefreshUpgradePanelOnEquipChange();
                    this.Refresh(EM_TotemEvent.TotemRemoveEquip, 0);
                }
                else
                {
                    Debuger.LogError("装备不存在不能卸下,,图腾id:部位id=" + iTotemId + ":" + iPos);
                }
            }
        }

        /// <summary>
        /// Changing the purchased slot count changes F_GetCurrCanActiveTotemCnt, which the
        /// activation tip below depends on; two separate events are raised afterwards.
        /// </summary>
        public void F_OnExtraAddTotemCntChange(int iExtraAddCnt)
        {
            m_ExtraAddTotemCnt = iExtraAddCnt;
            bool isActive = IsTotemDotActive(-1);
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Totem, isActive);
            RefreshUpgradePanelOnEquipChange();
            this.Refresh(EM_TotemEvent.TotemStatusChange);
            this.Refresh(EM_TotemEvent.AddExtraTotemCnt);
        }

        #endregion
        #region 属性获取
        /// <summary>
        /// Returns null when either the totem or the position has no entry.
        /// </summary>
        public CEquipItem GetEquipItem(int iTotemId, int iPos)
        {
            Dictionary<int, CEquipItem> itemDic = null;
            if (m_TotemEquipedItemList.TryGetValue(iTotemId, out itemDic))
            {
                CEquipItem cItem = null;
                if (itemDic.TryGetValue(iPos, out cItem))
                {
                    return cItem;
                }
            }
            return null;
        }

        /// <summary>
        /// Converts a config id to its position and reads the selected totem through TotemMgr's
        /// model instance rather than this.
        /// </summary>
        public CEquipItem GetEquipItem(int iID)
        {
            CTotemEquip cItem = GetTotemEquipInfo(iID);
            if (cItem != null)
            {
                int nPos = cItem.q_kind;
                return TotemMgr.GetInstance().V_Model.GetEquipItem(V_TotemID, nPos);
            }
            return null;
        }

        //返回结界列表
        public void GetJieShuList(int type, out List<int> lJieShu, out List<string> lJieShuStr)
        {
            // The outputs are always new lists, index-aligned: lJieShu[i] and lJieShuStr[i] come
            // from the same "id_name" segment.
            lJieShu = new List<int>();
            lJieShuStr = new List<string>();
            string sStr = string.Empty;
            // Type 1 reads global config 846 and any other type reads 844. A missing config row
            // would throw on the q_string_value access.
            if (1 == type)//强化选择时
            {
                CGlobal gData = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(846);//需求文档强化配置表"客户端结界选中颜色"
                sStr = gData.q_string_value;
            }
            else
            {
                CGlobal gData = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(844);//需求文档配置表"快速选择图腾结界"
                sStr = gData.q_string_value;
            }

            string[] temp = sStr.Split(';');
            for (int i = 0; i < temp.Length; ++i)
            {
                string[] temp1 = temp[i].Split('_');
                // Segments that do not split into exactly two parts are skipped; a non-numeric
                // first part makes int.Parse throw.
                if (temp1.Length == 2)
                {
                    int a = int.Parse(temp1[0]);//图腾结界对应的颜色ID
                    string b = temp1[1];//颜色名称
                    lJieShu.Add(a);
                    lJieShuStr.Add(b);
                }
            }
        }

        //返回星级列表
        public void GetStarList(int type, out List<int> lStar, out List<string> lStarStr)
        {
            // Works like GetJieShuList, but reads configs 847 (type 1) and 845 (otherwise) into
            // index-aligned star id and name lists.
            lStar = new List<int>();
            lStarStr = new List<string>();
            string sStr = string.Empty;
            if (1 == type)//强化选择时
            {
                CGlobal gData = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(847);//需求文档强化配置表"客户端星级选中颜色"
                sStr = gData.q_string_value;
            }
            else
            {
                CGlobal gData = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(845);//需求文档强化配置表"快速选择图腾星级"
                sStr = gData.q_string_value;
            }

            string[] temp = sStr.Split(';');
            for (int i = 0; i < temp.Length; ++i)
            {
                string[] temp1 = temp[i].Split('_');
                if (temp1.Length == 2)
                {
                    int a = int.Parse(temp1[0]);//获取该物品的星级对应的颜色
                    string b = temp1[1];//颜色名称
                    lStar.Add(a);
                    lStarStr.Add(b);
                }
            }
        }

        private bool IsJieShuMatch(ref CItemBase cItem, int iJieShu, bool bIncludeLow)
        {
            // 0 disables this filter. For example, with iJieShu 3, an item of quality 3 always
            // matches, and one of quality 2 matches only when bIncludeLow is true.
            if (iJieShu == 0)
            {
                return true;
            }
            //第一情况,刚好等于
            if ((cItem.V_Quality == iJieShu))
            {
                return true;
            }
            //第二种情况，小于(优质)
            //需求:用于强化品阶快速匹配时候候选框中的
            if (bIncludeLow && (cItem.V_Quality < iJieShu))
            {
                return true;
            }
            return false;
        }

        private bool IsStarMatch(ref CEquipItem cItem, int iStar, bool bIncludeLow)
        {
            // Same rule as IsJieShuMatch, applied to V_RareStar: 0 disables the filter, and lower
            // stars pass only with bIncludeLow.
            if (iStar == 0)
            {
                return true;
            }
            //第一情况,刚好等于
            if ((cItem.V_RareStar == iStar))
            {
                return true;
            }
            //第二种情况，小于(优质)
            //需求:用于强化品阶快速匹配时候候选框中的
            if (bIncludeLow && (cItem.V_RareStar < iStar))
            {
                return true;
            }
            return false;
        }

        public List<CItemBase> GetTotemItemsByCond(int iJieShu, int iStar, int iType)// 结界和星级
        {
            // Totem equipment and materials are collected separately so they can be sorted and
            // placed apart. Pack items of any other type are never returned.
            List<CEquipItem> tmpTotems = new List<CEquipItem>();
            List<CItemBase> tmpProps = new List<CItemBase>();
            List<CItemBase> results = new List<CItemBase>();
            for (int i = 0; i < m_TotemPack.Count; ++i)
            {
                CItemBase cItem = m_TotemPack[i];
                // Equipment is filtered unless iJieShu is the sentinel, and the include-lower rule
                // applies only for iType 1. The as-cast relies on EM_ItemType.Totem entries being
                // CEquipItem.
                if (cItem.V_ItemType == EM_ItemType.Totem && iJieShu != V_ShuiJiePinZhi)
                {//选中项为水界品质, 不需要筛选图腾
                    CEquipItem c = cItem as CEquipItem;
                    if (IsJieShuMatch(ref cItem, iJieShu, (iType == 1) ? true : false) &&
                        IsStarMatch(ref c, iStar, (iType == 1) ? true : false))
                    {
                        tmpTotems.Add(c);
                    }
                }
                else if (cItem.V_ItemType == EM_ItemType.TotemProps)
                {
                    // For iType 1, a material passes when its quality matches or is lower, or when
                    // the sentinel is selected. For other types every material is collected.
                    if (iType == 1)
                    {//平常强化用强化丹需要考虑结界筛选.jie
                        if (IsJieShuMatch(ref cItem, iJieShu, (iType == 1) ? true : false) || iJieShu == V_ShuiJiePinZhi)
                        {
                            tmpProps.Add(cItem);
                        }
                    }
                    else
                    {
                        //快速匹配无论结界是什么都要添加丹药
                        tmpProps.Add(cItem);
                    }
                }
            }
            //优质优先则按优质品质>优质星级>品阶优先级排序，否则按照品阶>星级->优质排序
            if (iType == 1)
            {
                // iType 1 puts the highest strengthen level first, then lower quality, then lower
                // star. For example, levels 5, 0, 0 with qualities 1, 3, 2 order as level 5, then
                // the quality 2 item, then the quality 3 item.
                tmpTotems.Sort((CEquipItem a, CEquipItem b) =>
                {
                    int outcome = a.V_StrengLv.CompareTo(b.V_StrengLv);//已强化等级
                    if (0 != outcome)
                    {
                        return -outcome;
                    }
                    outcome = a.V_Quality.CompareTo(b.V_Quality);
                    if (0 != outcome)
                    {
                        return outcome;
                    }
                    outcome = a.V_RareStar.CompareTo(b.V_RareStar);
                    if (0 != outcome)
                    {
                        return outcome;
                    }
                    return 0;//这里返回0都没差别
                });
            }
            else if (iType == 2)
            {
                // iType 2 orders by quality, then star, then strengthen level (all descending),
                // and finally by position ascending. For any other iType the pack order is kept.
                tmpTotems.Sort((CEquipItem a, CEquipItem b) =>
                {
                    int outcome = a.V_Quality.CompareTo(b.V_Quality);
                    if (0 != outcome)
                    {
                        return -outcome;
                    }
                    outcome = a.V_RareStar.CompareTo(b.V_RareStar);
                    if (0 != outcome)
                    {
                        return -outcome;
                    }
                    outcome = a.V_StrengLv.CompareTo(b.V_StrengLv);//已强化等级
                    if (0 != outcome)
                    {
                        return -outcome;
                    }
                    outcome = a.V_TotemPos.CompareTo(b.V_TotemPos);
                    if (0 != outcome)
                    {
                        return outcome;
                    }
                    return 0;//这里返回0都没差别
                });
            }
            // iType 1 places materials before equipment. iType 2 appends materials after equipment
            // only when both filters are 0; otherwise quick match returns equipment alone.
            if (iType == 1)
            {
                //平常强化:丹药->图腾
                results.AddRange(tmpProps);
            }
            for (int i = 0; i < tmpTotems.Count; ++i)
            {
                results.Add(tmpTotems[i]);
            }

            if (iType == 2 && iJieShu == 0 && iStar == 0)
            {
                //快速匹配的全部结界和星: 图腾->丹药
                results.AddRange(tmpProps);
            }
            return results;
        }
        public List<CEquipItem> F_GetCanStrengthEquipList()
        {
            // Collects the equipped items of active totems only; inactive totems are skipped even
            // if fully equipped.
            List<CEquipItem> cItemList = new List<CEquipItem>();
            Dictionary<int, bool>.Enumerator enumerator = m_TotemStatus.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.Value)
                {
                    int iTotemId = enumerator.Current.Key;
                    // The indexer throws if an active totem has no equipped entry;
                    // F_RefreshTotemInfo creates one for every reported totem.
                    Dictionary<int, CEquipItem> itemDic = m_TotemEquipedItemList[iTotemId];
                    foreach (var item in itemDic)
                    {
                        cItemList.Add(item.Value);
                    }
                }
            }
            enumerator.Dispose();
            // Order: quality descending, then position ascending, then strengthen level ascending.
            cItemList.Sort((CEquipItem a, CEquipItem b) =>
            {
                int outcome = a.V_Quality.CompareTo(b.V_Quality);
                if (0 != outcome)
                {
                    return -outcome;
                }
                outcome = a.V_TotemPos.CompareTo(b.V_TotemPos);
                if (0 != outcome)
                {
                    return outcome;
                }
                outcome = a.V_StrengLv.CompareTo(b.V_StrengLv);
                if (0 != outcome)
                {
                    return outcome;
                }
                return 0;//这里返回0都没差别
            });
            return cItemList;
        }

        //获取该装备装备在某个图腾的某个部位的品质限制
        public int GetPosCanEquipQuality(int iTotemId, int iPos)
        {
            // Returns -1 when the totem has no config row. Callers compare quality with >=, so -1
            // lets any quality pass.
            CTotem cfg = DBMgr.GetInstance().V_TotemConfigDB.GetTotemInfo(iTotemId);
            if (cfg == null)
            {
                return -1;
            }
            string sKv = cfg.q_equip_quality;
            // q_equip_quality holds "position_quality" pairs. For example "0_2;1_3" gives 3 for
            // position 1, and -1 for a position not listed. Each segment must have two numeric
            // parts or parsing throws.
            string[] tempKv = sKv.Split(';');
            for (int i = 0; i < tempKv.Length; ++i)
            {
                string[] temp = tempKv[i].Split('_');
                int key = int.Parse(temp[0]);
                int val = int.Parse(temp[1]);
                if (iPos == key)
                {
                    return val;
                }
            }
            return -1;
        }

        //遍历属性字段
        public int F_GetStarCnt(CEquipItem cItem)
        {
            // The good-attribute id list from config 835 is loaded once and kept for the model's
            // lifetime; F_Release does not clear it.
            if (m_GoodAttrList == null)
            {
                m_GoodAttrList = new List<int>();
                CGlobal cData = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(835);//判断优秀属性用的
                string sInfo = cData.q_string_value;
                string[] ss = sInfo.Split(';');
                for (int x = 0; x < ss.Length; ++x)
                {
                    int nVal = int.Parse(ss[x]);
                    m_GoodAttrList.Add(nVal);
                }
            }
            // Counts how many of the item's good-attribute keys appear in that list. For example,
            // with a list {10, 12} and keys {10, 11, 12}, the result is 2.
            int nStar = 0;
            Dictionary<int, int> dic = cItem.V_GoodAttributes;
            foreach (KeyValuePair<int, int> kv in dic)
            {
                if (m_GoodAttrList.Contains(kv.Key))
                {
                    ++nStar;
                }
            }
            return nStar;
        }

        /// <summary>
        /// A selected totem with no status entry, including -1, counts as not active.
        /// </summary>
        public bool F_CurrentTotemIsActived()
        {
            if (this.m_TotemStatus.ContainsKey(this.m_TotemId))
                return this.m_TotemStatus[m_TotemId];
            return false;
        }

        //获取物品穿戴信息ID和Pos
        public bool F_GetEquipedInfo(long lId, ref int iTotemId, ref int iPos)
        {
            // Searches every totem's positions for the instance id and stops at the first match.
            // On a miss, the ref outputs keep the caller's values and the method returns false.
            bool bFind = false;
            Dictionary<int, Dictionary<int, CEquipItem>>.Enumerator enumerator = m_TotemEquipedItemList.GetEnumerator();
            while (enumerator.MoveNext() && !bFind)
            {
                Dictionary<int, CEquipItem>.Enumerator itemEnumerator = enumerator.Current.Value.GetEnumerator();
                while (itemEnumerator.MoveNext())
                {
                    if (itemEnumerator.Current.Value.V_ID == lId)
                    {
                        iTotemId = enumerator.Current.Key;
                        iPos = itemEnumerator.Current.Key;
                        bFind = true;
                        break;
                    }
                }
                itemEnumerator.Dispose();
            }
            enumerator.Dispose();
            return bFind;
        }

        //获取图腾的评分
        public int F_GetTotemScore(int iTotemId)
        {
            // Score is the config fighting capacity plus each equipped item's V_Score. For
            // example, 1000 + 200 + 150 gives 1350. A totem with neither config nor items scores
            // 0.
            int nCapa = 0;
            CTotem cfg = DBMgr.GetInstance().V_TotemConfigDB.GetTotemInfo(iTotemId);
            if (cfg != null)
            {
                nCapa += cfg.q_fighting_capacity;
            }
            if (m_TotemEquipedItemList.ContainsKey(iTotemId))
            {
                Dictionary<int, CEquipItem> itemDic = m_TotemEquipedItemList[iTotemId];
                Dictionary<int, CEquipItem>.Enumerator enumerator = itemDic.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    CEquipItem cItem = enumerator.Current.Value;
                    nCapa += cItem.V_Score;
                }
                enumerator.Dispose();
            }
            return nCapa;
        }

        public EM_TotemStatus F_GetTotemStatus(int iTotemId = -1)
        {
            // -1 means the selected totem.
            if (iTotemId == -1)
            {
                iTotemId = m_TotemId;
            }
            // Active wins. Otherwise a totem with at least five equipped positions reports
            // CanActive, regardless of the activation slot limit; CanActiveTotem is the check that
            // applies that limit.
            if (m_TotemStatus.ContainsKey(iTotemId) && m_TotemStatus[iTotemId])
            {
                return EM_TotemStatus.Actived;
            }
            else if (m_TotemEquipedItemList.ContainsKey(iTotemId) && m_TotemEquipedItemList[iTotemId].Count >= 5)
            {
                return EM_TotemStatus.CanActive;
            }
            return EM_TotemStatus.Sleep;
        }

        public bool IsActivedTotemCntFull()
        {
            // For example, with 3 active totems and 3 allowed, the limit is reached and this
            // returns true.
            if (F_GetCurrHadActivedTotemCnt() >= F_GetCurrCanActiveTotemCnt())
            {
                return true;
            }
            return false;
        }

        //能否提升可激活图腾数量
        public bool F_CanAddExtraTotemCnt()
        {
            // With the totem function closed, a purchase is never offered.
            if (!FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.Totem))
            {
                return false;
            }
            bool bIsFull = true;
            int nAddCnt = 0;
            Dictionary<int, int> itemList = new Dictionary<int, int>();
            // It is true only when a next expansion tier exists and the bag holds at least the
            // required count of every listed item. For example, needing two of an item while
            // holding one gives false.
            if (F_GetExtraAddTotemCntItemInfo(ref nAddCnt, itemList))
            {
                Dictionary<int, int>.Enumerator enumerator = itemList.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    int nKey = enumerator.Current.Key;
                    int nVal = enumerator.Current.Value;
                    int itemCnt = BagMgr.GetInstance().V_BagModel.F_GetItemCount(nKey);
                    if (itemCnt < nVal)
                    {
                        bIsFull = false;
                        break;
                    }
                }
                enumerator.Dispose();
            }
            else
            {
                bIsFull = false;
            }
            return bIsFull;
        }

        private bool CanActiveTotem(int iTotemId = -1)
        {
            // Rules are checked in order: function closed, then slot limit reached, then the
            // specific totem or any totem.
            if (!FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.Totem))
            {
                return false;
            }
            //激活总个数已满就一定不会有可以激活的
            if (this.IsActivedTotemCntFull())
            {
                return false;
            }

            // For a specific id this defers to F_GetTotemStatus, which requires five equipped
            // positions and inactive status.
            if (iTotemId != -1)
            {
                if (F_GetTotemStatus(iTotemId) == EM_TotemStatus.CanActive)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            Dictionary<int, Dictionary<int, CEquipItem>>.Enumerator enumerator = m_TotemEquipedItemList.GetEnumerator();
            bool bCanActive = false;
            while (enumerator.MoveNext())
            {
                int nTotemId = enumerator.Current.Key;
                Dictionary<int, CEquipItem> itemDic = enumerator.Current.Value;
                if (itemDic.Count >= 5)
                {
                    // A totem with no status entry counts as inactive, so a fully equipped one
                    // makes this true.
                    if (!m_TotemStatus.ContainsKey(nTotemId) || !m_TotemStatus[nTotemId])
                    {
                        bCanActive = true;
                        break;
                    }
                }
            }
            enumerator.Dispose();
            return bCanActive;
        }

        //获取首次被点亮的拥有更优装备的图腾id
        public int F_GetFirstHasBetterEActiveTotem()
        {
            // With the function closed, -1 is returned and the cached value is left untouched.
            if (!FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.Totem))
            {
                return -1;
            }
            if (!m_FirstHasBetterEActiveTotemNeedU)
            {
                return m_FirstHasBetterEActiveTotem;
            }
            // The flag is cleared before computing, so every exit path below stores its answer in
            // m_FirstHasBetterEActiveTotem.
            m_FirstHasBetterEActiveTotemNeedU = false;
            List<int> temp = new List<int>();
            Dictionary<int, bool>.Enumerator enumerator = m_TotemStatus.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.Value)
                {
                    temp.Add(enumerator.Current.Key);
                }
            }
            // Active ids are checked in ascending order, so the lowest active id with a better
            // pack item is reported.
            temp.Sort();//从小到大排序
            enumerator.Dispose();

            //初始化数据
            InitPackPosEquipDic();
            //已激活图腾,判断是否有更优
            if (temp.Count > 0)
            {
                for (int i = 0; i < temp.Count; ++i)
                {
                    int iTotemId = temp[i];
                    Dictionary<int, CEquipItem> itemDic = null;
                    if (m_TotemEquipedItemList.ContainsKey(iTotemId))
                    {//部位 在线图腾已装备的物品
                        itemDic = m_TotemEquipedItemList[iTotemId];
                    }
                    bool bFind = false;//每个部位只要有一个就可以返回
                    for (int iPos = 0; iPos < 5 && !bFind; iPos++)
                    {
                        //获取当前部位已装备的物品得分
                        int score = (itemDic != null && itemDic.ContainsKey(iPos)) ? itemDic[iPos].V_BaseScore : 0;
                        List<CEquipItem> itemList = null;
                        if (m_PackPosEquipDic.TryGetValue(iPos, out itemList))
                        {
                            int quality = this.GetPosCanEquipQuality(iTotemId, iPos);
                            for (int j = 0; j < itemList.Count; ++j) 
                            {
                                // Each position list is sorted by descending base score, so the
                                // first item not above the equipped score ends the scan for that
                                // position.
                                if (itemList[j].V_BaseScore <= score)
                                {
                                    break;
                                }
                                // A higher-scoring item still has to meet the position's minimum
                                // quality. For example, with a minimum of 3, an item of quality 2
                                // is passed over and the scan moves on to the next item.
                                if (itemList[j].V_Quality >= quality)
                                {
                                    m_FirstHasBetterEActiveTotem = iTotemId;
                                    return iTotemId;
                                }
                            }
                        }
                    }
                }
            }
            m_FirstHasBetterEActiveTotem = -1;
            return -1;
        }

        public bool IsTotemDotActive(int iTotemId = -1)
        {
            // A possible activation lights the dot at once. Otherwise, for -1 only, an affordable
            // slot expansion lights it, and then the cached better-equipment list decides.
            if (!CanActiveTotem(iTotemId))
            {
                if (iTotemId == -1 && F_CanAddExtraTotemCnt())
                {
                    return true;
                }
                //判断更优
                List<int> totemIds = GetHaveBetterEquipTotem();
                if (totemIds.Count > 0)
                {
                    // For a specific totem the dot shows only if that id is in the better list;
                    // for -1 any entry is enough.
                    if (iTotemId != -1)
                    {
                        if (totemIds.Contains(iTotemId))
                        {
                            return true;
                        }
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                return false;
            }
            return true;
        }

        public bool IsTotemStrengthDotActive()
        {
            // A closed function or an open strength panel gives false before the cache is touched,
            // so the cached value survives while the panel is shown.
            if (!FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.TotemStrength))
            {
                return false;
            }
            if (WinTotem.F_IsTotemStrengthPanelActive())
            {
                return false;
            }
            if (!m_StrengthDotNeedUpdate)
            {
                return m_StrengthDotStatus;
            }
            // Cleared before computing; every exit below stores its result in m_StrengthDotStatus.
            m_StrengthDotNeedUpdate = false;
            bool bCanStrength = false;
            List<int> enabledTotemIdS = new List<int>();
            Dictionary<int, bool>.Enumerator enumerator = m_TotemStatus.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.Value)
                {
                    enabledTotemIdS.Add(enumerator.Current.Key);//已激活标签
                    if (!bCanStrength)
                    {
                        Dictionary<int, CEquipItem> itemDic = null;
                        if (m_TotemEquipedItemList.TryGetValue(enumerator.Current.Key, out itemDic))
                        {//已装备的物品列表
                            Dictionary<int, CEquipItem>.Enumerator itemEnmerator = itemDic.GetEnumerator();
                            while (itemEnmerator.MoveNext())
                            {
                                CEquipItem citem = itemEnmerator.Current.Value;
                                CTotemEquip cGlobal = TotemMgr.GetInstance().V_Model.GetTotemEquipInfo(citem.V_ModelID);
                                // Any equipped item on an active totem whose level is below its
                                // config max proficiency makes strengthening possible; later
                                // totems are then only counted, not inspected.
                                if (cGlobal != null && cGlobal.q_max_proficiency > citem.V_StrengLv)
                                {//判断当前强化等级是否小于部位最大的掌握度
                                    bCanStrength = true;
                                    break;
                                }
                            }
                            itemEnmerator.Dispose();
                        }
                    }
                }
            }
            enumerator.Dispose();
            // Without an upgradable item or any active totem, the pack is not examined.
            if (!bCanStrength || enabledTotemIdS.Count <= 0)
            {
                m_StrengthDotStatus = false;
                return false;
            }
            //没有强化材料是不会显示红点
            for (int i = 0; i < m_TotemPack.Count; ++i)
            {
                // Equipment with V_RareStar of 0 or less counts as material, and so does any
                // non-equipment entry. For example, a pack holding only 2-star equipment gives
                // false.
                if (m_TotemPack[i].V_ItemType == EM_ItemType.Totem)
                {
                    CEquipItem citem = m_TotemPack[i] as CEquipItem;
                    if (citem.V_RareStar <= 0)
                    {
                        m_StrengthDotStatus = true;
                        return true;
                    }
                }
                else
                {//如果是材料就可以.
                    m_StrengthDotStatus = true;
                    return true;
                }
            }
            m_StrengthDotStatus = false;
            return false;
        }



        //按位置分配图腾装备物品列表
        private Dictionary<int, List<CEquipItem>> m_PackPosEquipDic = null;
        /// <summary>
        /// Empties the five position lists but keeps their keys. Nothing happens when the index was
        /// never created.
        /// </summary>
        private void ClearPackPosEquipDic()
        {
            if (m_PackPosEquipDic == null)
            {
                return;
            }
            for (int i = 0; i < 5; ++i)
            {
                if (m_PackPosEquipDic.ContainsKey(i))
                {
                    m_PackPosEquipDic[i].Clear();
                }
            }
        }
        /// <summary>
        /// Creates lists for positions 0 to 4 once; later calls leave existing contents alone.
        /// </summary>
        private void InitPackPosEquipDic()
        {
            if (m_PackPosEquipDic == null)
            {
                m_PackPosEquipDic = new Dictionary<int, List<CEquipItem>>();
                for (int i = 0; i < 5; ++i)
                {
                    m_PackPosEquipDic.Add(i, new List<CEquipItem>());
                }
            }
        }
        //更新某个对象
        private void UpdatePackPosEquipDic(CItemBase cItem, bool bIsAdd)
        {
            // Any caller may run first, so the index is created on demand.
            if (m_PackPosEquipDic == null)
            {
                InitPackPosEquipDic();
            }
            // A null item means a full rebuild from m_TotemPack. Equipment whose V_TotemPos is
            // outside 0 to 4 is left out of the index.
            if (cItem == null)
            {
                //重置
                ClearPackPosEquipDic();
                for (int i = 0; i < m_TotemPack.Count; ++i)
                {
                    if (m_TotemPack[i].V_ItemType == EM_ItemType.Totem)
                    {
                        CEquipItem cE = m_TotemPack[i] as CEquipItem;

                        int nPos = cE.V_TotemPos;
                        if (m_PackPosEquipDic.ContainsKey(nPos))
                        {
                            m_PackPosEquipDic[nPos].Add(cE);
                        }
                    }
                }
                for (int i = 0; i < 5; ++i)
                {
                    if (m_PackPosEquipDic.ContainsKey(i))
                    {
                        // Orders by descending V_BaseScore, which the early break in the
                        // better-equipment scans depends on.
                        m_PackPosEquipDic[i].Sort((CEquipItem a, CEquipItem b) =>
                        {//降序排序
                            if (a.V_BaseScore > b.V_BaseScore)
                            {
                                return -1;
                            }
                            return 1;
                        });
                    }
                }
            }
            else
            {
                // Materials never enter the position index.
                if (!(cItem is CEquipItem))
                {
                    return;
                }
                CEquipItem cE = cItem as CEquipItem;

                int nPos = cE.V_TotemPos;
                // Each insert re-sorts that position's whole list so the descending order holds.
                if (bIsAdd)
                {
                    if (m_PackPosEquipDic.ContainsKey(nPos))
                    {
                        m_PackPosEquipDic[nPos].Add(cE);
                        m_PackPosEquipDic[nPos].Sort((CEquipItem a, CEquipItem b) =>
                        {//降序排序
                            if (a.V_BaseScore > b.V_BaseScore)
                            {
                                return -1;
                            }
                            return 1;
                        });
                    }
                }
                else
                {
                    // Removal matches by reference and does nothing if the item is not listed.
                    if (m_PackPosEquipDic.ContainsKey(nPos))
                    {
                        if (m_PackPosEquipDic[nPos].Contains(cE))
                        {
                            m_PackPosEquipDic[nPos].Remove(cE);
                        }
                    }
                }
            }
        }


        //根据策划配置表的全部的图腾id 和拥有更优质装备的部位装备，根据优先级
        //优先返回可激活图腾，这里要考虑图腾槽满了，返回更优质装备的图腾，按
        //优先级返回可以提升装备图腾
        private List<int> m_CachBetterTotemIds;
        /// <summary>
        /// Returns the same list instance on every call, cleared and refilled when dirty, so a
        /// caller holding an earlier result sees it change.
        /// </summary>
        public List<int> GetHaveBetterEquipTotem()
        {
            if (m_CachBetterTotemIds != null && !m_CachBetterTotemIdsNeedUpdate)
            {
                return m_CachBetterTotemIds;
            }
            // Cleared before computing; every return below leaves its result in
            // m_CachBetterTotemIds.
            m_CachBetterTotemIdsNeedUpdate = false;
            if (m_CachBetterTotemIds != null)
            {
                m_CachBetterTotemIds.Clear();
            }
            else
            {
                m_CachBetterTotemIds = new List<int>();
            }
            // Snapshot of active ids in dictionary enumeration order, used for both scans below.
            List<int> curEnabledTotemIds = new List<int>();
            Dictionary<int, bool>.Enumerator enumerator = m_TotemStatus.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.Value)
                {
                    curEnabledTotemIds.Add(enumerator.Current.Key);
                }
            }
            enumerator.Dispose();
            //初始化数据
            InitPackPosEquipDic();
            //已激活图腾,判断是否有更优
            //没有激活的图腾
            int iMaxActiveTotemId = Int32.MaxValue;
            // Copies the config id list so removing active ids here leaves the config data
            // unchanged.
            List<int> noActiveTotems = new List<int>(this.GetAllTotemIds());
            for (int i = 0; i < curEnabledTotemIds.Count; ++i)
            {
                int iTotemId = curEnabledTotemIds[i];
                // Keeps the smallest active id in iMaxActiveTotemId, which stays Int32.MaxValue
                // when no totem is active.
                if (iTotemId < iMaxActiveTotemId)
                {
                    iMaxActiveTotemId = iTotemId;
                }
                noActiveTotems.Remove(iTotemId);
            }
            // Inactive ids are tried from the highest down.
            noActiveTotems.Sort((int a, int b) =>
            {//从大到小排序
                return -a.CompareTo(b);
            });
            //【策划需求38807可以提示已装备的装备会消耗钻石的更优图腾部位问题】
            if (IsActivedTotemCntFull())
            {
                //激活个数达到最大，则查找可以激活的
                //从未激活图腾中，找出比激活图腾大的图腾
                for (int i = 0; i < noActiveTotems.Count; ++i)
                {
                    // With all slots used, only an inactive totem with an id above that smallest
                    // active id is considered, and the first fillable one is returned alone. For
                    // example, with active {2, 4} and inactive {5, 3, 1}, 5 is checked first, then
                    // 3.
                    int iNoActiveTotemId = noActiveTotems[i];
                    if (iNoActiveTotemId > iMaxActiveTotemId)
                    {
                        if (CanAllPosEquipFull(iNoActiveTotemId, ref m_PackPosEquipDic))
                        {
                            m_CachBetterTotemIds.Add(iNoActiveTotemId);
                            return m_CachBetterTotemIds;
                        }
                    }
                }
                //如果没有可以激活的，返回已激活的，且提示图腾中存在更优质图腾
                for (int i = 0; i < curEnabledTotemIds.Count; ++i)
                {
                    // With no such totem, every active totem that has a better pack item is
                    // listed.
                    int iEnabledTotemId = curEnabledTotemIds[i];
                    if (HasPosHasBetterEquip(iEnabledTotemId, ref m_PackPosEquipDic))
                    {
                        m_CachBetterTotemIds.Add(iEnabledTotemId);
                    }
                }
                return m_CachBetterTotemIds;
            }
            else
            {
                //激活个数未达到最大,有优先激活的
                //如果“可以激活图腾数量”>“已经激活的图腾数量”
                //就优先从未激活的中查找并返回
                //获取可激活图腾与已激活图腾的差，可激活图腾只返回可激活的个数里
                for (int iDist = F_GetCurrCanActiveTotemCnt() - F_GetCurrHadActivedTotemCnt(), i = 0; i < noActiveTotems.Count && iDist > 0; ++i)
                {
                    int iNoActiveTotemId = noActiveTotems[i];
                    if (CanAllPosEquipFull(iNoActiveTotemId, ref m_PackPosEquipDic))
                    {
                        m_CachBetterTotemIds.Add(iNoActiveTotemId);
                        --iDist;
                    }
                }
                //没有激活的, 从已激活的对比
                if (m_CachBetterTotemIds.Count <= 0)
                {
                    // Active totems are compared only when no inactive totem qualified.
                    for (int i = 0; i < curEnabledTotemIds.Count; ++i)
                    {
                        int iEnabledTotemId = curEnabledTotemIds[i];
                        if (HasPosHasBetterEquip(iEnabledTotemId, ref m_PackPosEquipDic))
                        {
                            m_CachBetterTotemIds.Add(iEnabledTotemId);
                        }
                    }
                }
            }
            return m_CachBetterTotemIds;
        }
        //图腾是否每个部位都有可以穿戴的装备
        //条件有可以穿可以穿的装备（这个是一定的）,穿上之后会有提升
        private bool CanAllPosEquipFull(int iTotemId, ref Dictionary<int, List<CEquipItem>> posEquipDic)
        {
            // A totem with no equipped entry is treated as having all five positions empty.
            Dictionary<int, CEquipItem> itemDic = null;
            if (m_TotemEquipedItemList.ContainsKey(iTotemId))
            {
                itemDic = m_TotemEquipedItemList[iTotemId];
            }
            //已满，不可以提升
            if (itemDic != null && itemDic.Count >= 5)
            {
                // A fully equipped totem gains nothing from pack items here.
                return false;
            }
            int iCnt = 0;//背包中符合的
            // For example, with 2 equipped items, 3 empty positions must each find a pack item
            // meeting the position's minimum quality. Scores are not compared in this check.
            int iLeftPosCnt = 5 - ((itemDic != null) ? itemDic.Count : 0);
            for (int i = 0; i < 5; ++i)
            {
                if (itemDic == null || !itemDic.ContainsKey(i))
                {
                    List<CEquipItem> itemList = null;
                    bool bIsFind = true;
                    if (posEquipDic.TryGetValue(i, out itemList))
                    {
                        int tmpQuality = this.GetPosCanEquipQuality(iTotemId, i);
                        for (int j = 0; j < itemList.Count; ++j)
                        {
                            if (itemList[j].V_Quality >= tmpQuality)
                            {
                                iCnt++;
                                bIsFind = false;
                                break;
                            }
                        }
                    }
                    // bIsFind stays true when an empty position has no suitable item. The loop
                    // then stops, so iCnt stays below iLeftPosCnt.
                    if (bIsFind)
                    {
                        break;
                    }
                }
            }
            //所有的空位都有能装备的装备
            if (iCnt >= iLeftPosCnt)
            {
                return true;
            }
            return false;
        }

        //部位是否已激活的图腾是否比背包中的物品更差
        //更差：判断背包物品中品质更好的是否大于已装备的装备（值（图腾加装备）），如果不大于就是更优
        private bool HasPosHasBetterEquip(int iTotemId, ref Dictionary<int, List<CEquipItem>> posEquipDic)
        {
            // Same position scan as in F_GetFirstHasBetterEActiveTotem, without caching. For
            // example, with an equipped score of 500, a minimum quality of 3 and a pack list [620
            // q1, 580 q3, 400], 620 fails on quality and 580 returns true.
            Dictionary<int, CEquipItem> itemDic = null;
            if (m_TotemEquipedItemList.ContainsKey(iTotemId))
            {
                itemDic = m_TotemEquipedItemList[iTotemId];
            }
            bool bFind = false;//每个部位只要有一个就可以返回
            for (int i = 0; i < 5 && !bFind; ++i)
            {
                //获取当前部位已装备的物品得分
                int score = (itemDic != null && itemDic.ContainsKey(i)) ? itemDic[i].V_BaseScore : 0;
                List<CEquipItem> itemList = null;
                if (posEquipDic.TryGetValue(i, out itemList))
                {
                    int quality = this.GetPosCanEquipQuality(iTotemId, i);
                    for (int j = 0; j < itemList.Count; ++j)
                    {
                        if (itemList[j].V_BaseScore <= score)
                        {
                            break;
                        }
                        if (itemList[j].V_Quality >= quality)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }


        //获取图腾容量可用量
        public int F_GetTotemSpace()
        {
            // Capacity minus pack size. The pack list is created with the model, so the 0 fallback
            // is reached only if it were null.
            if (m_TotemPack != null)
            {
                return this.V_MaxPackNum - m_TotemPack.Count;
            }
            return 0;
        }

        //判断位置可否放图腾装备
        public bool CanWearEquip(int iPos)
        {
            // With free pack space, wearing is allowed. With a full pack, it is refused when the
            // selected totem already has an item in that position, and allowed when the position
            // is empty.
            if (F_GetTotemSpace() > 0)
            {
                return true;
            }
            CEquipItem cItem = GetEquipItem(this.V_TotemID, iPos);
            if (cItem != null)
            {//在已装备的位置替换
                return false;
            }
            return true;
        }

        //查看激活个数
        public int F_GetCurrHadActivedTotemCnt()
        {
            // Counts only entries set to true; stored inactive totems do not count.
            int nCnt = 0;
            Dictionary<int, bool>.Enumerator enumerator = m_TotemStatus.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.Value)
                {
                    ++nCnt;
                }
            }
            enumerator.Dispose();
            return nCnt;
        }

        //根据玩家等级获取现有可激活图腾数量
        public int F_GetCurrCanActiveTotemCnt()
        {
            // Global config 831 is parsed as "level_count" pairs by CommonParseFun; a missing
            // config row would throw on q_string_value.
            CGlobal cGlobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(831);
            Dictionary<int, int> dic = CommonParseFun(cGlobal.q_string_value);
            long lPlayerLv = m_User.F_GetProperty(EM_Property.LEVEL);
            Dictionary<int, int>.Enumerator enumerator = dic.GetEnumerator();
            int bestLevel = 0;
            while (enumerator.MoveNext())
            {
                int t = enumerator.Current.Key;
                // Picks the highest table level not above the player level. Example: with table
                // "1_1;30_2;60_3" and level 45, this selects 30 and returns 2 plus
                // m_ExtraAddTotemCnt. bestLevel starts at 0, so when no level qualifies only a key of 0
                // can match; otherwise only the extra count is returned.
                if (t <= lPlayerLv && t > bestLevel)
                {
                    bestLevel = t;
                }
            }
            enumerator.Dispose();
            //满足等级的且最大的那个等级
            if (dic.ContainsKey(bestLevel))
            {
                return dic[bestLevel] + m_ExtraAddTotemCnt;
            }
            return m_ExtraAddTotemCnt;
        }
        //返回下一个可激活图腾数量，iLv为下一个等级，iCnt返回的图腾个数
        public void F_GetNextCanActiveTotemInfn(out int iLv, out int iCnt)
        {
            // Finds the smallest table level strictly above the player's level. For example, with
            // "1_1;30_2;60_3" and level 45, iLv is 60 and iCnt is 3. The count comes straight from
            // the table and does not include m_ExtraAddTotemCnt.
            CGlobal cGlobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(831);
            Dictionary<int, int> dic = CommonParseFun(cGlobal.q_string_value);
            long lPlayerLv = m_User.F_GetProperty(EM_Property.LEVEL);
            Dictionary<int, int>.Enumerator enumerator = dic.GetEnumerator();
            int nextLevel = int.MaxValue;
            while (enumerator.MoveNext())
            {
                int t = enumerator.Current.Key;
                if (t > lPlayerLv && t < nextLevel)
                {
                    nextLevel = t;
                }
            }
            enumerator.Dispose();
            //满足大于玩家等级，最小的那个
            if (dic.ContainsKey(nextLevel))
            {
                iLv = nextLevel;
                iCnt = dic[nextLevel];
            }
            else
            {
                // -1 for both outputs means the player is at or above every table level.
                iLv = -1;
                iCnt = -1;
            }
        }
        /// <summary>
        /// Returns the internal dictionary itself, not a copy.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, bool> GetTotemStatusDic()
        {
            return m_TotemStatus;
        }
        #endregion
        #region 操作相关
        //向服务器请求激活或解放技能
        public void F_ActiveTotem(byte status)
        {
            // Only sends the request for the selected totem; no local state changes here.
            TotemMgr.GetInstance().V_NetLogic.F_ReqTotemAction(this.m_TotemId, status);
        }
        //请求向服务器卸下装备
        public void F_UnloadTotemEquip(long lID)
        {
            // An id that is not equipped anywhere sends nothing. Otherwise the request carries the
            // selected totem id and the position where the item was found.
            int iTotemId = 0;
            int iPos = 0;
            bool bRst = F_GetEquipedInfo(lID, ref iTotemId, ref iPos);
            if (!bRst)
            {
                return;
            }
            TotemMgr.GetInstance().V_NetLogic.F_ReqTotemUnload(this.m_TotemId, (byte)iPos);
        }
        //请求向服务器一件卸下装备
        public void F_OneKeyUnloadTotemEquip()
        {
            // Sends one unload request per position 0 to 4 for the selected totem, whether or not
            // a position is occupied.
            for (int i = 0; i < 5; ++i)
            {
                TotemMgr.GetInstance().V_NetLogic.F_ReqTotemUnload(this.m_TotemId, (byte)i);
            }
        }
        //向服务器请求穿戴装备
        public void F_WearTotemEquip(MU.Property.CEquipItem cItem)
        {
            // Sends the selected totem id and the item's instance id; no local state changes here.
            TotemMgr.GetInstance().V_NetLogic.F_ReqTotemWear(this.m_TotemId, cItem.V_ID);
        }
        //向服务器请求强化操作
        public void F_StrengthEquip(long lId, List<long> m_SelectedEquipList, bool bDouble)
        {
            // The request carries the totem and position where the item was found, so it is not
            // limited to the selected totem. An item that is not equipped sends nothing.
            int iTotemId = 0;
            int iPos = 0;
            bool bRst = F_GetEquipedInfo(lId, ref iTotemId, ref iPos);
            if (!bRst)
            {
                return;
            }
            TotemMgr.GetInstance().V_NetLogic.F_ReqTotemStrengthen(iTotemId, (byte)iPos, m_SelectedEquipList, bDouble);
        }
        #endregion
        #region 配置表数据访问
        /// <summary>
        /// Returns 0 when the id has no config, the same value as the first position.
        /// </summary>
        public int GetPosById(int iId)
        {
            CTotemEquip data = GetTotemEquipInfo(iId);
            if (data != null)
            {
                return data.q_kind;
            }
            return 0;
        }
        public CTotemStrength GetTotemStrengthInfo(int iPos, int iLv)
        {
            // Strength rows are keyed by "position_level". For example, position 2 at level 7
            // looks up "2_7".
            return DBMgr.GetInstance().V_TotemConfigDB.GetTotemStrengthInfo(iPos + "_" + iLv);
        }
        public CTotem GetTotemInfo(int iID)
        {
            return DBMgr.GetInstance().V_TotemConfigDB.GetTotemInfo(iID);
        }
        public CTotemEquip GetTotemEquipInfo(int iID)
        {
            return DBMgr.GetInstance().V_TotemConfigDB.GetTotemEquipInfo(iID);
        }
        public CTotemSkill GetTotemSkillInfo(int iID)
        {
            return DBMgr.GetInstance().V_TotemConfigDB.GetTotemSkillInfo(iID);
        }
        //获取双倍强化消耗钻石数
        public int GetDoubleKnackDiamond(int iId)
        {
            // Returns 0 when the equipment has no config row.
            CTotemEquip data = GetTotemEquipInfo(iId);
            if (data != null)
            {
                return data.q_double_strength_price;
            }
            return 0;
        }
        public CTotemStrength GetTotemStrengthInfo(CEquipItem cItem)
        {
            // The position comes from the equipment config q_kind rather than the item's
            // V_TotemPos.
            int iLv = cItem.V_StrengLv;
            CTotemEquip data = GetTotemEquipInfo(cItem.V_ModelID);
            if (data != null)
            {
                int nPos = data.q_kind;
                return GetTotemStrengthInfo(nPos, iLv);
            }
            return null;
        }
        public string GetStrengthAttrsText(CEquipItem cItem, int iCurLv, int iNextLvCnt = 1)
        {
            if (cItem == null)
            {
                return string.Empty;
            }
            // Compares the rows for iCurLv and iCurLv + iNextLvCnt. A missing next row parses as
            // an empty dictionary, while a missing current row gives an empty string.
            int iPos = cItem.V_TotemPos;
            int iLv = iCurLv;
            CTotemStrength cTotemStrength = this.GetTotemStrengthInfo(iPos, iLv);
            CTotemStrength cTotemStrengthNext = this.GetTotemStrengthInfo(iPos, iLv + iNextLvCnt);
            if (cTotemStrength != null)
            {
                Dictionary<int, int> attrCur = CommonParseFun(cTotemStrength.q_attributes);
                Dictionary<int, int> attrNext = CommonParseFun((cTotemStrengthNext == null) ? null : cTotemStrengthNext.q_attributes);
                return UtilItem.F_GetTotemStrengthPreviewAttr(attrCur, attrNext, "[00ff00]{0}[-]", true);
            }
            return string.Empty;
        }
        public string F_GetBaseAttrsText(CEquipItem cItem)
        {
            if (cItem == null)
            {
                return string.Empty;
            }
            // The base attributes come from the equipment config and the strength attributes from
            // the item's current level. Either row missing gives an empty string.
            CTotemEquip cTotemEquip = TotemMgr.GetInstance().V_Model.GetTotemEquipInfo(cItem.V_Cfg.q_id);
            if (cTotemEquip == null)
            {
                return string.Empty;
            }
            int iPos = cItem.V_TotemPos;
            int iLv = cItem.V_StrengLv;
            CTotemStrength cTotemStrength = this.GetTotemStrengthInfo(iPos, iLv);
            if (cTotemStrength == null)
            {
                return string.Empty;
            }
            Dictionary<int, int> attrBase = CommonParseFun(cTotemEquip.q_attributes);
            Dictionary<int, int> attrCur = CommonParseFun(cTotemStrength.q_attributes);
            return UtilItem.F_GetTotemStrengthPreviewAttr(attrBase, attrCur, Localization.Get("design_totem_equipstrenth_tip4"), false);
        }
        //根据装备id获取装备属性
        private Dictionary<int, int> GetEquipAttrs(int iId)
        {
            // An id without config gives an empty dictionary.
            CTotemEquip data = DBMgr.GetInstance().V_TotemConfigDB.GetTotemEquipInfo(iId);
            Dictionary<int, int> dic = new Dictionary<int, int>();
            if (data != null)
            {
                string sStr = data.q_attributes;
                dic = CommonParseFun(sStr);
            }
            return dic;
        }
        public List<string> GetTotemAttrs()//得到所用的属性
        {
            List<string> sAttrList = new List<string>();
            // The selected totem's config attributes decide which keys are shown. Equipment and
            // strength bonuses for keys not in that list are summed but never displayed.
            CTotem data = DBMgr.GetInstance().V_TotemConfigDB.GetTotemInfo(m_TotemId);
            Dictionary<int, int> attrDic = new Dictionary<int, int>();
            Dictionary<int, int> otherAttrDic = new Dictionary<int, int>();
            if (data != null)
            {
                string sStr = data.q_attributes;
                attrDic = CommonParseFun(sStr);
            }
            Dictionary<int, CEquipItem> itemDic = null;
            if (m_TotemEquipedItemList.TryGetValue(m_TotemId, out itemDic))
            {
                //获取当前穿在身上的图腾属性
                Dictionary<int, CEquipItem>.Enumerator enumerator = itemDic.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    int itemId = enumerator.Current.Value.V_ModelID;
                    CTotemEquip eData = TotemMgr.GetInstance().V_Model.GetTotemEquipInfo(itemId);
                    int iPos = enumerator.Current.Value.V_TotemPos;
                    int iLv = enumerator.Current.Value.V_StrengLv;
                    CTotemStrength sData = this.GetTotemStrengthInfo(iPos, iLv);
                    // An equipped item contributes only when both its equipment row and its
                    // strength row exist. For example, a base of {5:100} and items adding 20 and
                    // 10 to key 5 produce F_GetTotemShowAttr(5, 100, 30).
                    if (eData != null && sData != null)
                    {
                        Dictionary<int, int> eDic = CommonParseFun(eData.q_attributes);
                        Dictionary<int, int> sDic = CommonParseFun(sData.q_attributes);
                        //累加装备+强化所加属性到图腾
                        foreach (KeyValuePair<int, int> kv in eDic)
                        {
                            int k = kv.Key;
                            if (otherAttrDic.ContainsKey(k))
                            {
                                otherAttrDic[k] += kv.Value;
                            }
                            else
                            {
                                otherAttrDic.Add(kv.Key, kv.Value);
                            }
                        }
                        foreach (KeyValuePair<int, int> kv in sDic)
                        {
                            int k = kv.Key;
                            if (otherAttrDic.ContainsKey(k))
                            {
                                otherAttrDic[k] += kv.Value;
                            }
                            else
                            {
                                otherAttrDic.Add(kv.Key, kv.Value);
                            }
                        }
                    }
                }
                enumerator.Dispose();
            }
            Dictionary<int, int>.Enumerator detaAttrEnumerator = attrDic.GetEnumerator();
            while (detaAttrEnumerator.MoveNext())
            {
                int key = detaAttrEnumerator.Current.Key;
                int nAdd = 0;
                otherAttrDic.TryGetValue(key, out nAdd);
                string sAttr = UtilItem.F_GetTotemShowAttr(key, detaAttrEnumerator.Current.Value, nAdd);
                sAttrList.Add(sAttr);
            }
            detaAttrEnumerator.Dispose();
            return sAttrList;
        }
        public List<int> GetSkillIds()
        {
            CTotem data = DBMgr.GetInstance().V_TotemConfigDB.GetTotemInfo(m_TotemId);
            List<int> totemIds = new List<int>();
            if (data != null)
            {
                // q_skill must be ';'-separated integers; an empty segment would make int.Parse
                // throw.
                string sIds = data.q_skill;
                string[] ss = sIds.Split(';');
                for (int i = 0; i < ss.Length; ++i)
                {
                    int id = int.Parse(ss[i]);
                    totemIds.Add(id);
                }
            }
            return totemIds;
        }
        public string GetQualityStr(int iQuality)
        {
            string sName = string.Empty;
            // Config 834 holds "quality_name" pairs; the first matching quality wins, and an empty
            // string is returned when none matches.
            CGlobal cData = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(834);
            string[] ss = cData.q_string_value.Split(';');
            for (int i = 0; i < ss.Length; ++i)
            {
                string[] temp = ss[i].Split('_');
                int key = int.Parse(temp[0]);
                if (key == iQuality)
                {
                    sName = temp[1];
                    break;
                }
            }
            return sName;
        }
        public List<int> GetAllTotemIds()
        {
            // GetHaveBetterEquipTotem copies this list before removing entries from it.
            return DBMgr.GetInstance().V_TotemConfigDB.GetAllTotemIds();
        }
        public CItemBase GetEquipFromPack(long lID)
        {
            // Returns the first pack entry with that instance id, or null.
            CItemBase cItem = null;
            for (int i = 0; i < m_TotemPack.Count; ++i)
            {
                if (m_TotemPack[i].V_ID == lID)
                {
                    cItem = m_TotemPack[i];
                    break;
                }
            }
            return cItem;
        }
        public List<CItemBase> F_GetTotemPack()
        {
            // Returns the internal pack list itself, not a copy.
            return m_TotemPack;
        }
        //获取额外加图腾个数的材料列表
        public bool F_GetExtraAddTotemCntItemInfo(ref int iAddCnt, Dictionary<int, int> itemList)
        {
            // Tiers are ';'-separated, each written as "count_itemId|num_itemId|num". The first
            // tier whose count exceeds m_ExtraAddTotemCnt is used, so tiers must be listed in
            // ascending order.
            CGlobal cData = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(977);//“激活图腾数量扩充道具需求”
            long lPlayerLv = m_User.F_GetProperty(EM_Property.LEVEL);//玩家等级
            if (cData != null)
            {
                string sStr = cData.q_string_value;
                string[] temp = sStr.Split(';');
                for (int i = 0; i < temp.Length; ++i)
                {
                    string[] temp1 = temp[i].Split('_');
                    if (temp1.Length > 0)
                    {
                        int key = int.Parse(temp1[0]);
                        if (key > m_ExtraAddTotemCnt)
                        {
                            // For example, "1_500|2;2_500|3_600|1" with one slot already bought
                            // selects the second tier: iAddCnt 1 and itemList {500:3, 600:1}.
                            iAddCnt = key - m_ExtraAddTotemCnt;
                            for (int j = 1; itemList != null && j < temp1.Length; ++j)
                            {
                                string[] txtKv = temp1[j].Split('|');
                                if (txtKv.Length == 2)
                                {
                                    int nKey = int.Parse(txtKv[0]);//需要的材料ID
                                    int nVal = int.Parse(txtKv[1]);//需要的材料个数
                                    //同id的道具合并计数
                                    if (itemList.ContainsKey(nKey))
                                    {
                                        // Requirements are added into the caller's dictionary, so
                                        // a repeated id, or entries the caller already had,
                                        // accumulate.
                                        itemList[nKey] += nVal;
                                    }
                                    else
                                    {
                                        itemList.Add(nKey, nVal);
                                    }
                                }
                            }
                            return true;
                        }
                    }
                }
            }
            // False when the config is missing or no tier lies above the current purchased count.
            return false;
        }
        #endregion
        #region 数据释放
        public void F_Release()
        {
            //重置属性值
            m_TotemStatus.Clear();
            
            // Inner dictionaries are emptied before the outer one, so anyone still holding one
            // sees it empty.
            Dictionary<int, Dictionary<int, CEquipItem>>.Enumerator enumerator = m_TotemEquipedItemList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                //释放分配的数据
                enumerator.Current.Value.Clear();
            }
            enumerator.Dispose();
            m_TotemEquipedItemList.Clear();
            m_TotemPack.Clear();
            m_WantOpenStrengthItemId = -1;

            if (m_CachBetterTotemIds != null)
            {
                m_CachBetterTotemIds.Clear();
            }
            // Dropping the list makes the next GetHaveBetterEquipTotem allocate a fresh one
            // instead of reusing an instance held by earlier callers.
            m_CachBetterTotemIds = null;
            m_CachBetterTotemIdsNeedUpdate = true;

            m_DoubleStrengthKnack = false;
            m_StrengthDotNeedUpdate = true;
            m_StrengthDotStatus = false;
            
            m_FirstHasBetterEActiveTotemNeedU = true;
            m_FirstHasBetterEActiveTotem = -1;

            m_WantOpenTotemId = -1;

            m_OpenAddExtraCntWin = false;
            // Clearing, then nulling, makes the next use recreate the position index from scratch;
            // m_GoodAttrList is deliberately kept.
            ClearPackPosEquipDic();
            m_PackPosEquipDic = null;
            m_TotemId = -1;
            m_ExtraAddTotemCnt = 0;
        }
        #endregion
    }
}

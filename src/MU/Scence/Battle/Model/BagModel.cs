using System.Collections.Generic;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;

namespace MU.Scence.Battle.Model
{
    /// <summary>
    /// The player's bag: items by grid cell (gridId), the number of opened cells, and the state the
    /// equip-making pages read from it (refine parts, forge/zhuling parts, huling, second-level lock,
    /// attribute-drug use counts). BagpackNetLogic and EquipMakNetLogic fill it from the server;
    /// views bind to its EM_BagEventType events.
    /// </summary>
    public class BagModel : Core.MVC.Model
    {
        /// <summary>
        /// 背包物品 key为格子id
        /// </summary>
        private Dictionary<int, CItemBase> m_PackItems = new Dictionary<int, CItemBase>();

        /// <summary>
        /// 已开启的格子数
        /// </summary>
        private int m_CellNum;

        private Dictionary<int, PartRefineInfo> m_RefineParts = new Dictionary<int, PartRefineInfo>();
        private int m_RefineUsedFreeNum;
        private int m_MaxRefineFreeNum;
        private int m_RareQuality;

        private Dictionary<int, ZhuLingTypeInfo> m_ForgeParts = new Dictionary<int, ZhuLingTypeInfo>();
        private long m_ForgeMoney;
        private int m_ForgeMaxMissionId;
        private List<int> m_ForgeRedDot = new List<int>();

        private EquipHuLingInfo m_HuLingInfo = new EquipHuLingInfo();

        private Dictionary<int, int> m_AttrItemUseInfo = new Dictionary<int, int>();

        /// <summary>
        /// 装备进阶已提示过的警告
        /// </summary>
        public List<int> V_EquPurifyWarningList = new List<int>();

        /// <summary>
        /// 是否开启二级密码
        /// </summary>
        public bool V_LockState;
        /// <summary>
        /// 二级密码问题
        /// </summary>
        public int V_LockQuestion;

        #region 背包物品
        /// <summary>
        /// The whole bag replaced by the server's list (104101).
        /// </summary>
        public void F_InitAllPackInfo(int cellNum, Dictionary<int, CItemBase> pItems)
        {
            m_CellNum = cellNum;
            m_PackItems = pItems;
            Refresh(EM_BagEventType.BagItemInfos);
            F_RefreshFullTip();
        }

        public void F_AddItem(int gridId, CItemBase item)
        {
            m_PackItems[gridId] = item;
            Refresh(EM_BagEventType.AddBagItem, gridId);
            Refresh(EM_BagEventType.AddBagItem2, gridId, item);
            F_RefreshFullTip();
        }

        /// <summary>
        /// An item that changed (count, attributes) or moved to another cell. The old cell is emptied
        /// when the id now lives in a different one.
        /// </summary>
        public void F_ChangeItem(int gridId, CItemBase item)
        {
            int oldGrid = F_GetGridById(item.V_ID);
            if (oldGrid != -1 && oldGrid != gridId)
            {
                m_PackItems.Remove(oldGrid);
            }
            m_PackItems[gridId] = item;
            Refresh(EM_BagEventType.ChangeBagItem, gridId);
            Refresh(EM_BagEventType.ChangeBagItem2, gridId, item);
        }

        /// <summary>
        /// Removes by item id; views get the emptied cell, or -1 when the id was not in the bag.
        /// </summary>
        public void F_RemoveItem(long id)
        {
            int grid = F_GetGridById(id);
            CItemBase item = null;
            if (grid != -1)
            {
                item = m_PackItems[grid];
                m_PackItems.Remove(grid);
            }
            Refresh(EM_BagEventType.RemoveBagItem, grid);
            Refresh(EM_BagEventType.RemoveBagItem2, grid, item);
            F_RefreshFullTip();
        }

        public void F_OpenCellResult(int cellNum)
        {
            m_CellNum = cellNum;
            Refresh(EM_BagEventType.OpenCellResult, cellNum);
            F_RefreshFullTip();
        }

        /// <summary>
        /// The bag button's tip (EM_FunctionType.Btn_Bag): three or fewer free cells. BagFullDot binds it, so
        /// a bag that fills or empties shows or hides its "full" mark.
        /// </summary>
        private void F_RefreshFullTip()
        {
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Btn_Bag, F_GetPackSpace() <= 3);
        }

        public int F_GetGridById(long id)
        {
            foreach (KeyValuePair<int, CItemBase> kv in m_PackItems)
            {
                if (kv.Value.V_ID == id)
                {
                    return kv.Key;
                }
            }
            return -1;
        }

        public Dictionary<int, CItemBase> F_GetAllPackInfo()
        {
            return m_PackItems;
        }

        public int F_GetCellNum()
        {
            return m_CellNum;
        }

        /// <summary>
        /// Free cells: opened cells minus occupied ones, never below 0.
        /// </summary>
        public int F_GetPackSpace()
        {
            int space = m_CellNum - m_PackItems.Count;
            return space < 0 ? 0 : space;
        }

        /// <summary>
        /// 按格子取物品
        /// </summary>
        public CItemBase F_GetPackItem(int gridId)
        {
            CItemBase item;
            m_PackItems.TryGetValue(gridId, out item);
            return item;
        }

        /// <summary>
        /// 按物品唯一id取物品
        /// </summary>
        public CItemBase F_GetPackItem(long id)
        {
            foreach (CItemBase item in m_PackItems.Values)
            {
                if (item.V_ID == id)
                {
                    return item;
                }
            }
            return null;
        }

        public CItemBase F_GetPackItemByModelId(int modelId)
        {
            foreach (CItemBase item in m_PackItems.Values)
            {
                if (item.V_ModelID == modelId)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Sum of the stack counts of every bag item of that model.
        /// </summary>
        public int F_GetItemCount(int modelId)
        {
            long count = 0;
            foreach (CItemBase item in m_PackItems.Values)
            {
                if (item.V_ModelID == modelId)
                {
                    count += item.V_Num;
                }
            }
            return (int)count;
        }

        /// <summary>
        /// Owned count checked against the item's bag limit (q_item_limit); the owned count is
        /// what the tip and diamond pages show next to the limit.
        /// </summary>
        public int F_GetBagLimitById(int modelId)
        {
            return F_GetItemCount(modelId);
        }

        /// <summary>
        /// Items of the model the player may still use: all of them, or, for items whose attribute
        /// use is capped (CAttribute q_count), the rest of the cap.
        /// </summary>
        public int F_GetItemCanUseCount(CItem config)
        {
            if (config == null)
            {
                return 0;
            }
            int count = F_GetItemCount(config.q_id);
            CAttribute attr = DBMgr.GetInstance().V_BattleExpConfigDB.F_GetAttrInfo(config.q_id);
            if (attr != null && attr.q_count > 0)
            {
                int left = attr.q_count - F_GetAttrItemUseInfo(config.q_id);
                if (left < count)
                {
                    count = left < 0 ? 0 : left;
                }
            }
            return count;
        }

        public List<CItemBase> F_GetItemsByModelID(int modelId)
        {
            List<CItemBase> list = new List<CItemBase>();
            foreach (CItemBase item in m_PackItems.Values)
            {
                if (item.V_ModelID == modelId)
                {
                    list.Add(item);
                }
            }
            return list;
        }

        public List<long> F_GetItemIdsByModelID(int modelId)
        {
            List<long> list = new List<long>();
            foreach (CItemBase item in m_PackItems.Values)
            {
                if (item.V_ModelID == modelId)
                {
                    list.Add(item.V_ID);
                }
            }
            return list;
        }

        /// <summary>
        /// Id of the first bag item of the model, 0 when there is none.
        /// </summary>
        public long F_GetItemByModelID(int modelId)
        {
            CItemBase item = F_GetPackItemByModelId(modelId);
            return item == null ? 0 : item.V_ID;
        }

        /// <summary>
        /// Id of the first bag item whose config type (q_type) is the given one, 0 when none.
        /// </summary>
        public long F_GetItemIDByType(int type)
        {
            foreach (CItemBase item in m_PackItems.Values)
            {
                if (item.V_Cfg.q_type == type)
                {
                    return item.V_ID;
                }
            }
            return 0;
        }

        public List<CItemBase> F_GetAllPackItemByType(int type)
        {
            List<CItemBase> list = new List<CItemBase>();
            foreach (CItemBase item in m_PackItems.Values)
            {
                if (item.V_Cfg.q_type == type)
                {
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// The bag's items in cell order (cells 1..opened count), as objects for the generic item
        /// lists (chat bag, guild donate, refine).
        /// </summary>
        public List<object> F_GetAllPackItemAssginType()
        {
            List<int> grids = new List<int>(m_PackItems.Keys);
            grids.Sort();
            List<object> list = new List<object>();
            for (int i = 0; i < grids.Count; i++)
            {
                list.Add(m_PackItems[grids[i]]);
            }
            return list;
        }

        /// <summary>
        /// 背包中的装备 key为物品id
        /// </summary>
        public Dictionary<long, CEquipItem> F_GetPackEquipItems()
        {
            Dictionary<long, CEquipItem> dic = new Dictionary<long, CEquipItem>();
            foreach (CItemBase item in m_PackItems.Values)
            {
                CEquipItem equip = item as CEquipItem;
                if (equip != null)
                {
                    dic[equip.V_ID] = equip;
                }
            }
            return dic;
        }

        /// <summary>
        /// Gold (EM_Property.GOLD of the player) covers the cost.
        /// </summary>
        public bool F_ChechGoldEnough(long cost)
        {
            return BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD) >= cost;
        }

        /// <summary>
        /// Lights (or unlights) the bag items whose model is in the list, e.g. the equipment a task
        /// asks the player to wear.
        /// </summary>
        public void F_ActiveEquip(bool active, List<int> modelIds)
        {
            if (modelIds == null)
            {
                return;
            }
            foreach (CItemBase item in m_PackItems.Values)
            {
                if (modelIds.Contains(item.V_ModelID))
                {
                    item.V_ShouldLight = active;
                }
            }
            Refresh(EM_BagEventType.BagItemInfos);
        }
        #endregion

        #region 套装 / 兑换 / 称号
        /// <summary>
        /// The bag's equipment of the part (q_kind), for the soul equip page and its slots (worn
        /// equipment is not listed); once the page's pieces name a job, only pieces of that job
        /// (q_job_limit) and of the page's stage (q_equip_steplv, -1 any) fit. Returns the list when
        /// something fits, otherwise -1 (no bag equipment of the part) or -2 (bag equipment of the
        /// part, but none of that job and stage).
        /// </summary>
        public object F_GetSuitConditionEquip(int kind, EM_JobSystemType type = EM_JobSystemType.None, int stepLv = -1)
        {
            List<CEquipItem> all = new List<CEquipItem>();
            foreach (CEquipItem equip in F_GetPackEquipItems().Values)
            {
                if (equip.V_Cfg.q_kind == kind)
                {
                    all.Add(equip);
                }
            }
            if (all.Count == 0)
            {
                return -1;
            }
            List<CEquipItem> fit = new List<CEquipItem>();
            for (int i = 0; i < all.Count; i++)
            {
                if (type == EM_JobSystemType.None || (UtilJob.F_GetCurJobProfession(all[i].V_Cfg.q_job_limit) == type && (stepLv == -1 || all[i].V_Cfg.q_equip_steplv == stepLv)))
                {
                    fit.Add(all[i]);
                }
            }
            if (fit.Count == 0)
            {
                return -2;
            }
            return fit;
        }

        /// <summary>
        /// The bag item an exchange row takes (its q_need_item model), 0 when the bag has none.
        /// </summary>
        public int F_GetExchangeItemId(CEquipExchange data)
        {
            int needId;
            if (data == null || !int.TryParse(data.q_need_item, out needId))
            {
                return 0;
            }
            return F_GetItemCount(needId) > 0 ? needId : 0;
        }

        /// <summary>
        /// Score of the exchange result minus the best score of the worn or bag equipment of the
        /// source's part; useful when the result is better.
        /// </summary>
        public int F_GetCompareScoreDiff(int sourceId, int score, out bool usefull)
        {
            usefull = false;
            if (sourceId <= 0)
            {
                return 0;
            }
            CItem cfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(sourceId, 0);
            int best = 0;
            if (cfg != null)
            {
                Dictionary<EM_EquWearType, CEquipItem> worn = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
                if (worn != null && worn.ContainsKey((EM_EquWearType)cfg.q_kind))
                {
                    best = worn[(EM_EquWearType)cfg.q_kind].F_GetBaseScore();
                }
            }
            int diff = score - best;
            usefull = diff > 0;
            return diff;
        }

        /// <summary>
        /// An exchange row can be made when the bag holds its needed item; dif is the score gain.
        /// </summary>
        public bool F_GetCanExchangeEquip(CEquipExchange data, out int dif)
        {
            dif = 0;
            int sourceId = F_GetExchangeItemId(data);
            if (sourceId == 0)
            {
                return false;
            }
            bool usefull;
            dif = F_GetCompareScoreDiff(sourceId, data.q_score, out usefull);
            return true;
        }

        public bool F_IsCanExchangeEquip()
        {
            foreach (KeyValuePair<int, CEquipExchange> kv in DBMgr.GetInstance().V_EquipExchangeDB.M_map)
            {
                int dif;
                if (F_GetCanExchangeEquip(kv.Value, out dif) && dif > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The bag holds an item of the new-title type (EM_ItemType.NewTitle).
        /// </summary>
        public bool F_IsCanUpNewTitle()
        {
            return F_GetAllPackItemByType((int)EM_ItemType.NewTitle).Count > 0;
        }

        /// <summary>
        /// The bag holds holiday exchange items of the given type (0 = any).
        /// </summary>
        public bool F_IsCanHolidayExchange(int type)
        {
            foreach (CItemBase item in m_PackItems.Values)
            {
                if (item.V_ItemType == EM_ItemType.HolidayExchange && (type == 0 || item.V_Cfg.q_kind == type))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Worn equipment changed (106101/106102): the equipment page and the scores refresh. The
        /// event names the slot (an EM_EquWearType as int), as the refine panel reads it.
        /// </summary>
        public void F_EquipChanged(CEquipItem equip)
        {
            Refresh(EM_BagEventType.EquInfoChange, equip != null ? (int)equip.V_EquipType : 0);
            // The cells compare their equipment with what is worn now (the handlers take the cell).
            foreach (int grid in new List<int>(m_PackItems.Keys))
            {
                Refresh(EM_BagEventType.EquipScoreRefresh, grid);
            }
        }

        #region 继承
        public void F_InheritBagEquipItem(CEquipItem item)
        {
            Refresh(EM_BagEventType.InHeritItem, item);
        }

        public void F_InheritPanelBagItem(CEquipItem item)
        {
            Refresh(EM_BagEventType.InEquipHeritItem, item);
        }
        #endregion

        #region 洗练
        /// <summary>
        /// Refine state from the server (600292): the used free attempts, and the opened parts as
        /// "part_state" pairs separated by ';' (an empty string keeps the known parts).
        /// </summary>
        public void F_RefreshRefinePart(int type, int usedFreeNum, string refineOpen)
        {
            m_RefineUsedFreeNum = usedFreeNum;
            if (!string.IsNullOrEmpty(refineOpen))
            {
                string[] parts = refineOpen.Split(';');
                for (int i = 0; i < parts.Length; i++)
                {
                    string[] kv = parts[i].Split('_');
                    int partId;
                    if (!int.TryParse(kv[0], out partId))
                    {
                        continue;
                    }
                    PartRefineInfo info = GetRefinePartInfo(partId) ?? new PartRefineInfo(partId);
                    int state = 1;
                    if (kv.Length > 1)
                    {
                        int.TryParse(kv[1], out state);
                    }
                    info.V_State = state;
                    m_RefineParts[partId] = info;
                }
            }
            Refresh(EM_BagEventType.EquipRefineState, type);
        }

        public PartRefineInfo GetRefinePartInfo(int partId)
        {
            PartRefineInfo info;
            m_RefineParts.TryGetValue(partId, out info);
            return info;
        }

        public void F_SetMaxRefineFreeNum(int max)
        {
            m_MaxRefineFreeNum = max;
        }

        public int F_GetMaxRefineFreeNum()
        {
            return m_MaxRefineFreeNum;
        }

        public int F_GetRefineFreeNum()
        {
            int left = m_MaxRefineFreeNum - m_RefineUsedFreeNum;
            return left < 0 ? 0 : left;
        }

        /// <summary>
        /// A critical refine (600291): the quality it reached is kept for the refine item stars.
        /// </summary>
        public void F_NewRefineCrit(long equipId, int attr, int critRate)
        {
            m_RareQuality = critRate;
            Refresh(EM_BagEventType.NewRefineCrit, equipId, attr, critRate);
        }

        public int F_GetRareQuality()
        {
            return m_RareQuality;
        }
        #endregion

        #region 注灵 / 护灵
        /// <summary>
        /// Forge (zhuling) state: a full load (single == false, third argument = max mission id)
        /// replaces every part; a single-part reply (single == true, third argument = part type)
        /// updates that part.
        /// </summary>
        public void F_RefreshForgePart(EquipZhuLingInfo info, bool single, int value)
        {
            if (info == null)
            {
                return;
            }
            m_ForgeMoney = info.currentGoal;
            if (!single)
            {
                m_ForgeParts.Clear();
                m_ForgeMaxMissionId = value;
            }
            if (info.list != null)
            {
                for (int i = 0; i < info.list.Count; i++)
                {
                    m_ForgeParts[info.list[i].equipType] = info.list[i];
                }
            }
            Refresh(EM_BagEventType.EquipForgeState, single, value);
        }

        public ZhuLingTypeInfo GetForgePartInfo(int partId)
        {
            ZhuLingTypeInfo info;
            m_ForgeParts.TryGetValue(partId, out info);
            return info;
        }

        public int GetForgePartCount()
        {
            return m_ForgeParts.Count;
        }

        public long GetForgeMoneyNum()
        {
            return m_ForgeMoney;
        }

        public int GetForgeMaxMissionId()
        {
            return m_ForgeMaxMissionId;
        }

        public void F_RefreshForgeRedDotInfo(List<int> types)
        {
            m_ForgeRedDot = types ?? new List<int>();
            Refresh(EM_BagEventType.EquipForgeStateRedDot);
        }

        public List<int> GetForgePartRedDot()
        {
            return m_ForgeRedDot;
        }

        public void F_RefreshHuLing(EquipHuLingInfo info)
        {
            if (info != null)
            {
                m_HuLingInfo = info;
                m_ForgeMoney = info.currentGoal;
            }
            Refresh(EM_BagEventType.EquipHuLingState);
        }

        public EquipHuLingInfo F_GetHuLingInfo()
        {
            return m_HuLingInfo;
        }
        #endregion

        #region 属性丹 / 二级密码
        /// <summary>
        /// Use counts of attribute items (104120): ids and counts side by side.
        /// </summary>
        public void F_RefreshAttrItemUseInfo(List<int> ids, List<int> nums)
        {
            for (int i = 0; ids != null && nums != null && i < ids.Count && i < nums.Count; i++)
            {
                m_AttrItemUseInfo[ids[i]] = nums[i];
            }
            Refresh(EM_BagEventType.AttrItemUseInfos);
        }

        public int F_GetAttrItemUseInfo(int itemId)
        {
            int useCount;
            m_AttrItemUseInfo.TryGetValue(itemId, out useCount);
            return useCount;
        }

        public void F_RefreshLockState(bool enable, int question)
        {
            V_LockState = enable;
            V_LockQuestion = question;
            Refresh(EM_BagEventType.LockState, enable);
        }
        #endregion
    }
}

/*
 * Holds talisman state: the pack list, the equip slots, the dust balance and the pack capacity.
 * From these it derives sorted pack and resolve lists, strength checks and red-dot flags. Callers
 * change the pack, slots or dust through the properties, then call an F_…Update method so Refresh
 * sends the matching event. Recommended equips are cached and recomputed only after
 * F_SetRecalculateFlag or F_Release, so the flag must be set whenever the pack, the slots or the
 * user level changes.
 */
using System;
using System.Collections.Generic;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using System.Linq;

namespace MU.Scence.Battle.Model
{
    public class TalismanModel : Core.MVC.Model
    {
        private long mDust;
        private int mPackMaxCnt;
        private List<Talisman> mPack = new List<Talisman>();
        private List<TalismanHole> mSlot = new List<TalismanHole>();
        private List<long> mNewTalisman = new List<long>();
        private List<long> mOldTalisman = new List<long>();
        public int V_PreSelectStrengthSlot = -1;

        /// <summary>
        /// Capacity is read lazily from global config 7004 and cached once non-zero. While that
        /// config is missing or zero, every read looks it up again and returns 0.
        /// </summary>
        public int V_PackMaxCnt
        {
            get
            {
                if (mPackMaxCnt == 0)
                {
                    var conf = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(7004);
                    if (conf != null)
                    {
                        mPackMaxCnt = conf.q_int_value;
                    }
                }
                return mPackMaxCnt;
            }
        }

        public List<long> V_NewTalisman
        {
            get { return mNewTalisman; }
        }

        public List<long> V_OldTalisman
        {
            get { return mOldTalisman; }
        }

        /// <summary>
        /// Assigning a new list does not clear the recommended-equip cache; call
        /// F_SetRecalculateFlag afterwards.
        /// </summary>
        public List<Talisman> V_TalismanPack
        {
            get { return mPack; }
            set { mPack = value; }
        }

        public List<TalismanHole> V_TalismanSlot
        {
            get { return mSlot; }
            set { mSlot = value; }
        }

        public long V_Dust
        {
            get { return mDust; }
            set { mDust = value; }
        }

        public void F_PackUpdate()
        {
            Refresh(EM_TalismanEvent.TalismanPackUpdate);
        }

        public void F_Resolve()
        {
            Refresh(EM_TalismanEvent.TalismanReslove);
        }

        public void F_SlotUpdate(int slot = -1)
        {
            Refresh(EM_TalismanEvent.TalismanSlotUpdate, slot);
        }

        public void F_TotalScoreUpdate()
        {
            Refresh(EM_TalismanEvent.TalismanUpdateTotalScore);
        }

        /// <summary>
        /// Dust decides whether a slot can be strengthened. The tab red dot is therefore recomputed
        /// and pushed to the function-open model along with the event.
        /// </summary>
        public void F_DustUpdate()
        {
            Refresh(EM_TalismanEvent.TalismanDustUpdate);
            bool tabDotVal = F_GetTalismanTabDotVal();
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_TalismanTab, tabDotVal);
        }

        public void F_RefreshTalismanDot()
        {
            bool tabDotVal = F_GetTalismanTabDotVal();
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_TalismanTab, tabDotVal);
        }

        /// <summary>
        /// Stores the flag in the global values as the bool's text form, "True" or "False".
        /// </summary>
        public void F_RefreshUpgradeCanEquip()
        {
            bool equiped = F_ShowEquipedDot();
            DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.TalismanEquip, equiped.ToString());
        }

        public void F_RefreshUpgradeCanStrength()
        {
            bool strength = F_ShowStrengthDot();
            DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.TalismanStrength,strength.ToString());
        }

        /// <summary>
        /// An out-of-range slot yields level 0 instead of throwing.
        /// </summary>
        public int F_GetSlotStrengthLv(int slot)
        {
            if (slot >= 0 && slot < mSlot.Count)
            {
                return mSlot[slot].level;
            }
            return 0;
        }

        /// <summary>
        /// Returns null for an out-of-range slot.
        /// </summary>
        public TalismanHole F_GetOneSlotInfo(int slot)
        {
            if (slot >= 0 && slot < mSlot.Count)
            {
                return mSlot[slot];
            }
            return null;
        }

        /// <summary>
        /// Goes negative when the pack holds more than the capacity. While capacity is unresolved,
        /// the result is 0 minus the item count.
        /// </summary>
        public int F_GetPackSpace()
        {
            return V_PackMaxCnt - mPack.Count;
        }

        /// <summary>
        /// Scratch buffer shared by both list builders to hold q_type 2 items. Each builder empties
        /// it before returning.
        /// </summary>
        private BetterList<Talisman> tmpList = new BetterList<Talisman>();
        /// <summary>
        /// Config ids already held back from resolving, one item per id. The list is rebuilt on
        /// each F_GetResolveItemList call.
        /// </summary>
        private List<int> keepInPackList = new List<int>();
        /// <summary>
        /// Fills sortedList with pack items that have a config entry. The q_type 2 items go last in
        /// pack order, and the rest are sorted with recommended equips first.
        /// </summary>
        public void F_GetSortedPackItemList(BetterList<Talisman> sortedList)
        {
            sortedList.Clear();
            tmpList.Clear();
            var allItem = TalismanMgr.GetInstance().V_Model.V_TalismanPack;
            var dic = DBMgr.GetInstance().V_TalismanDB.V_TalismanDic;
            // Uses the cached recommendation list, which reflects the pack only as of the last
            // recompute.
            List<long> preTalismanList = F_ShowEffEquips();//推荐装备
            CTalisman conf = null;
            for (int i = 0; i < allItem.Count; i++)
            {
                if (!dic.ContainsKey(allItem[i].itemId))
                    continue;
                conf = dic[allItem[i].itemId];
                if (conf.q_type==2)
                {
                    tmpList.Add(allItem[i]);
                }
                else
                {
                    sortedList.Add(allItem[i]);
                }
            }
            // Recommended items sort before the others. Two non-recommended items order by quality
            // descending, then level descending, then q_id ascending. Two recommended items order
            // by quality descending, then attribute type descending, then q_id ascending. For
            // example, quality 5 level 10 comes before quality 5 level 8, which comes before
            // quality 3.
            sortedList.Sort((a, b) =>
            {
                CTalisman taliA = dic[a.itemId];
                CTalisman taliB = dic[b.itemId];
                bool aRecommend = preTalismanList.Contains(a.id);
                bool bRecommend = preTalismanList.Contains(b.id);
                if (!aRecommend && !bRecommend)
                {
                    if (taliA.q_quality != taliB.q_quality)
                        return taliB.q_quality.CompareTo(taliA.q_quality);
                    else if (taliA.q_level != taliB.q_level)
                        return taliB.q_level.CompareTo(taliA.q_level);
                    else
                        return taliA.q_id.CompareTo(taliB.q_id);
                }
                else if(aRecommend && bRecommend)
                {
                    if (taliA.q_quality != taliB.q_quality)
                        return taliB.q_quality.CompareTo(taliA.q_quality);
                    else if (taliA.q_attribute_type != taliB.q_attribute_type)
                        return taliB.q_attribute_type.CompareTo(taliA.q_attribute_type);
                    else
                        return taliA.q_id.CompareTo(taliB.q_id);
                }
                else if(aRecommend && !bRecommend)
                {
                    return -1;
                }
                else if(!aRecommend && bRecommend)
                {
                    return 1;
                }
                return 0;
            });

            for (int i = 0; i < tmpList.size; i++)
            {
                sortedList.Add(tmpList[i]);
            }
            tmpList.Clear();
        }

        /// <summary>
        /// Fills sortedList with the pack items to offer for resolving. It filters on the quality
        /// limit from the resolve setting and on slotScore, which maps a slot index to a score
        /// compared with each item's q_point.
        /// </summary>
        public void F_GetResolveItemList(BetterList<Talisman> sortedList, Dictionary<int, int> slotScore)
        {
            sortedList.Clear();
            tmpList.Clear();
            keepInPackList.Clear();
            var allItem = TalismanMgr.GetInstance().V_Model.V_TalismanPack;
            var dic = DBMgr.GetInstance().V_TalismanDB.V_TalismanDic;
            CTalisman conf = null;
            for (int i = 0; i < allItem.Count; i++)
            {
                if (!dic.ContainsKey(allItem[i].itemId))
                    continue;
                conf = dic[allItem[i].itemId];
                if (conf.q_type == 2)
                {
                    tmpList.Add(allItem[i]);
                }
                else
                {
                    int q_quality = SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_RoleSettingType.TalismanResolveSetting);
                    // Attribute type 1 maps to slot index 0.
                    int slot = conf.q_attribute_type-1;
                    // Items above the quality chosen in the resolve setting are never offered;
                    // with setting 3, a quality 4 item is skipped.
                    if (conf.q_quality> q_quality)
                    {
                        continue;
                    }
                    else if(slotScore.ContainsKey(slot)&&slotScore[slot]< conf.q_point && !keepInPackList.Contains(conf.q_id))
                    {
                        // The first item of each config id whose q_point exceeds its slot's score
                        // stays in the pack. Later copies with the same q_id, and items whose slot
                        // has no score, are offered. For example, with slotScore[0]=100 and two
                        // copies with q_point 150, the first is kept and the second is listed.
                        keepInPackList.Add(conf.q_id);
                    }
                    else
                    {
                        sortedList.Add(allItem[i]);
                    }
                }
            }
            // Orders by quality descending, then attribute type descending, then q_id ascending.
            // The q_type 2 items are appended afterwards without sorting.
            sortedList.Sort((a, b) =>
            {
                CTalisman taliA = dic[a.itemId];
                CTalisman taliB = dic[b.itemId];
                if (taliA.q_quality != taliB.q_quality)
                    return taliB.q_quality.CompareTo(taliA.q_quality);
                else if (taliA.q_attribute_type != taliB.q_attribute_type)
                    return taliB.q_attribute_type.CompareTo(taliA.q_attribute_type);
                else
                    return taliA.q_id.CompareTo(taliB.q_id);
            });

            for (int i = 0; i < tmpList.size; i++)
            {
                sortedList.Add(tmpList[i]);
            }
            tmpList.Clear();
        }

        public Dictionary<int, int> F_GetNextStrengthAttrs(int slot, int level)
        {
            var attr = new Dictionary<int, int>();
            // Strength configs are keyed "(slot+1)_level", so slot 0 at level 3 reads "1_3".
            var conf = DBMgr.GetInstance().V_TalismanDB.F_GetTalismanStrength((slot + 1) + "_" + level);
            if (conf != null)
            {
                // q_attribute holds type_value pairs separated by ';'. A pair without exactly two
                // parts is skipped, and a repeated type makes Add throw. A missing config yields
                // an empty dictionary.
                string[] attrs = conf.q_attribute.Split(';');
                for (int i = 0; i < attrs.Length; i++)
                {
                    string[] temp = attrs[i].Split('_');
                    if (temp.Length == 2)
                    {
                        var type = int.Parse(temp[0]);
                        var value = int.Parse(temp[1]);
                        attr.Add(type, value);
                    }
                }
            }
            return attr;
        }

        public bool F_IsMaxStrengthLv(int slot, int lv)
        {
            // A missing config counts as max level. Otherwise the level is max only when the
            // next-level id is empty.
            CTalismanStrength conf = DBMgr.GetInstance().V_TalismanDB.F_GetTalismanStrength((slot + 1) + "_" + lv);
            if (conf != null)
            {
                if (!string.IsNullOrEmpty(conf.q_nextlevel_id))//下级id为空则满级
                    return false;
            }
            return true;
        }

        //是否能强化
        public bool F_CanStrength(int slot)
        {
            // Only the upper bound is checked, so the slot must not be negative. Strengthening
            // requires an unlocked slot with an equipped talisman, a next level, and dust of at
            // least that level's q_streng_exp. For example, exp 200 with 150 dust returns false.
            if (slot < mSlot.Count)
            {
                if (mSlot[slot].available && mSlot[slot].talisman.id > 0)//符咒已解封且身上有装备
                {
                    var conf = DBMgr.GetInstance().V_TalismanDB.F_GetTalismanStrength(slot + 1 + "_" + mSlot[slot].level);
                    if (conf != null)
                    {
                        if (!string.IsNullOrEmpty(conf.q_nextlevel_id))
                        {
                            var exp = conf.q_streng_exp;
                            var dust = mDust;
                            if (exp <= dust)
                                return true;
                        }
                    }
                }
            }

            return false;
        }

        //是否能分解
        public bool F_ShowResolveDot()
        {
            // The resolve dot shows once fewer than 50 free cells remain; capacity 200 with 160
            // items leaves 40.
            if (F_GetPackSpace() < 50)
            {
                return true;
            }
            return false;
        }

        //是否显示升级红点
        public bool F_GetTalismanTabDotVal()
        {
            // True when any slot can be strengthened or any pack item can fill an empty slot; the
            // strength check runs first and short-circuits.
            if (F_ShowStrengthDot()) return true;
            return F_ShowEquipedDot();
            
        }

        public bool F_ShowStrengthDot()
        {
            for (int i = 0; i < mSlot.Count; i++)
            {
                if (F_CanStrength(i))
                    return true;
            }
            return false;
        }
        public bool F_ShowEquipedDot()
        {
            return F_ShowEffEquips().Count>0;//背包中是否有可以装备的符咒
        }

        /// <summary>
        /// Cache for F_ShowEffEquips. emptySlots is its scratch list of unlocked, unequipped slot
        /// indices.
        /// </summary>
        private List<long> showEffEquips = new List<long>();
        private List<int> emptySlots = new List<int>();
        private bool needRecalculateEffEquips = true;

        public void F_SetRecalculateFlag()
        {
            needRecalculateEffEquips = true;
        }

        /// <summary>
        /// Returns the cached list instance itself, so a caller holding it will see it cleared and
        /// refilled on the next recompute.
        /// </summary>
        public List<long> F_ShowEffEquips()
        {
            if (!needRecalculateEffEquips)
            {
                return showEffEquips;
            }

            needRecalculateEffEquips = false;
            showEffEquips.Clear();
            emptySlots.Clear();
            for (int i = 0; i < mSlot.Count; i++)
            {
                // A slot counts as empty when it is unlocked and its talisman id is 0 or less.
                if (mSlot[i].available && mSlot[i].talisman.id <= 0)
                {
                    emptySlots.Add(i);
                }
            }

            var configDB = DBMgr.GetInstance().V_TalismanDB;
            var level = BattleMgr.GetInstance().V_UserModel.V_Level;
            for (int i = 0; i < mPack.Count; i++)
            {
                var conf = configDB.F_GetTalisman(mPack[i].itemId);
                // A pack item is recommended when it is q_type 1, its attribute type minus one
                // names an empty slot, and the user level meets q_level. Several items can be
                // recommended for the same slot.
                if (conf != null && conf.q_type == 1 &&
                    emptySlots.Contains(conf.q_attribute_type - 1) &&
                    level >= conf.q_level)
                {
                    showEffEquips.Add(mPack[i].id);
                }
            }

            return showEffEquips;
        }

        /// <summary>
        /// Resets the model to its starting state and asks the net logic to drop its cached data.
        /// Zeroing mPackMaxCnt makes capacity reload on the next read. Setting the flag makes the
        /// next F_ShowEffEquips recompute.
        /// </summary>
        public void F_Release()
        {
            TalismanMgr.GetInstance().V_NetLogic.F_RleaseCachData();
            tmpList.Release();
            showEffEquips.Clear();
            emptySlots.Clear();
            needRecalculateEffEquips = true;

            mPack.Clear();
            mSlot.Clear();
            mNewTalisman.Clear();
            mOldTalisman.Clear();
            mDust = 0;
            mPackMaxCnt = 0;
        }

    }
}

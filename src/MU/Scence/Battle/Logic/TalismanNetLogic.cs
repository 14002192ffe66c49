/*
 * Keeps the client's talisman state in step with the server and derives the equipped score from
 * it. Building an instance registers four response handlers with MessagePool. Those handlers write
 * pack, slot and dust data into TalismanMgr's model and fire its refresh calls. The request
 * methods send equip, unequip, enhance and resolve messages through SocketManager. Suit counts and
 * the total score are computed from slot data plus DBMgr config tables, then cached behind two
 * dirty flags that the slot handlers and F_RleaseCachData set. The tip helpers build a Talisman
 * from an item id and open WinTalismanTip with it.
 */
using UnityEngine;
using Core.Net.Sockets;
using MU.Data.Net;
using MU.Manager;
using System.Collections.Generic;
using MU.Define;
using MU.UI.TalismanUI;
using Core.Panel;
using MU.Data.Config;

namespace MU.Scence.Battle.Logic{

	public class TalismanNetLogic{		
        /// <summary>
        /// Message ids under which InitEvent registers each response type and its handler with
        /// MessagePool.
        /// </summary>
        private const int MSG_RES_TALISMAN_INFO = 139577;
        private const int MSG_RES_TALISMAN_PACK_UPDATE = 139576;
        private const int MSG_RES_TALISMAN_UPDATE = 139575;
        private const int MSG_RES_TALISMAN_DUST_CHANGE = 139578;

        /// <summary>
        /// Cached result of F_GetTotalScore, meaningful only while needCalculateTotalScore is
        /// false.
        /// </summary>
        private int totalScore;
        /// <summary>
        /// Suit id to number of equipped talismans in that suit. It is null until the first
        /// F_GetSuitsEquipedTalimansCnt call or after F_RleaseCachData, and it is returned by
        /// reference, so callers holding it see later recounts.
        /// </summary>
        private Dictionary<int, int> activeSuits;

        /// <summary>
        /// Both flags start true so the first getter call computes instead of returning empty
        /// cached values.
        /// </summary>
        private bool needCalculateTotalScore = true;
        private bool needRecalculateSuits = true;

        /// <summary>
        /// Scratch list of pack indexes reused by ResTalismanPackUpdate, which clears it at the
        /// start of every call.
        /// </summary>
        private List<int> delListIndexs = new List<int>();

		public TalismanNetLogic(){
            InitEvent();
		}

        private void InitEvent()
        {
            MessagePool.GetInstance().F_Register(MSG_RES_TALISMAN_INFO, typeof(ResTalismanInfo), ResTalismanInfo);
            MessagePool.GetInstance().F_Register(MSG_RES_TALISMAN_PACK_UPDATE, typeof(ResTalismanPackUpdate), ResTalismanPackUpdate);
            MessagePool.GetInstance().F_Register(MSG_RES_TALISMAN_UPDATE, typeof(ResTalismanUpdate), ResTalismanUpdate);
            MessagePool.GetInstance().F_Register(MSG_RES_TALISMAN_DUST_CHANGE, typeof(ResTalismanDustChange), ResTalismanDustChange);
        }

        /// <summary>
        /// Drops the suit dictionary and sets both flags; totalScore keeps its old value but is
        /// recomputed on the next F_GetTotalScore call.
        /// </summary>
        public void F_RleaseCachData()
        {
            activeSuits = null;

            needCalculateTotalScore = true;
            needRecalculateSuits = true;
        }

        //计算当前装备的各套装数量信息
        public Dictionary<int, int> F_GetSuitsEquipedTalimansCnt()
        {
            // On first use, every suit id in the config gets a zero entry, which lets the
            // ContainsKey check below count only suits the config knows.
            if (activeSuits == null)
            {
                activeSuits = new Dictionary<int, int>();
                foreach (KeyValuePair<int, CTalismanCoordinates> talisman in DBMgr.GetInstance().V_TalismanDB.V_TalismanCoordinatesDic)
                {
                    activeSuits.Add(talisman.Key, 0);
                }
            }
            else
            {
                // Cached path: the existing dictionary is returned untouched unless a slot change
                // set the flag.
                if (!needRecalculateSuits)
                    return activeSuits;

                foreach (KeyValuePair<int, CTalismanCoordinates> talisman in DBMgr.GetInstance().V_TalismanDB.V_TalismanCoordinatesDic)
                {
                    // Counts are reset in place rather than rebuilt, so references handed out
                    // earlier stay valid.
                    activeSuits[talisman.Key] = 0;
                }
            }

            // The flag is cleared before counting; the loop below fills the counts from the
            // current slot list.
            needRecalculateSuits = false;

            List<TalismanHole> talismans = TalismanMgr.GetInstance().V_Model.V_TalismanSlot;
            for (int i = 0; i < talismans.Count; i++)
            {
                // Unavailable slots and slots holding no talisman (id zero or below) add nothing
                // to any suit.
                if (!talismans[i].available)
                    continue;

                if (talismans[i].talisman.id <= 0)
                    continue;

                int itemId = talismans[i].talisman.itemId;
                CTalisman info = DBMgr.GetInstance().V_TalismanDB.F_GetTalisman(itemId);
                // A talisman whose item id is missing from config, or whose q_coordinates is not a
                // suit key, is silently not counted.
                if (info != null && activeSuits.ContainsKey(info.q_coordinates))
                {
                    activeSuits[info.q_coordinates]++;
                }
            }

            return activeSuits;
        }


        //根据某套装已装备的数量，计算套装灵气加成和等级
        public void GetSuitScoreAndLv(CTalismanCoordinates suitInfo, int equipedCnt, out int iScore, out int lv)
        {
            // Parses q_point as "count:score" pairs separated by '|'. Every pair whose count is
            // reached raises lv by one and overwrites iScore, so the score is that of the last
            // reached pair, not a sum. Example: "2:100|4:300" with 3 equipped gives iScore 100, lv
            // 1; with 4 equipped it gives 300, lv 2.
            iScore = 0;
            lv = 0;
            string[] strs = suitInfo.q_point.Split(new char[] { '|' });
            for (int i = 0; i < strs.Length; i++)
            {
                if (strs[i] != null)
                {
                    string[] scoreAllst = strs[i].Split(new char[] { ':' });
                    // Pieces that do not split into exactly two parts are skipped, so an empty
                    // q_point yields score 0 and level 0; non-numeric parts make int.Parse throw.
                    if (scoreAllst.Length == 2)
                    {
                        int suitNum = int.Parse(scoreAllst[0]);
                        int scoreVal = int.Parse(scoreAllst[1]);
                        // Thresholds are inclusive: equipping exactly suitNum pieces activates
                        // that tier.
                        if (equipedCnt >= suitNum)
                        {
                            iScore = scoreVal;
                            lv++;
                        }
                    }
                }
            }
            return;
        }

        //获得团队灵气总值
        public int F_GetTotalScore()
        {
            // The total is cached until a slot update sets the flag again. A full info message
            // also sets this flag, and F_RleaseCachData is the other place that forces
            // recomputation.
            if (needCalculateTotalScore)
            {
                // The flag is cleared up front; the sum below is rebuilt from zero each time it
                // runs.
                needCalculateTotalScore = false;
                totalScore = 0;


                // Each available, non-empty slot contributes the base q_point of its talisman plus
                // the strength bonus for that slot and level.
                List<TalismanHole> talismans = TalismanMgr.GetInstance().V_Model.V_TalismanSlot;
                for (int i = 0; i < talismans.Count; i++)
                {
                    if (!talismans[i].available)
                        continue;

                    if (talismans[i].talisman.id <= 0)
                        continue;

                    int itemId = talismans[i].talisman.itemId;
                    CTalisman info = DBMgr.GetInstance().V_TalismanDB.F_GetTalisman(itemId);
                    if (info != null)
                    {
                        totalScore += info.q_point;
                    }

                    // 强化后灵气
                    string key = string.Format("{0}_{1}", (i + 1), talismans[i].level);
                    CTalismanStrength strengthinfo = DBMgr.GetInstance().V_TalismanDB.F_GetTalismanStrength(key);
                    if (strengthinfo != null)
                    {
                        totalScore += strengthinfo.q_point;
                    }
                }

                // Suit counts come from F_GetSuitsEquipedTalimansCnt, which uses its own flag and
                // may return its cached dictionary.
                Dictionary<int, int> suitsEquipedCnt = F_GetSuitsEquipedTalimansCnt();
                Dictionary<int, CTalismanCoordinates> talismanCoordinatesTable = DBMgr.GetInstance().V_TalismanDB.V_TalismanCoordinatesDic;

                int suitId = 0;
                int suitScoreAddAll = 0;
                CTalismanCoordinates suitInfo = null;
                foreach (KeyValuePair<int, CTalismanCoordinates> item in talismanCoordinatesTable)
                {
                    suitId = item.Key;
                    suitInfo = item.Value;
                    if (suitInfo != null && suitsEquipedCnt.ContainsKey(suitId))
                    {
                        int equipedCnt = suitsEquipedCnt[suitId];
                        // Suits with nothing equipped are skipped; the others add the score of
                        // their highest reached tier.
                        if (equipedCnt > 0)
                        {
                            int iScore = 0;
                            int lv = 0;
                            GetSuitScoreAndLv(suitInfo, equipedCnt, out iScore, out lv);
                            suitScoreAddAll += iScore;
                        }
                    }
                }

                totalScore += suitScoreAddAll;

            }

            return totalScore;
        }

       /// <summary>
       /// Returns true for every item id.
       /// </summary>
       public bool F_ShowEff(int itemId){
			return true;
		}

        /// <summary>
        /// Builds a tip from the config item id alone: instance id 0, and strengthLv passed through
        /// unchanged to F_Refreh. Nothing opens when the item id has no config entry.
        /// </summary>
        public void F_ShowTalismanTips(int itemId,int strengthLv = -2)
        {
            CTalisman talisman = DBMgr.GetInstance().V_TalismanDB.F_GetTalisman(itemId);
            if (talisman == null)
                return;
            Talisman data = new Talisman();
            data.id = 0;
            data.itemId = itemId;
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinTalismanTip, true, delegate(BaseWindow view){
                // The refresh runs only if the shown window really is a WinTalismanTip.
                WinTalismanTip win = view as WinTalismanTip;
                if(win != null)
                {
                    win.F_Refreh(data, EM_TalismanTipType.OnlyShow,strengthLv);
                }
            }, true, false, false);
        }

        /// <summary>
        /// Like F_ShowTalismanTips but keeps the instance id and forwards all args to the window.
        /// </summary>
        public void F_ShowAutionTalismanTips(long id, int itemId, params object[] args)
        {
            CTalisman talisman = DBMgr.GetInstance().V_TalismanDB.F_GetTalisman(itemId);
            if (talisman == null)
                return;

            EM_TalismanTipType type = EM_TalismanTipType.OnlyShow;

            // args[0] must unbox as int. The three auction-related tip types switch the tip to
            // InAuction; any other value, or no args, leaves OnlyShow.
            if (args.Length > 0)
            {
                EM_ItemTipType itemTipType = (EM_ItemTipType)(int)args[0];

                if (itemTipType == EM_ItemTipType.AuctionBuy
                    || itemTipType == EM_ItemTipType.AuctionTradeRecord
                    || itemTipType == EM_ItemTipType.SoldOut)
                {
                    type = EM_TalismanTipType.InAuction;
                }
            }

            Talisman data = new Talisman();
            data.id = id;
            data.itemId = itemId;
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinTalismanTip, true, delegate(BaseWindow view)
            {
                WinTalismanTip win = view as WinTalismanTip;
                if (win != null)
                {

                    win.F_Refreh(data, type,-2,args);
                }
            }, true, false, false);
        }

        /// <summary>
        /// Full snapshot: pack, dust and slot lists are replaced by the message's own lists, and
        /// both cache flags are set.
        /// </summary>
        private void ResTalismanInfo(Message msg)
        {
            ResTalismanInfo info = msg as ResTalismanInfo;
            if (info != null)
            {
                needRecalculateSuits = true;
                needCalculateTotalScore = true;

                TalismanMgr.GetInstance().V_Model.V_TalismanPack = info.talismanPack;
                TalismanMgr.GetInstance().V_Model.V_Dust = info.dust;
                TalismanMgr.GetInstance().V_Model.V_TalismanSlot = info.talismanStorage;

                // F_SetRecalculateFlag runs before the update notifications, as in the other pack
                // and slot handlers. F_SlotUpdate gets -1 here, while ResTalismanUpdate passes one
                // slot index.
                TalismanMgr.GetInstance().V_Model.F_SetRecalculateFlag();
                TalismanMgr.GetInstance().V_Model.F_PackUpdate();
                TalismanMgr.GetInstance().V_Model.F_DustUpdate();
                TalismanMgr.GetInstance().V_Model.F_SlotUpdate(-1);
                TalismanMgr.GetInstance().V_Model.F_RefreshTalismanDot();
                TalismanMgr.GetInstance().V_Model.F_RefreshUpgradeCanEquip();
                TalismanMgr.GetInstance().V_Model.F_RefreshUpgradeCanStrength();

                // The old and new lists are rebuilt so every talisman in the pack and every
                // non-empty slot counts as already seen, and nothing from the snapshot is marked
                // new.
                TalismanMgr.GetInstance().V_Model.V_OldTalisman.Clear();
                TalismanMgr.GetInstance().V_Model.V_NewTalisman.Clear();
                for (int i = 0; i < info.talismanPack.Count; i++)
                {
                    TalismanMgr.GetInstance().V_Model.V_OldTalisman.Add(info.talismanPack[i].id);
                }
                for (int i = 0; i < info.talismanStorage.Count; i++)
                {
                    if (info.talismanStorage[i].talisman.id > 0)
                        TalismanMgr.GetInstance().V_Model.V_OldTalisman.Add(info.talismanStorage[i].talisman.id);
                }
            }
        }

        /// <summary>
        /// Delta update of the pack. It leaves the score caches alone because both getters read
        /// only slot data.
        /// </summary>
        private void ResTalismanPackUpdate(Message msg)
        {
            ResTalismanPackUpdate info = msg as ResTalismanPackUpdate;
            if (info != null)
            {
                delListIndexs.Clear();

                List<long> removeIds = info.removeIds;
                List<Talisman> addTalismans = info.addTalismans;
                List<Talisman> talismanPack = TalismanMgr.GetInstance().V_Model.V_TalismanPack;

                List<long> oldTalimans = TalismanMgr.GetInstance().V_Model.V_OldTalisman;
                List<long> newTalimans = TalismanMgr.GetInstance().V_Model.V_NewTalisman;

                // Only added talismans of quality 4 or more and of Talisman type can be marked
                // new. An id already in the old list is never marked, and adding it to the old
                // list stops a later re-add from marking it again.
                for (int i = 0; i < addTalismans.Count; i++)
                {
                    CTalisman info2 = DBMgr.GetInstance().V_TalismanDB.F_GetTalisman(addTalismans[i].itemId);
                    if (info2 != null && info2.q_quality >= 4 && info2.q_type == (int)EM_TalismanType.Talisman)//紫装及以上才有气泡
                    {
                        if (!oldTalimans.Contains(addTalismans[i].id))
                        {
                            oldTalimans.Add(addTalismans[i].id);
                            if (!newTalimans.Contains(addTalismans[i].id))
                                newTalimans.Add(addTalismans[i].id);
                        }
                    }
                }

                // Matching indexes are collected in ascending order, so removing from the highest
                // down keeps the remaining indexes valid. Example: indexes [1, 3] remove 3, then
                // 1.
                for (int i = 0; i < talismanPack.Count; i++)
                {
                    if (removeIds.Contains(talismanPack[i].id))
                    {
                        delListIndexs.Add(i);
                    }
                }
                for (int i = delListIndexs.Count - 1; i >= 0; i--)
                {
                    talismanPack.RemoveAt(delListIndexs[i]);
                }

                // Additions are appended after removals, so an id present in both removeIds and
                // addTalismans stays in the pack.
                talismanPack.AddRange(addTalismans);

                TalismanMgr.GetInstance().V_Model.F_SetRecalculateFlag();
                TalismanMgr.GetInstance().V_Model.F_PackUpdate();
                TalismanMgr.GetInstance().V_Model.F_RefreshTalismanDot();
                TalismanMgr.GetInstance().V_Model.F_RefreshUpgradeCanEquip();
            }
        }

        /// <summary>
        /// hole.type is the slot index; an out-of-range index discards the whole message, including
        /// the cache flags.
        /// </summary>
        private void ResTalismanUpdate(Message msg)
        {
            ResTalismanUpdate info = msg as ResTalismanUpdate;
            if (info != null)
            {
                List<TalismanHole> TalismanSlot = TalismanMgr.GetInstance().V_Model.V_TalismanSlot;
                if (info.hole.type >= 0 && TalismanSlot.Count > info.hole.type)
                {
                    TalismanSlot[info.hole.type] = info.hole;

                    needRecalculateSuits = true;
                    needCalculateTotalScore = true;

                    TalismanMgr.GetInstance().V_Model.F_SetRecalculateFlag();
                    TalismanMgr.GetInstance().V_Model.F_SlotUpdate(info.hole.type);
                    TalismanMgr.GetInstance().V_Model.F_TotalScoreUpdate();
                    TalismanMgr.GetInstance().V_Model.F_RefreshTalismanDot();
                    TalismanMgr.GetInstance().V_Model.F_RefreshUpgradeCanEquip();
                    TalismanMgr.GetInstance().V_Model.F_RefreshUpgradeCanStrength();

                    List<long> oldTalimans = TalismanMgr.GetInstance().V_Model.V_OldTalisman;
                    List<long> newTalimans = TalismanMgr.GetInstance().V_Model.V_NewTalisman;
                    // A talisman that lands in a slot counts as seen: it joins the old list and
                    // leaves the new list.
                    long id = info.hole.talisman.id;
                    if (id > 0)
                    {
                        if (!oldTalimans.Contains(id))
                            oldTalimans.Add(id);

                        if (newTalimans.Contains(id))
                            newTalimans.Remove(id);
                    }
                }
            }
        }

        private void ResTalismanDustChange(Message msg)
        {
            ResTalismanDustChange info = msg as ResTalismanDustChange;
            if (info != null)
            {
                TalismanMgr.GetInstance().V_Model.V_Dust = info.dust;
                TalismanMgr.GetInstance().V_Model.F_DustUpdate();
                TalismanMgr.GetInstance().V_Model.F_RefreshUpgradeCanStrength();
                // F_Resolve is called only for dust changes flagged as coming from a resolve.
                if (info.isResolve)
                {
                    TalismanMgr.GetInstance().V_Model.F_Resolve();
                }
            }
        }

        /// <summary>
        /// Sends the id of the talisman currently in the slot, not the slot index. A slot index
        /// outside the list throws ArgumentOutOfRangeException before anything is sent.
        /// </summary>
        public void F_ReqUnequipTalisman(int slot)
        {
            ReqUnequipTalisman req = new ReqUnequipTalisman();

            List<TalismanHole> TalismanSlot = TalismanMgr.GetInstance().V_Model.V_TalismanSlot;
            long id = TalismanSlot[slot].talisman.id;
            req.id = id;

            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// The slot index goes out as type, the same field ResTalismanUpdate reads back as the slot
        /// index.
        /// </summary>
        public void F_ReqEnhanceTalisman(int slot)
        {
            ReqEnhanceTalisman req = new ReqEnhanceTalisman();
            req.type = slot;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        public void F_ReqEquipTalisman(long id)
        {
            ReqEquipTalisman req = new ReqEquipTalisman();
            req.id = id;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// The caller's list is assigned to the request directly, not copied.
        /// </summary>
        public void F_ReqResolveTalisman(List<long> ids)
        {
            ReqResolveTalisman req = new ReqResolveTalisman();
            req.resolveIds = ids;
            SocketManager.GetInstance().F_SendMsg(req);
        }

	}
}

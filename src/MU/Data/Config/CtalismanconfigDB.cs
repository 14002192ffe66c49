/*
 * Holds talisman, coordinate and strength tables loaded from CfgManager at init, with id lookups
 * that return null on a miss. Slot open levels come from elsewhere: the first F_GetSlotOpenLv call
 * parses global config entry 7000 into a slot-to-level map and caches it. Unloading sets that
 * cache back to null, so it is rebuilt on next use.
 */
using System.Collections.Generic;
using System;
using MU.Base.DB;

namespace MU.Data.Config
{
    public class CTalismanConfigDB : ConfigBase
    {
        /// <summary>
        /// Null until F_GetSlotOpenLv first runs; afterwards it maps a zero-based slot index to the
        /// level parsed for it.
        /// </summary>
        private Dictionary<int, int> mSlotOpenLv;
        private Dictionary<int, CTalisman> mTalismanDic = new Dictionary<int, CTalisman>();
        private Dictionary<int, CTalismanCoordinates> mTalismanCoordinateDic = new Dictionary<int, CTalismanCoordinates>();
        private Dictionary<string, CTalismanStrength> mTalismanStrengthDic = new Dictionary<string, CTalismanStrength>();

        public Dictionary<int, CTalismanCoordinates> V_TalismanCoordinatesDic { get { return mTalismanCoordinateDic; } }

        public Dictionary<int, CTalisman> V_TalismanDic { get { return mTalismanDic; } }

        public CTalismanConfigDB()
        {
        }

        public override void F_InitConfigInfo()
        {
            mTalismanDic = CfgManager.GetInstance().getAllCfgItems<int, CTalisman>(CTalisman.TableName);
            mTalismanCoordinateDic = CfgManager.GetInstance().getAllCfgItems<int, CTalismanCoordinates>(CTalismanCoordinates.TableName);
            mTalismanStrengthDic = CfgManager.GetInstance().getAllCfgItems<string, CTalismanStrength>(CTalismanStrength.TableName);

        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            mTalismanDic.Clear();
            mTalismanCoordinateDic.Clear();
            mTalismanStrengthDic.Clear();
            mSlotOpenLv = null;
        }

        public int F_GetSlotOpenLv(int slot)
        {
            // Parsed once. If entry 7000 is missing, the cache stays empty and every slot returns
            // -1 until an unload resets it.
            if (null == mSlotOpenLv)
            {
                mSlotOpenLv = new Dictionary<int, int>();
                CGlobal globalCfg = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(7000);
                if (null != globalCfg)
                {
                    // The text is split on ';' into slot_level pairs. A piece that does not split
                    // into exactly two parts on '_' is skipped, and non-numeric parts make
                    // int.Parse throw.
                    string[] strLvOpen = globalCfg.q_string_value.Split(';');
                    for (int i = 0; i < strLvOpen.Length; i++)
                    {
                        string[] strLvs = strLvOpen[i].Split('_');
                        if (strLvs.Length == 2)
                        {
                            int slotId = int.Parse(strLvs[0]);
                            int slotLv = int.Parse(strLvs[1]);
                            // Config slots are one-based and stored zero-based: "1_10;2_25" gives
                            // {0: 10, 1: 25}, so F_GetSlotOpenLv(1) returns 25. A repeated slot
                            // number makes Add throw.
                            mSlotOpenLv.Add(slotId - 1, slotLv); // 0表示第一个槽
                        }
                    }
                }
            }
            if (mSlotOpenLv.ContainsKey(slot))
            {
                return mSlotOpenLv[slot];
            }
            // -1 marks a slot with no parsed level.
            return -1;
        }

        public CTalisman F_GetTalisman(int itemId)
        {
            if (mTalismanDic.ContainsKey(itemId))
            {
                return mTalismanDic[itemId];
            }
            return null;
        }

        public CTalismanCoordinates F_GetTalismanCoordinate(int coordianteId)
        {
            if (mTalismanCoordinateDic.ContainsKey(coordianteId))
            {
                return mTalismanCoordinateDic[coordianteId];
            }
            return null;
        }

        public CTalismanStrength F_GetTalismanStrength(string slotandLv)
        {
            // Keys are compared as exact strings against the strength table's keys, so slotandLv
            // must be built in the same form as those keys.
            if (mTalismanStrengthDic.ContainsKey(slotandLv))
            {
                return mTalismanStrengthDic[slotandLv];
            }
            return null;
        }

    }
}

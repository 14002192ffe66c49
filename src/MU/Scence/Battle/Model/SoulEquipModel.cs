/*
 * Keeps the SoulEquipInfo for each soul index, updates it as the server reports items worn or
 * removed, and raises Refresh events so listeners can redraw. Incoming info is merged into
 * V_AddAttribute by index. Wear and discharge edit that index's equipment dictionary, which is
 * keyed by item kind, and then recalculate the entry. F_CheckCanEquip asks the bag model whether
 * any unfilled kind has a matching item, and F_Release clears the stored state.
 */
using System.Collections.Generic;
using UnityEngine;
using MU.Property;
using MU.Bag;
using MU.Define;
using MU.UI.Soul;
namespace MU.Scence.Battle.Model
{
    public struct CDeaultSkillData
    {
        public int V_RingId;
        public int V_Pos;
        /// <summary>
        /// Pairs a ring id with a position.
        /// </summary>
        public CDeaultSkillData(int ringId, int pos)
        {
            V_RingId = ringId;
            V_Pos = pos;
        }
    }

    public class SoulEquipModel : Core.MVC.Model
    {
        public int V_CurIndex;
        public CEquipItem V_AddEquipWear;
        public Dictionary<int, SoulEquipInfo> V_AddAttribute = new Dictionary<int, SoulEquipInfo>();

        public SoulEquipModel()
        {
        }

        /// <summary>
        /// 收到服务器消息 战魂属性列表
        /// </summary>
        public void F_RecvSoulEquipInfo(Dictionary<int, SoulEquipInfo> pDict)
        {
            // Entries in pDict overwrite those with the same key, while indices missing from pDict
            // keep their old info, so this merges rather than replaces.
            var enumerator = pDict.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var key = enumerator.Current.Key;
                if (V_AddAttribute.ContainsKey(key))
                {
                    V_AddAttribute[key] = pDict[key];
                }
                else
                {
                    V_AddAttribute.Add(key, pDict[key]);
                }
            }
            // The enumerator is stepped by hand, so it is disposed here once the loop ends.
            enumerator.Dispose();
            Refresh(EM_SoulEquipEventType.SoulEquipInfo);
        }

        /// <summary>
        /// 服务器返回的穿戴战魂装备消息
        /// </summary>
        public void F_RecvSoulEquipWear(int pIndex, CEquipItem equip)
        {
            if (V_AddAttribute.ContainsKey(pIndex))
            {
                // The slot is keyed by the item's config kind, so wearing a second item of the
                // same kind replaces the first.
                if (V_AddAttribute[pIndex].V_EuipDict.ContainsKey(equip.V_Cfg.q_kind))
                {
                    V_AddAttribute[pIndex].V_EuipDict[equip.V_Cfg.q_kind] = equip;
                }
                else
                {
                    V_AddAttribute[pIndex].V_EuipDict.Add(equip.V_Cfg.q_kind, equip);
                }
                // Totals are recomputed only when the index already has info.
                V_AddAttribute[pIndex].F_CalCulate();
            }
            // The last worn item is stored and the Wear event fires even when pIndex has no info.
            V_AddEquipWear = equip;
            Refresh(EM_SoulEquipEventType.Wear, pIndex);
        }

        /// <summary>
        /// 卸掉
        /// </summary>
        public void F_RecvSoulEquipDischarge(int pIndex, int pKind)
        {
            if (V_AddAttribute.ContainsKey(pIndex))
            {
                if (V_AddAttribute[pIndex].V_EuipDict.ContainsKey(pKind))
                {
                    V_AddAttribute[pIndex].V_EuipDict.Remove(pKind);
                }
                V_AddAttribute[pIndex].F_CalCulate();
            }
            // The event carries both index and kind and is raised even if no item of that kind was
            // removed.
            Refresh(EM_SoulEquipEventType.Discharge, pIndex, pKind);
        }

        /// <summary>
        /// Stores the info under its own V_Index, replacing any entry already there, and raises no
        /// Refresh.
        /// </summary>
        public void F_OpenOtherSoulEquip(SoulEquipInfo pInfo)
        {
            if (V_AddAttribute.ContainsKey(pInfo.V_Index))
            {
                V_AddAttribute[pInfo.V_Index] = pInfo;
            }
            else
            {
                V_AddAttribute.Add(pInfo.V_Index, pInfo);
            }
        }

        

        /// <summary>
        /// 检查槽中是否存在可以穿戴的装备
        /// </summary>
        public bool F_CheckCanEquip(int soulindx)
        {
            // Starts from every kind that is checked, and the loop below removes each kind already
            // worn.
            var needKinds = new List<int>() { 1, 2, 3, 4, 6, 7, 8 };
            var needJobSystem = EM_JobSystemType.None;
            var needareState = 0;
            // With no info for soulindx, the job system stays None and the bag is searched by kind
            // only.
            if (V_AddAttribute.ContainsKey(soulindx))
            {
                var info = V_AddAttribute[soulindx];
              foreach (var alreadyEquip in info.V_EuipDict.Keys)
              {
                  needKinds.Remove(alreadyEquip);
              }
              needJobSystem = info.V_SelectJobSystem;
              needareState = info.V_SelectStage;
            }
            for (int i = 0; i < needKinds.Count; i++)
            {
                object bagEquip = null;
                if (needJobSystem == EM_JobSystemType.None)
                {
                    bagEquip = BagMgr.GetInstance().V_BagModel.F_GetSuitConditionEquip(needKinds[i]);
                }
                else
                {
                    bagEquip = BagMgr.GetInstance().V_BagModel.F_GetSuitConditionEquip(needKinds[i],
                        needJobSystem,
                        needareState);
                }
                // Returns true as soon as the lookup for any missing kind yields a
                // List<CEquipItem>. Any other result, including null, counts as no match.
                if (bagEquip is List<CEquipItem>)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Drops all stored soul info and the last worn item, and raises no event.
        /// </summary>
        public void F_Release()
        {
            V_AddAttribute.Clear();
            V_AddEquipWear = null;
        }
    }
}

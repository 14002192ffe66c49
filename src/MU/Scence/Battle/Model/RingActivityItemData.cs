/*
 * Turns one CRingFindHost config row into a ring activity entry. The constructor parses the row
 * into recommended item configs, a type and amount reward, and at most one goal object. The nested
 * TargetBase subclasses check that goal against the player's live model from BattleMgr, using
 * properties or worn equipment. They also format "[color](own/required)[-]" progress strings, with
 * the color text read from localization keys. V_RewardState combines the goal check with RingMgr's
 * record of claimed entries and its current stage. Nothing is cached, so every check or string
 * reads the player's state again.
 */
using MU.Manager;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
namespace MU.Scence.Battle.Model
{
    public class RingActivityItemData
    {
        /// <summary>
        /// Copied from q_id; V_RewardState passes it to RingMgr to ask whether this entry was
        /// already claimed.
        /// </summary>
        public int V_RingFindHostId = 0;

        public MU.Data.Config.CRingFindHost V_CRingFindHost;

        public List<MU.Data.Config.CItem> V_ShowEquipList;

        public TargetBase V_Target;

        public int V_RewardType;

        public int V_RewardNum;

        /// <summary>
        /// pRingFindHost must not be null because it is read at once. The goal columns are parsed
        /// in order, and each later one that is set replaces V_Target. So when several are set,
        /// suit wins over star, star over equipment, and equipment over attribute. V_Target stays
        /// null when none is set.
        /// </summary>
        public RingActivityItemData(MU.Data.Config.CRingFindHost pRingFindHost)
        {
            V_CRingFindHost = pRingFindHost;
            V_RingFindHostId = pRingFindHost.q_id;
            V_ShowEquipList = new List<MU.Data.Config.CItem>();
            //装备信息读取
            if (!string.IsNullOrEmpty(pRingFindHost.q_recommend_equipe))
            {
                // The list is item ids separated by semicolons; for example "1001;1002;" gives two
                // lookups, and the empty entry after the trailing ';' is skipped by the check
                // below. A non-numeric entry makes Convert.ToInt32 throw FormatException.
                string[] tEquipIdList = pRingFindHost.q_recommend_equipe.Split(';');
                for (int i = 0; i < tEquipIdList.Length; i++)
                {
                    if (!string.IsNullOrEmpty(tEquipIdList[i]))
                    {
                        int tItemId = System.Convert.ToInt32(tEquipIdList[i]);
                        MU.Data.Config.CItem tItem = MU.Manager.DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(tItemId, 0);
                        // Ids with no item config are logged and dropped, so the list can be
                        // shorter than the number of ids in the config.
                        if (tItem != null)
                        {
                            V_ShowEquipList.Add(tItem);
                        }
                        else
                        {
                            Debuger.Log("itemId" + tItemId + "找不到citem");
                        }
                    }
                }
            }
            //初始化奖励
            if (!string.IsNullOrEmpty(pRingFindHost.q_reward))
            {
                // q_reward is "type_amount"; for example "3_500" gives type 3 and amount 500. Any
                // parts after the second are ignored, and a value with no '_' throws
                // IndexOutOfRangeException. When q_reward is empty, both values stay 0.
                string[] tRewardSplit = pRingFindHost.q_reward.Split('_');
                V_RewardType = System.Convert.ToInt32(tRewardSplit[0]);
                V_RewardNum = System.Convert.ToInt32(tRewardSplit[1]);
            }
            //解析血脉目标
            if (!string.IsNullOrEmpty(pRingFindHost.q_attribute_target))
            {
                V_Target = new AttributeTarget(pRingFindHost.q_attribute_target);
            }
            //解析装备目标
            if (!string.IsNullOrEmpty(pRingFindHost.q_equip_target))
            {
                V_Target = new EquipTarget(pRingFindHost.q_equip_target);
            }
            //解析星级目标
            if (pRingFindHost.q_star_target > 0)
            {
                V_Target = new StarTarget(pRingFindHost.q_star_target);
            }
            //解析装备套装目标
            if (pRingFindHost.q_suit_number > 0 || !string.IsNullOrEmpty(pRingFindHost.q_suit_target))
            {
                V_Target = new SuitTarget(pRingFindHost.q_suit_number, pRingFindHost.q_suit_target);
            }
        }


        /// <summary>
        /// IsFeedTarget tells whether the goal is met right now. F_GetTargetSt renders live
        /// progress, green when met and red otherwise. F_GetGainTargetSt renders the claimed state,
        /// always green and full.
        /// </summary>
        public abstract class TargetBase
        {
            /// <summary>
            /// 是否可领取
            /// </summary>
            /// <returns></returns>
            public abstract bool IsFeedTarget();

            /// <summary>
            /// 获取目标状态 红色 --》状态不足  绿色---》 状态满足
            /// </summary>
            /// <returns></returns>
            public abstract string F_GetTargetSt();

            /// <summary>
            /// 获取已获得目标
            /// </summary>
            /// <returns></returns>
            public abstract string F_GetGainTargetSt();
        }


        /// <summary>
        /// 血脉达标
        /// </summary>
        public class AttributeTarget : TargetBase
        {
            public int V_Attack;

            public int V_Deffend;

            public int V_HP;

            /// <summary>
            /// The input is "attack_defense_hp", for example "5000_0_0" for an attack-only goal. It
            /// needs at least three numeric parts or Convert and the indexing throw.
            /// </summary>
            public AttributeTarget(string pAttributeTarget)
            {
                string[] tTargetSplit = pAttributeTarget.Split('_');
                V_Attack = System.Convert.ToInt32(tTargetSplit[0]);
                V_Deffend = System.Convert.ToInt32(tTargetSplit[1]);
                V_HP = System.Convert.ToInt32(tTargetSplit[2]);
            }

            /// <summary>
            /// Only the first nonzero threshold is tested, in the order attack, defense, HP. For
            /// "5000_300_0" only attack decides. When all three are zero it returns false.
            /// </summary>
            public override bool IsFeedTarget()
            {
                if (V_Attack != 0)
                {
                    return GetCurAttack() >= V_Attack;
                }
                if (V_Deffend != 0)
                {
                    return BattleMgr.GetInstance().V_UserModel.F_GetProperty(MU.Define.EM_Property.DEFENSE) >= V_Deffend;
                }
                if (V_HP != 0)
                {
                    return BattleMgr.GetInstance().V_UserModel.F_GetProperty(MU.Define.EM_Property.HP) >= V_HP;
                }

                return false;
            }
            /// <summary>
            /// Here each later nonzero threshold replaces the earlier one, so HP wins over defense
            /// and defense over attack when several are set. When all are zero it shows "(0/0)" in
            /// green.
            /// </summary>
            public override string F_GetTargetSt()
            {
                long tOwnValue = 0;
                int tRequireNum = 0;
                string tColor = string.Empty;
                if (V_Attack != 0)
                {
                    tRequireNum = V_Attack;
                    tOwnValue = GetCurAttack();
                }
                if (V_Deffend != 0)
                {
                    tRequireNum = V_Deffend;
                    tOwnValue = BattleMgr.GetInstance().V_UserModel.F_GetProperty(MU.Define.EM_Property.DEFENSE);
                }
                if (V_HP != 0)
                {
                    tRequireNum = V_HP;
                    tOwnValue = BattleMgr.GetInstance().V_UserModel.F_GetProperty(MU.Define.EM_Property.HP);
                }
                if (tOwnValue >= tRequireNum)
                {
                    tColor = Localization.Get("design_ring_activity_green");
                }
                else
                {
                    tColor = Localization.Get("design_ring_activity_red");
                }
                return string.Format("[{0}]({1}/{2})[-]", tColor, tOwnValue, tRequireNum);
            }

            /// <summary>
            /// Picks the threshold in the same way as F_GetTargetSt and shows it as both the owned
            /// and the required number.
            /// </summary>
            public override string F_GetGainTargetSt()
            {
                int tRequireNum = 0;
                if (V_Attack != 0)
                {
                    tRequireNum = V_Attack;
                }
                if (V_Deffend != 0)
                {
                    tRequireNum = V_Deffend;
                }
                if (V_HP != 0)
                {
                    tRequireNum = V_HP;
                }
                return string.Format("[{0}]({1}/{2})[-]", Localization.Get("design_ring_activity_green"), tRequireNum, tRequireNum);
            }

            /// <summary>
            /// 获取当前攻击力值
            /// </summary>
            /// <returns></returns>
            private long GetCurAttack()
            {
                long tMagicBelmezaUpper = BattleMgr.GetInstance().V_UserModel.F_GetProperty(MU.Define.EM_Property.MAGIC_ATTACKUPPER);
                long tPhysicBelmezaUpper = BattleMgr.GetInstance().V_UserModel.F_GetProperty(MU.Define.EM_Property.PHYSIC_ATTACKUPPER);
                return Math.Max(tMagicBelmezaUpper, tPhysicBelmezaUpper);
            }
        }


        /// <summary>
        /// 装备达标
        /// </summary>
        public class EquipTarget : TargetBase
        {

            /// <summary>
            /// One limit per semicolon-separated entry; each is an alternative, and meeting any one
            /// of them is enough.
            /// </summary>
            List<EquipTargetLimit> equipTargetList;

            string m_RecommendEquipe;
            public EquipTarget(string pRecommendEquipe)
            {
                m_RecommendEquipe = pRecommendEquipe;
                equipTargetList = new List<EquipTargetLimit>();
                // Each entry is "quality_step_part_attributeType_zenping", five numeric fields.
                // The part and attribute-type fields are passed to EquipTargetLimit in swapped
                // order to match its parameter list. An empty or short entry throws.
                string[] tTargetEachSplit = pRecommendEquipe.Split(';');
                for (int i = 0; i < tTargetEachSplit.Length; i++)
                {
                    string[] tTargetSplit = tTargetEachSplit[i].Split('_');
                    int tquality = System.Convert.ToInt32(tTargetSplit[0]);
                    int tsteplv = System.Convert.ToInt32(tTargetSplit[1]);
                    int tpart = System.Convert.ToInt32(tTargetSplit[2]);
                    int tattributeType = System.Convert.ToInt32(tTargetSplit[3]);
                    int tzenping = System.Convert.ToInt32(tTargetSplit[4]);
                    equipTargetList.Add(new EquipTargetLimit(tquality, tsteplv, tattributeType, tpart, tzenping));
                }
            }

            public class EquipTargetLimit
            {
                public int m_need_quality_lv = 0;
                public int m_need_equip_steplv = 0;
                public int m_need_attributeType = 0;

                /// <summary>
                /// Cast to EM_EquWearType to find the item worn in that slot.
                /// </summary>
                public int m_equip_par = 0;
                public int m_zenping = 0;

                public EquipTargetLimit(int p_quality, int steplv, int attribuite, int par, int zenping)
                {
                    m_need_quality_lv = p_quality;
                    m_need_equip_steplv = steplv;
                    m_need_attributeType = attribuite;
                    m_equip_par = par;
                    m_zenping = zenping;
                }
            }

            public override bool IsFeedTarget()
            {
                return F_GetFeedNum() > 0;
            }
            /// <summary>
            /// F_GetFeedNum never exceeds 1, so this shows only "(0/1)" in red or "(1/1)" in green.
            /// </summary>
            public override string F_GetTargetSt()
            {
                int tOwnValue = F_GetFeedNum();
                string tColor = string.Empty;
                if (tOwnValue >= 1)
                {
                    tColor = Localization.Get("design_ring_activity_green");
                }
                else
                {
                    tColor = Localization.Get("design_ring_activity_red");
                }
                return string.Format("[{0}]({1}/{2})[-]", tColor, tOwnValue, 1);
            }



            public override string F_GetGainTargetSt()
            {
                return string.Format("[{0}]({1}/{2})[-]", Localization.Get("design_ring_activity_green"), 1, 1);
            }

            /// <summary>
            /// Walks the limits in order and stops at the first one whose slot holds a worn item
            /// that meets every check, so the result is 0 or 1. An empty slot fails that limit.
            /// Quality and step level are always compared; an attribute type or zenping of 0 means
            /// no requirement. For example, limit "5_3_2_0_0" is met by a quality-5, step-3 item in
            /// slot 2 whatever its attributes or stars.
            /// </summary>
            private int F_GetFeedNum()
            {
                int tFeedNum = 0;
                Dictionary<MU.Define.EM_EquWearType, MU.Property.CEquipItem> tAllEquips = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
                for (int i = 0; i < equipTargetList.Count; i++)
                {
                    MU.Define.EM_EquWearType tPar = (MU.Define.EM_EquWearType)equipTargetList[i].m_equip_par;
                    if (tAllEquips.ContainsKey(tPar))
                    {
                        bool qualityFeed = tAllEquips[tPar].V_Quality >= equipTargetList[i].m_need_quality_lv;
                        bool steplvFeed = tAllEquips[tPar].V_Cfg.q_equip_steplv >= equipTargetList[i].m_need_equip_steplv;
                        bool attributeTypeFeed = true;
                        if (equipTargetList[i].m_need_attributeType != 0)
                        {
                            attributeTypeFeed = tAllEquips[tPar].V_GoodAttributes.ContainsKey(equipTargetList[i].m_need_attributeType);
                        }
                        bool zenpingFeed = true;
                        if (equipTargetList[i].m_zenping != 0)
                        {
                            zenpingFeed = tAllEquips[tPar].V_RareStar >= equipTargetList[i].m_zenping;
                        }
                        if (qualityFeed && steplvFeed && attributeTypeFeed && zenpingFeed)
                        {
                            tFeedNum++;
                            break;//只要达成了一个条件就退出循环
                        }
                    }
                }
                return tFeedNum;
            }

        }


        /// <summary>
        /// 星级达标
        /// </summary>
        public class StarTarget : TargetBase
        {
            /// <summary>
            /// Required total of V_RareStar summed over all worn equipment.
            /// </summary>
            public int V_Star;
            public StarTarget(int pStarTarget)
            {
                V_Star = pStarTarget;
            }
            public override string F_GetGainTargetSt()
            {
                return string.Format("[{0}]({1}/{2})[-]", Localization.Get("design_ring_activity_green"), V_Star, V_Star);
            }

            public override string F_GetTargetSt()
            {
                int tRequireNum = V_Star;
                long tOwnValue = GetStarCount();
                string tColor = string.Empty;
                if (tOwnValue >= tRequireNum)
                {
                    tColor = Localization.Get("design_ring_activity_green");
                }
                else
                {
                    tColor = Localization.Get("design_ring_activity_red");
                }
                return string.Format("[{0}]({1}/{2})[-]", tColor, tOwnValue, tRequireNum);

            }

            public override bool IsFeedTarget()
            {
                return GetStarCount() >= V_Star;
            }

            /// <summary>
            /// Sums rare stars over every worn item; for example three items with 2, 0 and 1 stars
            /// give 3. With nothing worn it returns 0.
            /// </summary>
            private int GetStarCount()
            {
                int tStarCount = 0;
                Dictionary<MU.Define.EM_EquWearType, MU.Property.CEquipItem> tAllEquips = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
                List<MU.Property.CEquipItem> tOwnEquipList = tAllEquips.Values.ToList();
                for (int i = 0; i < tOwnEquipList.Count; i++)
                {
                    tStarCount += tOwnEquipList[i].V_RareStar;
                }
                return tStarCount;
            }


        }

        /// <summary>
        /// 套装达标
        /// </summary>
        public class SuitTarget : TargetBase
        {
            /// <summary>
            /// Count mode: how many worn items must carry a suit id.
            /// </summary>
            public int V_SuitNum;
            /// <summary>
            /// Per-slot mode: wear-slot value mapped to the minimum step level for a suit item. It
            /// stays null when the suit string is empty.
            /// </summary>
            public Dictionary<int, int> V_SuitRequire;
            public SuitTarget(int pRecommendSuitNum, string pRecommendSuitTarget)
            {
                V_SuitNum = pRecommendSuitNum;
                //装备种类_套装等级
                if (!string.IsNullOrEmpty(pRecommendSuitTarget))
                {
                    V_SuitRequire = new Dictionary<int, int>();
                    string[] tEquipSuitSettings = pRecommendSuitTarget.Split(';');
                    for (int i = 0; i < tEquipSuitSettings.Length; i++)
                    {
                        // Each pair is "slotType_stepLevel"; when a slot appears more than once,
                        // the first level is kept.
                        string[] tEquipSuitSplit = tEquipSuitSettings[i].Split('_');
                        int tEquipType = System.Convert.ToInt32(tEquipSuitSplit[0]);
                        int tSuitLv = System.Convert.ToInt32(tEquipSuitSplit[1]);
                        if (!V_SuitRequire.ContainsKey(tEquipType))
                        {
                            V_SuitRequire.Add(tEquipType, tSuitLv);
                        }
                    }
                }
            }

            /// <summary>
            /// Count mode is shown when it is positive; otherwise the number of required slots is
            /// shown. If neither mode is set it returns an empty string.
            /// </summary>
            public override string F_GetGainTargetSt()
            {
                string tTargetSt = string.Empty;
                if (V_SuitNum > 0)
                {
                    tTargetSt = string.Format("[{0}]({1}/{2})[-]", Localization.Get("design_ring_activity_green"), V_SuitNum, V_SuitNum);
                }
                else if (V_SuitRequire != null)
                {
                    tTargetSt = string.Format("[{0}]({1}/{2})[-]", Localization.Get("design_ring_activity_green"), V_SuitRequire.Count, V_SuitRequire.Count);
                }


                return tTargetSt;
            }

            /// <summary>
            /// Unlike IsFeedTarget, the per-slot map replaces the count here when both are set, so
            /// per-slot progress is shown. With neither set it shows "(0/0)" in green.
            /// </summary>
            public override string F_GetTargetSt()
            {
                int tRequireNum = 0;
                long tOwnValue = 0;
                string tColor = string.Empty;
                if (V_SuitNum > 0)
                {
                    tRequireNum = V_SuitNum;
                    tOwnValue = GetSuitCount();
                }
                if (V_SuitRequire != null)
                {
                    tRequireNum = V_SuitRequire.Count;
                    tOwnValue = GetFeedSuitRequireNum();
                }

                if (tOwnValue >= tRequireNum)
                {
                    tColor = Localization.Get("design_ring_activity_green");
                }
                else
                {
                    tColor = Localization.Get("design_ring_activity_red");
                }
                return string.Format("[{0}]({1}/{2})[-]", tColor, tOwnValue, tRequireNum);
            }

            /// <summary>
            /// Count mode takes precedence when both are set. With neither set it returns false.
            /// </summary>
            public override bool IsFeedTarget()
            {
                if (V_SuitNum > 0)
                {
                    return GetSuitCount() >= V_SuitNum;
                }
                if (V_SuitRequire != null)
                {
                    return GetFeedSuitRequireNum() >= V_SuitRequire.Count;
                }
                return false;
            }

            /// <summary>
            /// Counts worn items flagged V_HasSuitId, in any slot and at any step level.
            /// </summary>
            private int GetSuitCount()
            {
                int tSuitCount = 0;
                Dictionary<MU.Define.EM_EquWearType, MU.Property.CEquipItem> tAllEquips = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
                List<MU.Property.CEquipItem> tOwnEquipList = tAllEquips.Values.ToList();
                for (int i = 0; i < tOwnEquipList.Count; i++)
                {
                    if (tOwnEquipList[i].V_HasSuitId)
                    {
                        tSuitCount++;
                    }
                }
                return tSuitCount;
            }

            /// <summary>
            /// Counts the required slots whose worn item has a suit id and meets the step level.
            /// For example, with {1:5, 2:5}, a suit item at step 6 in slot 1 and nothing in slot 2,
            /// the result is 1, which is short of the 2 required.
            /// </summary>
            private int GetFeedSuitRequireNum()
            {
                int tFeedNum = 0;
                Dictionary<MU.Define.EM_EquWearType, MU.Property.CEquipItem> tAllEquips = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
                List<int> tRecommendKeys = V_SuitRequire.Keys.ToList();
                for (int i = 0; i < tRecommendKeys.Count; i++)
                {
                    if (tAllEquips.ContainsKey((MU.Define.EM_EquWearType)tRecommendKeys[i]))
                    {
                        MU.Property.CEquipItem tEquip = tAllEquips[(MU.Define.EM_EquWearType)tRecommendKeys[i]];
                        if (tEquip.V_HasSuitId && tEquip.V_Cfg.q_equip_steplv >= V_SuitRequire[tRecommendKeys[i]])
                        {
                            tFeedNum++;
                        }
                    }
                }
                return tFeedNum;
            }
        }
        /// <summary>
        /// Read fresh on each access. It is HasGet when RingMgr records this id as claimed, or when
        /// the activity's current step is past this row's q_stage, even if the goal was never met.
        /// Otherwise it is CanGet when a goal exists and is met. In every other case, including
        /// when there is no goal, it is NotGet.
        /// </summary>
        public MU.Define.EM_RingActivityState V_RewardState
        {
            get
            {
                if (MU.Ring.RingMgr.GetInstance().v_ringactivity.F_IsRingActivityGain(this.V_RingFindHostId) || MU.Ring.RingMgr.GetInstance().v_ringactivity.V_CurStep > V_CRingFindHost.q_stage)
                {
                    return Define.EM_RingActivityState.HasGet;
                }
                else if (V_Target != null && V_Target.IsFeedTarget())
                {
                    return MU.Define.EM_RingActivityState.CanGet;
                }
                else
                {
                    return MU.Define.EM_RingActivityState.NotGet;
                }
            }
        }
    }
}

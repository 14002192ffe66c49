/*
 * Maintains the equipment-suit red dot. It decides whether any worn item matches a configured
 * normal or strength suit table and has the consumption items for a next suit step, then lights
 * NewEquipSuit through SetCanSuit. Setup waits for the NewEquipSuit function to open, then listens
 * for equipment changes from the user model and the bag, and for bag item changes. Once lit, the
 * dot is not lit again until OnEquipChange sees worn equipment differ from the pieces recorded
 * when it was lit. Bag events trigger a recheck only for item ids collected from suit costs during
 * earlier checks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using MU;
using MU.Define;
using Core.MVC;
using MU.Common;
using MU.Manager;
using MU.Effect;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.Data.Config;
using MU.Bag;
using MU.Property;

namespace MU.UI
{
    /// <summary>
    /// 套装界面点亮提示
    /// </summary>
    public class CheckSuitView : View
    {
        /// <summary>
        /// 不参与套装系统的部件id
        /// </summary>
        private List<int> m_Dellst;
        /// <summary>
        /// 套装的道具原型id
        /// </summary>
        private List<int> m_NeedCheckModelIds;

        /// <summary>
        /// 记录上一次装备状态 key部件id value装备id
        /// </summary>
        private Dictionary<EM_EquWearType, long> m_LastEquipDict;
        /// <summary>
        /// 是否已提示过,角色不可操作前置
        /// </summary>
        private bool m_IsAppDot;
        private bool m_IsEquip = false;
        /// <summary>
        /// Caches behind m_NormalSuits and m_StrengthSuits; null means not built yet.
        /// </summary>
        private Dictionary<int, List<int>> normalSuits;
        private Dictionary<int, List<int>> strengthSuits;

        /// <summary>
        /// Equipment whose config q_kind is 11, 12, 13, 1 or 2 is skipped by CheckCanSuit.
        /// m_NeedCheckModelIds starts empty and is filled only inside CheckCanSuit, so bag events
        /// are ignored until a check has parsed some suit costs.
        /// </summary>
        public CheckSuitView()
        {
            m_Dellst = new List<int> { 11, 12, 13, 1, 2 };
            m_NeedCheckModelIds = new List<int>();
            m_LastEquipDict = new Dictionary<EM_EquWearType, long>();
        }


        /// <summary>
        /// 普通套装
        /// </summary>
        private Dictionary<int, List<int>> m_NormalSuits
        {
            // Built once from the q_suit_new1 global string. Entries are split on the
            // SPLIT_CHAR_SEMICOLON char, and each is split on the SPLIT_CHAR_UNDERLINE char into
            // quality level and star, grouped by level with duplicate stars dropped. Entries 5/2,
            // 5/3 and 6/1 give {5:[2,3], 6:[1]}. One-part entries are skipped, and a missing
            // config leaves an empty, cached table.
            get
            {
                if (normalSuits == null)
                {
                    normalSuits = new Dictionary<int, List<int>>();
                    CGlobal g = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig((int)EM_QGlobal.q_suit_new1);
                    if (g != null && !string.IsNullOrEmpty(g.q_string_value))
                    {
                        string[] arr = g.q_string_value.Split(new char[] { EM_Constants.SPLIT_CHAR_SEMICOLON[0] });
                        for (int i = 0; i < arr.Length; i++)
                        {
                            string[] t = arr[i].Split(new char[] { EM_Constants.SPLIT_CHAR_UNDERLINE[0] });
                            if (t.Length > 1)
                            {
                                int lv = int.Parse(t[0]);
                                int star = int.Parse(t[1]);
                                if (!normalSuits.ContainsKey(lv))
                                {
                                    normalSuits[lv] = new List<int>();
                                }
                                if (!normalSuits[lv].Contains(star))
                                {
                                    normalSuits[lv].Add(star);
                                }
                            }
                        }
                    }
                }
                return normalSuits;
            }
        }

        /// <summary>
        /// 强化传说套装
        /// </summary>
        private Dictionary<int, List<int>> m_StrengthSuits
        {
            // Same parsing as m_NormalSuits, but from q_suit_new2, giving the level-to-stars table
            // for equipment that carries a suit epic id.
            get
            {
                if (strengthSuits == null)
                {
                    strengthSuits = new Dictionary<int, List<int>>();
                    CGlobal g = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig((int)EM_QGlobal.q_suit_new2);
                    if (g != null && !string.IsNullOrEmpty(g.q_string_value))
                    {
                        string[] arr = g.q_string_value.Split(new char[] { EM_Constants.SPLIT_CHAR_SEMICOLON[0] });
                        for (int i = 0; i < arr.Length; i++)
                        {
                            string[] t = arr[i].Split(new char[] { EM_Constants.SPLIT_CHAR_UNDERLINE[0] });
                            if (t.Length > 1)
                            {
                                int lv = int.Parse(t[0]);
                                int star = int.Parse(t[1]);
                                if (!strengthSuits.ContainsKey(lv))
                                {
                                    strengthSuits[lv] = new List<int>();
                                }
                                if (!strengthSuits[lv].Contains(star))
                                {
                                    strengthSuits[lv].Add(star);
                                }
                            }
                        }
                    }
                }
                return strengthSuits;
            }
        }

        /// <summary>
        /// Before NewEquipSuit opens, the view only watches FunctionOpenMgr's model, and
        /// OnFunctionOpen runs InitEquipEvent later.
        /// </summary>
        void Start()
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.NewEquipSuit))
            {
                InitEquipEvent();
            }
            else
            {
                Init(FunctionOpenMgr.GetInstance().V_Model);
                BindModel(EM_QFunction.NewEquipSuit, OnFunctionOpen);
            }
        }

        /// <summary>
        /// 初始化事件 
        /// </summary>
        private void InitEquipEvent()
        {
            // Equipment changes arrive two ways, both handled by OnEquipChange: the user model's
            // EquInfoChange, and the bag model event named by its model name plus
            // InEquipHeritItem. The final CheckCanSuit sets the first state.
            Init(BattleMgr.GetInstance().V_UserModel);
            //检测装备状态变化事件
            BindModel(EM_PlayerEvent.EquInfoChange, OnEquipChange);
            BagModel model = BagMgr.GetInstance().V_BagModel;
            string eventType = model.GetModelName() + EM_BagEventType.InEquipHeritItem.ToString();
            model.AddEventHandler(eventType, OnEquipChange);
            EventMgr.GetInstance().AddEventHandler(EM_EventType.ItemChanged.ToString(), OnBagItemChange);
            CheckCanSuit();
        }

        protected override void OnDestroy()
        {
            //检测装备状态变化事件
            BagModel model = BagMgr.GetInstance().V_BagModel;
            // The event name is built exactly as in InitEquipEvent so the removal matches the
            // handler that was added.
            string eventType = model.GetModelName() + EM_BagEventType.InEquipHeritItem.ToString();
            model.RemoveEventHandler(eventType, OnEquipChange);
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ItemChanged.ToString(), OnBagItemChange);
            base.OnDestroy();
        }


        private void SetCanSuit(bool val)
        {
            // Only ever lights the dot. A false value, or true while m_IsAppDot is already set,
            // does nothing, so the dot is never switched off here. Lighting also stores the value
            // in the UpgradeSuit global data.
            if (val && !m_IsAppDot)
            {
                DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeSuit, val.ToString());
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.NewEquipSuit, val);
                m_IsAppDot = true;
            }
        }

        /// <summary>
        /// 给定的装备是否满足普通/超越传说/强化传说
        /// </summary>
        /// <returns>0:不满足 1:满足普通套装 2:满足超越传说/强化传说</returns>
        private int IsCanSuit(int qlv, int star, bool hasSuitEpic = false)
        {
            // hasSuitEpic picks the table: without it, the quality level and star are looked up in
            // the normal table; with it, in the strength table. A missing level, or a level listed
            // without this star, returns 0.
            if (!hasSuitEpic)//不是激活超越/强化传说的装备
            {//查找是否在普通套装内
                if (m_NormalSuits.ContainsKey(qlv) && m_NormalSuits[qlv].Contains(star))
                {
                    return (int)EM_EquipSuitType.Normal;
                }
            }
            else
            {//查找是否在超越/强化传说里
                if (m_StrengthSuits.ContainsKey(qlv) && m_StrengthSuits[qlv].Contains(star))
                {
                    return (int)EM_EquipSuitType.Legend;
                }
            }
            return 0;
        }

        private void CheckCanSuit()
        {
            // Walks every worn item and sets is_cansuit when any one can advance a suit type with
            // the items in the bag. An empty equipment set goes straight to SetCanSuit(false),
            // which leaves the dot unchanged.
            var dict = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            if (dict.Count < 1)
            {
                SetCanSuit(false);
                return;
            }
            bool is_cansuit = false;
            foreach (var v in dict.Values)
            {
                if (m_Dellst.Contains(v.V_Cfg.q_kind))
                {//未参与套装系统
                    continue;
                }
                // Items matching neither table are skipped, and so is a legend match whose suit
                // config exists and whose F_IsSuitMaxStepLv is already true.
                int qlv = UtilItem.F_GetEquipQualityLv(v);
                //检测装备是否能适用普通套装/超越传说/强化传说
                int suitStep = IsCanSuit(qlv, v.V_RareStar, v.V_NewSuitEpicId > 0);
                if (suitStep == 0)
                {
                    continue;//当前装备不属于任何可激活状态
                }
                else if (suitStep == (int)EM_EquipSuitType.Legend)
                {
                    CSuitNew suit = DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo(v.V_NewSuitLegenId);
                    if (suit != null && v.F_IsSuitMaxStepLv((EM_EquipSuitType)suitStep))//装备已激活最高强化传说，不需要再检测
                    {
                        continue;
                    }
                }
                // F_GetAllSuitNewId maps a suit type, cast to EM_EquipSuitType, to the suit id the
                // item activated. Types for which F_CanSuitNextStepLv is false are skipped.
                var d = v.F_GetAllSuitNewId();
                if (d != null && d.Count > 0)
                {
                    foreach (int k in d.Keys)//检测装备是否有可进化的地方
                    {
                        int suitid = d[k];//装备激活的套装对应的id
                        bool isSuitTypeAppr = v.F_CanSuitNextStepLv((EM_EquipSuitType)k);//装备当前套装类型是否可进化
                        if (!isSuitTypeAppr)
                        {
                            continue;//不可进化 ，检测其它
                        }
                        CSuitNew suit = DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo(suitid);
                        if (suit != null)
                        {
                            // q_consume holds groups split on the SPLIT_CHAR_SEMICOLON char. Each
                            // group splits on the SPLIT_CHAR_COLON char into a part kind and
                            // items; the items split on the SPLIT_CHAR_VERTICAL char, and each
                            // item splits into model id and count on the SPLIT_CHAR_UNDERLINE
                            // char. Only groups whose kind equals this item's q_kind are checked,
                            // so for a worn item of kind 3, a kind-3 group asking for 101 x2 and
                            // 102 x1 needs both counts in the bag.
                            string[] arr = suit.q_consume.Split(new char[] { EM_Constants.SPLIT_CHAR_SEMICOLON[0] });
                            if (arr != null && arr.Length > 0)//解析消耗申请的道具配置
                            {
                                for (int i = 0; i < arr.Length; i++)
                                {
                                    string[] itemInfos = arr[i].Split(new char[] { EM_Constants.SPLIT_CHAR_COLON[0] });
                                    if (itemInfos != null && itemInfos.Length > 1)//相同阶段的所有舍弃部位道具消耗,比如红装4阶需要2组道具
                                    {
                                        int desPosType = int.Parse(itemInfos[0]);//需要舍弃部位的kind 
                                        if (desPosType == v.V_Cfg.q_kind)
                                        {
                                            string[] consueInfos = itemInfos[1].Split(new char[] { EM_Constants.SPLIT_CHAR_VERTICAL[0] });
                                            if (consueInfos != null && consueInfos.Length > 0)//解析道具信息
                                            {
                                                bool can = true;
                                                for (int j = 0; j < consueInfos.Length; j++)
                                                {
                                                    string[] arrInfo = consueInfos[j].Split(new char[] { EM_Constants.SPLIT_CHAR_UNDERLINE[0] });
                                                    if (arrInfo != null && arrInfo.Length > 0)
                                                    {
                                                        int mid = int.Parse(arrInfo[0]);
                                                        int needCount = int.Parse(arrInfo[1]);
                                                        if (mid > 0)
                                                        {
                                                            // Every positive model id seen is remembered, even
                                                            // when the check fails, so a later bag change of
                                                            // that item reruns CheckCanSuit. The first id with
                                                            // too few in the bag ends the group with can false.
                                                            if (!m_NeedCheckModelIds.Contains(mid))
                                                            {
                                                                m_NeedCheckModelIds.Add(mid);
                                                            }
                                                            var pbm = BagMgr.GetInstance().V_BagModel;
                                                            int curCount = pbm.F_GetItemCount(mid);//库存道具不足,检测下一个珠子
                                                            if (curCount < needCount)
                                                            {
                                                                can = false;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                if (can)
                                                {
                                                    // Slots are recorded only while the dot is not yet
                                                    // lit, and only once per slot. m_LastEquipDict
                                                    // therefore holds the worn item ids that made the
                                                    // dot light, for OnEquipChange to compare against.
                                                    if (!m_IsAppDot && !m_LastEquipDict.ContainsKey((EM_EquWearType)v.V_Cfg.q_kind))
                                                    {
                                                        m_LastEquipDict.Add((EM_EquWearType)v.V_Cfg.q_kind, v.V_ID);
                                                    }
                                                    is_cansuit = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            SetCanSuit(is_cansuit);
        }


        #region 消息处理
        /// <summary>
        /// 背包道具变化处理
        /// </summary>
        private void OnBagItemChange(params object[] args)
        {
            if (args.Length > 2)
            {
                // args[2] must be a boxed int model id, and events for ids not collected from suit
                // costs are ignored.
                int modelId = (int)args[2];
                if (m_NeedCheckModelIds.Contains(modelId))
                {
                    CheckCanSuit();
                }
            }
        }

        /// <summary>
        /// 监测装备状态变化
        /// 用于检测界面右上角道具点亮
        /// </summary>
        private void OnEquipChange(params object[] args)
        {
            // While the dot is lit, any worn slot that is unrecorded or holds a different item id
            // resets m_IsAppDot and the record, so the following check can light the dot and
            // record again. The check runs whether or not the dot was lit.
            if (m_IsAppDot)
            {
                Dictionary<EM_EquWearType, CEquipItem> dict = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
                foreach (var p in dict)
                {
                    if (!m_LastEquipDict.ContainsKey(p.Key) || m_LastEquipDict[p.Key] != p.Value.V_ID)
                    {//构成装备变化
                        m_IsAppDot = false;
                        m_LastEquipDict.Clear();
                        break;
                    }
                }
            }
            CheckCanSuit();
        }


        /// <summary>
        /// 功能开启事件 (第一次开始模块借助功能开启)
        /// </summary>
        private void OnFunctionOpen(params object[] args)
        {
            // Once NewEquipSuit is open, it stops listening for function-open changes and runs
            // InitEquipEvent.
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.NewEquipSuit))
            {
                UnBindModel(EM_FunctionType.NewEquipSuit, OnFunctionOpen);
                InitEquipEvent();
            }
        }
        #endregion

    }
}

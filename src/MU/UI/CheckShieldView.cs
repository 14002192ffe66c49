/*
 * Keeps the shield red-dot hints in step with the player by deciding whether the shield level, the
 * star/step and the shield skills can be raised, and sends each answer to FunctionOpenMgr through
 * F_RefreshOperateTip. Start subscribes only once the Shield function is open; until then it
 * listens on the function-open model, and OnFunctionOpen runs InitEvent later. InitEvent binds the
 * user model's shield events and the global ItemChanged event, then runs all three checks once so
 * the dots are set before any event arrives. Each handler reruns only the checks its change can
 * affect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using MU.Define;
using Core.MVC;
using MU.Common;
using MU.Manager;
using MU.Effect;
using MU.Scence.Battle;
using MU.Data.Config;
using MU.Bag;
using MU.Property;

namespace MU.UI
{
    /// <summary>
    /// 点亮界面提示类
    /// </summary>
    public class CheckShieldView : View
    {
        /// <summary>
        /// 检测道具是否可以提升盾技能等级道具（使用ModelId做判断）
        /// </summary>
        private List<int> skillCheckModelIds;
        /// <summary>
        /// 提升等级时盾经验倍增
        /// </summary>
        private int cnt = 0;

        public CheckShieldView()
        {

        }

        /// <summary>
        /// Built on first read from the q_shield_skill_upgrade_sign global string: entries are
        /// split on the first char of SPLIT_CHAR_SEMICOLON, empty entries are skipped and
        /// duplicates dropped, so ids 5, 7, an empty entry and 5 again give [5, 7]. A missing or
        /// empty config leaves an empty list, which is still cached and so never reloaded.
        /// </summary>
        private List<int> m_SkillCheckModelIds
        {
            get
            {
                if (skillCheckModelIds == null)
                {
                    skillCheckModelIds = new List<int>();
                    var global = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig((int)EM_QGlobal.q_shield_skill_upgrade_sign);
                    if(global!=null&&!string.IsNullOrEmpty(global.q_string_value))
                    {
                        string[] arr = global.q_string_value.Split(new char[] { EM_Constants.SPLIT_CHAR_SEMICOLON[0] });
                        for(int i=0;i<arr.Length;i++)
                        {
                            if(!string.IsNullOrEmpty(arr[i]))
                            {
                                int id = int.Parse(arr[i]);
                                if(!skillCheckModelIds.Contains(id))
                                {
                                    skillCheckModelIds.Add(id);
                                }
                            }
                        }
                    }
                }
                return skillCheckModelIds;
            }
        }

        /// <summary>
        /// Multiplier from q_shield_upgrade_coefficient, cached in cnt. Zero doubles as not loaded,
        /// so a missing config or a stored 0 repeats the lookup on every read and returns 0, which
        /// makes the star-exp requirement in CheckShieldUpStep 0.
        /// </summary>
        private int m_UpLvCount
        {
            get
            {
                if(cnt==0)
                {
                    var global = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig((int)EM_QGlobal.q_shield_upgrade_coefficient);
                    if (global != null)
                    {
                        cnt = global.q_int_value;
                    }
                }
                return cnt;
            }
        }

        #region 初始化相关
        /// <summary>
        /// The Shield function may open later, so in that case the view watches FunctionOpenMgr's
        /// model and defers InitEvent to OnFunctionOpen.
        /// </summary>
        void Start()
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.Shield))
            {
                InitEvent();
            }
            else
            {
                Init(FunctionOpenMgr.GetInstance().V_Model);
                BindModel(EM_QFunction.Shield, OnFunctionOpen);
            }
        }

        /// <summary>
        /// The ItemChanged handler was added through EventMgr rather than BindModel, so it is
        /// removed here before base.OnDestroy.
        /// </summary>
        protected override void OnDestroy()
        {
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ItemChanged.ToString(), OnBagItemChange);
            base.OnDestroy();
        }

        /// <summary>
        /// Switches the view to the user model and binds its shield events. ShieldSkillLvChange and
        /// ShieldSkillInfos share one handler, and ShieldStarExpChange and ShieldStarChange share
        /// another.
        /// </summary>
        private void InitEvent()
        {
            Init(BattleMgr.GetInstance().V_UserModel);
            BindModel(EM_PlayerEvent.ShieldExpChange, OnShieldExpChange);
            BindModel(EM_PlayerEvent.ShieldLvChange, OnShieldLvChange);
            BindModel(EM_PlayerEvent.ShieldStepChange, OnShieldStepChange);
            BindModel(EM_PlayerEvent.ShieldSkillLvChange, OnShielSkillLvChange);
            BindModel(EM_PlayerEvent.ShieldSkillInfos, OnShielSkillLvChange);
            BindModel(EM_PlayerEvent.ShieldStarExpChange, OnShieldStarExpChange);
            BindModel(EM_PlayerEvent.ShieldStarChange, OnShieldStarExpChange);
            EventMgr.GetInstance().AddEventHandler(EM_EventType.ItemChanged.ToString(), OnBagItemChange);
            CheckCanUpLv();
            CheckShieldUpStep();
            CheckShieldSkillCanLvUp();
        }
        #endregion 

        #region 盾等级相关
        /// <summary>
        /// 检测是否可以升级盾等级
        /// </summary>
        private void CheckCanUpLv()
        {
            // At or above the max level, or with no config row for the current level, the dot is
            // cleared. Otherwise it lights when current exp reaches the row's q_exp; for example,
            // exp 1200 against q_exp 1000 gives true.
            int lv = BattleMgr.GetInstance().V_UserModel.V_ShieldLv;
            int max =  DBMgr.GetInstance().V_ShieldConfigDB.F_GetMaxLv();
            if(lv<max)
            {
                var cfg = DBMgr.GetInstance().V_ShieldConfigDB.F_GetShieldCfg(lv);
                if(cfg!=null)
                {
                    bool can = BattleMgr.GetInstance().V_UserModel.V_ShieldExp>=cfg.q_exp;
                    FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_ShieldUpLv, can);
                    return;
                }
            }
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_ShieldUpLv, false);
        }
        #endregion

        #region 盾阶位相关

        /// <summary>
        /// 检测是否可以升阶
        /// </summary>
        private void CheckShieldUpStep()
        {
            // Each exit sets only some of the star/step dots. Max step and star clear Star1 and
            // Star2. A shield level that is too low clears Star2 and UpStep. Enough stored star
            // exp sets Star2. Otherwise Star2 is cleared and Star1 follows the bag total.
            int maxStep = DBMgr.GetInstance().V_ShieldConfigDB.F_GetMaxStep();
            int curStep = BattleMgr.GetInstance().V_UserModel.V_ShieldStep;
            int maxRare = DBMgr.GetInstance().V_ShieldConfigDB.F_GetMaxStar(curStep);
            int curRare = BattleMgr.GetInstance().V_UserModel.V_ShieldStar;
            bool isMaxStage = curStep >= maxStep && curRare >= maxRare;
            if(isMaxStage)//已达到最高阶和星级
            {
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_ShieldStar2, false);
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_ShieldStar1, false);
                return;
            }
            CShieldAdvanced cfg = DBMgr.GetInstance().V_ShieldConfigDB.F_GetShieldAdvancedCfg(curStep, curRare);//取下一星/阶信息
            if(cfg!=null)
            {
                int lv = BattleMgr.GetInstance().V_UserModel.V_ShieldLv;//当前盾等级是否能提升星级了
                if(lv<cfg.q_shield_lv)
                {
                    FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_ShieldStar2, false);
                    FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_ShieldUpStep, false);
                    return;
                }
                long exp = cfg.q_star_exp;
                // The required star exp is the row's q_star_exp times m_UpLvCount, computed as a
                // long: q_star_exp 50 with coefficient 10 needs 500.
                long lvExp = m_UpLvCount * exp;
                //检测盾星级经验是否足够
                bool can = BattleMgr.GetInstance().V_UserModel.V_ShieldStarExp>=lvExp;
                if(can)
                {
                    FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_ShieldStar2, true);
                    return;
                }
                //检测所有背包里的存放盾星级经验的物品总量，是否足够
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_ShieldStar2, false);
                // Counts the star exp the bag could supply. Each item whose config type is
                // ItemType_Shield_ExpItem adds its q_value times its stack count, so stacks worth
                // 100 x 3 and 50 x 4 give 500. Items with no config or an empty q_value add
                // nothing.
                int total = 0;
                var items = BagMgr.GetInstance().V_BagModel.F_GetAllPackInfo();
                int ctype = (int)EM_ItemType.ItemType_Shield_ExpItem;
                foreach (var v in items.Values)
                {
                    if (v.V_Cfg == null)
                    {
                        continue;
                    }
                    if (v.V_Cfg.q_type == ctype)//盾星级提升材料
                    {
                        if (!string.IsNullOrEmpty(v.V_Cfg.q_value))
                        {
                            total += int.Parse(v.V_Cfg.q_value) * (int)v.V_Num;
                        }
                    }
                }
                can = total >= lvExp;
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_ShieldStar1, can);
            }
            else
            {
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_ShieldStar1, false);
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_ShieldStar2, false);
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_ShieldUpStep, false);
            }
        }
        #endregion

        #region 盾技能相关
        /// <summary>
        /// 检测升级道具是否足够
        /// </summary>
        private bool IsCastItemEnough(string txt)
        {
            // The cost text is split into entries on the SPLIT_CHAR_SEMICOLON char, and each entry
            // is split on the SPLIT_CHAR_UNDERLINE char into item id and count. Entries with fewer
            // than two parts are skipped, so empty text returns true. The first id whose bag count
            // is below its count returns false, for example when 5 are needed and 3 are held.
            string[] arr = txt.Split(new char[] { EM_Constants.SPLIT_CHAR_SEMICOLON[0] });
            foreach (string s in arr)
            {
                string[] tmp = s.Split(new char[] { EM_Constants.SPLIT_CHAR_UNDERLINE[0] });
                if (tmp.Length > 1)
                {
                    int id = int.Parse(tmp[0]);
                    int count = int.Parse(tmp[1]);
                    int C = BagMgr.GetInstance().V_BagModel.F_GetItemCount(id);
                    if (C < count)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 检测盾技能可以升级
        /// </summary>
        private void CheckShieldSkillCanLvUp()
        {
            // Scans every configured skill and lights the dot for the first one that qualifies.
            // With no skills configured it returns without touching the dot. The local cnt hides
            // the field of the same name and only holds the skill count.
            var d = DBMgr.GetInstance().V_ShieldConfigDB.F_GetAllShieldSkill();
            int cnt = d.Count;
            if(cnt<=0)
            {
                return;
            }
            CShieldSkill cfg = null;
            int lv = BattleMgr.GetInstance().V_UserModel.V_ShieldLv;//当前盾等级是否能提升星级了
            foreach(var v in d.Keys)
            {
                int skillLv = BattleMgr.GetInstance().V_UserModel.F_GetShieldSkillLv(v);
                // A negative level means the skill is not active yet. The base entry from
                // F_GetAllShieldSkill is used, and the shield level must reach its q_shield_level
                // before its item cost is checked.
                if(skillLv<0)
                {//盾技能还未激活
                    cfg = d[v];
                    if(cfg.q_shield_level<=lv)
                    {//检测是否盾等级足够
                        //检测库存道具是否足够
                        if (IsCastItemEnough(cfg.q_item))
                        {
                            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_ShieldSkillUpLv, true);
                            return;
                        }
                    }
                    
                }
                else
                {//盾技能已激活
                    // An active skill looks up the row for its current level. A missing row, or
                    // one already at q_max_level, is skipped; otherwise that row's q_item is
                    // checked against the bag.
                    cfg = DBMgr.GetInstance().V_ShieldConfigDB.F_GetShieldSkillCfg(v, skillLv);
                    if(cfg!=null&&cfg.q_skill_level<cfg.q_max_level)
                    {
                        //检测库存道具是否足够
                        if (IsCastItemEnough(cfg.q_item))
                        {
                            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_ShieldSkillUpLv, true);
                            return;
                        }
                    }
                }
            }
            // Reached only when no skill qualifies, so the dot is cleared.
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_ShieldSkillUpLv, false);
        }
        #endregion

        #region 事件业务处理
        /// <summary>
        /// 盾经验变化事件
        /// </summary>
        private void OnShieldExpChange(params object[] args)
        {
            CheckCanUpLv();
        }

        /// <summary>
        /// 盾等级变化
        /// </summary>
        private void OnShieldLvChange(params object[] args)
        {
            // A level change can cross the exp threshold, a star row's q_shield_lv or a skill's
            // q_shield_level, so all three checks rerun.
            CheckCanUpLv();
            CheckShieldUpStep();
            CheckShieldSkillCanLvUp();
        }

        /// <summary>
        /// 盾星级经验变化
        /// </summary>
        private void OnShieldStarExpChange(params object[] args)
        {
            CheckShieldUpStep();
        }

        /// <summary>
        /// 盾阶位变化
        /// </summary>
        private void OnShieldStepChange(params object[] args)
        {
            CheckShieldUpStep();
            CheckCanUpLv();
        }


        /// <summary>
        /// 盾技能等级变化或 盾技能信息变化 
        /// </summary>
        private void OnShielSkillLvChange(params object[] args)
        {
            CheckShieldSkillCanLvUp();
        }

        /// <summary>
        /// 背包道具变化
        /// </summary>
        private void OnBagItemChange(params object[] args)
        {
            // args[2] is read as the item model id and must be a boxed int, or the cast throws;
            // shorter argument arrays are ignored. Star-exp items rerun the step check and ids in
            // m_SkillCheckModelIds rerun the skill check, so one item can trigger both.
            if (args.Length > 2)
            {
                int id = (int)args[2];
                var cfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(id);
                if (cfg != null && cfg.q_type == (int)EM_ItemType.ItemType_Shield_ExpItem)
                {//检测升阶相关
                    CheckShieldUpStep();
                }
                if(m_SkillCheckModelIds.Contains(id))
                {//检测盾技能是否可以提升等级
                    CheckShieldSkillCanLvUp();
                }
            }
        }

        /// <summary>
        /// 功能开启事件 (第一次开始模块借助功能开启)
        /// </summary>
        private void OnFunctionOpen(params object[] args)
        {
            // Once Shield is open, it stops listening for function-open changes and performs the
            // same setup Start would have done.
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.Shield))
            {
                UnBindModel(EM_FunctionType.Shield, OnFunctionOpen);
                InitEvent();
            }
        }

        #endregion
    }
}

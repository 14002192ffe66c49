/*
 * Keeps three reminder dots for the horse feature up to date: horse unlock, horse level-up and
 * horse skill upgrade. OnRecvBagInfo runs once in Start and again on each HorseInfoChange model
 * event and each ItemChanged event. It recomputes the dots from the horse info, bag item counts
 * and config tables, then pushes them through FunctionOpenMgr's F_RefreshOperateTip; the level-up
 * result is also stored as a global value. The level-up thresholds come from global config 425,
 * which is parsed once and cached in the four int fields. Both handlers are removed in OnDestroy.
 */
using UnityEngine;
using Core.MVC;
using MU.Define;
using MU.Manager;

namespace MU.UI
{
    public class HorseUpRemind : View
    {
        /// <summary>
        /// -1 marks config 425 as not yet parsed. The parse is gated on m_NeedLv, so an empty
        /// config string leaves all four at -1 and the parse is retried on the next call.
        /// </summary>
        private int m_NeedLayer = -1;
        private int m_NeedLv = -1;
        private int lowCount = -1;
        private int highCount = -1;

        void Start()
        {
            // The model must be set through Init before BindModel can subscribe to its events.
            Init<MU.Entity.UserModel>(MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel);
            BindModel(EM_PlayerEvent.HorseInfoChange, OnRecvBagInfo);
            Manager.EventMgr.GetInstance().AddEventHandler(EM_EventType.ItemChanged.ToString(), OnRecvBagInfo);
            // Runs once at start so the dots are correct before any event arrives.
            OnRecvBagInfo();
        }

        protected override void OnDestroy()
        {
            UnBindModel(EM_PlayerEvent.HorseInfoChange, OnRecvBagInfo);
            // Unregisters both handlers added in Start, before the base cleanup.
            Manager.EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ItemChanged.ToString(), OnRecvBagInfo);

            base.OnDestroy();
        }

        void OnRecvBagInfo(params object[] pArgs)
        {
            // If the horse feature is not open, the method returns and leaves every dot untouched.
            bool open_status = Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.Horse);
            if (!open_status)
                return;

            //--------骑战等级升级小绿点-------
            var horseInfo = MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetHorseInfo();
            // maxType is the highest horse type and maxLv is the top level of that type; both
            // bound the level-up check below.
            int maxType = DBMgr.GetInstance().V_HouseConfigDB.F_GetHouseMaxType();
            int maxLv = DBMgr.GetInstance().V_HouseConfigDB.F_GetHouseMaxLev(maxType);
            if (horseInfo != null)
            {
                //骑战解锁小绿点
                bool haveUnlock = false;
                // Horse types are numbered from 1 to maxType, and only locked types are checked.
                for (int i = 1; i <= maxType; i++)
                {
                    if (!horseInfo.F_IsUnLockHorse(i))
                    {
                        var nextConfig = DBMgr.GetInstance().V_HouseConfigDB.GetHouseConfig(i, 1, 0, false);
                        if (string.IsNullOrEmpty((nextConfig.q_condition)))
                            continue;
                        // Only the three-part form flag_item_count is handled; for example,
                        // "2_100_5" gives flag 2, item 100 and count 5.
                        string[] lvUpNeed = nextConfig.q_condition.Split('_'); //木头，羽毛，竹子，兽皮_x个_xx等级*23_物品id_数量_等级
                        if (lvUpNeed.Length == 3)
                        {
                            int switchFlag = int.Parse(lvUpNeed[0]);
                            int itemId = int.Parse(lvUpNeed[1]);
                            int itemNum = int.Parse(lvUpNeed[2]);
                            var itemCfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(itemId);

                            // Only flag 2 is checked. It needs enough of the item in the bag and a
                            // player level at or above the item's q_level, and the first type that
                            // qualifies ends the loop.
                            if (switchFlag == 2)
                            {
                                int curNum = MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetItemCount(itemId);
                                if (curNum >= itemNum && itemCfg != null &&
                                    MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_Level >= itemCfg.q_level)
                                {
                                    haveUnlock = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                // The tip is refreshed only when the computed state differs from the current one,
                // so repeated events with no change do nothing.
                bool configValue = Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_GetIconTipState(EM_FunctionType.Dot_HorseUnlock);
                if (haveUnlock && !configValue)
                {
                    Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_HorseUnlock,
                        true);
                }
                else if (!haveUnlock && configValue)
                {
                    Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_HorseUnlock,
                        false);
                }
            }

            //骑战等级升级小绿点
            if (m_NeedLv == -1)
            {
                // The value reads as layer_level_lowCount_highCount.
                string remind = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(425).q_string_value;
                if (!string.IsNullOrEmpty(remind))
                {
                    string m_StrList = remind;
                    string[] strSplit = m_StrList.Split('_');
                    m_NeedLayer = int.Parse(strSplit[0]);
                    m_NeedLv = int.Parse(strSplit[1]);
                    lowCount = int.Parse(strSplit[2]);
                    highCount = int.Parse(strSplit[3]);
                }
            }
            if (horseInfo != null)
            {
                // curNum counts the upgrade item named by the current horse config.
                int curLayer = horseInfo.F_GetCurHorseMaxLayer();
                int curNum = MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetItemCount(horseInfo.V_HorseCurCfg.q_up_item_id);
                int curLv = horseInfo.F_GetHorseLevel(curLayer);
                bool allMax = MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetHorseInfo().F_IsAllUnlockHorseMaxLevel();
                // Below the threshold (m_NeedLayer, m_NeedLv), lowCount items are needed; at or
                // above it, highCount. For example, with a threshold of layer 3 and level 10,
                // layer 3 level 9 uses lowCount, while layer 3 level 10 or any level of layer 4
                // uses highCount.
                if (curLayer < m_NeedLayer || (curLayer == m_NeedLayer && curLv < m_NeedLv))
                {
                    if (curNum >= lowCount)
                    {
                        // The horse is not yet at the cap if it sits below maxType, or on maxType
                        // below maxLv.
                        if (curLayer < maxType || (curLayer == maxType && curLv < maxLv))
                        {
                            // Even below the cap, the dot stays off when every unlocked horse is
                            // already at max level.
                            if (!allMax)
                            {
                                // Every branch that reaches a result writes the global flag and
                                // the tip together, so the two always agree.
                                DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeHorse, "true");
                                Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_HorseUpgrade, true);
                            }
                            else
                            {
                                DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeHorse, "false");
                                Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_HorseUpgrade, false);
                            }
                        }
                        else
                        {
                            DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeHorse, "false");
                            Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_HorseUpgrade, false);
                        }
                    }
                    else
                    {
                        DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeHorse, "false");
                        Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_HorseUpgrade, false);
                    }
                }
                else
                {
                    // Same checks as the lower band, but against highCount.
                    if (curNum >= highCount)
                    {
                        if (curLayer < maxType || (curLayer == maxType && curLv < maxLv))
                        {
                            if (!allMax)
                            {
                                DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeHorse, "true");
                                Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_HorseUpgrade, true);
                            }
                            else
                            {
                                DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeHorse, "false");
                                Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_HorseUpgrade, false);
                            }
                        }
                        else
                        {
                            DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeHorse, "false");
                            Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_HorseUpgrade, false);
                        }
                    }
                    else
                    {
                        DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeHorse, "false");
                        Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_HorseUpgrade, false);
                    }
                }
            }

            //骑战技可升级小绿点
            //骑战技能模块开启状态
            var skill_open_status = Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.HorseSkill);
            if (!skill_open_status)
                return;
            bool hasSkillUp = false;
            //新技能
            if (MU.Skill.SkillMgr.GetInstance().V_SkillModel.F_GetNewHorseSkillDic().Count != 0)
            {//有新技能直接显示小绿点
                Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_HorseSkillUpgrade, true);
                hasSkillUp = true;
                return;
            }
            //是否可升级
            var learnSkillDic = MU.Skill.SkillMgr.GetInstance().V_SkillModel.F_GetAllLearnHorseSkill();
            // Learned skills at max level are skipped. For the rest, q_item reads itemId_count,
            // and q_need_level, turned to a string, reads horseType_level.
            foreach (var skillitem in learnSkillDic)
            {
                // Without horse info, the learned-skill check is dropped and the free-skill check
                // still runs.
                if (horseInfo == null)
                    break;
                if (skillitem.Value.V_Lv == skillitem.Value.V_MaxLv)  //满级的不显示是否升级小绿点
                {
                    //头上有客户端定义的 满级 图
                }
                else
                {
                    if (string.IsNullOrEmpty(skillitem.Value.nextCfg.q_item))
                        continue;

                    string[] lvUpNeed = skillitem.Value.nextCfg.q_item.Split('_');//物品id_数量_等级

                    int itemId;
                    // A skill whose item id does not parse as a number is skipped.
                    if (int.TryParse(lvUpNeed[0], out itemId))
                    {
                        //骑战技能升级，骑战技的等级是解锁的骑战等级  夫总的骑战等级，不是骑战技的等级
                        int curNum = MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetItemCount(itemId);
                        int itemNum = int.Parse(lvUpNeed[1]);

                        string[] needs = skillitem.Value.nextCfg.q_need_level.ToString().Split('_');
                        int needQLv = int.Parse(needs[0]);
                        int needLv = int.Parse(needs[1]);

                        // The required level is the level of the named horse type, which must also
                        // be unlocked; for example, "2_15" needs type 2 unlocked at level 15 or
                        // above.
                        bool unlock = horseInfo.F_IsUnLockHorse(needQLv);
                        if (unlock)
                        {
                            int curLv = horseInfo.F_GetHorseLevel(needQLv);
                            if (curNum >= itemNum)
                            {
                                if (skillitem.Value.nextCfg != null && needLv <= curLv)
                                {
                                    Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_HorseSkillUpgrade, true);
                                    hasSkillUp = true;
                                    // The first upgradable skill is enough to light the dot.
                                    return; //可升级，有一个可升级小绿点
                                }
                            }
                        }
                    }
                }
            }

            var freeSkillDic = MU.Skill.SkillMgr.GetInstance().V_SkillModel.F_GetAllFreeSkillDic();
            foreach (var skillitem in freeSkillDic)
            {
                // Free skills already learned are skipped; an unlearned one lights the dot when
                // the bag holds enough of the item named in its itemId_count cost.
                if (!learnSkillDic.ContainsKey(skillitem.Value.q_skill_id))
                {//开启了的才显示
                    if (string.IsNullOrEmpty(skillitem.Value.q_item))
                        continue;

                    string[] strItemArr = skillitem.Value.q_item.Split('_');//物品id_数量

                    int itemId;
                    if (int.TryParse(strItemArr[0], out itemId))
                    {
                        int curNum = MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetItemCount(itemId);
                        int itemNum = int.Parse(strItemArr[1]);

                        if (curNum >= itemNum)
                        {
                            Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_HorseSkillUpgrade, true);
                            hasSkillUp = true;
                            return; //可升级，有一个可升级小绿点
                        }
                    }
                }
            }
            //无可升级
            if (!hasSkillUp)
            {
                Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_HorseSkillUpgrade, false);
            }
        }
    }
}

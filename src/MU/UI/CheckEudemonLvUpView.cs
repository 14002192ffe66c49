/*
 * Drives three eudemon red-dot tips and their stored global flags: level-up, swallow and unlock.
 * Start looks up the user's eudemon view and, if found, binds to its eudemon info at once.
 * Otherwise it waits for the user's MAGICBOOK_QUALITY to rise above 0 and attaches the same
 * bindings after a two-second delay. Once attached, each event re-runs the checks it affects:
 * star-exp and type 51 items run CheckCanLvUp, level and type 44 items run CheckCanSwallow, type
 * 70 items run CheckCanDeblock, and step-info events run both deblock and level-up. Two global
 * configs are fetched on first use and cached.
 */
using System;
using System.Collections.Generic;
using MU.Data.Config;
using Core.MVC;
using MU.Scence.Battle;
using MU.Define;
using MU.Bag;
using MU.Manager;
using MU.Property;
using MU.Base.Eudemon;
using MU.Scence.Battle.EntityView;
namespace MU.UI
{
    public class CheckEudemonLvUpView : View
    {
        /// <summary>
        /// Set by AddEudemonEvent; while it is null, every check clears its tip.
        /// </summary>
        private CUserEudemon m_UserEudemonInfo;
        /// <summary>
        /// Global config 506, fetched on the first CheckCanLvUp call and kept afterwards.
        /// </summary>
        private CGlobal m_GlobalCfg;
        /// <summary>
        /// Global config 555, fetched on first use by CheckCanSwallow; its q_string_value holds the
        /// level threshold and the two requirements.
        /// </summary>
        private CGlobal m_SwallowGlobalCfg;

        private void Start()
        {
            // The view is looked up by the user model's id.
            EudemonView pet = (EudemonView)BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(BattleMgr.GetInstance().V_UserModel.V_ID);
            if (pet != null)
            {
                AddEudemonEvent();
            }
            else
            {
                Init(BattleMgr.GetInstance().V_UserModel);
                // OnGetEudemon unbinds itself once quality is positive, so the delayed attach is
                // scheduled at most once.
                BindModel(EM_Property.MAGICBOOK_QUALITY, OnGetEudemon);
            }
        }

        protected override void OnDestroy()
        {
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ItemChanged.ToString(), OnBagItemChange);
            base.OnDestroy();
        }

        /// <summary>
        /// Returns true when there is no eudemon info or every minimum-quality step has reached its
        /// max star level. E.g. with max stars 5 and 5 and unlocked star levels 5 and 3, it returns
        /// false at the second step.
        /// </summary>
        private bool CheckAllFull()
        {
            if (m_UserEudemonInfo == null)
            {
                return true;
            }
            List<CMagicbookQuality> qualityList = DBMgr.GetInstance().V_EudemonCofigDB.F_GetMinEudemonQualitys();
            CMagicbookQuality qualityItem = null;
            for (int i = 0; i < qualityList.Count; i++)
            {
                qualityItem = qualityList[i];
                int maxStarLv = DBMgr.GetInstance().V_EudemonCofigDB.F_GetMaxStarByStepLv(qualityItem.q_steplv);
                int unlockStarLv = m_UserEudemonInfo.F_GetStepLv(qualityItem.q_steplv);
                if (unlockStarLv < maxStarLv)
                {
                    return false;
                }
            }
            return true;
        }
        
        private void AddEudemonEvent()
        {
            // The view is looked up again because this method also runs by name after the delay;
            // if it is still missing then, nothing is bound.
            EudemonView pet = (EudemonView)BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(BattleMgr.GetInstance().V_UserModel.V_ID);
            if(pet != null)
            {
                m_UserEudemonInfo = pet.F_GetUserEudemonInfo();
                // The BindModel calls below attach to this eudemon info. StarExpChange and
                // EudemonStepChange both go to OnStarExpChange, and StepInfos and UpStepLv both go
                // to OnStepInfos.
                Init(m_UserEudemonInfo);
                BindModel(EM_EudemonEvent.StarExpChange, OnStarExpChange);
                BindModel(EM_EudemonEvent.EudemonStepChange, OnStarExpChange);
                BindModel(EM_EudemonEvent.LvChange, OnLvChange);
                BindModel(EM_EudemonEvent.StepInfos, OnStepInfos);
                BindModel(EM_EudemonEvent.UpStepLv, OnStepInfos);
                EventMgr.GetInstance().AddEventHandler(EM_EventType.ItemChanged.ToString(), OnBagItemChange);
                // Initial pass: OnStarExpChange runs CheckCanLvUp. CheckCanDeblock is not run
                // here; it waits for a step-info or type 70 item event.
                OnStarExpChange();
                CheckCanSwallow();
            }
        }

        /// <summary>
        /// Clearing level-up also clears EudemonLvUpBag; setting it leaves EudemonLvUpBag as it
        /// was, so CheckCanLvUp sets that tip itself.
        /// </summary>
        private void SetCanLvUp(bool val)
        {
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.EudemonUpLv, val);
            if (!val)
            {
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.EudemonLvUpBag, val);
            }
        }

        private void CheckCanLvUp()
        {
            if (m_UserEudemonInfo == null)
            {
                SetCanLvUp(false);
                return;
            }
            if (m_GlobalCfg == null)
            {
                m_GlobalCfg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(506);
            }
            if (m_GlobalCfg == null)
            {
                SetCanLvUp(false);
                return;
            }
            int exp = m_GlobalCfg.q_int_value;
            if (CheckAllFull())
            {
                SetCanLvUp(false);
                return;
            }
            // Sums q_value times stack count over bag items of config type 51. E.g. two stacks of
            // 10 worth 50 each plus 3 items worth 100 give 1300.
            int allExp = 0;
            Dictionary<int, CItemBase> itemList = BagMgr.GetInstance().V_BagModel.F_GetAllPackInfo();
            foreach (var item in itemList.Values)
            {
                if (item.V_Cfg.q_type == 51 && !string.IsNullOrEmpty(item.V_Cfg.q_value))
                {
                    allExp += (int.Parse(item.V_Cfg.q_value) * (int)item.V_Num);
                }
            }
            List<CMagicbookQuality> qualityList = DBMgr.GetInstance().V_EudemonCofigDB.F_GetMinEudemonQualitys();
            CMagicbookQuality qualityItem = null;
            CMagicbookQuality starItem = null;
            // Only steps that are unlocked (star level 0 or more) and still below their max star
            // are considered, in list order.
            for (int i = 0; i < qualityList.Count; i++)
            {
                qualityItem = qualityList[i];
                if (qualityItem == null)
                {
                    continue;
                }
                int maxStarLv = DBMgr.GetInstance().V_EudemonCofigDB.F_GetMaxStarByStepLv(qualityItem.q_steplv);
                int unlockStarLv = m_UserEudemonInfo.F_GetStepLv(qualityItem.q_steplv);
                if (unlockStarLv >= 0 && unlockStarLv < maxStarLv)
                {
                    starItem = DBMgr.GetInstance().V_EudemonCofigDB.F_GetEudemonQualityInfo(qualityItem.q_steplv, unlockStarLv);
                    var culNeedExp = starItem.q_exp;
                    var culUsedExp = m_UserEudemonInfo.V_StarExp;
                    // Enough stored star exp raises level-up alone; otherwise enough bag exp
                    // raises both level-up and EudemonLvUpBag. E.g. needing 500 with 200 stored
                    // and a bag total of 600 raises both.
                    if (culUsedExp >= culNeedExp)
                    {
                        SetCanLvUp(true);
                        return;
                    }
                    if (allExp >= culNeedExp)
                    {
                        SetCanLvUp(true);
                        FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.EudemonLvUpBag, true);
                        return;
                    }
                    // This step cannot be upgraded, so EudemonLvUpBag is cleared and the scan
                    // moves on to the next step.
                    FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.EudemonLvUpBag, false);
                }
            }
            SetCanLvUp(false);
        }

        /// <summary>
        /// A step counts as open when its star level is 0 or more.
        /// </summary>
        private bool IsOpenEudemon(int step)
        {
            int starLv = m_UserEudemonInfo.F_GetStepLv(step);
            return starLv >= 0;
        }

        private bool IsFullLv(int step)
        {
            int maxStarLv = DBMgr.GetInstance().V_EudemonCofigDB.F_GetMaxStarByStepLv(step);
            int unlockStarLv = m_UserEudemonInfo.F_GetStepLv(step);
            return unlockStarLv >= maxStarLv;
        }

        /// <summary>
        /// Besides the tip, the flag is stored as the global value string "True" or "False".
        /// </summary>
        private void SetCanDeblock(bool val)
        {
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.EudemonCanDeblock, val);
            DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UnLockEudemon, val.ToString());
        }

        /// <summary>
        /// Walks the steps that are not yet open and updates the eudemon info's unlockable steps
        /// from each step's q_condition. The tip then follows V_IsCanBreakUp, which this method
        /// reads but does not compute.
        /// </summary>
        private void CheckCanDeblock()
        {
            if (m_UserEudemonInfo == null)
            {
                SetCanDeblock(false);
                return;
            }
            if (m_UserEudemonInfo.F_GetStepInfosCount() == 0)
            {
                SetCanDeblock(false);
                return;
            }
            List<CMagicbookQuality> qualityList = DBMgr.GetInstance().V_EudemonCofigDB.F_GetMinEudemonQualitys();
            for (int i = 0; i < qualityList.Count; i++)
            {
                int step = qualityList[i].q_steplv;
                if (!IsOpenEudemon(step))
                {
                    CMagicbookQuality cfg = qualityList[i];
                    if (cfg != null && !string.IsNullOrEmpty(cfg.q_condition))
                    {
                        // Fields are underscore-separated, and the first is a type. For type 1,
                        // "1_step" makes the step unlockable once the named step is at its max
                        // star. For type 2, "2_itemId_count" makes it unlockable while the bag
                        // holds at least count of the item and removes it again when the bag falls
                        // short.
                        string[] dataArr = cfg.q_condition.Split('_');
                        int dataLen = dataArr.Length;
                        if (dataLen > 0)
                        {
                            int type = int.Parse(dataArr[0]);
                            if (type == 1)
                            {
                                // Type 1 only adds a step that is not already unlockable, and it
                                // never removes one.
                                if (!m_UserEudemonInfo.F_CanUnlock(step) && dataLen > 1)
                                {
                                    int step2 = int.Parse(dataArr[1]);
                                    if(IsFullLv(step2))
                                    {
                                        m_UserEudemonInfo.F_AddUnlockStep(step);
                                    }
                                }
                            }
                            else if(type == 2)
                            {
                                if (dataLen > 2)
                                {
                                    int itemId = int.Parse(dataArr[1]);
                                    int needNum = int.Parse(dataArr[2]);
                                    int curNum = BagMgr.GetInstance().V_BagModel.F_GetItemCount(itemId);
                                    if (curNum >= needNum)
                                    {
                                        m_UserEudemonInfo.F_AddUnlockStep(step);
                                    }
                                    else if(m_UserEudemonInfo.F_CanUnlock(step))
                                    {
                                        m_UserEudemonInfo.F_RemoveUnlockStep(step);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            SetCanDeblock(m_UserEudemonInfo.V_IsCanBreakUp);
        }

        private void SetCanSwallow(bool val)
        {
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Eudemon, val);
            DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.EudemonSwallow, val.ToString());
        }

        /// <summary>
        /// The tip is cleared when there is no eudemon info, the level is at or above the max, or
        /// config 555 is missing or empty.
        /// </summary>
        private void CheckCanSwallow()
        {
            if (m_UserEudemonInfo == null)
            {
                SetCanSwallow(false);
                return;
            }
            int maxLv = DBMgr.GetInstance().V_EudemonCofigDB.F_GetMaxEudemonMaxLv();
            if (m_UserEudemonInfo.V_Lv >= maxLv)
            {
                SetCanSwallow(false);
                return;
            }
            if (m_SwallowGlobalCfg == null)
            {
                m_SwallowGlobalCfg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(555);
            }
            if (m_SwallowGlobalCfg == null || string.IsNullOrEmpty(m_SwallowGlobalCfg.q_string_value))
            {
                SetCanSwallow(false);
                return;
            }
            int lv = 0;
            int lowLvNeedNum = 0;
            int highLvNeedNum = 0;
            // The value is "lv_lowLvNeedNum_highLvNeedNum": below level lv the player needs
            // lowLvNeedNum swallow value, otherwise highLvNeedNum. For example, with "50_10_20",
            // level 30 needs 10 and level 60 needs 20.
            var datas = m_SwallowGlobalCfg.q_string_value.Split('_');
            // With fewer than three fields, all three values stay 0, so a non-negative level takes
            // the high branch, and any total of 0 or more raises the tip.
            if (datas.Length > 2)
            {
                lv = int.Parse(datas[0]);
                lowLvNeedNum = int.Parse(datas[1]);
                highLvNeedNum = int.Parse(datas[2]);
            }
            int curNum = 0;
            // Total value is q_value times stack count over bag items of config type 44; items
            // without a config are skipped.
            Dictionary<int, CItemBase> itemList = BagMgr.GetInstance().V_BagModel.F_GetAllPackInfo();
            foreach (var item in itemList.Values)
            {
                if (item.V_Cfg == null)
                {
                    continue;
                }
                if (item.V_Cfg.q_type == 44 && !string.IsNullOrEmpty(item.V_Cfg.q_value))
                {
                    curNum += (int.Parse(item.V_Cfg.q_value) * (int)item.V_Num);
                }
            }
            int ownLv = m_UserEudemonInfo.V_Lv;
            // Worked case with "50_10_20": level 30 with a total of 12 raises the tip, but at
            // level 60 the same 12 falls short of 20 and the tip is cleared.
            if (ownLv < lv)
            {
                if (curNum >= lowLvNeedNum)
                {
                    SetCanSwallow(true);
                    return;
                }
            }
            else if (curNum >= highLvNeedNum)
            {
                SetCanSwallow(true);
                return;
            }
            SetCanSwallow(false);
        }

        private void OnGetEudemon(params object[] args)
        {
            // The property is cast to int, and only a value above 0 triggers the attach.
            int eudemonQuality = (int)BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.MAGICBOOK_QUALITY);
            if (eudemonQuality > 0)
            {
                UnBindModel(EM_Property.MAGICBOOK_QUALITY, OnGetEudemon);
                // Invoke calls AddEudemonEvent by name after two seconds, so the string must match
                // that method's name.
                Invoke("AddEudemonEvent", 2f);
            }
        }

        private void OnStarExpChange(params object[] args)
        {
            CheckCanLvUp();
        }

        private void OnLvChange(params object[] args)
        {
            CheckCanSwallow();
        }

        private void OnBagItemChange(params object[] args)
        {
            // Events with fewer than three arguments are ignored. The item id in the third
            // argument picks a check by its config type, and other types run nothing.
            if (args.Length > 2)
            {
                int itemId = (int)args[2];
                var itemConfig = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(itemId, 0);
                if (itemConfig != null)
                {
                    if (itemConfig.q_type == 44)
                    {
                        CheckCanSwallow();
                    }
                    else if (itemConfig.q_type == 51)
                    {
                        CheckCanLvUp();
                    }
                    else if(itemConfig.q_type == 70)
                    {
                        CheckCanDeblock();
                    }
                }
            }
        }

        /// <summary>
        /// A step-info change can affect both unlocking and level-up, so both checks run.
        /// </summary>
        private void OnStepInfos(params object[] args)
        {
            CheckCanDeblock();
            CheckCanLvUp();
        }
    }
}

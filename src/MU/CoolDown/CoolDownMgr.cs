/*
 * Routes cooldown requests to one of two logic objects kept per cooldown type, one for skills and
 * one for button groups. A lazily created shared instance builds both on first access, and Clear
 * later swaps in fresh ones. Each public method looks up its logic by type, casts it to the
 * concrete class and forwards the call. Skill starts also raise SkillStartCoolDown through
 * EventMgr after the logic has been updated. The key-checked lookups return null or false when the
 * type has no entry.
 */
using MU.Base.CoolDown;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using System.Collections.Generic;

namespace MU.CoolDown
{
    public class CoolDownMgr
    {
        private static CoolDownMgr _instance = null;

        /// <summary>
        /// After construction this holds one entry per type, and the casts below rely on each key
        /// holding its matching concrete class (CSkillCDLogic or CBtnCDLogic).
        /// </summary>
        private Dictionary<EM_CoolDownType, CBaseCDLogic> m_CoolDownList = new Dictionary<EM_CoolDownType, CBaseCDLogic>();

        /// <summary>
        /// Private, so the only instance comes from GetInstance.
        /// </summary>
        private CoolDownMgr()
        {
            this.InitCoolDown();
        }

        /// <summary>
        /// Creates the manager on the first call and returns that same object on every later call.
        /// </summary>
        public static CoolDownMgr GetInstance()
        {
            if (_instance == null)
            {
                _instance = new CoolDownMgr();
            }
            return _instance;
        }

        /// <summary>
        /// Each logic object is stored first and then has F_InitCoolDownInfo run on it.
        /// </summary>
        private void InitCoolDown()
        {
            this.m_CoolDownList[EM_CoolDownType.SkillCoolDown] = new CSkillCDLogic();
            this.m_CoolDownList[EM_CoolDownType.SkillCoolDown].F_InitCoolDownInfo();
            this.m_CoolDownList[EM_CoolDownType.BtnCoolDown] = new CBtnCDLogic();
            this.m_CoolDownList[EM_CoolDownType.BtnCoolDown].F_InitCoolDownInfo();
        }

        /// <summary>
        /// Replaces both logic objects with newly initialised ones rather than resetting the old
        /// ones, so the manager no longer sees any cooldown started before the call.
        /// </summary>
        public void Clear()
        {
            this.m_CoolDownList[EM_CoolDownType.SkillCoolDown] = new CSkillCDLogic();
            this.m_CoolDownList[EM_CoolDownType.SkillCoolDown].F_InitCoolDownInfo();
            this.m_CoolDownList[EM_CoolDownType.BtnCoolDown] = new CBtnCDLogic();
            this.m_CoolDownList[EM_CoolDownType.BtnCoolDown].F_InitCoolDownInfo();
        }

        /// <summary>
        /// Passes pLastTime through to the skill logic to continue an existing cooldown, then
        /// notifies listeners in the same way as a fresh skill use.
        /// </summary>
        public void F_SkillContinueCoolDown(CSkillModel pUseSkill, int pLastTime)
        {
            CSkillCDLogic _cdLogic = (CSkillCDLogic)this.m_CoolDownList[EM_CoolDownType.SkillCoolDown];
            _cdLogic.F_SkillContinueCoolDown(pUseSkill, pLastTime);

            // The event name is the enum value's ToString.
            EventMgr.GetInstance().RaiseEvent(EM_EventType.SkillStartCoolDown.ToString());
        }

        /// <summary>
        /// Raises no event, unlike the start methods.
        /// </summary>
        public void F_ClearSkillCoolDown()
        {
            CSkillCDLogic _cdLogic = (CSkillCDLogic)this.m_CoolDownList[EM_CoolDownType.SkillCoolDown];
            _cdLogic.F_ClearCoolDown();
        }

        public void F_UseSkillToCoolDown(CSkillModel pUseSkill)
        {
            if (this.m_CoolDownList.ContainsKey(EM_CoolDownType.SkillCoolDown))
            {
                CSkillCDLogic _cdLogic = (CSkillCDLogic)this.m_CoolDownList[EM_CoolDownType.SkillCoolDown];
                _cdLogic.F_UseSkillStartCoolDown(pUseSkill);

                EventMgr.GetInstance().RaiseEvent(EM_EventType.SkillStartCoolDown.ToString());
            }
        }

        /// <summary>
        /// Overload keyed by the skill model; returns null when no skill logic is registered.
        /// </summary>
        public CBaseCDInfo F_GetSkillCDInfo(CSkillModel pCheckSkill)
        {
            if (this.m_CoolDownList.ContainsKey(EM_CoolDownType.SkillCoolDown))
            {
                CSkillCDLogic _cdLogic = (CSkillCDLogic)this.m_CoolDownList[EM_CoolDownType.SkillCoolDown];
                return _cdLogic.F_GetSkillCoolDownTime(pCheckSkill);
            }

            return null;
        }

        /// <summary>
        /// Same lookup keyed by model id.
        /// </summary>
        public CBaseCDInfo F_GetSkillCDInfo(int pModelId)
        {
            if (this.m_CoolDownList.ContainsKey(EM_CoolDownType.SkillCoolDown))
            {
                CSkillCDLogic _cdLogic = (CSkillCDLogic)this.m_CoolDownList[EM_CoolDownType.SkillCoolDown];
                return _cdLogic.F_GetSkillCoolDownTime(pModelId); 
            }

            return null;
        }

        /// <summary>
        /// Returns false when no skill logic is registered, which means the skill is treated as not
        /// cooling down.
        /// </summary>
        public bool F_IsUseSkillInCD(CSkillModel pCheckSkill)
        {
            if (this.m_CoolDownList.ContainsKey(EM_CoolDownType.SkillCoolDown))
            {
                CSkillCDLogic _cdLogic = (CSkillCDLogic)this.m_CoolDownList[EM_CoolDownType.SkillCoolDown];
                return _cdLogic.F_IsSkillInCD(pCheckSkill);
            }

            return false;
        }

        /// <summary>
        /// Starts the cooldown for a whole button group and raises no event.
        /// </summary>
        public void F_ClickBtnCoolDownGroup(EM_BtnCDGroup pGroup)
        {
            if (this.m_CoolDownList.ContainsKey(EM_CoolDownType.BtnCoolDown))
            {
                CBtnCDLogic _cdLogic = (CBtnCDLogic)this.m_CoolDownList[EM_CoolDownType.BtnCoolDown];
                _cdLogic.F_ClickBtnCoolDownGroup(pGroup);
            }
        }

        public CBaseCDInfo F_GetBtnGroupCDInfo(EM_BtnCDGroup pGroup)
        {
            if (this.m_CoolDownList.ContainsKey(EM_CoolDownType.BtnCoolDown))
            {
                CBtnCDLogic _cdLogic = (CBtnCDLogic)this.m_CoolDownList[EM_CoolDownType.BtnCoolDown];
                return _cdLogic.F_GetBtnGroupCDInfo(pGroup);
            }

            return null;
        }
    }
}

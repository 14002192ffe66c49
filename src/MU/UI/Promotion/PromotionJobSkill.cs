/*
 * Skill icon on the promotion page, with press-and-hold details. F_Refresh loads the level-1
 * config for the given skill and hooks press and release on this object's UIEventTrigger. A press
 * passes the config to the caller's callback, and a release hides m_skillTip. The icon is set at
 * once unless the parent view is still loading; in that case Update polls each frame and sets it
 * when the view reports loaded.
 */
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Scence.Battle;
using MU.Tool;
using MU.UI;
using System;
using UnityEngine;

namespace MU.UI.Promotion
{
    /// <summary>
    /// 晋升页面-技能
    /// </summary>
    public class PromotionJobSkill : BaseMonoBehaviour
    { 
        [SerializeField]
        private UISprite m_Icon;

        [SerializeField]
        private GameObject m_skillTip;
        [SerializeField]
        private Core.MVC.View m_parentView;

        private bool m_isLoaded = false;
        private CSkillModel m_SkillItem;
        private UIEventTrigger m_tigger_skill;
        private Action<CSkillModel> skillAction;

        public void F_Refresh(int pModelId,Action<CSkillModel> pAction )
        {
            // Level is fixed at 1, so the icon and data always come from the skill's first level.
            m_SkillItem = Manager.DBMgr.GetInstance().V_SkillConfigDB.F_GetSkillInfo(pModelId, 1);
            if (m_SkillItem == null)
            {
                Debuger.LogError("m_SkillItem is null");
            }
            // A UIEventTrigger must sit on the same GameObject.
            m_tigger_skill = GetComponent<UIEventTrigger>();
            EventDelegate.Add(m_tigger_skill.onPress, ShowTipPanel);
            EventDelegate.Add(m_tigger_skill.onRelease, HideTipPanel);

            skillAction = pAction;

            // Defers the icon load. With m_isLoaded false, Update loads it once V_Isloaded turns
            // true.
            if (m_parentView != null && !m_parentView.V_Isloaded)
            {
                m_isLoaded = false;
                return;
            }

            // The icon comes from the skill's q_icon_round resource, resolved to a path and then
            // applied through the atlas helper.
            string _path = MU.Tool.PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, m_SkillItem.q_icon_round);
            MU.Tool.AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon,_path);
        }

        private void ShowTipPanel()
        {
            // Showing the tip is left to the callback. Only hiding is done here, in HideTipPanel.
            if (skillAction != null && m_SkillItem!=null)
            {
                skillAction.Invoke(m_SkillItem);
            }
        }

        private void HideTipPanel()
        {
            m_skillTip.SetActive(false);
        }

        void Update()
        {
            // Setting m_isLoaded after loading makes this deferred load run only once per refresh.
            if (!m_isLoaded && m_parentView != null && m_parentView.V_Isloaded && m_SkillItem != null)
            {
                string _path = MU.Tool.PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, m_SkillItem.q_icon_round);
                MU.Tool.AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon,_path);
                m_isLoaded = true;
            }
        }
    }
}

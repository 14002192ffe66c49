using System.Collections.Generic;
using Core.Panel;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.Scence.Plot
{
    /// <summary>
    /// The skill bar of a plot fight: the normal attack and the job's skills (PlotNormalSkillUI), and
    /// the god skill button that the god guide points at.
    /// </summary>
    public class PlotSkillUI : BaseTabPanel
    {
        [SerializeField]
        private PlotNormalSkillUI m_NormalSkill;
        [SerializeField]
        private PlotNormalSkillUI[] m_Skills;
        [SerializeField]
        private PlotNormalSkillUI m_GodSkill;
        [SerializeField]
        private GameObject m_GodGuide;

        /// <summary>
        /// The god form a tap on a button checks its skill against: no plot data names one, so no
        /// skill of the bar is the god skill (id 0) and a tap casts the skill.
        /// </summary>
        private GodSkillInfo m_GodSkillInfo = new GodSkillInfo();

        private bool m_bVisible;

        public bool V_bVisible
        {
            get { return m_bVisible; }
            set
            {
                m_bVisible = value;
                gameObject.SetActive(m_bVisible);
                if (m_bVisible)
                {
                    F_Refresh();
                }
            }
        }

        /// <summary>
        /// Puts the job's skills (by job, from the skill table) on the buttons; a button the job has no
        /// skill for is hidden.
        /// </summary>
        public void F_Refresh()
        {
            if (BattleMgr.GetInstance().V_UserModel == null)
            {
                return;
            }
            long job = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.JOB);
            List<int> skills = DBMgr.GetInstance().V_SkillConfigDB.F_GetUseSkillById(job);
            if (skills == null || skills.Count == 0)
            {
                return;
            }
            if (m_NormalSkill != null)
            {
                m_NormalSkill.F_SetGodSkillInfo(m_GodSkillInfo);
                m_NormalSkill.F_Refresh(skills[0], EM_SkillBtnType.NormalSkill);
            }
            for (int i = 0; m_Skills != null && i < m_Skills.Length; i++)
            {
                if (m_Skills[i] != null)
                {
                    m_Skills[i].gameObject.SetActive(i + 1 < skills.Count);
                }
                if (m_Skills[i] != null && i + 1 < skills.Count)
                {
                    m_Skills[i].F_SetGodSkillInfo(m_GodSkillInfo);
                    m_Skills[i].F_Refresh(skills[i + 1], EM_SkillBtnType.SkillOne + i);
                }
            }
        }

        /// <summary>
        /// Points the player at the god skill: the guide shows and other input waits for it.
        /// </summary>
        public void F_GuideGod()
        {
            PlotManager.GetInstance().V_GuidingGetGod = true;
            if (m_GodGuide != null)
            {
                m_GodGuide.SetActive(true);
            }
        }

        /// <summary>
        /// Stops every held skill button.
        /// </summary>
        public void F_ClealAuto()
        {
            if (m_NormalSkill != null)
            {
                m_NormalSkill.F_ClealAuto();
            }
            for (int i = 0; m_Skills != null && i < m_Skills.Length; i++)
            {
                if (m_Skills[i] != null)
                {
                    m_Skills[i].F_ClealAuto();
                }
            }
            if (m_GodSkill != null)
            {
                m_GodSkill.F_ClealAuto();
            }
        }
    }
}

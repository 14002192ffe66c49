/*
 * Holds one skill's runtime values (id, level, warning time, effect cooldown and warning cooldown)
 * and loads its config model from the skill database the first time V_Skill is read.
 */
using Core;
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Entity.Motor;
using MU.Manager;
using MU.Scence.Battle.EntityView;
using MU.Scence.Plot;
using UnityEngine;

namespace MU.Scence.Plot
{
    public class SkillDynamicInfo
    {
        /// <summary>
        /// 技能ID
        /// </summary>
        public int V_ID = 0;

        /// <summary>
        /// 等级号
        /// </summary>
        public int V_Level = 0;

        /// <summary>
        /// 预警时间
        /// </summary>
        public int V_Warn = 0;

        /// <summary>
        /// 特效CD
        /// </summary>
        public float V_CD = 0f;

        /// <summary>
        /// WarningCD
        /// </summary>
        public float V_WCD = 0f;

        /// <summary>
        /// 技能参数
        /// </summary>
        private CSkillModel m_skill = null;

        /// <summary>
        /// 获取技能信息
        /// </summary>
        public CSkillModel V_Skill
        {
            get
            {
                // The model is fetched by V_ID and V_Level once and then cached, so later changes
                // to either field do not reload it; a null result is fetched again on the next
                // read.
                if(m_skill == null)
                {
                   
                    m_skill = DBMgr.GetInstance().V_SkillConfigDB.F_GetSkillInfo(V_ID, V_Level);
                    return m_skill;
                }
                else
                {
                    return m_skill;
                }
            }
        }
      
    }
    
}

/*
 * Base model for a fighting eudemon entity that keeps its step, star, star experience and level,
 * and looks up matching config rows in the eudemon config database on demand. The step, star,
 * star-experience and level setters raise eudemon events through Refresh only when the value
 * really changes, so assigning the same value again raises nothing. Quality and level configs are
 * cached and reloaded whenever the cached row no longer matches the current step, star or level.
 * This keeps them in line with those setters without any explicit invalidation.
 */
using MU.Data.Config;
using MU.Data.Net;
using MU.Manager;
using MU.Entity;
using MU.Define;
using MU.Tool;

namespace MU.Base.Eudemon
{
    public class CEudemonBase : EntityFight
    {
        private CMagicbookLevel m_LvCfg;
        private CMagicbookQuality m_QualityCfg;

        private int m_Step;         //阶级
        protected int m_Star;       //星级
        private int m_StarExp;      //星级培养经验

        private int m_Lv;           //等级
        private int m_EudemonType;  //精灵类型

        public CEudemonBase() { }

        /// <summary>
        /// Sets the step field directly, so no step-change event is raised during construction.
        /// </summary>
        public CEudemonBase(int quality)
        {
            m_Step = quality;
        }

        #region 属性信息
        public int V_StepLv
        {
            get { return m_Step; }
            set
            {
                if (m_Step != value)
                {
                    m_Step = value;
                    //抛事件说精灵阶级改变
                    Refresh(EM_EudemonEvent.EudemonStepChange);
                }
            }
        }

        public int V_Star 
        {
            get { return m_Star; }
            set
            {
                if (value != m_Star)
                {
                    m_Star = value;
                    // A star change raises StarExpChange before StarChange, so star-experience
                    // listeners are notified first.
                    Refresh(EM_EudemonEvent.StarExpChange);
                    Refresh(EM_EudemonEvent.StarChange);
                }
            }
        }

        public int V_StarExp
        {
            get { return m_StarExp; }
            set
            {
                if (value != m_StarExp)
                {
                    m_StarExp = value;
                    Refresh(EM_EudemonEvent.StarExpChange);
                }
            }
        }

        public int V_Lv
        {
            get { return m_Lv; }
            set
            {
                if (value != m_Lv)
                {
                    m_Lv = value;
                    Refresh(EM_EudemonEvent.LvChange);
                }
            }
        }

        public override string F_GetResPath()
        {
            // Recomputed on each call from the current quality config, so the path follows step
            // and star changes; the result is also stored in m_ResPath.
            m_ResPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.RoleEudemon, V_QualityCfg.q_resmodel);
            return m_ResPath;
        }
        #endregion

        public CMagicbookQuality V_QualityCfg
        {
            get 
            {
                //之前没有配置
                if (m_QualityCfg == null)
                {
                    // First read: loads the row for the current step and star.
                    m_QualityCfg = DBMgr.GetInstance().V_EudemonCofigDB.F_GetEudemonQualityInfo(m_Step, m_Star);
                }
                else
                {
                    // Reloads only when the cached row's q_steplv or q_star no longer matches;
                    // e.g. a cached (2,3) row with the star then set to 4 loads (2,4). A row
                    // assigned through the setter is kept only while it matches.
                    if (m_QualityCfg.q_steplv != m_Step || m_QualityCfg.q_star != m_Star)
                    {
                        m_QualityCfg = DBMgr.GetInstance().V_EudemonCofigDB.F_GetEudemonQualityInfo(m_Step, m_Star);
                    }
                }
                return m_QualityCfg;
            }
            set
            {
                m_QualityCfg = value;
            }
        }

        /// <summary>
        /// 当精灵属性变化时，请刷新精灵配置信息
        /// </summary>
        public CMagicbookQuality V_NextQualityCfg 
        {
            get 
            {
                // Returns the row one star above the current one while the star is below the
                // step's maximum; e.g. with max 5, star 3 gives (step,4), and star 5 or higher
                // gives null.
                int nMaxStar = DBMgr.GetInstance().V_EudemonCofigDB.F_GetMaxStarByStepLv(m_Step);
                if (m_Star < nMaxStar)
                {
                    return DBMgr.GetInstance().V_EudemonCofigDB.F_GetEudemonQualityInfo(m_Step, m_Star+1);
                }
                else
                {
                    return null;
                }
                
            }
        }

        /// <summary>
        /// 当精灵属性变化时，请刷新精灵配置信息
        /// </summary>
        public CMagicbookLevel V_LvCfg
        {
            get 
            {
                if (m_LvCfg == null)
                {
                    // Level 0 is read as level 1 on the first load and on every later reload.
                    int nDataLv = m_Lv;
                    if (nDataLv == 0)
                    {
                        nDataLv = 1;
                    }
                    m_LvCfg = DBMgr.GetInstance().V_EudemonCofigDB.F_GetEudemonLvConfigInfo(nDataLv);
                }
                else
                {
                    // Reloads when the cached level differs from the level read, where level 0
                    // is read as level 1.
                    int nDataLv = m_Lv == 0 ? 1 : m_Lv;
                    if (m_LvCfg.level != nDataLv)
                    {
                        m_LvCfg = DBMgr.GetInstance().V_EudemonCofigDB.F_GetEudemonLvConfigInfo(nDataLv);
                    }
                }
                return m_LvCfg;
            }
            set 
            {
                m_LvCfg = value;
            }
        }

        public CMagicbookSkill F_GetEudemonSkillCfg(int skillModelId,int lv = 1)
        {
            // lv defaults to 1 when the caller gives no level.
            return DBMgr.GetInstance().V_EudemonCofigDB.F_GetEudemonSkillInfo(skillModelId, lv);
        }

        public CMagicbookSkilleffect F_GetEudemonSkillEffectCfg()
        {
            // Looked up by the current step only; star and level play no part.
            return DBMgr.GetInstance().V_EudemonCofigDB.F_GetEudemonSkillEffectInfo(m_Step);
        }

        public void F_Refresh(EM_EudemonEvent eudemonEvent, params object[] e)
        {
            // Public entry point so outside code can raise an eudemon event with extra arguments
            // through the inherited Refresh.
            Refresh(eudemonEvent, e);
        }
    }
}

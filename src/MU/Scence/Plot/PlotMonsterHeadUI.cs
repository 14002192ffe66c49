/*
 * Shows a monster's name, level and HP bar, redrawn through an HP property binding. When HP drops,
 * a ghost sprite covers the lost part of the bar, and Update shrinks it until it disappears.
 */
using UnityEngine;
using MU.Common;
using MU.Entity;
using MU.Define;
using Core.Panel;
using static Core.MVC.Notifier;

namespace MU.Scence.Plot
{
    public class PlotMonsterHeadUI : BaseTabPanel
    {
        [SerializeField]
        private UISlider m_sliderHP;
        [SerializeField]
        private UILabel m_labelHP;
        [SerializeField]
        private UILabel m_labelName;
        [SerializeField]
        private UILabel m_labelLevel;
        [SerializeField]
        private UISprite m_spGhostShadow;
        /// <summary>
        /// Current ghost width in widget units; set on an HP drop and reduced by 2 each frame.
        /// </summary>
        private int m_changeValue;

        private Monster m_Entity = null;
        private bool m_bVisible;

        public void F_Init(Monster pEntity)
        {
            m_Entity = pEntity;
            if (m_Entity != null)
            {
                Init(pEntity);
                // Unbinding before binding keeps a single handler when F_Init runs again for a new
                // monster.
                UnBindModel(EM_Property.HP, UpdateHP);
                BindModel(EM_Property.HP, UpdateHP);
                m_labelName.text = m_Entity.V_Name;
                m_labelLevel.text = m_Entity.F_GetProperty(EM_Property.LEVEL).ToString();
                UpdateHP(m_Entity.F_GetProperty(EM_Property.HP));
            }
        }

        public bool V_bVisible
        {
            get { return m_bVisible; }
            set
            {
                m_bVisible = value;
                gameObject.SetActive(m_bVisible);
            }
        }

        /// <summary>
        /// 更新当前生命值
        /// </summary>
        /// <param name="pParam"></param>
        private void UpdateHP(params object[] pParam)
        {
            // With no entity, both values fall back to 1, so the bar shows full.
            long curValue = m_Entity != null ? m_Entity.F_GetProperty(EM_Property.HP) : 1;
            long maxValue = m_Entity != null ? m_Entity.F_GetProperty(EM_Property.MAXHP) : 1; ;
            m_labelHP.text = string.Format("{0}/{1}", Util.F_Num2String(curValue), Util.F_Num2String(maxValue));
            m_sliderHP.value = (float)curValue / maxValue;
            // The panel hides at zero HP and shows again once HP is positive.
            if (curValue <= 0)
            {
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
            }
            if (m_Entity != null && m_Entity.V_Type == EM_EntityType.Monster)
            {
                // pParam[1] holds the old HP and pParam[0] the new one. Example: bar width 200,
                // max 1000, HP going from 800 to 500 gives curWidth 100 and oldWidth 160, so the
                // ghost is 60 wide at x = 100 − 100 = 0. No ghost is drawn when the old value is
                // zero or below or unchanged.
                if (pParam.Length > 1)
                {
                    long oldValue = (long)pParam[1];
                    if (oldValue <= 0 || oldValue == (long)pParam[0])
                    {
                        return; 
                    }
                    int width = m_sliderHP.foregroundWidget.width;
                    float curWidth = width * m_sliderHP.value;
                    float oldWidth = width * oldValue / maxValue;
                    m_spGhostShadow.width = m_changeValue = (int)(oldWidth - curWidth);
					m_spGhostShadow.transform.localPosition = new Vector3(curWidth - width / 2, 0, 0);
                    m_spGhostShadow.gameObject.SetActive(true);
                }
                else
                {
                    m_spGhostShadow.gameObject.SetActive(false); 
                }
            }
        }

        private void Update()
        {
            // A 60-wide ghost shrinks by 2 per frame and disappears after 30 frames.
            if (m_changeValue > 0 || m_spGhostShadow.gameObject.activeSelf)
            {
                m_spGhostShadow.width = m_changeValue -= 2;
                if (m_changeValue <= 0 && m_spGhostShadow.gameObject.activeSelf)
                {
                    m_spGhostShadow.gameObject.SetActive(false);
                }
            }
        }
    }
}

/*
 * Fills the text block of a horse skill detail: the level as current/max, a type label,
 * descriptions, and for locked skills the learn condition and cooldown. Awake loads, from global
 * config 886, the type ids that get GetTypeStr's active text. Both refresh paths use that list.
 */
using System.Collections.Generic;
using MU.Base.DB;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using UnityEngine;

namespace MU.UI.HorseSkill
{
    public class HorseSkillLbContent : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_lvLabel;
        [SerializeField]
        private UILabel m_CdLabel;
        [SerializeField]
        private UILabel m_TypeLabel;
        [SerializeField]
        private UILabel m_LearnConditionLabel;
        [SerializeField]
        private UILabel m_Desc1Label;
        [SerializeField]
        private UILabel m_Desc2Label;

        private List<int> m_TypeFilter = new List<int>();

        protected override void Awake()
        {
            base.Awake();
            CGlobal global = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(886);

            // The value is split on ';' and each part is parsed, so "1;3" gives {1, 3}. An empty
            // part, as from a trailing ';', makes int.Parse throw.
            string[] strs = global.q_string_value.Split(';');
            for (int i = 0; i < strs.Length; i++)
            {
                var id = int.Parse(strs[i]);
                m_TypeFilter.Add(id);
            }
        }

        public void F_Refresh1(CBaseHorseSkill data)
        {
            // Unlearned skills show 0 as the level, for example 0/5.
            if (data.V_IsLearn)
            {
                m_lvLabel.text = data.V_Lv + "/" + data.V_MaxLv;
            }
            else
            {
                m_lvLabel.text = 0 + "/" + data.V_MaxLv;
            }
            m_TypeLabel.text = GetTypeStr(data.cfg.q_type);
            m_Desc1Label.text = data.cfg.q_desc;


            // Without a next level, the whole container of the second description is hidden, not
            // just the label.
            if (data.nextCfg != null)
            {
                m_Desc2Label.transform.parent.gameObject.SetActive(true);
                m_Desc2Label.text = data.nextCfg.q_desc;
            }
            else
            {
                m_Desc2Label.transform.parent.gameObject.SetActive(false);
            }
        }


        public void F_Refresh2(CBaseHorseSkill data)
        {
           
            if (data.V_IsLearn)
            {
                m_lvLabel.text = data.V_Lv + "/" + data.V_MaxLv;
            }
            else
            {
                m_lvLabel.text = 0 + "/" + data.V_MaxLv;
            }

            m_TypeLabel.text = GetTypeStr(data.cfg.q_type);
            // data.horseConfig must be set, since it is read without a check.
            m_LearnConditionLabel.text = data.horseConfig.q_name + " " +F_SetHorseLayer(data.horseConfig.q_level);

            // The cooldown is divided by 1000 before the localized suffix is added, so 3000 shows
            // as 3.
            m_CdLabel.text = (data.cfg.q_cd / 1000).ToString() + Localization.Get("script_HorseSkillLbContent_desc0");

            m_Desc1Label.text = data.cfg.q_desc;
        }
        
        /// <summary>设置马的层数</summary>
        string F_SetHorseLayer(int layer)
        {
            string temp1 = Localization.Get("design_horse_extra_desc1");
            return Localization.Get("horse_PanelHorse_desc6") + MU.Common.Util.F_Num2CNString(layer);
        }

        private string GetTypeStr(int type)
        {
            string active = Localization.Get("ZuoQiSkillTip_10");

            string trigger = Localization.Get("ZuoQiSkillTip_11");
            // Types listed in m_TypeFilter get the ZuoQiSkillTip_10 text; every other type gets
            // ZuoQiSkillTip_11.
            return m_TypeFilter.Contains(type) ? active : trigger;
        }

    }
}

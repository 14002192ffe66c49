/*
 * Fills the detail panel for one selected skill with its name, description, mana cost, cooldown,
 * icon and source text. Refresh stores the config in m_Cfg, and OnClickSourceBtn later reads that
 * stored config, so the source button does nothing until Refresh has run.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Data.Config;
using MU.Manager;
using MU.Tool;
using MU.Define;
using Core.Panel;
using MU.Skill;
namespace MU.UI.Skillbook
{
	public class SelectSkillInfoView : BaseMonoBehaviour
	{
		[SerializeField] private UILabel m_NameLabel;
		[SerializeField] private UISprite m_Icon;
		[SerializeField] private UILabel m_DescLabel;
		[SerializeField] private UILabel m_CastLabel;
		[SerializeField] private UILabel m_CDLabel;
		[SerializeField] private UILabel m_SourceLabel;
		[SerializeField] private GameObject m_ActiveObjs;
        [SerializeField]
        private UIScrollView m_descScroll;
        private CSkillModel m_Cfg;

        //设置技能显示图标
        private void SetIcon(string iconPath, string iconName)
        {
            AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, iconPath, false, iconName, null);
        }

        /// <summary>
        /// A null config returns at once and leaves the previous skill's content on screen. The
        /// active-only objects are shown only for the active-skill page.
        /// </summary>
        public void Refresh(CSkillModel cfg , EM_SKillPage skillType)
        {
            if (cfg == null)
            {
                return;
            }

            if(skillType == EM_SKillPage.ActiveSkill)
            {
                m_ActiveObjs.SetActive(true);
            }
            else
            {
                m_ActiveObjs.SetActive(false);
            }

			m_Cfg = cfg;
			string name = cfg.q_skillName;
            m_NameLabel.text = name;

            // Config text carries literal backslash-n pairs, which become real line breaks. Each
            // strengthening skill for this skill ID then adds one more line, built from its name
            // and description.
            string descText = cfg.q_desc.Replace("\\n","\n");
			List<CGeniusSkill> strengethSkilllist = SkillMgr.GetInstance().V_SkillModel.F_GetStrenthSkillList(m_Cfg.q_skillID);
			if(strengethSkilllist != null && strengethSkilllist.Count > 0)
			{
				for(int index = 0; index < strengethSkilllist.Count; index ++)
				{
					CGeniusSkill geniusSkill = strengethSkilllist[index];
					descText += "\n";
					descText += string.Format(Localization.Get("design_genius_desc25"),geniusSkill.q_name,geniusSkill.q_desc);
				}
			}
			m_DescLabel.text = descText;

			m_CastLabel.text = cfg.q_need_mp.ToString();

			// The cooldown is divided by 1000 before formatting, so 1500 is shown as 1.5.
			string cdTips = string.Format(Localization.Get("script_SelectSkillInfoView_desc0"),cfg.q_cd / 1000f);
			m_CDLabel.text =cdTips;

			string iconSkill = cfg.q_icon_round;
			if (!string.IsNullOrEmpty(iconSkill))
			{
				SetIcon(PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon,iconSkill),iconSkill);
			}
			else
			{
				// With no icon name, the atlas is cleared so the previous skill's icon does not
				// remain.
				m_Icon.atlas = null;
			}
			m_SourceLabel.text = cfg.q_source;
            m_descScroll.ResetPosition();
        }

		public void OnClickSourceBtn()
		{
			// No stored config, an empty source, or the source "0" opens nothing.
			if(m_Cfg == null || string.IsNullOrEmpty(m_Cfg.q_source))
			{
				return;
			}
			if(m_Cfg.q_source == "0")
			{
				return;
			}

			// The callback reads m_Cfg when it runs, not when the button was clicked.
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinSkillSource,true,delegate(BaseWindow view) {
				WinSkillSource skillSourceWin = view as WinSkillSource;
				skillSourceWin.F_Refresh(m_Cfg.q_source);
			},true,false,false);
		}
	}
}

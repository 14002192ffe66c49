/*
 * Tooltip window that shows one dragon skill's config through F_Refresh. Closing it also closes
 * alerts, hides tips and floats, and turns off the blurred backdrop of the PanelDragonView passed
 * in, if one was given.
 */
using UnityEngine;
using Core.Panel;
using Core.Asset;
using MU.Data.Config;
using MU.Define;
using MU.Tool;
using System;

namespace MU.UI.Skillbook
{
    public class WinEragonSkillTips : BaseWindow
    {
        [SerializeField]
        UISprite m_Icon;
        /// <summary>
        /// 技能名字
        /// </summary>
        [SerializeField]
        UILabel m_NameLabel;

        /// <summary>
        /// 技能CD数值
        /// </summary>
        [SerializeField]
        UILabel m_CDLabel;

        /// <summary>
        /// 描述
        /// </summary>
        [SerializeField]
        UILabel m_Desclabel;

        [SerializeField]
        UISprite m_Bg;

        [SerializeField]
        UILabel m_JobLab;

        [SerializeField]
        UILabel m_TypeLab;

        [SerializeField]
        UILabel m_UnlockLab;

        [SerializeField]
        private GameObject m_BottomObj;

        private MU.UI.Ring.PanelDragonView m_PanelDragonView;
        
        public override bool F_CheckCanOpen()
        {
            return true;
        }

        protected override void Start()
        {
            base.Start();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinEragonSkillTips;
        }

        /// <param name="iconName">技能icon名字</param>
        private void SetIcon(string iconName)
        {
            // With no icon name, the sprite keeps whatever it showed before.
            if (!string.IsNullOrEmpty(iconName))
            {
                string path = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, iconName);
                AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, path, false, iconName, null);
            }
        }


        public void F_Refresh(CDragonSkill cfg, MU.UI.Ring.PanelDragonView view = null)
        {
            // The view is stored before the null check, so closing still removes the blur even
            // when cfg was null and nothing was filled in.
            m_PanelDragonView = view;
            if (cfg == null)
            {
                return;
            }
            SetIcon(cfg.q_icon);
            m_NameLabel.text = cfg.q_name;
            // Float division keeps fractions: a q_cd of 1500 ms displays as 1.5.
            m_CDLabel.text = string.Format(Localization.Get("shield_CD"), cfg.q_cd / 1000f);
            // Turns literal backslash-n sequences in the config text into real line breaks.
            m_Desclabel.text = cfg.q_desc.Replace("\\n", "\n");
            m_Desclabel.gameObject.SetActive(true);
            m_UnlockLab.text = cfg.q_tips;
            m_TypeLab.text = cfg.q_use_type_client == 1 ? Localization.Get("design_eragon_desc33") : Localization.Get("design_eragon_desc34");
            // The localisation key is built from the role type, so 3 gives "design_job_300"; 0
            // uses a separate key.
            m_JobLab.text = cfg.q_role_type_client == 0 ? Localization.Get("design_genius_desc3") : Localization.Get("design_job_" + cfg.q_role_type_client+"00");
        }
        public void F_OnClickCloseBtn()
        {
            OnClickCloseBtn();
            UIManager.GetInstance().F_CloseAllAlert();
            UIManager.GetInstance().F_SetAllTips(false);
            UIManager.GetInstance().F_SetAllFloat(false);
            UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);

            if (m_PanelDragonView != null)
            {
                m_PanelDragonView.F_ShowBlurBack(false);
            }
        }
    }
}

/*
 * Fills a skill tooltip with icon, name, description and, for locked or unlearned skills, a hint
 * line. It then sizes the background to the laid-out content, with a configured minimum height.
 */
using System.Collections.Generic;
using UnityEngine;
using MU.Define;
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Data;
using MU.Data.Config;
using MU.Common;
using MU.Tool;

namespace MU.UI
{
    public class WinShieldSkillTips : BaseWindow
    {
        [SerializeField]
        UISprite m_Icon;

        [SerializeField]
        UILabel m_NameLabel;

        [SerializeField]
        UITable m_Table;

        [SerializeField]
        UILabel m_CDLabel;

        [SerializeField]
        UILabel m_Desclabel;

        [SerializeField]
        UILabel m_TipLabel;

        [SerializeField]
        UISprite m_Bg; 

        [SerializeField]
        int m_MinHeight = 294;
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
            return EM_WinType.WinShieldSkillTips;
        }

        void SetIcon(string iconName)
        {
            if (!string.IsNullOrEmpty(iconName))
            {
                var path = Tool.PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, iconName);
                AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, path, false, iconName);
            }
        }

        public void F_Refresh(CShieldSkill cfg, bool isUnlock)
        {
            if (cfg == null)
                return;
            SetIcon(cfg.q_icon_id);
            m_NameLabel.text = cfg.q_name;
            m_Desclabel.text = cfg.q_desc;
            m_Desclabel.gameObject.SetActive(true);
            // Locked skills show the required shield level; unlocked but unlearned skills show a
            // fixed hint; learned skills set no hint text here.
            if (!isUnlock)//未解锁
            {
                m_TipLabel.gameObject.SetActive(true);
                m_TipLabel.text = string.Format(Localization.Get("design_shield_des3"), cfg.q_shield_level);
            }
            else
            {
                int skillLv = Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetShieldSkillLv(cfg.q_skill_id);
                if (skillLv<0)//解锁未学习
                {
                    m_TipLabel.gameObject.SetActive(true);
                    m_TipLabel.text = Localization.Get("design_shield_des8");
                }
            }
            m_Table.Reposition();
            // The table is laid out once and then disabled, so the positions read below do not
            // change under later layout passes.
            m_Table.enabled = false;
            List<Transform> childs = m_Table.GetChildList();
            if (childs.Count > 0)
            {
                var lastChild = childs[childs.Count - 1].gameObject;
                var widget = lastChild.GetComponent<UIWidget>();
                if(null != widget)
                {
                    // Height is 130 plus the bottom edge of the last child below the table origin,
                    // e.g. a child at y = -200 with height 40 gives 130 + 240 = 370. Results below
                    // m_MinHeight are raised to it.
                    int height = 130 + (-(int)(widget.transform.localPosition.y) + widget.height);
                    height = (height > m_MinHeight) ? height : m_MinHeight;
                    m_Bg.height = height;
                    // At minimum height the hint label is moved to y = -(height - 151), e.g. -143
                    // for 294.
                    if (height == m_MinHeight)
                    {
                        Vector3 oldPos = m_TipLabel.transform.localPosition;
                        m_TipLabel.transform.localPosition = new Vector3(oldPos.x, -(height-151), oldPos.z);
                    }
                }
            }
        }
    }
}

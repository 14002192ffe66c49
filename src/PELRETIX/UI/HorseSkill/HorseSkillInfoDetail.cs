/*
 * Shows the detail card of one horse skill. F_Refresh sets the name, shows one of two
 * HorseSkillLbContent blocks depending on whether the skill is locked, fills that block and loads
 * the icon.
 */
using MU.Base.DB;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Skill;
using MU.Tool;
using UnityEngine;

namespace MU.UI.HorseSkill
{
    public class HorseSkillInfoDetail : BaseMonoBehaviour
    {
        [SerializeField]
        private UISprite m_icon;
        [SerializeField]
        private UILabel m_nameLabel;
        [SerializeField]
        private HorseSkillLbContent m_LearnContent;
        [SerializeField]
        private HorseSkillLbContent m_NotLearnContent;

        private void Start()
        {

        }

        private void Update()
        {

        }

        public void F_Refresh(CBaseHorseSkill data)
        {
            m_nameLabel.text = data.cfg.q_name;

            m_LearnContent.gameObject.SetActive(data.V_IsLock == false);
            m_NotLearnContent.gameObject.SetActive(data.V_IsLock == true);

            // Locked skills use F_Refresh2, which adds the learn condition and cooldown. Unlocked
            // skills use F_Refresh1, which adds the next level's description.
            if (data.V_IsLock)
            {
                m_NotLearnContent.F_Refresh2(data);
            }
            else
            {
                m_LearnContent.F_Refresh1(data);
            }

            string iconName = data.cfg.q_icon_id;
            // With an empty icon id, the sprite keeps whatever icon it showed before.
            if (!string.IsNullOrEmpty(iconName))
            {
                SetIcon(PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, iconName), iconName);
            }
        }

        private void SetIcon(string iconPath, string iconName)
        {
            AtlasHelper.GetInstance().F_ChangeImageAtlas(m_icon, iconPath, false, iconName);
        }




    }
}

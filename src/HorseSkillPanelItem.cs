/*
 * Binds one horse skill to a list cell. F_Init stores the skill, loads its icon into the sprite
 * through the atlas helper and, when a label is wired, shows the skill's name.
 * F_GetCBaseHorseSkill returns the stored skill, for example to fill a tips window.
 */
using MU.Base.DB;
using MU.Scence.Battle;
using MU.Skill;
using MU.Tool;
using UnityEngine;
using MU.Define;

public class HorseSkillPanelItem : BaseMonoBehaviour
{
    [SerializeField]
    private UISprite m_skillIcon;
    [SerializeField]
    private UILabel m_skillLabel;

    private CBaseHorseSkill m_CBaseHorseSkill;

    public void F_Init(CBaseHorseSkill data)
    {
        m_CBaseHorseSkill = data;
        string iconName = data.cfg.q_icon_id;

        AtlasHelper.GetInstance().F_ChangeImageAtlas(m_skillIcon, PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, iconName), false, iconName);

        if (m_skillLabel != null)
        {
            m_skillLabel.text = data.cfg.q_name;
        }
    }

    public CBaseHorseSkill F_GetCBaseHorseSkill()
    {
        return m_CBaseHorseSkill;
    }


}

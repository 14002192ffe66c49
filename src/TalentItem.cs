/*
 * Shows one talent node. F_MsgIn takes a CGeniusSkill config, loads its icon, fills the points
 * label and lays out up to three connector arrows parsed from the config's arrow string. Start
 * binds the skill model's UpdateGenius event so the label and icon tint refresh whenever talent
 * data changes, and OnDestroy removes that binding. Clicking the node passes it to the parent
 * panel's F_Choose, while F_Choose and F_ClearChoose here only toggle the selection highlight.
 */
using System;
using Core.MVC;
using MU;
using MU.Data.Config;
using MU.Tool;
using UnityEngine;

//天赋节点界面
public class TalentItem : View
{
    [SerializeField]
    private UILabel m_pointLabel;

    [SerializeField]
    private GameObject m_mask;

    [SerializeField]
    private GameObject m_select;

    [SerializeField]
    private MU.UI.activity.PanelTalent m_parent;

    [SerializeField]
    private UISprite m_icon;

    [SerializeField]
    private UISprite m_arrow1;

    [SerializeField]
    private UISprite m_arrow2;

    [SerializeField]
    private UISprite m_arrow3;

    [SerializeField]
    private UIEventListener m_listener;



    /// <summary>
    /// The talent config shown by this node. It stays null until F_MsgIn runs, and updateGenius
    /// does nothing while it is null.
    /// </summary>
    CGeniusSkill m_talentSkill;

    public CGeniusSkill V_TalendSkill
    {
        get { return m_talentSkill; }
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
        UnBindModel(MU.Define.EM_SkillEvent.UpdateGenius, updateGenius);
    }

    void Start()
    {
        Init(MU.Skill.SkillMgr.GetInstance().V_SkillModel);
        BindModel(MU.Define.EM_SkillEvent.UpdateGenius, updateGenius);
        m_listener.onClick = onClickMySelf;
    }

    /// <summary>
    /// Shows current over max points. Without an entry in V_GeniusInfo the node reads 0 over the
    /// configured q_max_level; otherwise both numbers come from the entry's first two values. The
    /// model is read through the SkillMgr singleton, not through the bound model, so this method
    /// does not depend on Start having run first.
    /// </summary>
    private void updateGenius(params object[] pParam)
    {
        if (m_talentSkill != null)
        {
            var tModle = MU.Skill.SkillMgr.GetInstance().V_SkillModel;
            var info = new int[2] { 0, m_talentSkill.q_max_level };
            if (tModle.V_GeniusInfo.ContainsKey(m_talentSkill.q_skill_id))
            {
                info[0] = tModle.V_GeniusInfo[m_talentSkill.q_skill_id][0];
                info[1] = tModle.V_GeniusInfo[m_talentSkill.q_skill_id][1];
            }
            m_pointLabel.text = string.Format("{0}/{1}", info[0], info[1]);
            // Zero points tints the icon black, and any other count restores white.
            if (info[0] == 0)
            {
                m_icon.color = Color.black;
            }
            else
            {
                m_icon.color = Color.white;
            }
        }
    }

    public void F_Choose()
    {
        m_select.gameObject.SetActive(true);
    }

    private void onClickMySelf(GameObject pTarget)
    {
        m_parent.F_Choose(this);
    }

    public void F_ClearChoose()
    {
        m_select.SetActive(false);
    }

    public void F_MsgIn(CGeniusSkill pSkill)
    {
        m_talentSkill = pSkill;
        // All three arrows are hidden first so that a reused node shows only the arrows of its new
        // skill.
        m_arrow1.gameObject.SetActive(false);
        m_arrow2.gameObject.SetActive(false);
        m_arrow3.gameObject.SetActive(false);
        if (m_talentSkill != null)
        {
            if (!string.IsNullOrEmpty(m_talentSkill.q_icon))
            {
                string atlaspath = PathHelper.GetInstance().F_GetResPath(MU.Define.EM_ResPathStyle.SkillIcon,m_talentSkill.q_icon);
                AtlasHelper.GetInstance().F_ChangeImageAtlas(m_icon, atlaspath, false,m_talentSkill.q_icon, null);
            }
            updateGenius();
            // q_arrow holds '|'-separated entries such as 1_2|2_1, each a type and a distance
            // joined by '_'. Both parts must parse as integers or int.Parse throws, and types
            // other than 1 to 3 are ignored.
            if (!string.IsNullOrEmpty(pSkill.q_arrow))
            {
                var info = pSkill.q_arrow.Split('|');
                for (int i = 0; i < info.Length; i++)
                {
                    var arrow = info[i].Split('_');
                    int arrowType = int.Parse(arrow[0]);
                    int arrowDistance = int.Parse(arrow[1]);
                    switch (arrowType)
                    {
                        case 1:
                            m_arrow1.gameObject.SetActive(true);
                            // Type 1 uses a fixed placement for each distance from 1 to 3. Any
                            // other distance shows the arrow with whatever position and height it
                            // already had.
                            switch (arrowDistance)
                            {
                                case 1:
                                    m_arrow1.transform.localPosition = new Vector3(0, -60);
                                    m_arrow1.height = 34;
                                    break;
                                case 2:
                                    m_arrow1.transform.localPosition = new Vector3(0, -116);
                                    m_arrow1.height = 127;
                                    break;
                                case 3:
                                    m_arrow1.transform.localPosition = new Vector3(0, -171);
                                    m_arrow1.height = 237;
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case 2:
                            m_arrow2.gameObject.SetActive(true);
                            m_arrow2.transform.localPosition = new Vector3(104, 12);
                            // Side arrows start at height 77 and grow by 110 for each extra step,
                            // so distance 1 gives 77 and distance 3 gives 297.
                            m_arrow2.height = 77 + (arrowDistance - 1) * 110;
                            break;
                        case 3:
                            m_arrow3.gameObject.SetActive(true);
                            m_arrow3.transform.localPosition = new Vector3(-104, 12);
                            m_arrow3.height = 77 + (arrowDistance - 1) * 110;
                            break;
                    }
                }
            }
        }
    }
}

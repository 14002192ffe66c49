using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Tool;
using UnityEngine;

namespace MU.UI.functionOpen
{
    /// <summary>
    /// Announces the skill a newly obtained ring teaches: the ring's name, and the skill's icon,
    /// name and description (the ring's own skill columns for a ring that teaches no skill). The button (or the close button) closes it.
    /// </summary>
    public class WinRingSkillOpen : BaseWindow
    {
        [SerializeField]
        private UILabel m_RingNameLabel;
        [SerializeField]
        private UISprite m_SkillIcon;
        [SerializeField]
        private UILabel m_SkillNameLabel;
        [SerializeField]
        private UILabel m_SkillDescLabel;
        [SerializeField]
        private UIButton m_OkBtn;

        private int m_RingId;
        private int m_SkillId;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinRingSkillOpen;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        protected override void Start()
        {
            base.Start();
            if (m_OkBtn != null)
            {
                EventDelegate.Add(m_OkBtn.onClick, OnClickCloseBtn);
            }
        }

        public int V_RingId
        {
            get { return m_RingId; }
        }

        public int V_SkillId
        {
            get { return m_SkillId; }
        }

        public void F_Refresh(int pRingId, int pSkillId)
        {
            m_RingId = pRingId;
            m_SkillId = pSkillId;
            CRing ring = DBMgr.GetInstance().V_RingConfigDB.F_GetRing(pRingId);
            m_RingNameLabel.text = ring != null ? ring.q_name : string.Empty;
            CSkillModel skill = DBMgr.GetInstance().V_SkillConfigDB.F_GetSkillInfo(pSkillId);
            if (skill == null)
            {
                // A ring that teaches no skill shows its own skill columns (q_skill_name, q_describe, q_skill_icon).
                m_SkillNameLabel.text = ring != null ? ring.q_skill_name : string.Empty;
                m_SkillDescLabel.text = ring != null ? ring.q_describe : string.Empty;
                if (ring != null && !string.IsNullOrEmpty(ring.q_skill_icon))
                    AtlasHelper.GetInstance().F_ChangeImageAtlas(m_SkillIcon, PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, ring.q_skill_icon), false);
                return;
            }
            m_SkillNameLabel.text = skill.q_skillName;
            m_SkillDescLabel.text = skill.q_desc;
            AtlasHelper.GetInstance().F_ChangeImageAtlas(m_SkillIcon, PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, skill.q_icon_round), false);
        }
    }
}

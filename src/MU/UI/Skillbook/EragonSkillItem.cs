/*
 * One selectable entry in the dragon skill list. F_Refresh checks the skill id against the model's
 * common and ZS unlocked sets to choose the icon tint and whether to show the lock hint. It checks
 * the id against the two newly-unlocked sets to show the red dot. A click hides the dot, removes
 * the id from both newly-unlocked sets so later refreshes show no dot, and passes the config to
 * the parent panel. F_Refresh and F_SetParent must both run before the first click.
 */
namespace MU.UI.Skillbook
{

    using MU;
    using MU.Data.Config;
    using MU.Define;
    using MU.Manager;
    using MU.Scence.Battle;
    using MU.Tool;
    using System;
    using UnityEngine;

    public class EragonSkillItem : MonoBehaviour
    {
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        private GameObject m_SelectObj;
        [SerializeField]
        private UISprite m_Icon;
        [SerializeField]
        private UILabel m_LockLabel;
        [SerializeField]
        private GameObject m_DotObj;
        private bool m_IsSelect;
        private PanelEragonSkillBase m_Parent;
        private CDragonSkill m_Cfg;
        private EM_SKillPage m_SkillType = EM_SKillPage.ActiveSkill;
        private bool m_IsNew;
        public int V_PageIdx;

        public void F_Refresh(CDragonSkill cfg)
        {
            if (cfg != null)
            {
                this.m_Cfg = cfg;
                // The skill counts as unlocked if it is in either set. The non-short-circuit |
                // makes both lookups run.
                bool a = EragonMgr.GetInstance().V_Model.V_AllUnlockCommonSkill.Contains(cfg.q_id);
                a = EragonMgr.GetInstance().V_Model.V_AllUnlockZSSkill.Contains(cfg.q_id) | a;
                this.SetName(cfg.q_name);
                // It counts as new if it is in either newly-unlocked set, combined the same way.
                this.m_IsNew = EragonMgr.GetInstance().V_Model.V_NewUnlockCommonSkill.Contains(cfg.q_id);
                this.m_IsNew = EragonMgr.GetInstance().V_Model.V_NewUnlockZSSkill.Contains(cfg.q_id) | this.m_IsNew;
                this.SetDotVisibel(this.m_IsNew);
                // The lock hint shows only while the skill is locked, but its text is set from the
                // config tip either way.
                this.m_LockLabel.gameObject.SetActive(!a);
                this.m_LockLabel.text = cfg.q_tips;
                string q_icon = cfg.q_icon;
                // An empty icon name keeps whatever sprite the item had before.
                if (!string.IsNullOrEmpty(q_icon))
                {
                    this.SetIcon(PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, q_icon), q_icon);
                }
                this.F_SetHasLearn(a);
            }
        }

        private void SetDotVisibel(bool pIsNew = false)
        {
            this.m_DotObj.SetActive(pIsNew);
        }

        public void F_SetDotStatu(bool v)
        {
            this.m_DotObj.SetActive(v);
        }

        /// <summary>
        /// Acts only on a change of state. Since m_IsSelect starts false, SetSelect(false) on a
        /// fresh item does not hide the select object.
        /// </summary>
        public void SetSelect(bool pSelect)
        {
            if (this.m_IsSelect != pSelect)
            {
                this.m_IsSelect = pSelect;
                this.m_SelectObj.SetActive(pSelect);
            }
        }

        /// <summary>
        /// Learned skills draw in normal colour. Unlearned ones draw as a black silhouette.
        /// </summary>
        private void F_SetHasLearn(bool hasLearn)
        {
            if (hasLearn)
            {
                this.m_Icon.color = Color.white;
            }
            else
            {
                this.m_Icon.color = Color.black;
            }
        }

        public void F_SetParent(PanelEragonSkillBase pParent)
        {
            this.m_Parent = pParent;
        }

        /// <summary>
        /// Nothing in this class assigns m_SkillType after its initializer, so this returns
        /// ActiveSkill.
        /// </summary>
        public EM_SKillPage F_GetSkillType()
        {
            return this.m_SkillType;
        }

        private void SetName(string pName)
        {
            this.m_NameLabel.text = pName;
        }

        private void SetIcon(string iconPath, string iconName)
        {
            AtlasHelper.GetInstance().F_ChangeImageAtlas(this.m_Icon, iconPath, false, iconName, null);
        }

        /// <summary>
        /// m_IsNew is not cleared here, so a later click repeats the removals until the next
        /// F_Refresh recomputes the flag.
        /// </summary>
        private void OnClick()
        {
            this.SetDotVisibel(false);
            if (this.m_IsNew)
            {
                EragonMgr.GetInstance().V_Model.V_NewUnlockCommonSkill.Remove(this.m_Cfg.q_id);
                EragonMgr.GetInstance().V_Model.V_NewUnlockZSSkill.Remove(this.m_Cfg.q_id);
            }
            this.m_Parent.F_SetSelectItem(this.m_Cfg);
        }
    }
}

/*
 * A compact dragon skill icon. F_Refresh tints it white when unlocked or black when locked, shows
 * the lock mark only while locked, and loads the icon sprite. A click opens the skill tips window
 * for the stored config with no dragon view attached.
 */
namespace MU.UI.Skillbook
{
    using Core.Panel;
    using MU;
    using MU.Data.Config;
    using MU.Define;
    using MU.Manager;
    using MU.Tool;
    using UnityEngine;

    public class EragonSkillView : BaseMonoBehaviour
    {
        [SerializeField]
        private UISprite m_Icon;
        [SerializeField]
        private GameObject m_LockMark;
        private bool m_HasUnlock;
        private CDragonSkill m_Cfg;

        private void SetIcon(string iconName)
        {
            if (!string.IsNullOrEmpty(iconName))
            {
                string iconPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, iconName);
                AtlasHelper.GetInstance().F_ChangeImageAtlas(this.m_Icon, iconPath, false, iconName, null);
            }
        }

        /// <summary>
        /// cfg must not be null, since its icon name is read right away.
        /// </summary>
        public void F_Refresh(CDragonSkill cfg, bool isUnlock)
        {
            this.m_HasUnlock = isUnlock;
            this.m_Cfg = cfg;
            if (this.m_HasUnlock)
            {
                this.m_Icon.color = Color.white;
            }
            else
            {
                this.m_Icon.color = Color.black;
            }
            this.SetIcon(this.m_Cfg.q_icon);
            this.m_LockMark.SetActive(!this.m_HasUnlock);
        }

        private void OnClick()
        {
            // Clicks before the first F_Refresh do nothing.
            if (this.m_Cfg != null)
            {
                Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinEragonSkillTips, true, delegate(BaseWindow v)
                {
                    WinEragonSkillTips tips = v as WinEragonSkillTips;
                    // The window is refreshed only if it really is the skill tips window.
                    if (null != tips)
                    {
                        tips.F_Refresh(this.m_Cfg, null);
                    }
                }, true, false, false);
            }
        }
    }
}

/*
 * Shows one dragon skill icon looked up by model id from the skill database, with a lock mark and
 * tip text while the skill is not removed. F_SetModel loads the config and icon and keeps the
 * dragon view for later. F_SetIsRemove sets the state that F_RefreshMark reads to decide whether
 * the mark and tip are visible. When the mark goes away with animation asked for, the unlock
 * effect plays first. A click opens the skill tips window for this config and blurs the kept
 * view's background.
 */
namespace MU.UI.Skillbook
{
    using Core.Panel;
    using MU;
    using MU.Data.Config;
    using MU.Define;
    using MU.Manager;
    using MU.Tool;
    using MU.UI.Ring;
    using UnityEngine;

    public class EragonSkillItemIcon : BaseMonoBehaviour
    {
        [SerializeField]
        private UISprite m_Icon;
        [SerializeField]
        private UILabel m_TipLabel;
        [SerializeField]
        private GameObject m_NewMark;
        [SerializeField]
        private GameObject m_Mark;
        [SerializeField]
        private UISprite m_Special;
        [SerializeField]
        private UIPlayAnimation m_UnlockEff;
        private int m_ModelID;
        private bool m_IsRemove;
        private CDragonSkill m_Cfg;
        private MU.UI.Ring.PanelDragonView m_PanelDragonView;

        private void SetIcon(string pIconName)
        {
            if (!string.IsNullOrEmpty(pIconName))
            {
                string iconPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, pIconName);
                AtlasHelper.GetInstance().F_ChangeImageAtlas(this.m_Icon, iconPath, false, pIconName, null);
            }
        }

        /// <summary>
        /// A repeated id returns early, so the view argument is also ignored then. m_ModelID starts
        /// at 0, so F_SetModel(0) on a new icon does nothing. If no config is found, m_Cfg becomes
        /// null, the old sprite stays and the tip text is no longer refreshed.
        /// </summary>
        public void F_SetModel(int modelId, MU.UI.Ring.PanelDragonView view = null)
        {
            if (this.m_ModelID != modelId)
            {
                this.m_ModelID = modelId;
                this.m_Cfg = DBMgr.GetInstance().V_EragonSkillDB.F_GetDragonSkill(modelId);
                if (this.m_Cfg != null)
                {
                    this.SetIcon(this.m_Cfg.q_icon);
                }
                this.m_PanelDragonView = view;
            }
        }

        public void F_SetIsRemove(bool remove)
        {
            this.m_IsRemove = remove;
        }

        private void RefreshTipTxt()
        {
            if (this.m_Cfg != null)
            {
                this.m_TipLabel.text = this.m_Cfg.q_txt;
            }
        }

        /// <summary>
        /// Hides both the animator's object and the animation target, checking each for null.
        /// </summary>
        private void HideEff(UIPlayAnimation anim)
        {
            if (null != anim)
            {
                if (anim.animator != null)
                {
                    anim.animator.gameObject.SetActive(false);
                }
                if (null != anim.target)
                {
                    anim.target.gameObject.SetActive(false);
                }
            }
        }

        public void F_HideUnLockEff()
        {
            this.HideEff(this.m_UnlockEff);
        }

        /// <summary>
        /// The mark shows unless the icon is flagged as removed.
        /// </summary>
        public void F_RefreshMark(bool showAni = false)
        {
            bool showMark = true;
            if (this.m_IsRemove)
            {
                showMark = false;
            }
            if (null != this.m_Mark)
            {
                // The effect plays only on a real transition: the mark is being hidden, it is
                // still active (read before the SetActive below), showAni is set and an effect
                // exists. For example, removed plus an active mark plus showAni plays the effect
                // and then hides the mark.
                if ((((!showMark && this.m_Mark.activeSelf) && showAni)) && (this.m_UnlockEff != null))
                {
                    this.m_UnlockEff.Play(true, false);
                }
                this.m_Mark.SetActive(showMark);
            }
            if (null != this.m_TipLabel)
            {
                this.m_TipLabel.gameObject.SetActive(showMark);
                // The tip text is rewritten only when the label is shown.
                if (showMark)
                {
                    this.RefreshTipTxt();
                }
            }
        }

        private void OnClick()
        {
            // The callback gets the opened window, fills it with this config and the kept view,
            // then turns on the view's background blur when a view was given.
            Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinEragonSkillTips, false, delegate(BaseWindow v)
            {
                (v as WinEragonSkillTips).F_Refresh(this.m_Cfg, this.m_PanelDragonView);
                if (this.m_PanelDragonView != null)
                {
                    this.m_PanelDragonView.F_ShowBlurBack(true);
                }
            }, true, false, false);
        }
    }
}

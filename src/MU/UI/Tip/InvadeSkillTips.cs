/*
 * Shows a skill tip for the rift ring screen. F_Refresh fills icon, name, cooldown, description
 * and a level requirement from one skill config. It then shows that requirement in either the lock
 * label or the unlock label. It also keeps the calling ring screen so that closing the tip can
 * show the ring model again.
 */
using System;
using UnityEngine;
using MU.Define;
using MU.Data.Config;

using Core.Panel;
using MU.Tool;
using MU.UI.Ring;

namespace MU.UI.Tip
{
    //时空裂痕技能界面
    public class InvadeSkillTips : BaseWindow
    {

        [SerializeField]
        private UISprite m_Icon;

        [SerializeField]
        private UILabel m_NameLabel;

        [SerializeField]
        private UILabel m_CDLabel;

        [SerializeField]
        private UILabel m_Desclabel;

        [SerializeField]
        private UILabel m_TipLockLabel;

        [SerializeField]
        private UILabel m_TipUnLockLabel;

        [SerializeField]
        private UISprite m_Bg;

        /// <summary>
        /// Set on each F_Refresh call. If it is null, closing only runs the base close step.
        /// </summary>
        private RingCrossServer m_Parent;
        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override Define.EM_WinType F_GetWinType()
        {
            return Define.EM_WinType.InvadeSkillTips;
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
            if (m_Parent != null)
            {
                m_Parent.F_ShowRingModel(true);
            }
        }

        public void F_Refresh(MU.Data.Config.CInvadeSkill config, bool isLock, RingCrossServer p)
        {
            m_Parent = p;
            //设置 Icon
            SetIcon(config.q_icon);
            //设置 Name
            SetName(config.q_name);
            //设置 CD
            SetCDTxt(config.q_cd);
            //设置描述
            SetDescText(config.q_desc);

            //设置锁状态
            string unlockTips = string.Format(Localization.Get("design_invade_ring_desc9"), config.q_need_level);
            // The same requirement text, built from q_need_level, goes to whichever label matches
            // isLock.
            SetSkillUnLockText(isLock, unlockTips);
        }

        private void SetIcon(string pIconName)
        {
            if (string.IsNullOrEmpty(pIconName))
                return;
            string lPath = PathHelper.GetInstance().F_GetResPath(MU.Define.EM_ResPathStyle.SkillIcon, pIconName);
            AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, lPath, false, pIconName, null);
        }

        private void SetName(string txt)
        {
            m_NameLabel.text = txt;
        }

        private void SetCDTxt(int cdTime)
        {
            // Milliseconds to seconds: 2500 shows as 2.5 plus the seconds suffix.
            float lSecond = cdTime / 1000.0f;
            m_CDLabel.text = lSecond.ToString() + Localization.Get("eudemon_Time_Second");
        }

        private void SetDescText(string desc)
        {
            // Literal backslash-n sequences from config become line breaks.
            string txt = desc.Replace("\\n", "\n");

            m_Desclabel.text = txt;
        }

        private void SetSkillUnLockText(bool isLock, string t)
        {
            // Exactly one of the two labels is active afterwards, so a tip reused for another
            // skill drops the other state's label.
            if (isLock)
            {
                m_TipLockLabel.gameObject.SetActive(true);
                m_TipLockLabel.text = t;  
                m_TipUnLockLabel.gameObject.SetActive(false);
            }
            else
            {
                m_TipUnLockLabel.gameObject.SetActive(true);
                m_TipUnLockLabel.text = t;
                m_TipLockLabel.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Clicking the tip closes it.
        /// </summary>
        private void OnClick()
        {
            OnClickCloseBtn();
        }
    }
}

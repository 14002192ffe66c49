/*
 * Popup that closes when its Btn_Invite button is clicked and shows a localized message with
 * escaped line breaks; it opens with the second-level window effect.
 */
using Core.Timer;
using UnityEngine;
using Object = System.Object;
using String = System.String;

namespace MU.UI
{
    class WinBossKillInfor : Core.Panel.BaseWindow
    {
        [SerializeField]
        UILabel m_label;
        public WinBossKillInfor() { }
        protected override void Start()
        {
            base.Start();
            // The button is looked up by child path, so the prefab must contain
            // NearPlayerBtns/Btn_Invite.
            EventDelegate.Add(transform.FindChild("NearPlayerBtns/Btn_Invite").GetComponent<UIButton>().onClick, OnClickCloseBtn);
            // The localized text stores a line break as a backslash followed by n, and this turns
            // it into a real newline.
            m_label.text = Localization.Get("design_boss_tired_1").Replace("\\n", "\n");
        }

        /// <summary>
        /// The window has no tabs, so this does nothing.
        /// </summary>
        public override void F_ShowIndexTab(int pTabIndex)
        {
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        /// <summary>
        /// 获取类型
        /// </summary>
        public override Define.EM_WinType F_GetWinType()
        {
            return Define.EM_WinType.WinBossKillInfor;
        }
    }
}

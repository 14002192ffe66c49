/*
 * Popup with a single button under NearPlayerBtns/Btn_Invite that closes it; it opens with the
 * second-level window effect and reports its own window type.
 */
using Core.Timer;
using UnityEngine;
using Object = System.Object;
using String = System.String;

namespace MU.UI
{
    class WinBossKillInfor3 : Core.Panel.BaseWindow
    {
        public WinBossKillInfor3() { }
        protected override void Start()
        {
            base.Start();
            // The button path must exist in the prefab, or GetComponent is called on a missing
            // child.
            EventDelegate.Add(transform.FindChild("NearPlayerBtns/Btn_Invite").GetComponent<UIButton>().onClick, OnClickCloseBtn);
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
            return Define.EM_WinType.WinBossKillInfor3;
        }
    }
}

/*
 * Shows a tip window that plays the second-level window effect when checked for opening and closes
 * when its confirm button is clicked.
 */
using UnityEngine;
using MU.UI.Base;
using Core.Panel;
using MU.Data.Net;
using MU.Data.Config;
using MU.Manager;
using MU.Common;
using MU.Bag;
using MU.Data;
using MU.Scence.Battle;
using MU.Define;
using Core.Timer;
using MU.Tool;

namespace MU.UI.CrossServerAliance
{
    public class WinHorcruxEnchantTipView : BaseWindow
    {
        [SerializeField] private UIButton m_EnsureBtn;

        protected override void Start()
        {
            base.Start();

            // The confirm button is wired to the close handler, so confirming only closes the tip.
            EventDelegate.Add(m_EnsureBtn.onClick, OnClickCloseBtn);

        }
        /// <summary>
        /// 检测能否打开
        /// </summary>
        /// <returns></returns>
        public override bool F_CheckCanOpen()
        {
            // Opening is never refused; the check is used to start the window effect.
            ShowSecondLevelWindowEffect();
            return true;
        }

        /// <summary>
        /// 返回WinType
        /// </summary>
        /// <returns></returns>
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinHorcruxEnchantTipView;
        }

    }
}

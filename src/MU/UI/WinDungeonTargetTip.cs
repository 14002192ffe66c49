/*
 * Shows the final line of a dungeon's completion description and slides the label with a position
 * tween. When the tween finishes, the window closes itself, so each call to F_RefreshDungeonTarget
 * produces one timed display.
 */
using System;
using System.Xml.Serialization;

using UnityEngine;
using Core.Net;
using Core.Panel;

using MU.Define;
using MU.Data.Config;
using MU.Data.Net;
using MU.Manager;
using MU.UI;
using MU.UI.Base;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;

namespace MU.UI
{
    /// <summary>
    /// 副本目标提示
    /// </summary>

    public class WinDungeonTargetTip : BaseWindow
    {
        [SerializeField]
        private UILabel m_LblTarget;
        [SerializeField]
        private TweenPosition m_TweenPos;

        public WinDungeonTargetTip()
        {

        }

        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(m_TweenPos.onFinished, OnEffectFinish);
        }

        private void OnEffectFinish()
        {
            this.OnClickCloseBtn();
            return;
        }

        public override bool F_CheckCanOpen()
        {
			return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinDungeonTargetTip;
        }

        public void F_RefreshDungeonTarget(CDungeonBase pBaseInfo)
        {
            if (pBaseInfo == null)
            {
                this.OnClickCloseBtn();
                return;
            }
            // The config text holds a literal backslash followed by n rather than a newline, so
            // the text after the last such pair is kept by skipping two characters. For example,
            // "Kill boss\nReach gate" shows "Reach gate".
            int tIndex = pBaseInfo.q_complete_describe.LastIndexOf("\\n");
            if( tIndex >= 0 )
            {
                m_LblTarget.text = pBaseInfo.q_complete_describe.Substring(tIndex+2);
            }
            else
            {
                m_LblTarget.text = pBaseInfo.q_complete_describe;
            }
            // Integer division sets the target: on a 1920x1080 screen it is (-960, 170, 0).
            m_TweenPos.to = new Vector3(-Screen.width / 2, Screen.height / 2 / 2 - 100, 0);
            m_TweenPos.enabled = true;
        }
    }

}

/*
 * Window for the endless challenge screen that forwards the server's panel message to a child
 * PanelChallenge. The message and the child can arrive in either order, so the message is cached
 * in m_msg and pushed by whichever of refresh or setchild runs second.
 */
using UnityEngine;
using MU.UI;
using MU.UI.Boss;
using MU.UI.Common;
using MU.Define;
using MU.Data;
using Core.Panel;
using MU.Manager;
using MU.Data.Net;
namespace MU.UI.Boss
{
    public class WinChallenge : BaseWindow
    {
        [SerializeField]
        private TabPanelGrid m_TabBtnList;

        private PanelChallenge m_child;

        private ResEndlessChallengePanelMessage m_msg;
        /// <summary>
        /// Set once refresh has reached a child. After that, setchild no longer pushes the cached
        /// message to a newly attached child.
        /// </summary>
        private bool haveRefresh = false;
        protected override void Awake()
        {
            base.Awake();
        }

        protected override void Start()
        {

            base.Start();
            m_TabBtnList.TabListFormWinType = F_GetWinType();
            // Hooks the tab grid's end-of-animation handler onto this window's effect-finished
            // event.
            EventDelegate.Add(V_OnEffectFinish, m_TabBtnList.F_WinAnimIsEnd);
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinChallenge;
        }

        public override bool F_CheckCanOpen()
        {
            ShowTopWindowEffect();
            return true;
        }

        public override void F_ShowIndexTab(int pTabIndex)
        {
            m_TabBtnList.F_SetStartToShowTab(pTabIndex);
        }

        public void setchild(PanelChallenge child)
        {
            m_child = child;

            if (!haveRefresh)
            {
                if (m_msg != null)
                {
                    child.refresh(m_msg);
                }
            }
        }

        public void refresh(ResEndlessChallengePanelMessage msg)
        {
            m_msg = msg;

            if (m_child != null)
            {
                m_child.refresh(msg);
                haveRefresh = true;
            }
        }

        public void refreshCount()
        {
            if (m_child != null)
            {
                m_child.refreshCount();
            }
        }
    }
}

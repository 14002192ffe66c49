using System;
using Core.Panel;
using MU.Define;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// The boss-home entry prompt. ShowVip tells a player without VIP that the boss home needs it
    /// and offers the VIP window; ShowDungeonEnter shows the map's entry condition text and runs
    /// the jump when the player confirms.
    /// </summary>
    public class WinHomeBossAlert : BaseWindow
    {
        [SerializeField]
        private UILabel m_DescLabel;
        [SerializeField]
        private UIButton m_OkBtn;
        [SerializeField]
        private UIButton m_VipBtn;

        private Action m_OnOk;
        private int m_MapId;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinHomeBossAlert;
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
                EventDelegate.Add(m_OkBtn.onClick, OnClickOk);
            }
            if (m_VipBtn != null)
            {
                EventDelegate.Add(m_VipBtn.onClick, OnClickVip);
            }
        }

        /// <summary>
        /// The player has no (valid) VIP: the boss home is closed to him; the button leads to the
        /// VIP privileges.
        /// </summary>
        public void ShowVip()
        {
            m_OnOk = null;
            m_MapId = 0;
            m_DescLabel.text = Localization.Get("design_bosshome_vip1");
            m_OkBtn.gameObject.SetActive(false);
            m_VipBtn.gameObject.SetActive(true);
        }

        /// <summary>
        /// Shows the entry condition of map pMapId; confirming runs pOnOk (the jump) and closes.
        /// </summary>
        public void ShowDungeonEnter(string pText, int pMapId, Action pOnOk)
        {
            m_OnOk = pOnOk;
            m_MapId = pMapId;
            m_DescLabel.text = pText;
            m_OkBtn.gameObject.SetActive(true);
            m_VipBtn.gameObject.SetActive(true);
        }

        public int V_MapId
        {
            get { return m_MapId; }
        }

        private void OnClickOk()
        {
            Action ok = m_OnOk;
            m_OnOk = null;
            OnClickCloseBtn();
            if (ok != null)
            {
                ok();
            }
        }

        private void OnClickVip()
        {
            OnClickCloseBtn();
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinVipPrivilege);
        }
    }
}

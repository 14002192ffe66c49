using Core.Net.Sockets;
using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// Raid (auto-clear) window of a dungeon already passed: shows the dungeon and, on confirm,
    /// asks the server to raid it (ReqDungeonRaidMessage, 700257); the result comes back as
    /// ResDungeonRaidMessage.
    /// </summary>
    public class WinMopUp : BaseWindow
    {
        [SerializeField]
        protected UILabel m_NameLabel;
        [SerializeField]
        protected UILabel m_DescLabel;
        [SerializeField]
        protected UIButton m_OkBtn;

        protected int m_DungeonId;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinMopUp;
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
        }

        public int V_DungeonId
        {
            get { return m_DungeonId; }
        }

        public virtual void F_Init(int pDungeonId)
        {
            m_DungeonId = pDungeonId;
            CDungeonBase info = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(pDungeonId);
            m_NameLabel.text = info != null ? info.q_name : string.Empty;
            m_DescLabel.text = info != null ? info.q_desc : string.Empty;
        }

        /// <summary>
        /// The bosses (rounds) to raid; a plain raid clears the whole dungeon (0).
        /// </summary>
        protected virtual int GetBossCount()
        {
            return 0;
        }

        private void OnClickOk()
        {
            ReqDungeonRaidMessage msg = new ReqDungeonRaidMessage();
            msg.dungeonId = m_DungeonId;
            msg.bossCount = GetBossCount();
            SocketManager.GetInstance().F_SendMsg(msg);
            OnClickCloseBtn();
        }
    }
}

/*
 * Fills one applicant row from a TeamMemberInfo and turns each of its two buttons into a reply to
 * the server. F_Init has to run before a click counts, because F_Answer sends nothing while m_Info
 * is still null.
 */
using Core.Net.Sockets;
using MU.Data.Net;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// One applicant row of WinTeamApply: head by job, name and level; the captain's agree and
    /// refuse buttons answer the application (ReqTeamApplySelectMessage: 1 accepts, 0 refuses)
    /// and take the row off the list.
    /// </summary>
    public class PanelCellTeamApply : BaseMonoBehaviour
    {
        [SerializeField]
        private UISprite m_HeadSprite;
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        private UILabel m_LevelLabel;
        [SerializeField]
        private UIButton m_AgreeBtn;
        [SerializeField]
        private UIButton m_RefuseBtn;

        private TeamMemberInfo m_Info;

        public TeamMemberInfo V_Info
        {
            get { return m_Info; }
        }

        private void Start()
        {
            if (m_AgreeBtn != null)
            {
                // Both buttons only pick the flag; sending and hiding happen in F_Answer, which
                // can also be called directly.
                EventDelegate.Add(m_AgreeBtn.onClick, () => F_Answer(true));
            }
            if (m_RefuseBtn != null)
            {
                EventDelegate.Add(m_RefuseBtn.onClick, () => F_Answer(false));
            }
        }

        public void F_Init(TeamMemberInfo pInfo)
        {
            m_Info = pInfo;
            // The job is mapped through F_GetRealJob before it becomes the sprite name, so a real
            // job of 2 gives head_2.
            m_HeadSprite.spriteName = string.Format("head_{0}", (int)MU.Common.UtilJob.F_GetRealJob(pInfo.job));
            m_NameLabel.text = pInfo.membername;
            m_LevelLabel.text = string.Format("Lv.{0}", pInfo.memberlevel);
        }

        public void F_Answer(bool pAgree)
        {
            if (m_Info == null)
            {
                return;
            }
            ReqTeamApplySelectMessage msg = new ReqTeamApplySelectMessage();
            msg.targetId = m_Info.memberid;
            msg.select = (byte)(pAgree ? 1 : 0);
            SocketManager.GetInstance().F_SendMsg(msg);
            // The row is hidden, not destroyed, right after sending, without waiting for a reply;
            // its m_Info stays set.
            gameObject.SetActive(false);
        }
    }
}

/*
 * Shows one row of the recall player list: display name, level, head icon and a background that
 * alternates by row index. Its button sends a recall request for the row's player id under the
 * current recall activity, shows a system tip from message config 201014, and then disables the
 * button.
 */
using UnityEngine;
using MU.Data.Net;
using MU.Common;
using MU.Manager;
using MU.Data.Config;
using MU.Scence.Battle;

namespace MU.UI.reward
{
    public class RecallPlayerItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        private UILabel m_LvLabel;
        [SerializeField]
        private UISprite m_HeadIcon;
        [SerializeField]
        private UISprite m_LvSp;
        [SerializeField]
        private UISprite m_Bg;
        [SerializeField]
        private UIButton m_Button;
        [SerializeField]
        private UILabel m_BtnLabel;
        [SerializeField]
        private UISprite m_BtnBg;

        /// <summary>
        /// Stored by F_Refresh and sent with the recall request.
        /// </summary>
        long m_Pid;

        public void F_Refresh(PlayerInfoForLoginCall info, int i)
        {
            m_Pid = info.playerId;
            string name = info.playerName;
            // Keeps only the text after the first '.', so "S1.Player" shows as "Player"; anything
            // after a second '.' is dropped.
            if (name.Contains("."))
            {
                string[] parts = name.Split('.');
                name = parts[1];
            }
            m_NameLabel.text = name;
            m_LvLabel.text = "Lv." + info.playerLevel;
            Util.F_SetLevelState(info.playerLevel, m_LvSp, m_LvLabel);
            // Even row indices take one background sprite and odd indices the other, so
            // neighbouring rows differ.
            m_Bg.spriteName = i % 2 == 0 ? "tongyong_0061" : "tongyong_0062";
            // The head sprite name comes from the job, so job 2 uses "tx_2".
            m_HeadIcon.spriteName = string.Format("tx_{0}", info.job);
            m_HeadIcon.MakePixelPerfect();
        }

        void EnableBtn(bool enable)
        {
            // Turning off the UIButton component and darkening the background and label show the
            // row as already used.
            m_Button.enabled = enable;
            if (!enable)
            {
                m_BtnBg.color = Color.black;
                m_BtnLabel.color = UtilUI.BUTON_DISABLE_COLOR;
            }
            else
            {
                m_BtnBg.color = Color.white;
                m_BtnLabel.color = UtilUI.BUTON_NORMAL_COLOR;
            }
        }

        public void OnClickRecallBtn()
        {
            // Without recall info there is no activity id to send, so the click is ignored.
            if (ActivityMgr.GetInstance().V_Model.V_RecallInfo == null)
            {
                return;
            }
            ActivityMgr.GetInstance().V_NetLogic.F_ReqRecallPlayer(ActivityMgr.GetInstance().V_Model.V_RecallInfo.V_RecallActivityId, m_Pid);
            CSystemmessage cfg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(201014);
            if (null != cfg)
            {
                object[] data = { cfg.q_system_message };
                Core.Panel.UIManager.GetInstance().F_ShowTips(Define.EM_TipsType.SystemTips, data);
            }
            // Runs after the request and tip, so the same row cannot send a second recall.
            EnableBtn(false);
        }
    }
}

/*
 * Shows the player's recall message and recall serial number, and lets the player copy both
 * together to the clipboard. The message is read from the model's recall info when the window
 * starts and written back when it is destroyed. Text edited in the input therefore comes back the
 * next time the window opens.
 */
using UnityEngine;
using MU.Define;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.Tool;
using MU.Data.Config;
using MU.Manager;

namespace MU.UI.reward
{
    public class WinRecallCodeMessage : Core.Panel.BaseWindow
    {
        [SerializeField]
        private UIInput m_Input;
        [SerializeField]
        private UILabel m_CodeLabel;
        #region function
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinRecallCodeMessage;
        }

        protected override void Start()
        {
            base.Start();
            // Runs after base.Start, so the input and label show the model's values once the
            // window is set up.
            Init();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The input's current text is saved even if it was not changed; without recall info
            // nothing is saved.
            CRecallInfo model = ActivityMgr.GetInstance().V_Model.V_RecallInfo;
            if (null == model)
            {
                return;
            }
            model.V_RecallMsg = m_Input.value;
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        void Init()
        {
            CRecallInfo model = ActivityMgr.GetInstance().V_Model.V_RecallInfo;
            if (null == model)
            {
                return;
            }
            // An empty or missing stored message is replaced by the localized default text, which
            // is what then gets saved back on destroy unless edited.
            string code = string.IsNullOrEmpty(model.V_RecallMsg) ? Localization.Get("design_old_return_desc9") : model.V_RecallMsg;
            m_Input.value = code;
            // The serial number is shown as plain digits, and the copy text reads it back from
            // this label.
            m_CodeLabel.text = model.V_RecallSN.ToString();
        }

        public void OnClickCopyBtn()
        {
            // The localized format takes the message as {0} and the serial number as {1}.
            string desc = string.Format(Localization.Get("design_old_return_desc14"), m_Input.value, m_CodeLabel.text);
            PhoneHelper.GetInstance().F_CopyTextToClipboard(desc);
            // The confirmation tip comes from message config 201015 and is shown only if that
            // config exists.
            CSystemmessage cfg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(201015);
            if (null != cfg)
            {
                object[] data = { cfg.q_system_message };
                Core.Panel.UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, data);
            }
        }
        #endregion
    }
}

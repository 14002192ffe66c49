/*
 * Sends a typed gift code to the server through the activity net logic, but only when its length
 * is in range. Any other length shows a system tip taken from message config 173002 and sends
 * nothing.
 */
using UnityEngine;
using MU.Scence.Battle.Model;
using MU.Data.Net;
using MU.Scence.Battle;
using MU.Common;
using MU.Manager;
using MU.Data.Config;

namespace MU.UI.reward
{
    public class PanelGiftExchange : Core.Panel.BaseTabPanel
    {
        [SerializeField]
        private UIInput m_Input;

        public void OnClickExchangeBtn()
        {
            string txt = m_Input.value;
            int len = txt.Length;
            // Bounds are inclusive: an 8- or 32-character code is sent, while a 7-character code
            // gets the tip.
            if (len >= 8 && len <= 32)
            {
                ActivityMgr.GetInstance().V_NetLogic.F_ReqGiftExchange(txt, 0);
            }
            else
            {
                CSystemmessage cfg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(173002);
                if (null != cfg)
                {
                    object[] args = new object[1];
                    args[0] = cfg.q_system_message;
                    Core.Panel.UIManager.GetInstance().F_ShowTips(Define.EM_TipsType.SystemTips, args);
                }
            }
        }
    }
}

/*
 * Handles a GM button click by looking up the command text configured for its index. When that
 * text holds a '{', the input box value is put in with string.Format; an empty input instead shows
 * a system tip and sends nothing. The input box is cleared after every click except in that
 * empty-input case.
 */
using UnityEngine;
using MU.Data.Config;
using Core.Panel;
using MU.Define;
using MU.Manager;

public class GMCommonUseSubWin : GMSubWinBase
{
    [SerializeField]
    private UIInput m_Input;

    public override void OnClickGmBtn(int idx)
    {
        var info = DBMgr.GetInstance().V_GMConfigDB.F_GetGMInfo(idx);
        if(info != null)
        {
            string content = info.q_button_function;
            if(content.IndexOf('{') > -1)
            {
                if(string.IsNullOrEmpty(m_Input.value))
                {
                    var config = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(109002);
                    if (config != null)
                    {
                        var param = new object[] { Localization.Get("script_GMCommonUseSubWin_desc0") };
                        UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, param, false, true);
                    }
                    return;
                }
                // Example: a command "additem {0}" with input "5" is sent as "additem 5".
                content = string.Format(content, m_Input.value);
            }
            SendGMMsg(content);
        }
        m_Input.value = string.Empty;
    }
}

/*
 * Shows a tooltip for a function that is not yet open, filling the icon, description and unlock
 * text from the foreshow config entry with the given id.
 */
using Core.Panel;
using Core.Timer;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using System;
using UnityEngine;

public class WinFunctionOpenTips : BaseWindow
{
    [SerializeField]
    UISprite m_Icon;
    [SerializeField]
    UILabel m_txt_Des;
    [SerializeField]
    UILabel m_txt_OpenLimit;

    public override EM_WinType F_GetWinType()
    {
        return EM_WinType.WinFunctionOpenTips;
    }

    public override bool F_CheckCanOpen()
    {
        return true;
    }

    public void F_Refresh(int pForeOpenId)
    {
        CFunctionForeshow foreInfo = DBMgr.GetInstance().V_FunctionForeShowConfigDb.F_GetFunctionForeById(pForeOpenId);
        if (foreInfo != null)
        {
            // Line breaks in the config text are stored as a literal backslash-n and are turned
            // into real newlines here.
            m_txt_Des.text = foreInfo.q_tips.Replace("\\n", "\n");
            m_txt_OpenLimit.text = foreInfo.q_word;
            m_Icon.spriteName = foreInfo.q_common_icon;
            // For type 1 entries, q_key is the required level, and the number of levels still
            // missing is added to the text. Example: q_key 30 and player level 25 show 5.
            if (foreInfo.q_type == 1 && BattleMgr.GetInstance().V_UserModel != null)
            {
               int needlevel = foreInfo.q_key - BattleMgr.GetInstance().V_UserModel.V_Level;              
               m_txt_OpenLimit.text += string.Format(Localization.Get("script_WinFunctionOpenTips_desc0"), needlevel);
            }
        }
    }

    public override void F_OnCloseToDo()
    {
        base.F_OnCloseToDo();
    }
    /// <summary>
    /// A click closes the tooltip by calling F_OnCloseToDo directly.
    /// </summary>
    void OnClick()
    {
        F_OnCloseToDo();
    }
}

/*
 * A tip window with a title and content that callers set after opening, as the points panel does
 * in its open callback. Each setter skips a label left unassigned, the OK button goes through the
 * base close handler, and opening is always allowed.
 */
using UnityEngine;
using Core.Timer;
using MU.Define;
using MU.Tool;
using MU.Scence.Battle;
using MU.Manager;
using MU.Data.Net;
using MU.Scence.Battle.Model;
using MU.Data.Config;
using MU.Common;

namespace MU.UI.activity
{
    public class WinNationalDayHaiTip : Core.Panel.BaseWindow
    {
        [SerializeField]
        UILabel m_Content;
        [SerializeField]
        UILabel m_Title;
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinNationalHaiTip;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        protected override void Start()
        {
            base.Start();
        }

        public void OnClickOKBtn() {
            OnClickCloseBtn();
        }

        public void F_Refresh(string str) {
            if (m_Content != null) {
                m_Content.text = str;
            }
        }
        public void F_SetTitle(string str) {
            if (m_Title != null)
            {
                m_Title.text = str;
            }
        }
        
    }
}

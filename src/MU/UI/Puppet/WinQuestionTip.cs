/*
 * Shows a tip window with a title, a description and an optional OK button that closes it.
 */
using UnityEngine;
using MU.Define;


namespace MU.UI.Puppet
{
    public class WinQuestionTip : Core.Panel.BaseWindow
    {
        [SerializeField]
        private UILabel m_Title;
        [SerializeField]
        private UILabel m_Desc;
        [SerializeField]
        private GameObject m_OkBtn;

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();

            return true;
        }
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinQuestionTip;
        }

        public void F_SetTitleDesc(string sTitle, string sTxt, bool bShowOkBtn = false)
        {
            m_Title.text = sTitle;
            m_Desc.text = sTxt;
            // The OK button is hidden unless the caller passes true.
            m_OkBtn.SetActive(bShowOkBtn);
        }

        public void F_Ok()
        {
            // Wired as the OK button's action; it closes through the base window's close routine.
            F_OnCloseToDo();
        }

    }
}

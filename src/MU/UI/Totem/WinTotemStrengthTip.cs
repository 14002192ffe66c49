/*
 * Resizable text tip shown as a second-level window. Callers set the text with F_Refresh and may
 * resize the background, foreground, font and title with F_RefreshSizePos. The OK button closes
 * the window through F_OnCloseToDo.
 */
using UnityEngine;
using MU.Bag;
using Core.Panel;
using MU.Common;
using Core.MVC;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Data.Config;
using MU.Tool;
namespace MU.UI.Totem
{
    public class WinTotemStrengthTip : BaseWindow
    {
        [SerializeField]        
        private UISprite m_Bg = null;
        [SerializeField]
        private UISprite m_Fg = null;
        [SerializeField]
        private UIWidget m_SureBtnT = null;
        [SerializeField]
        private UIWidget m_CloseBtnT = null;
        [SerializeField]
        private UILabel m_Desc = null;
        [SerializeField]
        private UILabel m_Title = null;

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinTotemStrengthTip;
        }

        public void F_Refresh(string str)
        {
            m_Desc.text = str;
        }

        public void F_RefreshSizePos(int fontsize, Vector2 bgSize, Vector2 fgSize, string titleText = null)
        {
            // Sizes are cut to int, so 300.7 becomes 300.
            m_Bg.width = (int)bgSize.x;
            m_Bg.height = (int)bgSize.y;
            m_Fg.width = (int)fgSize.x;
            m_Fg.height = (int)fgSize.y;

            m_Desc.fontSize = fontsize;
            // A null title keeps the current text.
            m_Title.text = titleText != null ? titleText : m_Title.text;

            // Anchors are updated after resizing so the buttons and labels are placed against the
            // new background and foreground sizes.
            m_SureBtnT.UpdateAnchors();
            m_CloseBtnT.UpdateAnchors();
            m_Desc.UpdateAnchors();
            m_Title.UpdateAnchors();
        }
        public void F_Ok()
        {
            F_OnCloseToDo();
        }

    }
}

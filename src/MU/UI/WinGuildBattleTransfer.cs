/*
 * Guild battle transfer dialog that shows NPC chat text and keeps the NPC id set by F_Refresh.
 * Opening hides the main UI anchors except the experience bar, and is refused when the left-center
 * anchor is already hidden. Closing shows the anchors again and clears the entity selection.
 * ClickTransfer sends the NPC talk request before closing.
 */
using Core.Panel;
using UnityEngine;
using MU.Define;
using MU.Scence.Battle;
using MU.Entity;
using MU.Data;
using MU;
using Core.Timer;

namespace MU.UI
{
    class WinGuildBattleTransfer : BaseWindow
    {
         [SerializeField]
         private UILabel m_LblChatText;

        /// <summary>
        /// Zero means no NPC. It stays zero until F_Refresh sets it, and until then ClickTransfer
        /// sends no request.
        /// </summary>
        public long NpcId=0;

        #region public method

        public WinGuildBattleTransfer():base()
        {
        }

        public override void F_OnCloseToDo()
        {
            MainUIView mainwin = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (null != mainwin)
            {
                mainwin.F_ShowAllAnchor(null);                                     
            }

            BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_EntitySelected(null, true);
            base.F_OnCloseToDo();
        }

        public void F_Refresh(long _npcid,string _txt)
        {
            m_LblChatText.text = _txt;
            NpcId = _npcid;
        }

        public override bool F_CheckCanOpen()
        {
            MainUIView mainwin = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (null != mainwin)
            {
                // If the left-center anchor is already hidden, this window refuses to open. If no
                // main UI window exists, these checks are skipped and opening goes ahead.
                if (mainwin.F_IsAnchorShow(EM_MainUIAnchorType.LeftCenter_pos) == true)
                {
                    mainwin.F_HideAllAnchor(new EM_MainUIAnchorType[] { EM_MainUIAnchorType.expBar_pos });//经验条不要隐藏
                }
                else
                {
                    return false;
                }
            }

            ShowSecondLevelWindowEffect();

            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGuildBattleTransfer;
        }

        public void ClickCloseBtn()
        {
            OnClickCloseBtn();
        }

        public void ClickTransfer()
        {
            if (NpcId > 0)
            {
                DungeonMgr.GetInstance().V_NetLogic.ReqTalkGuildFortNpcMessage(NpcId);
            }
            // Closes whether or not a request was sent, so an id of zero or less just dismisses
            // the dialog.
            OnClickCloseBtn();
        }
        #endregion
        #region private method
        #endregion
    }
}
